/*
 * Moves an object left at speed -5 and removes it off-screen. Touching something tagged 1potion
 * adds a point through the PlayerController on the object named player and destroys both objects.
 * Touching the player itself removes a life instead. The score and life changes are late-bound
 * calls by method name, so those names must match PlayerController.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class LevelOnePotionScorer : MonoBehaviour
{
    public int speed;
    
    public LevelOnePotionScorer()
    {
        speed = -5;
    }
    
    public virtual void Start()
    {
        Component component = gameObject.GetComponent("Rigidbody2D");
        object property = UnityRuntimeServices.GetProperty(component, "velocity");
        RuntimeServices.SetProperty(property, "x", speed);
        UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(component, "velocity", property)});
    }
    
    public virtual void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
    
    public virtual void OnTriggerEnter2D(Collider2D obj)
    {
        string tag = obj.gameObject.tag;
        print("Collision Happened");
        if (tag == "1potion")
        {
            GameObject player = GameObject.Find("player");
            Component component = player.GetComponent("PlayerController");
            UnityRuntimeServices.Invoke(component, "incScore", new object[0], typeof(MonoBehaviour));
            // Destroy is deferred to the end of the frame, so obj.gameObject is still readable for
            // the name check below.
            Destroy(obj.gameObject);
            Destroy(this.gameObject);
        }
        // This check is separate from the tag check, so an object matching both would score and
        // also cost a life.
        string name = obj.gameObject.name;
        if (name == "player")
        {
            GameObject player = GameObject.Find("player");
            Component component = player.GetComponent("PlayerController");
            UnityRuntimeServices.Invoke(component, "incLives", new object[0], typeof(MonoBehaviour));
        }
    }
}
