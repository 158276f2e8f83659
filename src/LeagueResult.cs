/*
 * Shows the end-of-league screen. decide() turns the final rank and the current league index into
 * a promotion, replay, relegation or end-of-game result. Start then opens the matching panel,
 * fills the next-league name and facility sprites, and wires Continue to the matching transition.
 * Rewards are computed per result and credited to the shop data in Start, before the player
 * presses Continue. The END result instead shows a message, resets saved data and returns before
 * any reward or rank text is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LeagueResult : MvcBehaviour {

	/// <summary>
	/// One of these panels is activated per result; END activates none.
	/// </summary>
	[SerializeField] private GameObject promotionPanel;
	[SerializeField] private GameObject replayPanel;
	[SerializeField] private GameObject relegationPanel;

	private LeagueResultType result;

	// Use this for initialization
	void Start () {
		decide();

		int reward_money = 0;
		int reward_tickets = 0;
		int reward_trainings = 0;

		switch(result){
			case LeagueResultType.PROMOTED :
				reward_trainings = DataManager.instance.data.trainingData.getLeagueEndTraining(LeagueResultType.PROMOTED);
				reward_tickets = DataManager.instance.data.ticketsData.getCurrentLeagueTickets();
				reward_money = DataManager.instance.data.moneyData.getLeagueEndMoney(LeagueResultType.PROMOTED);

				promotionPanel.gameObject.SetActive(true);

				// currentLeague + 1 stays in range because decide() never returns PROMOTED in
				// league 6.
				GameObject.FindGameObjectWithTag("Next").gameObject.GetComponent<Text>().text = "Next League: " + DataManager.instance.data.allLeagues.leagues[DataManager.instance.data.allLeagues.currentLeague + 1].name;

				GameObject.FindGameObjectWithTag("Button_Continue").gameObject.GetComponent<Button>().onClick.AddListener(
					() => { doPromotion();}
				);

				GameObject.FindGameObjectWithTag("LFacility").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.MAP, DataManager.instance.data.mapData.lges[DataManager.instance.data.allLeagues.currentLeague].pressed);
				GameObject.FindGameObjectWithTag("RFacility").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.MAP, DataManager.instance.data.mapData.lges[DataManager.instance.data.allLeagues.currentLeague + 1].pressed);
				break;
			case LeagueResultType.REPLAY :
				reward_trainings = DataManager.instance.data.trainingData.getLeagueEndTraining(LeagueResultType.REPLAY);
				// Replay pays half the league tickets and relegation a quarter, using integer
				// division: 10 tickets give 5 and 2.
				reward_tickets = DataManager.instance.data.ticketsData.getCurrentLeagueTickets()/2;
				reward_money = DataManager.instance.data.moneyData.getLeagueEndMoney(LeagueResultType.REPLAY);

				replayPanel.gameObject.SetActive(true);

				GameObject.FindGameObjectWithTag("Next").gameObject.GetComponent<Text>().text = "Replay League: " + DataManager.instance.data.allLeagues.leagues[DataManager.instance.data.allLeagues.currentLeague].name;

				GameObject.FindGameObjectWithTag("Button_Continue").gameObject.GetComponent<Button>().onClick.AddListener(
					() => { doReplay();}
				);

				// Replay sets only the left facility sprite; RFacility keeps its scene sprite.
				GameObject.FindGameObjectWithTag("LFacility").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.MAP, DataManager.instance.data.mapData.lges[DataManager.instance.data.allLeagues.currentLeague].pressed);
				break;
			case LeagueResultType.RELEGATED :
				reward_trainings = DataManager.instance.data.trainingData.getLeagueEndTraining(LeagueResultType.RELEGATED);
				reward_tickets = DataManager.instance.data.ticketsData.getCurrentLeagueTickets()/4;
				reward_money = DataManager.instance.data.moneyData.getLeagueEndMoney(LeagueResultType.RELEGATED);

				relegationPanel.gameObject.SetActive(true);

				// currentLeague - 1 stays in range because RELEGATED is never chosen in league 0.
				GameObject.FindGameObjectWithTag("Next").gameObject.GetComponent<Text>().text = "Previous League: " + DataManager.instance.data.allLeagues.leagues[DataManager.instance.data.allLeagues.currentLeague - 1].name;

				GameObject.FindGameObjectWithTag("Button_Continue").gameObject.GetComponent<Button>().onClick.AddListener(
					() => { doRelegation();}
				);

				GameObject.FindGameObjectWithTag("LFacility").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.MAP, DataManager.instance.data.mapData.lges[DataManager.instance.data.allLeagues.currentLeague - 1].pressed);
				GameObject.FindGameObjectWithTag("RFacility").gameObject.GetComponent<Image>().sprite = FMSpriteManager.instance.getSprite(SheetType.MAP, DataManager.instance.data.mapData.lges[DataManager.instance.data.allLeagues.currentLeague].pressed);
				break;
			case LeagueResultType.END :
				CustomMessage.instance.show("WOW! You have won all the Leagues. Let's play the game from start again");
				DataManager.instance.reset();
				// Returning here skips the rank text, reward crediting and the training percentage
				// reset below.
				return;
		}

		GameObject.FindGameObjectWithTag("Position").gameObject.GetComponent<Text>().text = "Your Rank is "+ DataManager.instance.data.allLeagues.getCurrentLeague().getUserTeam().rank.ToString() + " in " + DataManager.instance.data.allLeagues.getCurrentLeague().name;
		ShopManager.instance.data.addCoins(reward_money);
		ShopManager.instance.data.addTickets(reward_tickets);
		ShopManager.instance.data.addTrainings(reward_trainings);

		GameObject.FindGameObjectWithTag("Reward_Money").gameObject.GetComponent<Text>().text = reward_money.ToString();
		GameObject.FindGameObjectWithTag("Reward_Tickets").gameObject.GetComponent<Text>().text = reward_tickets.ToString();
		GameObject.FindGameObjectWithTag("Reward_Trainings").gameObject.GetComponent<Text>().text = reward_trainings.ToString();

		// Runs after rewards are credited, for every result except END.
		DataManager.instance.data.trainingData.increasePercentage.reset();
	}

	#region PRIVATE

	/// <summary>
	/// Ranks 1 and 2 promote, or end the game in league 6; ranks 3 to 5 replay; rank 6 or worse
	/// relegates, except in league 0, where it replays. The rank is read from teams[0], while the
	/// Position text uses getUserTeam(). Example: rank 4 in league 3 gives REPLAY, rank 7 in league
	/// 0 gives REPLAY, and rank 1 in league 6 gives END.
	/// </summary>
	private void decide(){
		result = LeagueResultType.REPLAY;

		int rank = DataManager.instance.data.allLeagues.getCurrentLeague().teams[0].rank;

		if(rank <= 2){
			if(DataManager.instance.data.allLeagues.currentLeague == 6)
				result = LeagueResultType.END;
			else
				result = LeagueResultType.PROMOTED;
		}else if(rank > 2 && rank <= 5){
			result = LeagueResultType.REPLAY;
		}else{
			if(DataManager.instance.data.allLeagues.currentLeague != 0)
				result = LeagueResultType.RELEGATED;
			else
				result = LeagueResultType.REPLAY;
		}
	}

	private void doPromotion(){
		SoundManager.instance.tap();
		// League state is advanced before the shop's promotion step and the UPDATE_SHOP event, so
		// both run after the league index has moved on.
		DataManager.instance.data.allLeagues.promote();
		ShopManager.instance.data.promotion();

		App.TriggerEvent(EventsList.instance.dic[EVENT.UPDATE_SHOP]);

		// LoadScene switches scenes only after this frame, so the Rate and ad calls that follow it
		// still run in this frame.
		SceneManager.LoadScene("Map");
		Rate.instance.show();
	}

	private void doReplay(){
		SoundManager.instance.tap();

		DataManager.instance.data.allLeagues.replay();

		SceneManager.LoadScene("Map");
		AdManager.instance.showInterstitial();
	}

	private void doRelegation(){
		SoundManager.instance.tap();

		DataManager.instance.data.allLeagues.relegate();

		SceneManager.LoadScene("Map");
		AdManager.instance.showInterstitial();
	}

	#endregion

}
