/*
 * One sound player lives across scene loads and plays through the AudioSource on its own
 * GameObject. Each public method passes its clip's name under Resources/Sounds to play.
 */
using UnityEngine;

/// <summary>
/// Lasting player of the game's short sounds; each method plays its clip once.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager instance;

	private AudioSource source;

	void Awake () {
		if (instance != null) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
		source = gameObject.GetComponent<AudioSource> ();
	}

	public void tap () { play ("tap"); }
	public void facilityOpen () { play ("facilityOpen"); }
	public void locked () { play ("locked"); }
	public void whistle () { play ("whistle"); }
	public void kick () { play ("kick"); }
	public void goal () { play ("goal"); }
	public void yellow () { play ("yellow"); }
	public void red () { play ("red"); }
	public void victory () { play ("victory"); }
	public void defeat () { play ("defeat"); }

	private void play (string clip) {
		// The clip is loaded from Resources on every call, and PlayOneShot lets overlapping sounds
		// play together.
		source.PlayOneShot (Resources.Load<AudioClip> ("Sounds/" + clip));
	}
}
