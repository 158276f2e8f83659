/// <summary>
/// Every key of EventsList's dictionary, in its order.
/// </summary>
public enum EVENT
{
    UPDATE_SHOP,
    NONE,
    LEAGUE_SELECTED_TO_PLAY,
    MATCH_VIEW_SETUP_DONE,
    PLAY_NEXT_MATCH,
    LOAD_SCENE_TABLE,
    LOAD_SCENE_TRAINING,
    LOAD_SCENE_SQUAD_MANAGEMENT,
    EXIT_LEAGUE,
    SKIP_MATCH,
    FIXTURES_PLAY_MATCH,
    HOME,
    SETTINGS,
    SOUND_VALUE_CHANGED,
    MUSIC_VALUE_CHANGED,
    TRAINING_INCREASE_SHOOTING,
    TRAINING_INCREASE_SPEED,
    TRAINING_INCREASE_CREATIVITY,
    TRAINING_INCREASE_PASSING,
    TRAINING_INCREASE_TACKLING,
    TRAINING_INCREASE_GOALKEEPING,
    HIDE_RESERVE_TABS_AFTER_POPULATION,
    LOAD_SCENE_SHOP,
    GOT_CUMMULATIVE_BAR_VALUE
}

/// <summary>
/// A team's id is its index in League.teams; A (0) is the user's team.
/// </summary>
public enum TeamId { A, B, C, D, E, F, G }

public enum Side { None, A, B }

public enum MatchStatus { TO_BE_PLAYED, PLAYED }

public enum MatchEventType { NONE, GOAL, YELLOW_CARD, RED_CARDS, FILL }

public enum ThisTeamsMatchResult { WON, DRAW, LOST }

public enum LeagueResultType { PROMOTED, REPLAY, RELEGATED, END }

public enum Role { GK, D, M, ST }

public enum PlayerState { Playing, Sub, Reserve, Signable }

public enum TeamStrengthType { SHOOTING, SPEED, CREATIVITY, PASSING, TACKLING, GOALKEEPING }

public enum SheetType { MAP, MATCH, EMBLEMS }

/// <summary>
/// NONE is no tab: ShopView maps tab index 0 to COINS (value 1) and selects tabs by these names.
/// </summary>
public enum ShopTabs { NONE, COINS, TICKETS, TRAININGS }

/// <summary>
/// Indexes Data.formationData, in the order Data adds them.
/// </summary>
public enum FormationType { _442, _433, _343, _451, _352 }

/// <summary>
/// Indexes Data.styleData, in the order Data adds them.
/// </summary>
public enum StyleType { BALANCED, DEFENSIVE, KEEP_THE_BALL, HARD_TACKLING, COUNTER_ATTACK, ATTACK }
