/*
 * Holds one team's slot in a match, its TeamId and goals; getThisTeam finds the team by that id in
 * the current league.
 */
using System;

[Serializable]
public class PlayingSide
{
    public TeamId teamId;
    public int score;

    public PlayingSide() { }
    public PlayingSide(TeamId teamId)
    {
        this.teamId = teamId;
        this.score = 0;
    }

    public void reset()
    {
        this.score = 0;
    }
    public Team getThisTeam()
    {
        return DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)teamId];
    }
}
