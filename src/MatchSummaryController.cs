/*
 * Builds the post-match summary. It subscribes to app events for going home, playing the next
 * match and opening the table. It then turns each non-filler match event into a row in side A's or
 * side B's panel, and a red card naming a player found in the user's team also suspends that
 * player. Saved data is written when the component is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MatchSummaryController : MvcBehaviour {

	public GameObject matchEventPrefab;
	private GameObject contentPanelA;
	private GameObject contentPanelB;

	// Use this for initialization
	void Start () {
		App.AddEventListener(EventsList.instance.dic[EVENT.HOME], home);
		App.AddEventListener(EventsList.instance.dic[EVENT.PLAY_NEXT_MATCH], playNextMatch);
		App.AddEventListener(EventsList.instance.dic[EVENT.LOAD_SCENE_TABLE], table);

		contentPanelA = GameObject.Find("Summary PanelA").gameObject.transform.FindChild("Content Panel").gameObject;
		contentPanelB = GameObject.Find("Summary PanelB").gameObject.transform.FindChild("Content Panel").gameObject;

		foreach(MatchEvent e in DataManager.instance.data.matchEventData.list){

			// FILL events produce no row.
			if(e.eventType == MatchEventType.FILL)
				continue;

			GameObject g = Instantiate(matchEventPrefab, Vector3.zero, Quaternion.identity) as GameObject;

			// Event types other than these three keep the prefab's default image.
			switch(e.eventType){
				case MatchEventType.GOAL:
					g.gameObject.transform.FindChild("Image").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.MATCH, "goal");
					break;
				case MatchEventType.YELLOW_CARD:
					g.gameObject.transform.FindChild("Image").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.MATCH, "yellow card");
					break;
				case MatchEventType.RED_CARDS:
					// The lookup searches only the user's team by name; only a non-null result is
					// suspended.
					Player p = DataManager.instance.data.allLeagues.getCurrentLeague().getUserTeam().getPlayerByName(e.p1);
					if(p != null)
						FieldManager.instance.suspend(p);

					g.gameObject.transform.FindChild("Image").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.MATCH, "red card");
					break;
			}



			if(e.side == Side.A){
				g.transform.SetParent(contentPanelA.transform);
				// Each row adds 53 to the panel height and fixes its width at 300.
				contentPanelA.GetComponent<RectTransform>().sizeDelta = new Vector2(300,contentPanelA.GetComponent<RectTransform>().sizeDelta.y + 53);
			}
			else{
				g.transform.SetParent(contentPanelB.transform);
				contentPanelB.GetComponent<RectTransform>().sizeDelta = new Vector2(300,contentPanelB.GetComponent<RectTransform>().sizeDelta.y + 53);
			}
			g.gameObject.transform.FindChild("Name").gameObject.GetComponent<Text>().text = e.p1;
			// The event time is shown with a double quote appended.
			g.gameObject.transform.FindChild("Time").gameObject.GetComponent<Text>().text = (e.timeStamp + "\"");

			// SetParent keeps world scale by default, so the local scale is reset to 1 under the
			// panel.
			g.transform.localScale = new Vector3(1,1,1);
		}


	}

	#region PRIVATE

	private void home(){
		StubManager.instance.incrementGameplaySession();
		SoundManager.instance.tap();
		SceneManager.LoadScene("Map");
	}

	private void playNextMatch(){
		StubManager.instance.incrementGameplaySession();
		SoundManager.instance.tap();
		SceneManager.LoadScene("Fixtures");
	}

	private void table(){
		SoundManager.instance.tap();
		Table.instance.show();
	}

	
	/// <summary>
	/// Also runs when the scene is left through home or playNextMatch, so data is saved on each
	/// exit from this screen.
	/// </summary>
	private void OnDisable(){
		DataManager.instance.Save();
	}

	#endregion
	
}
