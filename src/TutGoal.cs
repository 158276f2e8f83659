/*
 * Wires the button tagged CloseGoalTut so that it plays a tap sound and then loads the Map scene
 * through the scene loader.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TutGoal : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		GameObject.FindGameObjectWithTag ("CloseGoalTut").gameObject.GetComponent<UnityEngine.UI.Button> ().onClick.AddListener (() => 
			{
				this.close ();
			});		
	}

	
	void close()
	{
		SoundManager.instance.tap();
		bl_SceneLoaderUtils.GetLoader.LoadLevel("Map");
	}
}
