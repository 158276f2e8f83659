/*
 * Holds the full schedule of one league: 21 fixtures, one for each pair of the seven teams A to G,
 * so each team plays six. The order is fixed, with A's games first, then B's remaining games, and
 * so on. currentMatch indexes the fixture in use, and isCurrentMatchLast reports when it reaches
 * 20.
 */
using System;

[Serializable]
public class Matches
{
    /// <summary>
    /// Seven teams give 7 * 6 / 2 = 21 pairings.
    /// </summary>
    public const int maxMatches = 21;
    public Match[] match;
    public int currentMatch;

    public Matches()
    {
        this.match = new Match[maxMatches];
        this.match[0] = new Match(TeamId.A, TeamId.B);
        this.match[1] = new Match(TeamId.A, TeamId.C);
        this.match[2] = new Match(TeamId.A, TeamId.D);
        this.match[3] = new Match(TeamId.A, TeamId.E);
        this.match[4] = new Match(TeamId.A, TeamId.F);
        this.match[5] = new Match(TeamId.A, TeamId.G);
        this.match[6] = new Match(TeamId.B, TeamId.C);
        this.match[7] = new Match(TeamId.B, TeamId.D);
        this.match[8] = new Match(TeamId.B, TeamId.E);
        this.match[9] = new Match(TeamId.B, TeamId.F);
        this.match[10] = new Match(TeamId.B, TeamId.G);
        this.match[11] = new Match(TeamId.C, TeamId.D);
        this.match[12] = new Match(TeamId.C, TeamId.E);
        this.match[13] = new Match(TeamId.C, TeamId.F);
        this.match[14] = new Match(TeamId.C, TeamId.G);
        this.match[15] = new Match(TeamId.D, TeamId.E);
        this.match[16] = new Match(TeamId.D, TeamId.F);
        this.match[17] = new Match(TeamId.D, TeamId.G);
        this.match[18] = new Match(TeamId.E, TeamId.F);
        this.match[19] = new Match(TeamId.E, TeamId.G);
        this.match[20] = new Match(TeamId.F, TeamId.G);

        this.currentMatch = 0;
    }

    public Match getCurrentMatch()
    {
        // currentMatch above 20 makes the array access throw IndexOutOfRangeException.
        return match[currentMatch];
    }

    /// <summary>
    /// True only at index 20; nothing in this class advances currentMatch, so callers must
    /// increment it and stop at the last fixture.
    /// </summary>
    public Boolean isCurrentMatchLast()
    {
        return (maxMatches - 1) == currentMatch;
    }
    
    /// <summary>
    /// Works on the current league from DataManager rather than on this instance: it resets every
    /// fixture's score and status and rewinds to the first fixture.
    /// </summary>
    public void reset()
    {
        for(int i = 0; i < maxMatches; i++)
        {
            DataManager.instance.data.allLeagues.getCurrentLeague().matches.match[i].reset();
        }
        DataManager.instance.data.allLeagues.getCurrentLeague().matches.currentMatch = 0;
    }

}
