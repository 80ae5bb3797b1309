/*
 * Collectible that destroys itself once off screen; when the object named "4player" enters its
 * trigger, it destroys itself and adds one power through that player's PlayerController2.
 */
using UnityEngine;

[System.Serializable]
public class PowerCollectible : UnityEngine.MonoBehaviour
{
	public PowerCollectible()
	{
	}

	public virtual void OnBecameInvisible()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void OnTriggerEnter2D(object obj)
	{
		if (((UnityEngine.Component)obj).gameObject.name == "4player")
		{
			UnityEngine.Object.Destroy(this.gameObject);
			UnityEngine.GameObject player = UnityEngine.GameObject.Find("4player");
			UnityEngine.Component component = player.GetComponent("PlayerController2");
			((PlayerController2)component).incPower();
		}
	}
}
