/*
 * Static pools of initials and surnames used to generate player names. populate must run before
 * either getter, because both read the lists it creates and they are null until then.
 * getRandomName draws an initial and a surname independently, so repeats are possible.
 * getUniqueRandomNames instead takes a contiguous run of distinct surnames, one per player slot of
 * a Team, and passes the run to MyUtils.Shuffle before returning it.
 */
using UnityEngine;
using System.Collections.Generic;

public static class PlayersData {

	private static List<string> initialNames, sirNames;
	
	public static void populate(){
		// Both lists are rebuilt from scratch, so calling populate again resets them rather than
		// appending duplicates.
		initialNames = new List<string>();
		sirNames = new List<string>();
		
		initialNames.Add("A.");
		initialNames.Add("E.");
		initialNames.Add("I.");
		initialNames.Add("O.");
		initialNames.Add("U.");
		initialNames.Add("C.");
		initialNames.Add("K.");		
		initialNames.Add("J.");
		// Fourteen empty initials against eight letters mean 14 of every 22 random draws give a
		// name with no initial.
		initialNames.Add(string.Empty);		
		initialNames.Add(string.Empty);
		initialNames.Add(string.Empty);
		initialNames.Add(string.Empty);
		initialNames.Add(string.Empty);
		initialNames.Add(string.Empty);
		initialNames.Add(string.Empty);
		initialNames.Add(string.Empty);
		initialNames.Add(string.Empty);
		initialNames.Add(string.Empty);
		initialNames.Add(string.Empty);
		initialNames.Add(string.Empty);
		initialNames.Add(string.Empty);
		initialNames.Add(string.Empty);
		
		// 123 surnames; getUniqueRandomNames relies on the list holding more entries than
		// Team.totalPlayers and on every entry being distinct.
		sirNames.Add("Fernandez");
		sirNames.Add("Smith");
		sirNames.Add("Peterson");
		sirNames.Add("Wynne");
		sirNames.Add("Esposito");
		sirNames.Add("Mendez");	
		sirNames.Add("Charles");
		sirNames.Add("White");
		sirNames.Add("Jordan");
		sirNames.Add("De Santos");
		sirNames.Add("Woods");		
		sirNames.Add("Garcia");
		sirNames.Add("Gomes");
		sirNames.Add("Geller");
		sirNames.Add("De Luca");
		sirNames.Add("Tobias");
		sirNames.Add("Black");		
		sirNames.Add("Roberto");
		sirNames.Add("William");		
		sirNames.Add("Hayt");
		sirNames.Add("Brown");
		sirNames.Add("Angelo");
		sirNames.Add("Oliver");
		sirNames.Add("Bowes");		
		sirNames.Add("Dean");
		sirNames.Add("Conway");
		sirNames.Add("Paul");
		sirNames.Add("Elliott");
		sirNames.Add("Gianluigi");
		sirNames.Add("Johnson");
		sirNames.Add("Ross");		
		sirNames.Add("Stephen");
		sirNames.Add("Christian");
		sirNames.Add("Ronan");
		sirNames.Add("Scott");
		sirNames.Add("Moretti");
		sirNames.Add("Zito");		
		sirNames.Add("Majad");
		sirNames.Add("Casey");
		sirNames.Add("Lorenzo");
		sirNames.Add("Stav");
		sirNames.Add("Zilbershtein");
		sirNames.Add("Martin");
		sirNames.Add("Mathias");		
		sirNames.Add("Methew");
		sirNames.Add("Pieroth");
		sirNames.Add("Kai Ju");
		sirNames.Add("Jae Hyun");
		sirNames.Add("Jonas");
		sirNames.Add("Kevin");
		sirNames.Add("Anderson");		
		sirNames.Add("Steve");
		sirNames.Add("Pawell");
		sirNames.Add("Kita");
		sirNames.Add("Jawski");
		sirNames.Add("Eidelman");
		sirNames.Add("Igor");
		sirNames.Add("Karakhoff");		
		sirNames.Add("Ricco");
		sirNames.Add("Zhang");
		sirNames.Add("Le Shen");
		sirNames.Add("Shield");
		sirNames.Add("Bialasik");
		sirNames.Add("Dario");
		sirNames.Add("Thomas");		
		sirNames.Add("Hahne");
		sirNames.Add("Hyde");
		sirNames.Add("Tedd");
		sirNames.Add("Finnigan");
		sirNames.Add("Denis");
		sirNames.Add("Heiner");
		sirNames.Add("Ray");
		sirNames.Add("Ryan");
		sirNames.Add("Christopher");
		sirNames.Add("Alexander");
		sirNames.Add("Nicoli");
		sirNames.Add("Le Cheng");
		sirNames.Add("Ji Ling");
		sirNames.Add("Richard");
		sirNames.Add("Simon");
		sirNames.Add("Laurent");
		sirNames.Add("Vincent");
		sirNames.Add("Masson");
		sirNames.Add("Lopez");
		sirNames.Add("Roy");
		sirNames.Add("Jean");
		sirNames.Add("Noah");
		sirNames.Add("Schmitt");
		sirNames.Add("Colin");
		sirNames.Add("Da Silva");
		sirNames.Add("Christ");
		sirNames.Add("Daniel");
		sirNames.Add("Gilbert");
		sirNames.Add("Hardy");
		sirNames.Add("Hoffman");
		sirNames.Add("Meyer");
		sirNames.Add("Becker");
		sirNames.Add("Wolf");
		sirNames.Add("Braun");
		sirNames.Add("Walter");
		sirNames.Add("Kraus");
		sirNames.Add("Arnold");
		sirNames.Add("Shawafi");
		sirNames.Add("Asiri");
		sirNames.Add("Bashar");
		sirNames.Add("Hassam");
		sirNames.Add("Alawi");
		sirNames.Add("Ahmad");
		sirNames.Add("Khan");
		sirNames.Add("Taylor");
		sirNames.Add("Thompson");
		sirNames.Add("Cooper");
		sirNames.Add("Phillips");
		sirNames.Add("Parker");
		sirNames.Add("Mitchell");
		sirNames.Add("Murphy");
		sirNames.Add("Chapman");
		sirNames.Add("Heath");
		sirNames.Add("Neville");
		sirNames.Add("Osborne");
		sirNames.Add("Russell");
		sirNames.Add("Andrews");
		sirNames.Add("Spencer");
	}
	
	public static string getRandomName(){
		// Unity's integer Random.Range excludes its upper bound, so any index from 0 to Count - 1
		// can be drawn.
		string initial = initialNames[Random.Range(0, initialNames.Count)];
		string sir = sirNames[Random.Range(0, sirNames.Count)];
		return initial + " " + sir;
	}
	
	public static List<string> getUniqueRandomNames(){
		// With 123 surnames and 28 slots, r is 95, so seed ranges from 0 to 94 and the window
		// seed..seed+27 ends at index 121 at most and stays inside the list.
		int r = sirNames.Count - Team.totalPlayers;
		int seed = Random.Range(0,r);
		
		List<string> uniqueNames = new List<string>();
		for(int i = 0; i < Team.totalPlayers; i++){
			// Consecutive indices from a list of distinct surnames make every name in the result
			// different.
			uniqueNames.Add(sirNames[seed+i]);
		}
		MyUtils.Shuffle<string>(uniqueNames);
		return uniqueNames;
	}
}
