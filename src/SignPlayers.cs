/*
 * One sign-up popup lives across scene loads, and later copies destroy themselves. show rebuilds
 * the list from the user team's signable players each time it opens. signPlayers checks the coin
 * balance, takes the price, moves the player to Reserve and saves. It then clears playerInfo,
 * rebuilds the list and refreshes the top bar, so all three show the new state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Lasting popup listing the user team's signable players; signing one pays his price in coins and
/// makes him a Reserve.
/// </summary>
public class SignPlayers : MonoBehaviour {

	public static SignPlayers instance;

	public SignPlayerInfo playerInfo;

	[SerializeField] private GameObject unitPrefab;
	[SerializeField] private Transform content;
	[SerializeField] private Button closeButton;

	private List<GameObject> units = new List<GameObject> ();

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
	/// One unit per signable player, named after him, under the SignToggleGroup.
	/// </summary>
	public void show () {
		gameObject.SetActive (true);
		// Old units are destroyed first, so repeated calls do not stack duplicate entries.
		foreach (GameObject unit in units)
			Destroy (unit);
		units.Clear ();

		foreach (Player p in DataManager.instance.data.allLeagues.getCurrentLeague ().getUserTeam ().getSignablePlayers ()) {
			GameObject unit = Instantiate (unitPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			unit.name = p.name;
			unit.transform.SetParent (content);
			unit.transform.FindChild ("Name Panel").gameObject.transform.FindChild ("Name").gameObject.GetComponent<Text> ().text = p.name;
			unit.transform.localScale = new Vector3 (1, 1, 1);
			units.Add (unit);
		}
	}

	public void signPlayers (Player player) {
		SoundManager.instance.tap ();
		// The price is truncated to whole coins both in this check and in the charge below, so a
		// price of 150.7 needs and takes 150.
		if (ShopManager.instance.data.coins < (int)player.price.fValue) {
			CustomMessage.instance.show ("Not enough coins to sign " + player.name + ". Win matches or visit the Shop.");
			return;
		}
		ShopManager.instance.data.addCoins (-(int)player.price.fValue);
		player.state = PlayerState.Reserve;
		DataManager.instance.Save ();

		playerInfo.clear ();
		show ();
		ShopManager.instance.refresh ();
	}

	private void close () {
		SoundManager.instance.tap ();
		gameObject.SetActive (false);
	}
}
