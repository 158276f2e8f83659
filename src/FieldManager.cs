using UnityEngine;

/// <summary>
/// Lasting keeper of the user's line-up rules: suspensions for red cards.
/// </summary>
public class FieldManager : MonoBehaviour {

	public static FieldManager instance;

	/// <summary>
	/// Fixture days a red card keeps a player out; one is taken off at each match played.
	/// </summary>
	public const int suspensionDays = 2;

	void Awake () {
		if (instance != null) {
			Destroy (this);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// The player leaves the team's strength until his days are served.
	/// </summary>
	public void suspend (Player player) {
		player.suspension.status = true;
		player.suspension.daysLeft = suspensionDays;
		DataManager.instance.data.allLeagues.getCurrentLeague ().getUserTeam ().calculateStrength ();
		SquadManager.instance.populate ();
	}
}
