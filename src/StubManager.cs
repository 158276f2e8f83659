using UnityEngine;

/// <summary>
/// Lasting counter of gameplay sessions: one each time the player leaves a match summary.
/// </summary>
public class StubManager : MonoBehaviour {

	public static StubManager instance;

	public int gameplaySessions;

	void Awake () {
		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void incrementGameplaySession () {
		gameplaySessions++;
	}
}
