/*
 * Stores a player's six strength values, each as a StrengthUnit holding a float and its display
 * text. The six-argument constructor and setStaticData both store the floats with their plain
 * ToString text. addValue raises one value by a whole number and rewrites its text in a short form
 * that switches to a K suffix at 1000, then logs the new text.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerStrength
{
    public StrengthUnit shooting;
    public StrengthUnit speed;
    public StrengthUnit creativity;
    public StrengthUnit passing;
    public StrengthUnit tackling;
    public StrengthUnit goalkeeping;

    public PlayerStrength()
    {
        this.shooting.fValue = this.speed.fValue = this.creativity.fValue = this.passing.fValue = this.tackling.fValue = this.goalkeeping.fValue = 0f;
        // The text starts as "0" so that it matches the zero floats before any value is set.
        this.shooting.sValue = this.speed.sValue = this.creativity.sValue = this.passing.sValue = this.tackling.sValue = this.goalkeeping.sValue = "0";
    }

    public PlayerStrength(float shooting, float speed, float creativity, float passing, float tackling, float goalkeeping)
    {
        this.shooting.fValue = shooting;
        // This is the float's plain ToString, so 1500 shows as "1500", unlike the K form from
        // addValue; Player.setStaticData later rewrites these texts in K form.
        this.shooting.sValue = this.shooting.fValue.ToString();

        this.speed.fValue = speed;
        this.speed.sValue = this.speed.fValue.ToString();

        this.creativity.fValue = creativity;
        this.creativity.sValue = this.creativity.fValue.ToString();

        this.passing.fValue = passing;
        this.passing.sValue = this.passing.fValue.ToString();

        this.tackling.fValue = tackling;
        this.tackling.sValue = this.tackling.fValue.ToString();

        this.goalkeeping.fValue = goalkeeping;
        this.goalkeeping.sValue = this.goalkeeping.fValue.ToString();
    }

    /// <summary>
    /// Does the same as the six-argument constructor, but on an existing object, so anything
    /// holding this instance sees the new values.
    /// </summary>
    public void setStaticData(float shooting, float speed, float creativity, float passing, float tackling, float goalkeeping)
    {
        this.shooting.fValue = shooting;
        this.shooting.sValue = this.shooting.fValue.ToString();

        this.speed.fValue = speed;
        this.speed.sValue = this.speed.fValue.ToString();

        this.creativity.fValue = creativity;
        this.creativity.sValue = this.creativity.fValue.ToString();

        this.passing.fValue = passing;
        this.passing.sValue = this.passing.fValue.ToString();

        this.tackling.fValue = tackling;
        this.tackling.sValue = this.tackling.fValue.ToString();

        this.goalkeeping.fValue = goalkeeping;
        this.goalkeeping.sValue = this.goalkeeping.fValue.ToString();
    }

    /// <summary>
    /// The value is added as given, so it may be negative. For example, shooting 950 plus 100 gives
    /// 1050, which takes the K branch with 1.05 passed to RoundUp, while 900 stays "900". A type
    /// with no case changes nothing.
    /// </summary>
    public void addValue(int value, TeamStrengthType type)
    {
        switch (type)
        {
            case TeamStrengthType.SHOOTING:
                shooting.fValue += value;
                // This uses the same 1000 threshold and K form as Player.toString, so both write
                // text in the same style.
                if (shooting.fValue >= 1000) shooting.sValue = MyUtils.RoundUp(shooting.fValue / 1000, 2) + "K";
                else shooting.sValue = ((int)shooting.fValue).ToString();
                Debug.Log("Player Shooting++ =" + shooting.sValue);
                break;
            // Each remaining case repeats the shooting pattern for its own field.
            case TeamStrengthType.SPEED:
                speed.fValue += value;
                if (speed.fValue >= 1000) speed.sValue = MyUtils.RoundUp(speed.fValue / 1000, 2) + "K";
                else speed.sValue = ((int)speed.fValue).ToString();
                Debug.Log("Player Speed++ =" + speed.sValue);
                break;
            case TeamStrengthType.CREATIVITY:
                creativity.fValue += value;
                if (creativity.fValue >= 1000) creativity.sValue = MyUtils.RoundUp(creativity.fValue / 1000, 2) + "K";
                else creativity.sValue = ((int)creativity.fValue).ToString();
                Debug.Log("Player Creativity++ =" + creativity.sValue);
                break;
            case TeamStrengthType.PASSING:
                passing.fValue += value;
                if (passing.fValue >= 1000) passing.sValue = MyUtils.RoundUp(passing.fValue / 1000, 2) + "K";
                else passing.sValue = ((int)passing.fValue).ToString();
                Debug.Log("Player Passing++ =" + passing.sValue);
                break;
            case TeamStrengthType.TACKLING:
                tackling.fValue += value;
                if (tackling.fValue >= 1000) tackling.sValue = MyUtils.RoundUp(tackling.fValue / 1000, 2) + "K";
                else tackling.sValue = ((int)tackling.fValue).ToString();
                Debug.Log("Player Tackling++ =" + tackling.sValue);
                break;
            case TeamStrengthType.GOALKEEPING:
                goalkeeping.fValue += value;
                if (goalkeeping.fValue >= 1000) goalkeeping.sValue = MyUtils.RoundUp(goalkeeping.fValue / 1000, 2) + "K";
                else goalkeeping.sValue = ((int)goalkeeping.fValue).ToString();
                Debug.Log("Player Goalkeeping++ =" + goalkeeping.sValue);
                break;
        }
    }
}
