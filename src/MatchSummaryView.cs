/*
 * Shows the post-match screen. It wires the home, next-match and table buttons to app events and
 * shows the user team's rank. Unless the current match is the league's last, it also shows the
 * result and pays money and trainings through ShopManager according to the outcome. It then
 * advances the league's current match index. It asks the shop UI to refresh on start, enable and
 * disable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class MatchSummaryView : MvcBehaviour {

	void Start () {

		// push any changes to shop UI...
		App.TriggerEvent (EventsList.instance.dic [EVENT.UPDATE_SHOP]);

		// add event listeners to UI
		GameObject.FindGameObjectWithTag ("Home").gameObject.GetComponent<Button> ().onClick.AddListener (() => {home();});
		// Each button only raises an app event; the listeners of the loaded scene do the work.
		GameObject.FindGameObjectWithTag ("Fixtures_NextMatch").gameObject.GetComponent<Button> ().onClick.AddListener (() => {playNextMatch();});
	    GameObject.FindGameObjectWithTag ("MapButton_LeagueTable").gameObject.GetComponent<Button> ().onClick.AddListener (() => {table();});
		GameObject.FindGameObjectWithTag ("Rank").gameObject.GetComponent<Text> ().text = DataManager.instance.data.allLeagues.getCurrentLeague().getUserTeam().rank.ToString();
		if (!DataManager.instance.data.allLeagues.getCurrentLeague().matches.isCurrentMatchLast()) { // don't populate/change UI if successful season already completed by player
			// getCurrentMatch still returns the match just played here, because the index only
			// moves on at the end of Start.
			Match match = DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch(); // reward Money & Trainings
			GameObject.FindGameObjectWithTag ("Fixtures_TeamA").gameObject.GetComponent<Text>().text = DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)match.sideA.teamId].name;
			GameObject.FindGameObjectWithTag ("Fixtures_TeamB").gameObject.GetComponent<Text>().text = DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)match.sideB.teamId].name;
			GameObject.FindGameObjectWithTag ("Fixtures_EmblemA").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.EMBLEMS, DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)match.sideA.teamId].emblem);
			GameObject.FindGameObjectWithTag ("Fixtures_EmblemB").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.EMBLEMS, DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)match.sideB.teamId].emblem);
			GameObject.FindGameObjectWithTag ("Fixtures_ScoreA").gameObject.GetComponent<Text>().text = match.sideA.score.ToString();
			GameObject.FindGameObjectWithTag ("Fixtures_ScoreB").gameObject.GetComponent<Text>().text = match.sideB.score.ToString();
			// Team id 0 on the winning side of a decided match is the user's win; a draw leaves
			// winningSide as it was, so it is ruled out first and takes the defeat branch.
			if (match.sideA.score != match.sideB.score && (int)match.winningSide.teamId == 0) {
				SoundManager.instance.victory();
				// The win amounts come from the true rates; each is written to its label and also
				// added to the shop's totals.
				int rewardMoney = DataManager.instance.data.moneyData.getMatchEndMoney(true);
				GameObject.FindGameObjectWithTag ("Reward_Money").gameObject.GetComponent<Text>().text = rewardMoney.ToString();
				ShopManager.instance.data.addCoins(rewardMoney);
				int rewardTrainings = DataManager.instance.data.trainingData.getMatchEndTraining(true);
				GameObject.FindGameObjectWithTag ("Reward_Trainings").gameObject.GetComponent<Text>().text = rewardTrainings.ToString();
				ShopManager.instance.data.addTrainings(rewardTrainings);
			} else {
				// Draws and losses both take the false rates, then play the defeat sound.
				int rewardMoney = DataManager.instance.data.moneyData.getMatchEndMoney(false);
				GameObject.FindGameObjectWithTag ("Reward_Money").gameObject.GetComponent<Text>().text = rewardMoney.ToString();
				ShopManager.instance.data.addCoins(rewardMoney);
				int rewardTrainings = DataManager.instance.data.trainingData.getMatchEndTraining(false);
				GameObject.FindGameObjectWithTag ("Reward_Trainings").gameObject.GetComponent<Text>().text = rewardTrainings.ToString();
				ShopManager.instance.data.addTrainings(rewardTrainings);
				SoundManager.instance.defeat();
			}
		}
		// Runs whether or not the reward block did, so every run of this Start moves the index on
		// by one, and the next match screen shows the following fixture.
		DataManager.instance.data.allLeagues.getCurrentLeague().matches.currentMatch++; // push currentMatch count
	}

	// button events...
	void home() {
		App.TriggerEvent (EventsList.instance.dic [EVENT.HOME]);
	}

	void playNextMatch() {
		App.TriggerEvent (EventsList.instance.dic [EVENT.PLAY_NEXT_MATCH]);
	}

	void table() {
		App.TriggerEvent (EventsList.instance.dic [EVENT.LOAD_SCENE_TABLE]);
	}

	// & stuff...
	void OnEnable() {
		// Refreshes the shop UI whenever this view is enabled or disabled, as well as in Start.
		App.TriggerEvent (EventsList.instance.dic [EVENT.UPDATE_SHOP]);
	}

	void OnDisable() {
		App.TriggerEvent (EventsList.instance.dic [EVENT.UPDATE_SHOP]);
	}
}
