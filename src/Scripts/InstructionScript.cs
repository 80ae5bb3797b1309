/*
 * LoadScene replaces the current scene with the scene named "Instructions".
 */
using UnityEngine;

[System.Serializable]
public class instructionscript : UnityEngine.MonoBehaviour
{
	public string Destination;

	public instructionscript()
	{
	}

	public virtual void LoadScene()
	{
		UnityEngine.Application.LoadLevel("Instructions");
	}
}
