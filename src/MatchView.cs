/*
 * Runs the match screen UI. Start finds the tagged scene objects and wires the home, speed, skip
 * and squad buttons. setupView draws the fixture header and then raises MATCH_VIEW_SETUP_DONE so
 * the controller can reset its timer data. updateUI mirrors the controller's minute, speed and
 * shown scores. renderCommentary pauses the tick and shows each sentence for a second, adding a
 * goal or card entry to the scrolling list on the last one. After half a second it resumes the
 * tick and clears the text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Events;

/*
 * Handles UI for match View...
 */
public class MatchView : MvcBehaviour {

	// prefabs
	[SerializeField] private GameObject goal_MatchEventPrefab, yellowCard_MatchEventPrefab, redCard_MatchEventPrefab;

	// references to gameobjects
	// exposed, to modify from controller...
	[HideInInspector] public Text teamA, teamB, scoreA, scoreB;
	[HideInInspector] public Button speedButton;
	[HideInInspector] public Text timer;
	/// <summary>
	/// Its height grows by one card row for each goal or card entry.
	/// </summary>
	[HideInInspector] private GameObject contentPanel;
	private Text commentary, titleText;
	private GameObject emblemA, emblemB;

	void Start () {
		GameObject.FindGameObjectWithTag ("Home").gameObject.GetComponent<Button> ().onClick.AddListener (() => {home();});
		titleText = GameObject.FindGameObjectWithTag ("Fixtures_Title").gameObject.GetComponent<Text>();
		speedButton = GameObject.FindGameObjectWithTag ("Match_Speed_Button").gameObject.GetComponent<Button>();
		speedButton.onClick.AddListener (() => {App.controller.match.increaseSpeed();});
		// speed1 matches speedIndex 0, the sprite updateUI picks first.
		speedButton.gameObject.GetComponent<Image> ().sprite = FMSpriteManager.instance.getSprite (SheetType.MATCH, "speed1");
		timer = GameObject.FindGameObjectWithTag ("Match_Timer").gameObject.GetComponent<Text>();
		teamA = GameObject.FindGameObjectWithTag ("Fixtures_TeamA").gameObject.GetComponent<Text>();
		teamB = GameObject.FindGameObjectWithTag ("Fixtures_TeamB").gameObject.GetComponent<Text>();
		scoreA = GameObject.FindGameObjectWithTag ("Fixtures_ScoreA").gameObject.GetComponent<Text>();
		scoreB = GameObject.FindGameObjectWithTag ("Fixtures_ScoreB").gameObject.GetComponent<Text>();
		emblemA = GameObject.FindGameObjectWithTag ("Fixtures_EmblemA").gameObject;
		emblemB = GameObject.FindGameObjectWithTag ("Fixtures_EmblemB").gameObject;
		GameObject.FindGameObjectWithTag ("Match_Skip").gameObject.GetComponent<Button> ().onClick.AddListener (() => {skipMatch();});
		GameObject.FindGameObjectWithTag ("MapButton_SquadManagement").gameObject.GetComponent<Button> ().onClick.AddListener (() => {SquadManager.instance.show();});
		contentPanel = GameObject.FindGameObjectWithTag ("Match_Event_Content_Panel").gameObject;
		commentary = GameObject.FindGameObjectWithTag ("Match_Commentary").gameObject.GetComponent<Text>();
	}

	// button events...
	void home() {
		App.TriggerEvent (EventsList.instance.dic [EVENT.HOME]);
	}

