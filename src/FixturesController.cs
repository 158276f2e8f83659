using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Pre-match logic: fixes the coming match's goals from the strength bars, then plays it, or opens
/// the league result at the last fixture index.
/// </summary>
public class FixturesController : MvcBehaviour {

	/// <summary>
	/// Sum of the six bar values the view adds up; negative favours side A.
	/// </summary>
	[HideInInspector] public int netBarsValue;

	// Use this for initialization
	void Start () {
		App.AddEventListener (EventsList.instance.dic [EVENT.GOT_CUMMULATIVE_BAR_VALUE], new UnityAction (setGoals));
		App.AddEventListener (EventsList.instance.dic [EVENT.FIXTURES_PLAY_MATCH], new UnityAction (playMatch));
		App.AddEventListener (EventsList.instance.dic [EVENT.HOME], new UnityAction (home));
	}

	#region PRIVATE

	/// <summary>
	/// Six chances, about half of them scored; each goal goes to side A with a chance that grows as
	/// the bars lean to A (-60 gives A every goal, 0 an even split, 60 none).
	/// </summary>
	private void setGoals(){
		int goalsA = 0, goalsB = 0;
		for(int i = 0; i < 6; i++){
			if(Random.Range(0, 2) == 0)
				continue;
			if(Random.Range(-60, 60) >= netBarsValue)
				goalsA++;
			else
				goalsB++;
		}
		DataManager.instance.data.goals = new Vector2(goalsA, goalsB);
	}

	private void playMatch(){
		SoundManager.instance.tap();
		if(DataManager.instance.data.allLeagues.getCurrentLeague().matches.isCurrentMatchLast()){
			SceneManager.LoadScene("LeagueResult");
			return;
		}
		DataManager.instance.data.allLeagues.getCurrentLeague().getUserTeam().revokeSuspensions();
		DataManager.instance.data.matchEventData.list.Clear();
		SceneManager.LoadScene("Match");
	}

	private void home(){
		SoundManager.instance.tap();
		SceneManager.LoadScene("Map");
	}

	#endregion
}
