/*
 * Holds one fixture between two teams. setResult records both scores, gives each team its won,
 * drawn or lost result with goals for and against, and marks the fixture played. reset only clears
 * the scores and the status.
 */
using System;

[Serializable]
public class Match
{
    public PlayingSide winningSide;
    public PlayingSide sideA;
    public PlayingSide sideB;
    public MatchStatus status;

    public Match() { }
    public Match(TeamId A, TeamId B)
    {
        this.sideA = new PlayingSide(A);
        this.sideB = new PlayingSide(B);
        // Starts as an empty side with no team, and a draw leaves it that way, since only the two
        // winning branches replace it.
        this.winningSide = new PlayingSide();
        this.status = MatchStatus.TO_BE_PLAYED;
    }

	/// <summary>
	/// Writes both teams' standings from the score and marks the match PLAYED; the Match scene
	/// calls it only while the match is TO_BE_PLAYED, so each match counts once.
	/// </summary>
	public void setResult(int scoreA, int scoreB)
    {
        sideA.score = scoreA;
        sideB.score = scoreB;

        // Each team gets its own score first: 2-2 gives both DRAW, while 3-1 gives A WON (3, 1)
        // and B LOST (1, 3).
        if (sideA.score == sideB.score)
        {
            // Teams are found by casting the TeamId to an index into the current league from
            // DataManager; Match holds no league reference of its own.
            DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)sideA.teamId].setMatchResult(ThisTeamsMatchResult.DRAW, sideA.score, sideB.score);
            DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)sideB.teamId].setMatchResult(ThisTeamsMatchResult.DRAW, sideB.score, sideA.score);
        }
        else if (sideA.score > sideB.score)
        {
            DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)sideA.teamId].setMatchResult(ThisTeamsMatchResult.WON, sideA.score, sideB.score);
            DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)sideB.teamId].setMatchResult(ThisTeamsMatchResult.LOST, sideB.score, sideA.score);
            this.winningSide = sideA;
        }
        else if (sideB.score > sideA.score)
        {
            DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)sideB.teamId].setMatchResult(ThisTeamsMatchResult.WON, sideB.score, sideA.score);
            DataManager.instance.data.allLeagues.getCurrentLeague().teams[(int)sideA.teamId].setMatchResult(ThisTeamsMatchResult.LOST, sideA.score, sideB.score);
            this.winningSide = sideB;
        }

        status = MatchStatus.PLAYED;
    }

    /// <summary>
    /// winningSide and the teams' standings are left as they were; only the scores and the status
    /// go back.
    /// </summary>
    public void reset()
    {
        sideA.reset();
        sideB.reset();
        this.status = MatchStatus.TO_BE_PLAYED;
    }

    /// <summary>
    /// Any value other than Side.A returns sideB.
    /// </summary>
    public PlayingSide getSide(Side side)
    {
        if(side == Side.A) return sideA;
        return sideB;
    }
}
