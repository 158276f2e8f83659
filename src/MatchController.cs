/*
 * Runs one match screen. On start it settles and saves the stored result, has MatchView draw the
 * fixture, and builds a shuffled list of goal, card and filler events for both sides. It then
 * gives each event a minute and starts a repeating tick. Each tick advances the minute and passes
 * at most one event, or the half-time or full-time whistle, to MatchView; MatchView's commentary
 * pauses the tick and restarts it when finished. After minute 90 the tick stops and the summary
 * scene loads. MatchView reads timer, the shown scores and speedIndex from this controller.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.Events;

/*
 * controller for match... logic processing, commentary handling...
 */
public class MatchController : MvcBehaviour {

	[HideInInspector] public int timer; // passage of time: 0 := match start; one step per interval set by match speed
	/// <summary>
	/// MatchView.renderEventUI increments these as each goal card appears, so the shown score
	/// trails match.sideA/sideB.score until the goals have been narrated.
	/// </summary>
	[HideInInspector] public int localScoreA, localScoreB; // scores to limit score updates to when the commentary is executed
	/// <summary>
	/// Stays null until initializeUIData runs, so nothing may read it before the setup event.
	/// </summary>
	private float[] speed; // seconds between time updates, per match speed...
	[HideInInspector] public int speedIndex;  // index into the speed values above, to choose speed multiplier...

	void Awake() {
		gameObject.GetComponent<AudioSource>().volume = DataManager.instance.data.uiData.musicVolume;
		gameObject.GetComponent<AudioSource>().Play();
	}

	void Start () {
		// Listeners are added before conductMatch because setupView raises MATCH_VIEW_SETUP_DONE,
		// and populateUIData reads speed[speedIndex], which initializeUIData fills.
		App.AddEventListener (EventsList.instance.dic [EVENT.HOME], new UnityAction (home));
		App.AddEventListener (EventsList.instance.dic [EVENT.MATCH_VIEW_SETUP_DONE], new UnityAction (initializeUIData));
		App.AddEventListener (EventsList.instance.dic [EVENT.SKIP_MATCH], new UnityAction (skipMatch));
		conductMatch ();
	}

	void home() {
		SoundManager.instance.tap();
		SceneManager.LoadScene("Map");
	}

	/// <summary>
	/// The result is fixed and saved the first time the match is entered, before any commentary
	/// plays, so leaving, skipping or playing it again keeps that outcome.
	/// </summary>
	void conductMatch() {
		Match match = DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch ();
		// x holds side A's goals and y holds side B's.
		int goalsA = (int)DataManager.instance.data.goals.x;
		int goalsB = (int)DataManager.instance.data.goals.y;
		if (match.status == MatchStatus.TO_BE_PLAYED) {
			match.setResult (goalsA, goalsB);
		}
		DataManager.instance.data.allLeagues.getCurrentLeague().list ();
		DataManager.instance.Save();
		// setupView comes before populateUIData so the setup event has reset timer, scores and
		// speed before the tick starts.
		App.view.match.setupView (match);
		populateUIData (match);
	}

	void skipMatch() {
		SoundManager.instance.tap();
		SceneManager.LoadScene("MatchSummary");
	}

	void initializeUIData() {
		timer = localScoreA = localScoreB = speedIndex = 0;
		speed = new float[]{1f, 0.5f, 0.2f};
	}

