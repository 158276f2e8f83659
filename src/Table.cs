using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Lasting popup with the current league's table, one row per team in League.list() order.
/// </summary>
public class Table : MonoBehaviour {

	public static Table instance;

	[SerializeField] private Text title;
	[SerializeField] private Text[] rows;
	[SerializeField] private Button closeButton;

	void Awake () {
		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
		closeButton.onClick.AddListener (() => close ());
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Rank, name, played, won, drawn, lost, goals for and against, goal difference, points.
	/// </summary>
	public void show () {
		League league = DataManager.instance.data.allLeagues.getCurrentLeague ();
		List<Team> teams = league.list ();
		title.text = league.name;
		for (int i = 0; i < rows.Length && i < teams.Count; i++) {
			Team t = teams [i];
			rows [i].text = string.Format ("{0,2} {1,-22}{2,3}{3,3}{4,3}{5,3}{6,4}{7,4}{8,4}{9,4}", t.rank, t.name, t.PL, t.W, t.D, t.L, t.GF, t.GA, t.GD, t.points);
		}
		gameObject.SetActive (true);
	}

	private void close () {
		SoundManager.instance.tap ();
		gameObject.SetActive (false);
	}
}
