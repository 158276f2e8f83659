using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Lasting popup of the user's squad: Playing, Sub and Reserve players, swapped two at a time, and
/// the choice of formation and style.
/// </summary>
public class SquadManager : MonoBehaviour {

	public static SquadManager instance;

	[SerializeField] private GameObject rowPrefab;
	[SerializeField] private Transform content;
	// One button per FormationType and per StyleType, in the enums' order.
	[SerializeField] private Button[] formationButtons;
	[SerializeField] private Button[] styleButtons;
	[SerializeField] private Text formationText;
	[SerializeField] private Text styleText;
	[SerializeField] private Button closeButton;

	private List<GameObject> rows = new List<GameObject> ();
	private Player selected;

	void Awake () {
		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
		for (int i = 0; i < formationButtons.Length; i++) {
			FormationType type = (FormationType)i;
			formationButtons [i].onClick.AddListener (() => selectFormation (type));
		}
		for (int i = 0; i < styleButtons.Length; i++) {
			StyleType type = (StyleType)i;
			styleButtons [i].onClick.AddListener (() => selectStyle (type));
		}
		closeButton.onClick.AddListener (() => close ());
		gameObject.SetActive (false);
	}

	public void show () {
		selected = null;
		gameObject.SetActive (true);
		populate ();
	}

	/// <summary>
	/// One row per player, named after him: acting role, name, state and any suspension; the
	/// player chosen for a swap is marked.
	/// </summary>
	public void populate () {
		foreach (GameObject row in rows)
			Destroy (row);
		rows.Clear ();

		Team team = DataManager.instance.data.allLeagues.getCurrentLeague ().getUserTeam ();
		List<Player> players = team.getPlayingPlayers ();
		players.AddRange (team.getSubPlayers ());
		players.AddRange (team.getReservePlayers ());
		foreach (Player p in players) {
			Player player = p;
			GameObject row = Instantiate (rowPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			row.name = p.name;
			row.transform.SetParent (content);
			row.GetComponent<Text> ().text = (p == selected ? "> " : "") + p.actingRole + " " + p.name + " (" + p.state + ")" + (p.suspension.status ? " SUSPENDED " + p.suspension.daysLeft : "");
			row.GetComponent<Button> ().onClick.AddListener (() => choose (player));
			row.transform.localScale = new Vector3 (1, 1, 1);
			rows.Add (row);
		}

		formationText.text = DataManager.instance.data.selectedFormationType.ToString ().Substring (1);
		styleText.text = DataManager.instance.data.selectedStyleType.ToString ();
	}

	#region PRIVATE

	/// <summary>
	/// The first choice is remembered; the second swaps the two players' roles and states.
	/// </summary>
	private void choose (Player player) {
		SoundManager.instance.tap ();
		if (selected == null) {
			selected = player;
		} else {
			if (selected != player)
				DataManager.instance.data.allLeagues.getCurrentLeague ().getUserTeam ().swapRolesAndStates (selected, player);
			selected = null;
			DataManager.instance.Save ();
		}
		populate ();
	}

	private void selectFormation (FormationType type) {
		SoundManager.instance.tap ();
		DataManager.instance.data.selectedFormationType = type;
		DataManager.instance.Save ();
		populate ();
	}

	private void selectStyle (StyleType type) {
		SoundManager.instance.tap ();
		DataManager.instance.data.selectedStyleType = type;
		DataManager.instance.Save ();
		populate ();
	}

	private void close () {
		SoundManager.instance.tap ();
		selected = null;
		gameObject.SetActive (false);
	}

	#endregion
}