	void populateUIData(Match match) {
		// A draw counts as not sideAWin, so at 1-1 side A rolls red cards and side B gets none;
		// otherwise only the losing side can get red cards.
		bool sideAWin = match.sideA.score > match.sideB.score;
		int redCardsA = 0, redCardsB = 0;
		if (sideAWin) {
			redCardsB = DataApplication.instance.getRandomRedCards((int)match.sideB.teamId);
		} else {
			redCardsA = DataApplication.instance.getRandomRedCards((int)match.sideA.teamId);
		}
		Debug.Log ("Red Cards A=" + redCardsA + ", B=" + redCardsB);
		if (redCardsA > 0) {
			for (int i = 0; i < redCardsA; i++) {
				Player player = DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch().getSide(Side.A).getThisTeam().getNonRedPlayer();
				DataManager.instance.data.matchEventData.list.Add (new MatchEvent (Side.A, player, MatchEventType.RED_CARDS));
			}
		}
		if (redCardsB > 0) {
			for (int i = 0; i < redCardsB; i++) {
				Player player = DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch().getSide(Side.B).getThisTeam().getNonRedPlayer();
				DataManager.instance.data.matchEventData.list.Add (new MatchEvent (Side.B, player, MatchEventType.RED_CARDS));
			}
		}

		int goalsA = match.sideA.score;
		int goalsB = match.sideB.score;
		Debug.Log ("Score " + goalsA + "-" + goalsB);
		// Adds one GOAL event per goal in the stored score, so narrating all of them brings
		// localScoreA/B up to the result.
		if (goalsA > 0) {
			for (int i = 0; i < goalsA; i++) {
				Player player = DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch().getSide(Side.A).getThisTeam().getGoalPlayer();
				DataManager.instance.data.matchEventData.list.Add (new MatchEvent (Side.A, player, MatchEventType.GOAL));
			}
		}
		if (goalsB > 0) {
			for (int i = 0; i < goalsB; i++) {
				Player player = DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch().getSide(Side.B).getThisTeam().getGoalPlayer();
				DataManager.instance.data.matchEventData.list.Add (new MatchEvent (Side.B, player, MatchEventType.GOAL));
			}
		}

		int yellowCardsA = DataApplication.instance.getRandomYellowCards((int)match.sideA.teamId);
		int yellowCardsB = DataApplication.instance.getRandomYellowCards((int)match.sideB.teamId);
		Debug.Log ("Yellow Cards A=" + yellowCardsA + ", B=" + yellowCardsB);
		if (yellowCardsA > 0) {
			for (int i = 0; i < yellowCardsA; i++) {
				Player player = DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch().getSide(Side.A).getThisTeam().getNonYellowPlayer();
				DataManager.instance.data.matchEventData.list.Add (new MatchEvent (Side.A, player, MatchEventType.YELLOW_CARD));
			}
		}
		if (yellowCardsB > 0) {
			for (int i = 0; i < yellowCardsB; i++) {
				Player player = DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch().getSide(Side.B).getThisTeam().getNonYellowPlayer();
				DataManager.instance.data.matchEventData.list.Add (new MatchEvent (Side.B, player, MatchEventType.YELLOW_CARD));
			}
		}
		// Random.Range on ints excludes the upper bound, so each side gets 7 to 14 filler events.
		int fillsA = Random.Range(7, 15);
		int fillsB = Random.Range(7, 15);
		Debug.Log ("Fills A=" + fillsA + ", B=" + fillsB);
		if (fillsA > 0) {
			for (int i = 0; i < fillsA; i++) {
				Player player = DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch().getSide(Side.A).getThisTeam().getFillsPlayer();
				DataManager.instance.data.matchEventData.list.Add (new MatchEvent (Side.A, player, MatchEventType.FILL));
			}
		}
		if (fillsB > 0) {
			for (int i = 0; i < fillsB; i++) {
				Player player = DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch().getSide(Side.B).getThisTeam().getFillsPlayer();
				DataManager.instance.data.matchEventData.list.Add (new MatchEvent (Side.B, player, MatchEventType.FILL));
			}
		}

		int fill = fillsA + fillsB;
		// Stamps rise with list position, so shuffling first spreads sides and event types across
		// the 90 minutes.
		MyUtils.Shuffle (DataManager.instance.data.matchEventData.list);
		// assign uniformly distributed timestamps...
		int beg = 0, end = 0, eventLen = 0;
		if (goalsA + goalsB + yellowCardsA + yellowCardsB + redCardsA + redCardsB + fill > 0) {
			// 90 / n is integer division before rounding. With 40 events eventLen is 2, so slots
			// run 0-2, 2-4 and so on up to 78-80. With more than 90 events eventLen is 0 and every
			// stamp is 0.
			eventLen = Mathf.RoundToInt(90 / (goalsA + goalsB + yellowCardsA + yellowCardsB + redCardsA + redCardsB + fill));
		}

		for (int i = 0; i < DataManager.instance.data.matchEventData.list.Count; i++) {
			beg = eventLen * i;
			end = beg + eventLen;
			// Random.Range(beg, end) returns beg to end - 1, so slots don't overlap. With eventLen
			// 4 the slot 44-48 may draw 45, which becomes 44; with eventLen 3 the slot 45-48 turns
			// 45 into 47.
			int timeStamp = Random.Range(beg, end);
			// Minute 45 shows only the half-time whistle, so an event drawn there takes another minute of its slot.
			if (timeStamp == 45) timeStamp = (beg == 45) ? end - 1 : beg;
			DataManager.instance.data.matchEventData.list[i].timeStamp = timeStamp;
		}

		// initial event... Match beings...
		App.view.match.renderCommentary (new MatchEvent(0, "Match Begins!"));

		// The interval serves as both first delay and repeat. The opening line's pause ran before
		// this call, so ticks run during that line until resumeAndEmpty restarts the loop.
		InvokeRepeating ("timeUpdate", speed [speedIndex], speed [speedIndex]);

		// match rewards...
		DataManager.instance.data.matchEventData.rewardMoney = DataManager.instance.data.moneyData.getMatchEndMoney (true);
		Debug.Log ("Reward Money at Match End" + DataManager.instance.data.matchEventData.rewardMoney);
		DataManager.instance.data.matchEventData.rewardTrainings = DataManager.instance.data.trainingData.getMatchEndTraining (true);

		// reset... injured, suspended cards...
		DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch().getSide(Side.A).getThisTeam().resetPlayersActivity();
		DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch().getSide(Side.B).getThisTeam().resetPlayersActivity();
	}

