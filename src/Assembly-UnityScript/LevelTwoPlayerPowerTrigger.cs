/*
 * Removes a pickup when it leaves every camera's view. When the object named 2player enters it,
 * the pickup is destroyed and incPower is called by name on that object's
 * LevelThreePlayerController.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LevelTwoPlayerPowerTrigger : MonoBehaviour
{
    public virtual void Start()
    {
        Component component = gameObject.GetComponent("Rigidbody2D");
    }
    
    public virtual void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
    
    public virtual void OnTriggerEnter2D(object obj)
    {
        // The parameter is untyped, so its gameObject and name are fetched through late-bound
        // lookups.
        object property = UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(obj, "gameObject"), "name");
        if (RuntimeServices.EqualityOperator(property, "2player"))
        {
            // Destroy is deferred, so the code after it still runs.
            Destroy(gameObject);
            GameObject player = GameObject.Find("2player");
            Component component = player.GetComponent("LevelThreePlayerController");
            UnityRuntimeServices.Invoke(component, "incPower", new object[0], typeof(MonoBehaviour));
        }
    }
}
