/*
 * Enemy that gets a fixed horizontal velocity at Start and is destroyed when off screen. A trigger
 * contact with a "4potion" object scores a point and removes both, and a contact with "4player"
 * takes a life.
 */
using UnityEngine;

[System.Serializable]
public class EnemyMover : UnityEngine.MonoBehaviour
{
	public int speed;

	public EnemyMover()
	{
		speed = -5;
	}

	public virtual void Start()
	{
		// Only x is set, once, and y keeps its current value; the default of -5 moves the enemy
		// left.
		Rigidbody2D body = GetComponent("Rigidbody2D") as Rigidbody2D;
		Vector2 velocity = body.velocity;
		velocity.x = speed;
		body.velocity = velocity;
	}

	public virtual void OnBecameInvisible()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void OnTriggerEnter2D(Collider2D obj)
	{
		string tag = obj.gameObject.tag;
		print("Collision Happened");
		if (tag == "4potion")
		{
			UnityEngine.GameObject player = UnityEngine.GameObject.Find("4player");
			UnityEngine.Component component = player.GetComponent("PlayerController2");
			((PlayerController2)component).incScore();
			UnityEngine.Object.Destroy(obj.gameObject);
			UnityEngine.Object.Destroy(this.gameObject);
		}
		// Touching the player costs a life, but the enemy is not destroyed here.
		if (obj.gameObject.name == "4player")
		{
			UnityEngine.GameObject player = UnityEngine.GameObject.Find("4player");
			UnityEngine.Component component = player.GetComponent("PlayerController2");
			((PlayerController2)component).incLives();
		}
	}
}
