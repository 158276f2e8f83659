/*
 * Builds a lookup from EVENT values to string event names when the component wakes, reachable
 * through a static instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventsList : MvcBehaviour
{
	public static EventsList instance;

    /// <summary>
    /// Stays null until Awake runs, and is public, so other code can replace it.
    /// </summary>
    public Dictionary<EVENT,string> dic;

	void Awake()
	{
		// Only the first EventsList becomes instance; later ones still build their own dictionary
		// but cannot be reached statically.
		if (instance == null) 
		{
			instance = this;
		}
		// The initializer calls Add for each entry, so a duplicate key would throw
		// ArgumentException during Awake; an EVENT left out here makes indexer lookups throw
		// KeyNotFoundException.
		this.dic = new Dictionary<EVENT, string>
		{
			{ EVENT.UPDATE_SHOP , "updateShop" },
			{ EVENT.NONE, "none" },
			{ EVENT.LEAGUE_SELECTED_TO_PLAY, "leagueSelectedToPlay"},
			{ EVENT.MATCH_VIEW_SETUP_DONE, "matchViewSetupDone" },
			{ EVENT.PLAY_NEXT_MATCH, "playNextMatch"},
			{ EVENT.LOAD_SCENE_TABLE, "loadScene_Table"},
			{ EVENT.LOAD_SCENE_TRAINING, "loadScene_training"},
			{ EVENT.LOAD_SCENE_SQUAD_MANAGEMENT, "loadScene_squadManagement"},
			{ EVENT.EXIT_LEAGUE, "exitLeague"},
			{ EVENT.SKIP_MATCH, "skipMatch"},
			{ EVENT.FIXTURES_PLAY_MATCH, "fixtures_playMatch"},
			{ EVENT.HOME, "home"},
			{ EVENT.SETTINGS, "settings"},
			{ EVENT.SOUND_VALUE_CHANGED, "soundValueChanged"},
			{ EVENT.MUSIC_VALUE_CHANGED, "musicValueChanged"},
			{ EVENT.TRAINING_INCREASE_SHOOTING, "training_IncreaseShooting"},
			{ EVENT.TRAINING_INCREASE_SPEED, "training_IncreaseSpeed"},
			{ EVENT.TRAINING_INCREASE_CREATIVITY, "training_IncreaseCreativity"},
			{ EVENT.TRAINING_INCREASE_PASSING, "training_IncreasePassing"},
			{ EVENT.TRAINING_INCREASE_TACKLING, "training_IncreaseTackling"},
			{ EVENT.TRAINING_INCREASE_GOALKEEPING, "training_IncreaseGoalkeeping"},
			{ EVENT.HIDE_RESERVE_TABS_AFTER_POPULATION, "hideReserveTabsAfterPopulation"},
			{ EVENT.LOAD_SCENE_SHOP, "loadScene_Shop"},
			{ EVENT.GOT_CUMMULATIVE_BAR_VALUE, "gotCummulativeBarValue"}
		
		};
	}
}
