/*
 * Holds a league of seven teams and its fixture list. The constructor names each team after
 * consecutive TeamId values from A, so teams[i] sits at the index of its TeamId, which is how
 * other code finds a team by (int)teamId.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class League
{
    public const int leagueSize = 7;

    public string name;

    public Team[] teams;
    public Matches matches;

    List<Team> tlist;
    public float TPUnit;

    public League() { }
    public League(string name)
    {
        this.name = name;
        this.teams = new Team[leagueSize];
        TeamId teamId = TeamId.A;
        for(int i = 0; i < League.leagueSize; i++)
        {
            this.teams[i] = new Team(teamId, teamId.ToString());
            teamId++;
        }
        this.matches = new Matches();
        list();
    }

    public List<Team> list()
    {
        if (tlist != null)
        {
            tlist.Clear();
        }
        this.tlist = new List<Team>(teams);
        // Sort uses Team's own ordering, and Reverse puts the team that sorts last at rank 1.
        this.tlist.Sort();
        this.tlist.Reverse();
        int x = 1;
        foreach(Team t in tlist)
        {
            t.rank = x++;
        }

        return this.tlist;
    }

    /// <summary>
    /// Resets the current league taken from DataManager, not necessarily this instance.
    /// </summary>
    public void reset()
    {
        for(int i = 0; i < League.leagueSize; i++)
        {
            DataManager.instance.data.allLeagues.getCurrentLeague().teams[i].reset();
        }
        DataManager.instance.data.allLeagues.getCurrentLeague().matches.reset();

    }

    /// <summary>
    /// The user's team is always teams[0], the team built with TeamId.A.
    /// </summary>
    public Team getUserTeam()
    {
        return teams[0];
    }
}
