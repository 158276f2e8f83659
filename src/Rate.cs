/*
 * One popup lives across scene loads: the first copy to wake becomes instance and any later copy
 * destroys itself. rate opens the store page, sets isRated in the saved data and saves, while the
 * later button only hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lasting popup asking for a store rating; once rated it no longer opens.
/// </summary>
public class Rate : MonoBehaviour {

	public static Rate instance;

	private const string storeUrl = "market://details";

	[SerializeField] private Button rateButton;
	[SerializeField] private Button laterButton;

	void Awake () {
		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
		rateButton.onClick.AddListener (() => rate ());
		laterButton.onClick.AddListener (() => close ());
		// Starts hidden, so it appears only through show.
		gameObject.SetActive (false);
	}

	public void show () {
		if (!DataManager.instance.data.isRated)
			gameObject.SetActive (true);
	}

	private void rate () {
		SoundManager.instance.tap ();
		Application.OpenURL (storeUrl);
		DataManager.instance.data.isRated = true;
		DataManager.instance.Save ();
		gameObject.SetActive (false);
	}

	private void close () {
		SoundManager.instance.tap ();
		gameObject.SetActive (false);
	}
}
