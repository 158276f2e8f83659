using System;

[Serializable]
public class TicketsData
{
    public TicketsData() { }

    /// <summary>
    /// Tickets a season pays, growing with the league: 5 in Non League, 35 in Super League.
    /// </summary>
    public int getCurrentLeagueTickets()
    {
        return 5 * (DataManager.instance.data.allLeagues.currentLeague + 1);
    }
}
