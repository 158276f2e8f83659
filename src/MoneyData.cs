/*
 * Computes money awarded after a match or after a league from the average price of the Playing
 * players on the team returned by getUserTeam, reached through DataManager's current league.
 */
using UnityEngine;
using System;

[Serializable()]
public class MoneyData {

	public MoneyData(){}
	
	public int getMatchEndMoney(bool isWin){
		int avgPlayersPrice = DataManager.instance.data.allLeagues.getCurrentLeague().getUserTeam().getPlayingPlayersAveragePrice();
		int money = 1;
		if(isWin){
			// A win pays 15% of the average plus 235, a loss 5%, both truncated: an average of
			// 1000 gives 385 for a win and 50 otherwise.
			money = (int)(avgPlayersPrice * 0.15f) + 235;
		}else{
			money = (int)(avgPlayersPrice * 0.05f);
		}
		return money;
	}
	
	public int getLeagueEndMoney(LeagueResultType result){
		int money = 0;
		int avgPlayersPrice = DataManager.instance.data.allLeagues.getCurrentLeague().getUserTeam().getPlayingPlayersAveragePrice();
		switch(result){
			case LeagueResultType.PROMOTED:
				money = (int)(avgPlayersPrice * 2f);
				break;
			case LeagueResultType.REPLAY:
				money = (int)(avgPlayersPrice * 0.5f);
				break;
			case LeagueResultType.RELEGATED:
				// Relegation returns a negative amount, e.g. -1000 for an average of 1000; any
				// result not listed here returns 0.
				money = (int)(avgPlayersPrice * -1f);
				break;
		}
		return money;
	}
}
