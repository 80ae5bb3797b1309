/*
 * LoadScene switches the game to the scene named "MainMenu".
 */
using UnityEngine;

[System.Serializable]
public class mainmenuscript : UnityEngine.MonoBehaviour
{
	public string Destination;

	public mainmenuscript()
	{
	}

	public virtual void LoadScene()
	{
		UnityEngine.Application.LoadLevel("MainMenu");
	}
}