	// to set up time invariant UI data... Team A, Team B names, emblems...
	public void setupView(Match match) {
		// currentMatch is zero-based, hence the +1.
		titleText.text = DataManager.instance.data.allLeagues.getCurrentLeague().name + ", Match " + (DataManager.instance.data.allLeagues.getCurrentLeague().matches.currentMatch + 1) + "/" + Matches.maxMatches;
		teamA.text = DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)match.sideA.teamId].name;
		teamB.text = DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)match.sideB.teamId].name;
		emblemA.GetComponent<Image> ().sprite = FMSpriteManager.instance.getSprite (SheetType.EMBLEMS, DataManager.instance.data.allLeagues.getCurrentLeague ().teams [(int)match.sideA.teamId].emblem);
		emblemB.GetComponent<Image> ().sprite = FMSpriteManager.instance.getSprite (SheetType.EMBLEMS, DataManager.instance.data.allLeagues.getCurrentLeague ().teams [(int)match.sideB.teamId].emblem);
		// Raised last, so MatchController.initializeUIData resets timer, scores and speed before
		// populateUIData starts the tick.
		App.TriggerEvent (EventsList.instance.dic [EVENT.MATCH_VIEW_SETUP_DONE]);
	}

	// updates params within this UI...
	public void updateUI() {
		// The sprite names speed1 to speed3 follow speedIndex 0 to 2.
		speedButton.gameObject.GetComponent<Image> ().sprite = FMSpriteManager.instance.getSprite (SheetType.MATCH, "speed" + (App.controller.match.speedIndex + 1));
		// Shows the minute with a trailing double quote, for example 37".
		timer.text = App.controller.match.timer + "\"";
		// Shows only the goals narrated so far, not the stored result.
		scoreA.text = App.controller.match.localScoreA + string.Empty;
		scoreB.text = App.controller.match.localScoreB + string.Empty;
	}

	void skipMatch() {
		App.TriggerEvent (EventsList.instance.dic [EVENT.SKIP_MATCH]);
	}

	void renderEventUI(MatchEvent matchEvent) {
		SoundManager.instance.kick();
		// based on matchEvent, instantiate required Gameobject...
		contentPanel.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(contentPanel.gameObject.GetComponent<RectTransform>().sizeDelta.x, contentPanel.gameObject.GetComponent<RectTransform>().sizeDelta.y + 74);
		contentPanel.gameObject.GetComponentInParent<ScrollRect> ().ScrollToBottom ();
		GameObject eventCard = null;
		switch (matchEvent.eventType) {
		case MatchEventType.GOAL:
			eventCard = Instantiate (goal_MatchEventPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			SoundManager.instance.goal();
			break;
		case MatchEventType.YELLOW_CARD:
			eventCard = Instantiate (yellowCard_MatchEventPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			SoundManager.instance.yellow();
			break;
		case MatchEventType.RED_CARDS:
			eventCard = Instantiate (redCard_MatchEventPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			SoundManager.instance.red();
			break;
		default:
			Debug.Log ("MatchView.renderEventUI() eventType=null, Logical Error");
			break;
		}
		eventCard.gameObject.transform.FindChild ("Panel Time").gameObject.transform.FindChild ("Text").gameObject.GetComponent<Text> ().text = matchEvent.timeStamp + "\"";
		GameObject panA = eventCard.gameObject.transform.FindChild ("Panel A").gameObject;
		GameObject panB = eventCard.gameObject.transform.FindChild ("Panel B").gameObject;
		// Any side other than A fills panel B. The unused panel and its image are made fully
		// transparent instead of being hidden.
		if (matchEvent.side == Side.A) {
			panA.transform.FindChild ("Text").gameObject.GetComponent<Text> ().text = matchEvent.p1;
			panB.transform.FindChild ("Image").gameObject.GetComponent<Image> ().color = new Color (0, 0, 0, 0);
			panB.GetComponent<Image> ().color = new Color (0, 0, 0, 0);
			if (matchEvent.eventType == MatchEventType.GOAL) {
				// The count rises when the goal card appears, so the header score follows the
				// commentary.
				App.controller.match.localScoreA++;
			}
		} else {
			panB.transform.FindChild ("Text").gameObject.GetComponent<Text> ().text = matchEvent.p1;
			panA.transform.FindChild ("Image").gameObject.GetComponent<Image> ().color = new Color (0, 0, 0, 0);
			panA.GetComponent<Image> ().color = new Color (0, 0, 0, 0);
			if (matchEvent.eventType == MatchEventType.GOAL) {
				App.controller.match.localScoreB++;
			}
		}
		// Setting parent keeps the world transform, so the scale is reset to 1 after moving the
		// card under the panel.
		eventCard.transform.parent = contentPanel.transform;
		eventCard.gameObject.transform.localScale = new Vector3 (1, 1, 1);
	}

	// as and when reqd...
	public void renderCommentary(MatchEvent me) {
		// Pausing first holds the minute counter while the sentences play; resumeAndEmpty restarts
		// it.
		App.controller.match.pause ();
		StartCoroutine(commentAndWait(me));
	}

	// per sentence...
	IEnumerator commentAndWait(MatchEvent me) {
		for (int i = 0; i < me.commentary.Count; i++) {
			// The card and its sound come just before the last sentence, and only for goal and
			// card types. For a three-sentence goal the card appears at 2 s, and the tick restarts
			// at 3.5 s plus one speed interval.
			if (i == me.commentary.Count - 1 && me.eventType != MatchEventType.NONE && me.eventType != MatchEventType.FILL) {
				renderEventUI (me);
			}
			commentary.text = CommentaryData.replaceName(me.p1, me.p2, me.commentary[i]);
			yield return new WaitForSeconds(1.0f);
		}
		StartCoroutine (resumeAndEmpty ());
	}

	IEnumerator resumeAndEmpty () {
		// This half-second gap follows the last sentence; the line is then cleared.
		yield return new WaitForSeconds (0.5f);
		App.controller.match.resume();
		commentary.text = string.Empty;
	}
}
