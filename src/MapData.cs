/*
 * Serializable table of seven String3 entries in lges, filled by the constructor so that each
 * index from 0 to 6 holds three strings, one for each of its normal, pressed and locked fields.
 */
using UnityEngine;
using System;

[Serializable()]
public class MapData {
	
	public String3[] lges;
	
	public MapData() {
		lges = new String3[7];
		lges[0].normal = "NL N";	
		lges[0].pressed = "NL P";	
		lges[0].locked = "NL X";
		lges[1].normal = "L3 N";	
		lges[1].pressed = "L3 P";	
		lges[1].locked = "L3 X";
		lges[2].normal = "L2 N";	
		lges[2].pressed = "L2 P";	
		lges[2].locked = "L2 X";
		lges[3].normal = "L1 N";	
		lges[3].pressed = "L1 P";	
		lges[3].locked = "L1 X";
		lges[4].normal = "Silver League N";	
		lges[4].pressed = "Silver League P";	
		lges[4].locked = "Silver League X";
		lges[5].normal = "Gold League N";	
		lges[5].pressed = "Gold League P";	
		lges[5].locked = "Gold League X";
		lges[6].normal = "Super League N";	
		lges[6].pressed = "Super League P";	
		lges[6].locked = "Super League X";
	}
}