	void timeUpdate() {
		// Trace at 1 s per minute: minute 45 shows Half Time and pauses about 1.5 s. Ticks
		// continue to 90 for Full Time, then the tick with timer at 91 stops the loop and exits a
		// second later.
		if (timer <= 90) {
			// Minutes 45 and 90 show only the whistle text; no event is stamped on them (slots end before 90).
			if (timer == 45) {
				App.view.match.renderCommentary (new MatchEvent(45, "Half Time!"));
				SoundManager.instance.whistle();
			} else if (timer == 90) {
				SoundManager.instance.whistle();
				App.view.match.renderCommentary (new MatchEvent(90, "Full Time!"));
			} else {
				// Only the first event stamped with this minute is shown; later ones with the same
				// stamp are passed over.
				foreach (MatchEvent matchEvent in DataManager.instance.data.matchEventData.list) {
					if (matchEvent.timeStamp == timer) {
						App.view.match.renderCommentary (matchEvent);
						break;
					}
				}
			}
			// This runs as soon as renderCommentary returns, because the commentary plays in a
			// coroutine, so a goal's score change appears on a later tick.
			App.view.match.updateUI();
			timer++;
		} else {  // timer done...
			CancelInvoke ("timeUpdate");
			StartCoroutine(exitMatch());
		}
	}

	// pause invocation of time update loop
	public void pause() {
		CancelInvoke ("timeUpdate");
	}

	// resume invocation of time update loop
	public void resume() {
		// Cancelling first keeps repeated resume calls from stacking two repeating invokes.
		CancelInvoke ("timeUpdate");
		InvokeRepeating ("timeUpdate", speed [speedIndex], speed [speedIndex]);
	}

	// cycles through the match speeds...
	public void increaseSpeed() {
		SoundManager.instance.tap();
		// Cycles 0, 1, 2, 0, giving 1, 0.5 and 0.2 seconds per match minute.
		speedIndex += 1;
		speedIndex %= 3;
		CancelInvoke ("timeUpdate");
		InvokeRepeating ("timeUpdate", speed [speedIndex], speed [speedIndex]);
		App.view.match.updateUI();
	}

	// & stuff...
	void OnDisable() {
		CancelInvoke ("timeUpdate");
		// Saving here stores the events and result when leaving by home, skip or the end of the
		// match.
		DataManager.instance.Save ();
		gameObject.GetComponent<AudioSource> ().Stop ();
	}

	public float getCurrentSpeed() {
		// Seconds per match minute for the current speed.
		return speed [speedIndex];
	}

	IEnumerator exitMatch () {
		// Leaves a second after the loop stops before skipMatch plays its tap and loads
		// MatchSummary.
		yield return new WaitForSeconds (1.0f);
		skipMatch ();
	}
}
