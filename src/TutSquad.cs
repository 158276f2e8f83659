/*
 * Closes a tutorial overlay: the button tagged CloseSquadTut plays a tap sound and destroys this
 * object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutSquad : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		GameObject.FindGameObjectWithTag ("CloseSquadTut").gameObject.GetComponent<UnityEngine.UI.Button> ().onClick.AddListener (() => 
			{
				this.close ();
			});
	}
	
	void close()
	{
		SoundManager.instance.tap();
		Object.Destroy(this.gameObject);
	}
}
