using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class PlayerController : MonoBehaviour
{
    public Text tScore;
    
    public Text tLives;
    
    public Text tPower;
    
    public GameObject potion;
    
    public int score;
    
    public int lives;
    
    public int power;
    
    public PlayerController()
    {
        lives = 5;
    }
    
    public virtual void incScore()
    {
        score++;
        tScore.text = RuntimeServices.op_Addition("SCORE: ", score);
        if (score == 5)
            Application.LoadLevel("Level2");
    }
    
    public virtual void incPower()
    {
        power++;
        tPower.text = RuntimeServices.op_Addition("POWER: ", power);
    }
    
    public virtual void incLives()
    {
        lives--;
        if (lives == 5)
            tLives.text = "♥♥♥♥♥";
        if (lives == 4)
            tLives.text = "♥♥♥♥";
        if (lives == 3)
            tLives.text = "♥♥♥";
        if (lives == 2)
            tLives.text = "♥♥";
        if (lives == 1)
            tLives.text = "♥";
        if (lives <= 0)
        {
            tLives.text = " ";
            Application.LoadLevel("LoseScreen");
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
        Component component = gameObject.GetComponent("Rigidbody2D");
        if (Input.GetKey("right"))
        {
            int num = 5;
            object property = UnityRuntimeServices.GetProperty(component, "velocity");
            RuntimeServices.SetProperty(property, "x", num);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(component, "velocity", property)});
            int num2 = 0;
            Quaternion rotation = transform.rotation;
            rotation.y = (float) num2;
            transform.rotation = rotation;
        }
        else if (Input.GetKey("left"))
        {
            int num3 = -5;
            object property2 = UnityRuntimeServices.GetProperty(component, "velocity");
            RuntimeServices.SetProperty(property2, "x", num3);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(component, "velocity", property2)});
            int num4 = 180;
            Quaternion rotation2 = transform.rotation;
            rotation2.y = (float) num4;
            transform.rotation = rotation2;
        }
        else
        {
            int num5 = 0;
            object property3 = UnityRuntimeServices.GetProperty(component, "velocity");
            RuntimeServices.SetProperty(property3, "x", num5);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(component, "velocity", property3)});
        }
        if (Input.GetKey("up"))
        {
            int num6 = 15;
            object property4 = UnityRuntimeServices.GetProperty(component, "velocity");
            RuntimeServices.SetProperty(property4, "y", num6);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(component, "velocity", property4)});
        }
        else
        {
            int num7 = 0;
            object property5 = UnityRuntimeServices.GetProperty(component, "velocity");
            RuntimeServices.SetProperty(property5, "y", num7);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(component, "velocity", property5)});
        }
        if (power >= 5 && Input.GetKeyDown("space"))
        {
            Instantiate(potion, transform.position, Quaternion.identity);
            power -= 5;
            tPower.text = RuntimeServices.op_Addition("POWER: ", power);
        }
    }
}
