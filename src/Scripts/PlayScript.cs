/*
 * LoadScene starts play by loading the scene named "Level1".
 */
using UnityEngine;

[System.Serializable]
public class playscript : UnityEngine.MonoBehaviour
{
	public string Destination;

	public playscript()
	{
	}

	public virtual void LoadScene()
	{
		UnityEngine.Application.LoadLevel("Level1");
	}
}
