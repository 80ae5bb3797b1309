/*
 * Moves a projectile left at a fixed speed, removes it once off-screen, and destroys both itself
 * and any object tagged 3potion that it touches.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class LevelThreePotionCollider : MonoBehaviour
{
    public int speed;
    
    public LevelThreePotionCollider()
    {
        // A negative value means leftward motion. It is applied once in Start.
        speed = -5;
    }
    
    public virtual void Start()
    {
        Component component = gameObject.GetComponent("Rigidbody2D");
        // The body's velocity is read as a boxed copy, edited, and must be propagated back to take
        // effect.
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
        if (tag == "3potion")
        {
            Destroy(obj.gameObject);
            Destroy(gameObject);
        }
    }
}
