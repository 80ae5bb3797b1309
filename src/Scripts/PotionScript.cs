/*
 * Projectile that takes speed, 10 by default and rightward, as its x velocity once at Start and
 * destroys itself when no camera sees it.
 */
using UnityEngine;

[System.Serializable]
public class potionScript : UnityEngine.MonoBehaviour
{
	public int speed;

	public potionScript()
	{
		speed = 10;
	}

	public virtual void Start()
	{
		Rigidbody2D body = GetComponent("Rigidbody2D") as Rigidbody2D;
		Vector2 velocity = body.velocity;
		velocity.x = speed;
		body.velocity = velocity;
	}

	public virtual void OnBecameInvisible()
	{
		UnityEngine.Object.Destroy(gameObject);
	}
}
