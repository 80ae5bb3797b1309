using UnityEngine;

[System.Serializable]
public class evilSpawnScript : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject enemy;

	public float spawnTime;

	public evilSpawnScript()
	{
		spawnTime = 20;
	}

	public virtual void Start()
	{
		InvokeRepeating("addEnemy", 0f, spawnTime);
	}

	public virtual void addEnemy()
	{
		UnityEngine.Component component = GetComponent("Renderer");
		float x = transform.position.x - (component as UnityEngine.Renderer).bounds.size.x / 2;
		float x2 = transform.position.x + (component as UnityEngine.Renderer).bounds.size.x / 2;
		float num = UnityEngine.Random.Range(x, x2);
		UnityEngine.Vector2 position = new Vector2(num, transform.position.y);
		UnityEngine.Object.Instantiate<GameObject>(enemy, (Vector3)position, Quaternion.identity);
	}
}
