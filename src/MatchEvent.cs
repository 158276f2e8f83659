/*
 * Holds one commentary item: side, minute, up to two player names and the sentences to show.
 * Player events take p1 from the given player, p2 from the same team's getFillsPlayer(p1) pick,
 * and a random template for their type. timeStamp stays 0 until MatchController assigns it.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 * data structure for UI commentary
 */
[System.Serializable]
public class MatchEvent {

	public Side side;
	public int timeStamp;
	public string p1, p2; // p1 did, p2 helped...
	public MatchEventType eventType;

	// list of commentary sentences, shown one after another...
	public List<string> commentary;

	public MatchEvent() {
		side = Side.None;
		timeStamp = 0;
		p1 = p2 = null;
		eventType = MatchEventType.NONE;
		commentary = new List<string> ();
	}

	public MatchEvent(Side side, Player player, MatchEventType eventType) {
		this.side = side;
		timeStamp = 0;
		p1 = player.name;
		p2 = DataManager.instance.data.allLeagues.getCurrentLeague().matches.getCurrentMatch().getSide(side).getThisTeam().getFillsPlayer(p1).name;
		this.eventType = eventType;
		commentary = DataManager.instance.data.commentary.getRandomCommentaryTemplate (this.eventType);
	}

	// comment only, timestamp...
	public MatchEvent(int timestamp, string comment) {
		side = Side.None;
		timeStamp = timestamp;
		p1 = p2 = null;
		eventType = MatchEventType.NONE;
		commentary = new List<string> ();
		commentary.Add (comment);
	}
}
