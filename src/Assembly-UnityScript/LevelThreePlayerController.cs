/*
 * Moves a 2D player body from the arrow keys and mirrors score, lives and power into three UI Text
 * labels. In the shown code, LevelTwoPotionScorer and LevelTwoPlayerPowerTrigger find this
 * component on the object named 2player and call incScore, incLives and incPower by name. A score
 * of 5 loads Level3, and running out of lives loads LoseScreen. Every 5 power can be spent to
 * spawn the potion prefab.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class LevelThreePlayerController : MonoBehaviour
{
    public Text tScore;
    
    public Text tLives;
    
    public Text tPower;
    
    public GameObject potion;
    
    public int score;
    
    public int lives;
    
    public int power;
    
    /// <summary>
    /// This is only the default; a serialized value for this public field replaces it after
    /// construction.
    /// </summary>
    public LevelThreePlayerController()
    {
        lives = 5;
    }
    
    /// <summary>
    /// For example, score 4 becomes 5, shows SCORE: 5 and loads Level3. Because the test is
    /// equality, only that exact value switches scenes.
    /// </summary>
    public virtual void incScore()
    {
        score++;
        tScore.text = RuntimeServices.op_Addition("SCORE: ", score);
        if (score == 5)
            Application.LoadLevel("Level3");
    }
    
    public virtual void incPower()
    {
        power++;
        tPower.text = RuntimeServices.op_Addition("POWER: ", power);
    }
    
    /// <summary>
    /// Each call removes one life and shows one heart per remaining life; for example, 5 becomes 4
    /// and shows four hearts.
    /// </summary>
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
        // Any count at or below zero blanks the label and loads the lose scene, so repeated calls
        // past the last life still end play.
        if (lives <= 0)
        {
            tLives.text = " ";
            Application.LoadLevel("LoseScreen");
        }
    }
    
    /// <summary>
    /// These labels match the constructor defaults rather than reading the fields.
    /// </summary>
    public virtual void Start()
    {
        tScore.text = "SCORE: 0";
        tLives.text = "♥♥♥♥♥";
        tPower.text = "POWER: 0";
    }
    
    public virtual void Update()
    {
        // Velocity is a value type, so every edit below changes a boxed copy that
        // PropagateValueTypeChanges writes back to the body. Without that write-back, nothing
        // moves.
        Component component = gameObject.GetComponent("Rigidbody2D");
        // Right takes priority over left. With neither key held, x becomes 0, so horizontal motion
        // stops immediately.
        if (Input.GetKey("right"))
        {
            object property = UnityRuntimeServices.GetProperty(component, "velocity");
            RuntimeServices.SetProperty(property, "x", 5);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(component, "velocity", property)});
            Quaternion rotation = transform.rotation;
            rotation.y = 0;
            transform.rotation = rotation;
        }
        else if (Input.GetKey("left"))
        {
            object property2 = UnityRuntimeServices.GetProperty(component, "velocity");
            RuntimeServices.SetProperty(property2, "x", -5);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(component, "velocity", property2)});
            Quaternion rotation2 = transform.rotation;
            rotation2.y = 180;
            transform.rotation = rotation2;
        }
        else
        {
            object property3 = UnityRuntimeServices.GetProperty(component, "velocity");
            RuntimeServices.SetProperty(property3, "x", 0);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(component, "velocity", property3)});
        }
        // Up sets a fixed 15 upward. Otherwise y is set to 0 every frame, discarding any vertical
        // speed from physics.
        if (Input.GetKey("up"))
        {
            object property4 = UnityRuntimeServices.GetProperty(component, "velocity");
            RuntimeServices.SetProperty(property4, "y", 15);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(component, "velocity", property4)});
        }
        else
        {
            object property5 = UnityRuntimeServices.GetProperty(component, "velocity");
            RuntimeServices.SetProperty(property5, "y", 0);
            UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[]{new UnityRuntimeServices.MemberValueTypeChange(component, "velocity", property5)});
        }
        // Spending needs at least 5 power and a fresh press; for example, 10 power allows two
        // presses, leaving 5 and then 0.
        if (power >= 5 && Input.GetKeyDown("space"))
        {
            Instantiate(potion, transform.position, Quaternion.identity);
            power -= 5;
            tPower.text = RuntimeServices.op_Addition("POWER: ", power);
        }
    }
}
