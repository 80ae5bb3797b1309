/*
 * Drives the player with arrow keys every frame and holds the score, lives and power that other
 * scripts change through incScore, incPower and incLives. It shows these values in three UI texts.
 * A score of 5 loads WinScreen, and lives at 0 or below load LoseScreen.
 */
using UnityEngine;

[System.Serializable]
public class PlayerController2 : UnityEngine.MonoBehaviour
{
	public UnityEngine.UI.Text tScore;

	public UnityEngine.UI.Text tLives;

	public UnityEngine.UI.Text tPower;

	public UnityEngine.GameObject potion;

	public int score;

	public int lives;

	public int power;

	public PlayerController2()
	{
		lives = 5;
	}

	public virtual void incScore()
	{
		score++;
		tScore.text = "SCORE: " + score;
		if (score == 5)
		{
			UnityEngine.Application.LoadLevel("WinScreen");
		}
	}

	public virtual void incPower()
	{
		power++;
		tPower.text = "POWER: " + power;
	}

	public virtual void incLives()
	{
		// Lives go down by one, and one heart is drawn per remaining life; from the default 5, one
		// hit leaves four hearts.
		lives--;
		if (lives == 5)
		{
			tLives.text = "♥♥♥♥♥";
		}
		if (lives == 4)
		{
			tLives.text = "♥♥♥♥";
		}
		if (lives == 3)
		{
			tLives.text = "♥♥♥";
		}
		if (lives == 2)
		{
			tLives.text = "♥♥";
		}
		if (lives == 1)
		{
			tLives.text = "♥";
		}
		if (lives <= 0)
		{
			tLives.text = " ";
			UnityEngine.Application.LoadLevel("LoseScreen");
		}
	}

	public virtual void Start()
	{
		tScore.text = "SCORE: 0";
		tLives.text = "♥♥♥♥♥";
		tPower.text = "POWER: 0";
	}

	public virtual void Update()
	{
		Rigidbody2D body = GetComponent("Rigidbody2D") as Rigidbody2D;
		Vector2 velocity = body.velocity;
		// Right and left both set a speed of 5, and with neither key the speed is 0. Left also
		// writes 180 into the rotation's raw y component.
		if (UnityEngine.Input.GetKey("right"))
		{
			velocity.x = 5;
			UnityEngine.Quaternion rotation = transform.rotation;
			rotation.y = 0;
			transform.rotation = rotation;
		}
		else if (UnityEngine.Input.GetKey("left"))
		{
			velocity.x = -5;
			UnityEngine.Quaternion rotation2 = transform.rotation;
			rotation2.y = 180;
			transform.rotation = rotation2;
		}
		else
		{
			velocity.x = 0;
		}
		// Holding up sets a fixed upward speed of 15, and releasing it sets the vertical speed to
		// 0.
		if (UnityEngine.Input.GetKey("up"))
		{
			velocity.y = 15;
		}
		else
		{
			velocity.y = 0;
		}
		body.velocity = velocity;
		// GetKeyDown fires once per press, so holding space throws only once. Each throw costs 5
		// power, e.g. 7 leaves 2.
		if (power >= 5 && UnityEngine.Input.GetKeyDown("space"))
		{
			UnityEngine.Object.Instantiate<GameObject>(potion, transform.position, Quaternion.identity);
			power -= 5;
			tPower.text = "POWER: " + power;
		}
	}
}
