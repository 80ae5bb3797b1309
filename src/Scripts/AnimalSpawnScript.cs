/*
 * Spawns the animal prefab on Start and every spawnTime seconds after that, at this object's
 * height and a random x within its renderer's width.
 */
using UnityEngine;

[System.Serializable]
public class animalSpawnScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject animal;

	public float spawnTime;

	public animalSpawnScript()
	{
		spawnTime = 20;
	}

	public virtual void Start()
	{
		// The interval is read once here, so changing spawnTime later does not change the repeat
		// rate.
		InvokeRepeating("addAnimal", 0f, spawnTime);
	}

	public virtual void addAnimal()
	{
		UnityEngine.Component component = GetComponent("Renderer");
		// The range is centred on the transform position: x 0 with a renderer width of 10 gives -5
		// to 5.
		float left = transform.position.x - (component as UnityEngine.Renderer).bounds.size.x / 2;
		float right = transform.position.x + (component as UnityEngine.Renderer).bounds.size.x / 2;
		float x = UnityEngine.Random.Range(left, right);
		UnityEngine.Vector2 position = new Vector2(x, transform.position.y);
		UnityEngine.Object.Instantiate<GameObject>(animal, position, Quaternion.identity);
	}
}
