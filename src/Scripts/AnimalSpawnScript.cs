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
		InvokeRepeating("addAnimal", 0f, spawnTime);
	}

	public virtual void addAnimal()
	{
		UnityEngine.Component component = GetComponent("Renderer");
		float x = transform.position.x - (component as UnityEngine.Renderer).bounds.size.x / 2;
		float x2 = transform.position.x + (component as UnityEngine.Renderer).bounds.size.x / 2;
		float num = UnityEngine.Random.Range(x, x2);
		UnityEngine.Vector2 position = new Vector2(num, transform.position.y);
		UnityEngine.Object.Instantiate<GameObject>(animal, (Vector3)position, Quaternion.identity);
	}
}
