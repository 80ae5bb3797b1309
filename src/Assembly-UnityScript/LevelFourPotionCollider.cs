/*
 * Sends a projectile left at a fixed speed and destroys it once no camera renders it. When it
 * touches an object tagged 4potion, both are destroyed.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class LevelFourPotionCollider : MonoBehaviour
{
    public int speed;
    
    public LevelFourPotionCollider()
    {
        // A negative x value means leftward travel. Start applies it once, so changing speed later
        // does not affect a body already moving.
        speed = -5;
    }
    
    public virtual void Start()
    {
        Component component = gameObject.GetComponent("Rigidbody2D");
        // The boxed velocity copy must be written back, or the body keeps its old velocity.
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
        if (tag == "4potion")
        {
            Destroy(obj.gameObject);
            Destroy(gameObject);
        }
    }
}
