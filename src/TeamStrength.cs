/*
 * Team-wide strength: six StrengthUnit stats, each a float fValue with a display string sValue,
 * plus total, the truncated sum of the six. Team.calculateStrength fills the fields directly and
 * Team.getStrength copies and adjusts them, while addValue raises one stat by the current league's
 * TPUnit and refreshes that stat's label and total. The constructors and setStaticData format
 * labels with float.ToString, without the "K" form that addValue uses for values from 1000 up.
 */
using UnityEngine;
using System;

[Serializable()]
public class TeamStrength{
	
	// this class will be controlled by both compitative team and user team
	
	public StrengthUnit shooting, speed, creativity, passing, tackling, goalkeeping;
	/// <summary>
	/// Kept as a float but always assigned a truncated integer sum.
	/// </summary>
	public float total;
	
	public TeamStrength() {
		// All six start at 0 with label "0", so a fresh team shows zeros until calculateStrength
		// runs.
		shooting.fValue = speed.fValue = creativity.fValue = passing.fValue = tackling.fValue = goalkeeping.fValue = 0;
		shooting.sValue = speed.sValue = creativity.sValue = passing.sValue = tackling.sValue = goalkeeping.sValue = "0";
		total = 0;
	}
	
	public TeamStrength(TeamStrength other) {
		// Copies only the numbers; labels are regenerated from them, so any "K" label in other is
		// not carried over.
		this.shooting.fValue = other.shooting.fValue;
		this.shooting.sValue = this.shooting.fValue.ToString();
		this.speed.fValue = other.speed.fValue;
		this.speed.sValue = this.speed.fValue.ToString();
		this.creativity.fValue = other.creativity.fValue;
		this.creativity.sValue = this.creativity.fValue.ToString();
		this.passing.fValue = other.passing.fValue;
		this.passing.sValue = this.passing.fValue.ToString();
		this.tackling.fValue = other.tackling.fValue;
		this.tackling.sValue = this.tackling.fValue.ToString();
		this.goalkeeping.fValue = other.goalkeeping.fValue;
		this.goalkeeping.sValue = this.goalkeeping.fValue.ToString();
		// Recomputed from the copied values rather than taken from other.total.
		total = (int)(this.shooting.fValue + this.speed.fValue + this.creativity.fValue + this.passing.fValue + this.tackling.fValue + this.goalkeeping.fValue);
	} 
	
	public TeamStrength(float shooting, float speed, float creativity, float passing, float tackling, float goalkeeping){ 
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
		total = (int)(this.shooting.fValue + this.speed.fValue + this.creativity.fValue + this.passing.fValue + this.tackling.fValue + this.goalkeeping.fValue);
	}
	
	/// <summary>
	/// Same assignments as the six-value constructor, applied to an existing instance.
	/// </summary>
	public void setStaticData(float shooting, float speed, float creativity, float passing, float tackling, float goalkeeping){ 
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
		total = (int)(this.shooting.fValue + this.speed.fValue + this.creativity.fValue + this.passing.fValue + this.tackling.fValue + this.goalkeeping.fValue);
	}
	
	public void addValue(TeamStrengthType type){
		switch(type){
				case TeamStrengthType.SHOOTING :
					// The increment is read from the current league on each call, so it depends on
					// which league is active.
					shooting.fValue += DataManager.instance.data.allLeagues.getCurrentLeague().TPUnit;
					// e.g. 950 plus a TPUnit of 100 gives 1050, shown as MyUtils.RoundUp(1.05, 2)
					// followed by "K"; below 1000 the label is the truncated integer.
					if(shooting.fValue >= 1000)
						shooting.sValue = MyUtils.RoundUp(shooting.fValue/1000, 2)+"K";
					else
						shooting.sValue = ((int)shooting.fValue).ToString();
					Debug.Log("Team Shooting++ ="+shooting.sValue);
				break;
				case TeamStrengthType.SPEED :
					speed.fValue += DataManager.instance.data.allLeagues.getCurrentLeague().TPUnit;
					if(speed.fValue >= 1000)
						speed.sValue = MyUtils.RoundUp(speed.fValue/1000, 2)+"K";
					else
						speed.sValue = ((int)speed.fValue).ToString();
					Debug.Log("Player Speed++ ="+speed.sValue);
				break;
				case TeamStrengthType.CREATIVITY :
					creativity.fValue += DataManager.instance.data.allLeagues.getCurrentLeague().TPUnit;
					if(creativity.fValue >= 1000)
						creativity.sValue = MyUtils.RoundUp(creativity.fValue/1000, 2)+"K";
					else
						creativity.sValue = ((int)creativity.fValue).ToString();
					Debug.Log("Player Creativity++ ="+creativity.sValue);
				break;
				case TeamStrengthType.PASSING :
					passing.fValue += DataManager.instance.data.allLeagues.getCurrentLeague().TPUnit;
					if(passing.fValue >= 1000)
						passing.sValue = MyUtils.RoundUp(passing.fValue/1000, 2)+"K";
					else
						passing.sValue = ((int)passing.fValue).ToString();
					Debug.Log("Player Passing++ ="+passing.sValue);
				break;
				case TeamStrengthType.TACKLING :
					tackling.fValue += DataManager.instance.data.allLeagues.getCurrentLeague().TPUnit;
					if(tackling.fValue >= 1000)
						tackling.sValue = MyUtils.RoundUp(tackling.fValue/1000, 2)+"K";
					else
						tackling.sValue = ((int)tackling.fValue).ToString();
					Debug.Log("Player Tackling++ ="+tackling.sValue);
				break;
				case TeamStrengthType.GOALKEEPING :
					goalkeeping.fValue += DataManager.instance.data.allLeagues.getCurrentLeague().TPUnit;
					if(goalkeeping.fValue >= 1000)
						goalkeeping.sValue = MyUtils.RoundUp(goalkeeping.fValue/1000, 2)+"K";
					else
						goalkeeping.sValue = ((int)goalkeeping.fValue).ToString();
					Debug.Log("Player Goalkeeping++ ="+goalkeeping.sValue);
				break;
			}
			// Runs after the switch for every type, so total always matches the six current
			// values; a type not listed changes nothing else.
			total = (int)(shooting.fValue + speed.fValue + creativity.fValue + passing.fValue + tackling.fValue + goalkeeping.fValue);
	}
}
