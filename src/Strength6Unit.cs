/*
 * Six float components, one per strength type, that can be zeroed, copied or added field by field.
 * Team.getStrength merges a formation's and a style's units with mergeStrength6Unit and applies
 * each resulting field as a percentage bonus to the matching team stat.
 */
using UnityEngine;

public class Strength6Unit {
		
	public float SHOOTING, SPEED, CREATIVITY, PASSING, TACKLING, GOALKEEPING;	
	
	public Strength6Unit(){
		SHOOTING = SPEED = CREATIVITY = PASSING = TACKLING = GOALKEEPING = 0;
	}
	
	public Strength6Unit(Strength6Unit strength){
		this.SHOOTING = strength.SHOOTING;
		this.SPEED = strength.SPEED;
		this.CREATIVITY = strength.CREATIVITY;
		this.PASSING = strength.PASSING;
		this.TACKLING = strength.TACKLING;
		this.GOALKEEPING = strength.GOALKEEPING;
	}
	
	public Strength6Unit(float shooting, float speed, float creativity, float passing, float tackling, float goalkeeping){
		SHOOTING = shooting;
		SPEED = speed;
		CREATIVITY = creativity;
		PASSING = passing;
		TACKLING = tackling;
		GOALKEEPING = goalkeeping;
	}
	
	/// <summary>
	/// Returns a new unit and leaves both inputs unchanged; e.g. shooting 10 in a and 5 in b gives
	/// shooting 15.
	/// </summary>
	public static Strength6Unit mergeStrength6Unit(Strength6Unit a, Strength6Unit b){
		Strength6Unit strength = new Strength6Unit();
		strength.SHOOTING = a.SHOOTING + b.SHOOTING;
		strength.SPEED = a.SPEED + b.SPEED;
		strength.CREATIVITY = a.CREATIVITY + b.CREATIVITY;
		strength.PASSING = a.PASSING + b.PASSING;
		strength.TACKLING = a.TACKLING + b.TACKLING;
		strength.GOALKEEPING = a.GOALKEEPING + b.GOALKEEPING;
		return strength;
	}
	
	/// <summary>
	/// Sets all six to 0.
	/// </summary>
	public void reset(){
		SHOOTING = SPEED = CREATIVITY = PASSING = TACKLING = GOALKEEPING = 0;
	}
	
}
