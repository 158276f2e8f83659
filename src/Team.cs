/*
 * A league team: a fixed list of player slots, league-table statistics and an aggregate
 * TeamStrength. Match code feeds results through setMatchResult, and CompareTo lets tables be
 * sorted by points, goal difference and previous rank. calculateStrength rebuilds the aggregate
 * from Playing, non-suspended players, and callers that change states, roles or suspensions call
 * it again. The random pickers choose players for match events by index and may mark the chosen
 * player. Several methods read shared game state through DataManager.instance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable()]
public class Team :IComparable<Team> {
	
	//Cosntant for default players in a team
	public const int maxPlayingPlayers  = 11;
	public const int maxSubPlayers 		= 3;
	public const int maxReservePlayers 	= 4;
	public const int maxSignablePlayers = 10; 
	/// <summary>
	/// 11 + 3 + 4 + 10 = 28 slots; both constructors create this many default players.
	/// </summary>
	public const int totalPlayers 		= maxPlayingPlayers + maxSubPlayers + maxReservePlayers + maxSignablePlayers;	
	public List<Player> players;	
	public TeamStrength strength;
	
	//Dyanmic Data
	public TeamId id;
	/// <summary>
	/// PL, W, D, L, GF, GA, GD and points are table stats updated by setMatchResult; rank is read
	/// by CompareTo as a tie-breaker.
	/// </summary>
	public int rank, PL, W, D, L, GF, GA, GD, points;

	//Static Data
	public string emblem, name;
		
	public Team() {
		players = new List<Player>();
		for(int i = 0; i < totalPlayers; i++){
			players.Add(new Player());
		}
		strength = new TeamStrength();
		// The emblem stays null until setStaticData supplies one.
		name = "noname";  emblem = null;
		rank = PL = W = D = L = GF = GA = GD = points = 0;
		id = TeamId.A;
	}
	
	public Team(TeamId id, string name){
		players = new List<Player>();
		for(int i = 0; i < totalPlayers; i++){
			players.Add(new Player());
		}
		strength = new TeamStrength();
		this.id = id;
		this.name = name;
		emblem = null;
		rank = PL = W = D = L = GF = GA = GD = points = 0;
	}
	
	/***************** Methods for Sorting Data based on Team's Ranking on League Table **************/
	public int CompareTo(Team other) {

        // Any team sorts after a null one.
        if (other == null) {
            return 1;
        }else if (this.points != other.points) {
			// Sorting is ascending, so more points compare greater; e.g. 10 points against 7 gives
			// 3.
			return this.points - other.points;
		}else if (this.GD != other.GD) {
			return this.GD - other.GD;
		}
		else{
			// Equal points and GD fall to the previous rank: the better (lower) rank compares
			// higher, so after list() reverses the sort it comes first again and repeated sorts
			// keep tied teams in place. Before the first list() all ranks are 0 and this gives 0.
			return other.rank - this.rank;
		}
    }	
	
	/********************** Stats and Performance Logics  *********************/	
	public void setMatchResult(ThisTeamsMatchResult resultType, int GF, int GA)  {       
        // GF and GA parameters shadow the fields, so the totals below are written through this.
        PL ++;
		switch(resultType){
			case ThisTeamsMatchResult.DRAW :
				points ++;
				D ++;
			break;
			case ThisTeamsMatchResult.WON :
				// Win 3 points, draw 1, loss 0.
				points += 3; 
				W ++;
			break;
			case ThisTeamsMatchResult.LOST :
				L ++;				
			break;
		}
		this.GF += GF;
		this.GA += GA;
		// GD is recomputed from the running totals, not from this match alone: totals of 5 for and
		// 2 against give 3.
		GD = this.GF - this.GA;
    }	
	
	public void setStaticData(string emblem, string teamName, List<Player> players){
		this.emblem = emblem;
		this.name = teamName;
		// The list reference itself is stored, so the caller's list becomes this team's roster;
		// strength is then rebuilt from it.
		this.players = players;
        calculateStrength();
	}
	
	public void calculateStrength(){
		// Zeroed first so the loop below sums from scratch instead of adding onto the previous
		// result.
		strength.shooting.fValue = strength.speed.fValue = strength.creativity.fValue = strength.passing.fValue = strength.tackling.fValue = strength.goalkeeping.fValue = 0;
		foreach(Player p in players){
			// Only Playing players without an active suspension count; Sub, Reserve and Signable
			// players add nothing.
			if( (p.state == PlayerState.Playing) && (!p.suspension.status) ){
				strength.shooting.fValue += p.strength.shooting.fValue;
				strength.speed.fValue += p.strength.speed.fValue;
				strength.creativity.fValue += p.strength.creativity.fValue;
				strength.passing.fValue += p.strength.passing.fValue;
				strength.tackling.fValue += p.strength.tackling.fValue;	
				strength.goalkeeping.fValue += p.strength.goalkeeping.fValue;
			}
		}
		// total truncates the float sum to a whole number.
		strength.total = (int)(strength.shooting.fValue + strength.speed.fValue + strength.creativity.fValue + strength.passing.fValue + strength.tackling.fValue + strength.goalkeeping.fValue);
		strength.shooting.sValue = toString(strength.shooting.fValue);
		strength.speed.sValue = toString(strength.speed.fValue);
		strength.creativity.sValue = toString(strength.creativity.fValue);
		strength.passing.sValue = toString(strength.passing.fValue);
		strength.tackling.sValue = toString(strength.tackling.fValue);
		strength.goalkeeping.sValue = toString(strength.goalkeeping.fValue);		
	}
	
	string toString(float value){
		// Below 1000 the value is shown truncated, e.g. 999.9 as "999".
		string s = ((int)value).ToString();
		if(value >= 1000)
			s = (MyUtils.RoundUp(value/1000, 2)).ToString()+"K";
		return s;
	}
	
	public void reset(){
		// Clears only table stats; players and strength are left as they are.
		rank = PL = W = D = L = GF = GA = GD = points = 0;
	}
	
	
	/******************** 	API's 	********************/
	
	public Player getPlayerByName(string name){
		Player player = null;
		foreach(Player p in players){
			// Returns the first match, or null when no player has that name.
			if(p.name == name){
				player = p;
				break;
			}
		}
		return player;
	}
		
	public void swapRoles(Player p1, Player p2){
		// Both players must be in this list; otherwise IndexOf gives -1 and the indexer throws.
		int i1 = players.IndexOf(p1);
		int i2 = players.IndexOf(p2);
		// Only actingRole moves, and strength is not recalculated here.
		Role tempRole = players[i1].actingRole;
		players[i1].actingRole = players[i2].actingRole;
		players[i2].actingRole = tempRole;
	} 
	
	public void swapRolesAndStates(Player p1, Player p2){
		int i1 = players.IndexOf(p1);
		int i2 = players.IndexOf(p2);
		PlayerState tempState  = players[i1].state;
		Role tempRole = players[i1].actingRole;
		players[i1].state = players[i2].state;
		players[i1].actingRole = players[i2].actingRole;
		players[i2].state = tempState;
		players[i2].actingRole = tempRole;
		
		// Runs after the swap, so validateStrength compares each player's new acting role with its
		// default role.
		if(p1.defaultRole != p2.defaultRole){
			// e.g. two players each acting in their default role are swapped: both now differ and
			// lose 5 per stat; swapping them back gives each +5.
			validateStrength(p1);
			validateStrength(p2);
		}
		
		// Rebuilt because a player may have moved into or out of the Playing state.
		calculateStrength();
	}
	
	public void addStrength(TeamStrengthType type){
		// The team stat is raised by the league's full TPUnit.
		strength.addValue(type);
		// 14 equals maxPlayingPlayers + maxSubPlayers; each Playing or Sub player gets the
		// truncated share, e.g. TPUnit 100 gives 7 each.
		float normalizar = (DataManager.instance.data.allLeagues.getCurrentLeague().TPUnit / 14f);
		foreach(Player p in players){
			if( (p.state == PlayerState.Playing) || (p.state == PlayerState.Sub)){
				p.strength.addValue((int)normalizar,type);
				// calculateStrength is not called, so the team stat raised above and the
				// per-player values are updated separately.
				p.populate();
			}
		}
	}
	
	public List<Player> getSignablePlayers(){
		List<Player> playersList = new List<Player>();
		foreach(Player p in players){
			if(p.state == PlayerState.Signable){
				playersList.Add(p);
			}
		}
		return playersList;
	}
	
	public int getPlayingPlayersAverageRating(Role role){
		int average = 0;
		int count = 0;
		foreach(Player p in players){
				// Ratings are summed for Playing players whose default role matches; acting roles
				// are ignored.
				if( p.state == PlayerState.Playing && p.defaultRole == role){
					average = average + p.rating;
					count++;
				}
		}
		// Integer division truncates, and at least one matching player is required or the division
		// by zero throws.
		return (average / count);
	}
	
	public List<Player> getReservePlayers(){
		List<Player> playersList = new List<Player>();
		foreach(Player p in players){
			if(p.state == PlayerState.Reserve){
				playersList.Add(p);
			}
		}
		return playersList;
	}
	
	public Player getReservePlayer(Role role){
		Player player = null;
		foreach(Player p in players){
			// First Reserve player with this default role, or null when none exists.
			if( (p.state == PlayerState.Reserve) && (p.defaultRole == role) ){
				player = p;
				break;
			}
		}
		return player;
	}
	
	public int getPlayers(Role role){
		int count = 0;
		foreach(Player p in players){
			if(p.defaultRole == role){
				// Counts Playing and Reserve players only; Sub and Signable players are excluded.
				if( (p.state == PlayerState.Playing) || (p.state == PlayerState.Reserve) )
					count ++;
			}
		}
		return count;
	}
	
	public List<Player> getSubPlayers(){
		List<Player> playersList = new List<Player>();
		foreach(Player p in players){
			if(p.state == PlayerState.Sub){
				playersList.Add(p);
			}
		}
		return playersList;
	}
	
	public List<Player> getPlayingPlayers(){
		List<Player> playersList = new List<Player>();
		foreach(Player p in players){
			if(p.state == PlayerState.Playing){
				playersList.Add(p);
			}
		}
		return playersList;
	}
	
	public int getPlayingPlayersAveragePrice(){
		float sum = 0;
		int count = 0;
		foreach(Player p in players){
			if(p.state == PlayerState.Playing){
				sum = sum + p.price.fValue;
				count ++;
			}
		}
		// sum is truncated before the integer division: 10500.7 over 11 players gives 10500 / 11 =
		// 954. At least one Playing player is required.
		int average = (int)sum / count;
		return average;
	}
	
	public int getPlayingPlayersCount(){
		List<Player> playersList = new List<Player>();
		foreach(Player p in players){
			// Suspended Playing players are left out, matching the set that calculateStrength
			// sums.
			if( (p.state == PlayerState.Playing) && (!p.suspension.status) ){
				playersList.Add(p);
			}
		}
		return playersList.Count;
	}
	
	void validateStrength(Player player){
		// Compares roles as they are now, so the sign of the change depends on where the player
		// has just moved.
		if(player.defaultRole == player.actingRole){
			player.strength.addValue(5 , TeamStrengthType.SHOOTING);
			player.strength.addValue(5 , TeamStrengthType.SPEED);
			player.strength.addValue(5 , TeamStrengthType.CREATIVITY);
			player.strength.addValue(5 , TeamStrengthType.PASSING);
			player.strength.addValue(5 , TeamStrengthType.TACKLING);
			player.strength.addValue(5 , TeamStrengthType.GOALKEEPING);
		}else{
			player.strength.addValue(-5 , TeamStrengthType.SHOOTING);
			player.strength.addValue(-5 , TeamStrengthType.SPEED);
			player.strength.addValue(-5 , TeamStrengthType.CREATIVITY);
			player.strength.addValue(-5 , TeamStrengthType.PASSING);
			player.strength.addValue(-5 , TeamStrengthType.TACKLING);
			player.strength.addValue(-5 , TeamStrengthType.GOALKEEPING);
		}
	}
	
	public TeamStrength getStrength(){
		// TeamId value 0 takes the branch that applies the selected formation and style; every
		// other id returns the stored strength unchanged.
		if(id == 0){	// if user team
			// The copy keeps the bonuses below off the stored strength, which calculateStrength
			// keeps as the plain sum.
			TeamStrength data = new TeamStrength(DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)id].strength);
			FormationData fd = DataManager.instance.data.formationData[(int)DataManager.instance.data.selectedFormationType];
			StyleData sd = DataManager.instance.data.styleData[(int)DataManager.instance.data.selectedStyleType];
			// Formation and style bonuses are added field by field, then copied into a new unit.
			Strength6Unit overallStrength = new Strength6Unit(Strength6Unit.mergeStrength6Unit(fd.strength, sd.strength));
			// Each field is raised by a percentage: shooting 500 with a combined bonus of 15
			// becomes 500 + 5 * 15 = 575.
			data.shooting.fValue = data.shooting.fValue + ((data.shooting.fValue / 100) * overallStrength.SHOOTING);
			data.speed.fValue = data.speed.fValue + ((data.speed.fValue / 100) * overallStrength.SPEED);
			data.creativity.fValue = data.creativity.fValue + ((data.creativity.fValue / 100) * overallStrength.CREATIVITY);
			data.passing.fValue = data.passing.fValue + ((data.passing.fValue / 100) * overallStrength.PASSING);
			data.tackling.fValue = data.tackling.fValue + ((data.tackling.fValue / 100) * overallStrength.TACKLING);
			data.goalkeeping.fValue = data.goalkeeping.fValue + ((data.goalkeeping.fValue / 100) * overallStrength.GOALKEEPING);
			// Labels use MyUtils.toString, not this class's private toString.
			data.shooting.sValue = MyUtils.toString(data.shooting.fValue);
			data.speed.sValue = MyUtils.toString(data.speed.fValue);
			data.creativity.sValue = MyUtils.toString(data.creativity.fValue);
			data.passing.sValue = MyUtils.toString(data.passing.fValue);
			data.tackling.sValue = MyUtils.toString(data.tackling.fValue);
			data.goalkeeping.sValue = MyUtils.toString(data.goalkeeping.fValue);
			return data;
		}else{							// if not user team
			return this.strength;
		}
	}
	
	/// <summary>
	/// Each call takes one day off every active suspension. At zero or below the suspension is
	/// cleared, the player counts in the team strength again and the squad screen is refreshed.
	/// </summary>
	public void revokeSuspensions(){
		foreach(Player p in players){
			if(p.suspension.status){
				p.suspension.daysLeft = p.suspension.daysLeft - 1;
				if(p.suspension.daysLeft <= 0){
					p.suspension.reset();
					// Recomputed inside the loop, once for each suspension that ends in this call.
					calculateStrength();
					SquadManager.instance.populate();
				}
			}
		}
	}
	
	public Player getNonRedPlayer(){
		Player currentPlayer = null;
		int iteration = 0;
		while(currentPlayer == null){
			// Indices 1 to 10 only, since the upper bound is exclusive; slot 0 is never drawn.
			Player tempPlayer = players[UnityEngine.Random.Range(1,maxPlayingPlayers)];
			iteration++;
			if(tempPlayer.actingRole != Role.GK && !tempPlayer.activity.redCard && !tempPlayer.suspension.status){
				// Marks the chosen player before returning it, so a later call skips that player.
				tempPlayer.activity.redCard = true;
				currentPlayer = tempPlayer;
				break;
			}
			// Draws are random with replacement, so the loop can give up after 100 tries even when
			// an eligible player exists; the result is then null.
			if(iteration >= 100){
				break;
			}
		}
		if(currentPlayer == null){
			Debug.Log("Algorithmic weakness: Team.getNonRedPlayer() returns empty player");
		}
		return currentPlayer;
	}
	
	public Player getGoalPlayer(){
		Player currentPlayer = null;
		int iteration = 0;
		while(currentPlayer == null){
			// Goal scorers are drawn from indices 3 to 10.
			Player tempPlayer = players[UnityEngine.Random.Range(3,maxPlayingPlayers)];
			iteration++;
			if(tempPlayer.actingRole != Role.GK && !tempPlayer.activity.redCard && !tempPlayer.suspension.status){
				// The chosen player's goal count is incremented here, as a side effect of the
				// lookup.
				tempPlayer.activity.goals += 1;
				currentPlayer = tempPlayer;
				break;
			}
			if(iteration >= 100){
				break;
			}
		}
		if(currentPlayer == null){
			Debug.Log("Algorithmic weakness: Team.getGoalPlayer() returns empty player");
		}
		return currentPlayer;
	}
	
	public Player getNonYellowPlayer(){
		Player currentPlayer = null;
		int iteration = 0;
		while(currentPlayer == null){
			Player tempPlayer = players[UnityEngine.Random.Range(1,maxPlayingPlayers)];
			iteration++;
			if(tempPlayer.actingRole != Role.GK && !tempPlayer.activity.redCard && !tempPlayer.activity.yellowCard && !tempPlayer.suspension.status){
				// A player who already has a yellow or red card is never chosen, and the chosen
				// one is marked yellow.
				tempPlayer.activity.yellowCard = true;
				currentPlayer = tempPlayer;
				break;
			}
			if(iteration >= 100){
				break;
			}
		}
		if(currentPlayer == null){
			Debug.Log("Algorithmic weakness: Team.getNonYellowPlayer() returns empty player");
		}
		return currentPlayer;
	}
	
	public Player getFillsPlayer(){
		Player currentPlayer = null;
		int iteration = 0;
		while(currentPlayer == null){
			Player tempPlayer = players[UnityEngine.Random.Range(1,maxPlayingPlayers)];
			iteration++;
			// Same rules as getNonRedPlayer but without marking the chosen player.
			if(tempPlayer.actingRole != Role.GK && !tempPlayer.activity.redCard && !tempPlayer.suspension.status){
				currentPlayer = tempPlayer;
				break;
			}
			if(iteration >= 100){
				break;
			}
		}
		if(currentPlayer == null){
			Debug.Log("Algorithmic weakness: Team.getFillsPlayer() returns empty player");
		}
		return currentPlayer;
	}
	
	public Player getFillsPlayer(string name){
		Player currentPlayer = null;
		int iteration = 0;
		while(currentPlayer == null){
			Player tempPlayer = players[UnityEngine.Random.Range(1,maxPlayingPlayers)];
			iteration++;
			// Also skips the player with the given name, so the result differs from that player.
			if(tempPlayer.actingRole != Role.GK && !tempPlayer.activity.redCard && !tempPlayer.suspension.status && tempPlayer.name != name){
				currentPlayer = tempPlayer;
				break;
			}
			if(iteration >= 100){
				break;
			}
		}
		if(currentPlayer == null){
			Debug.Log("Algorithmic weakness: Team.getFillsPlayer() returns empty player");
		}
		return currentPlayer;
	}
	
	public void resetPlayersActivity(){
		// Clears per-match cards, goals and fills on all players, including non-Playing ones.
		foreach(Player p in players){
			p.activity.redCard = p.activity.yellowCard =false;
			p.activity.goals = p.activity.fills = 0;
		}
	}
}
