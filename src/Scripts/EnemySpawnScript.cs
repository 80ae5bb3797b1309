/*
 * Spawns the enemy prefab at once on Start and then every spawnTime seconds, 20 by default, at
 * this object's y and a random x inside its renderer's horizontal extent.
 */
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
		float left = transform.position.x - (component as UnityEngine.Renderer).bounds.size.x / 2;
		float right = transform.position.x + (component as UnityEngine.Renderer).bounds.size.x / 2;
		// Float Random.Range includes both ends, so an enemy can appear exactly at either edge.
		float x = UnityEngine.Random.Range(left, right);
		UnityEngine.Vector2 position = new Vector2(x, transform.position.y);
		UnityEngine.Object.Instantiate<GameObject>(enemy, position, Quaternion.identity);
	}
}
