using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player prices and ratings, and the new-game fill of every league.
/// </summary>
public static class StaticData
{
    /// <summary>
    /// The 49 club names; emblem N belongs to name N.
    /// </summary>
    private static readonly string[] teamNames =
    {
        "Redford United", "Ashbourne Rovers", "Millbrook Town", "Kingsbridge Athletic", "Harwick City", "Stonehaven Wanderers", "Elmsworth Albion",
        "Brackenfield FC", "Castlemere United", "Dunmore Rangers", "Fairhaven Town", "Glenwood Athletic", "Hollowmere City", "Ironvale Rovers",
        "Larkhill Wanderers", "Marshfield Albion", "Northcliffe United", "Oakham Vale FC", "Pembridge City", "Quarry Bank Athletic", "Ravenscroft Town",
        "Saltmarsh Rovers", "Thornwick Athletic", "Upton Heath United", "Westbrook Wanderers", "Yarrowdale City", "Ambergate Albion", "Blackwater Rangers",
        "Coldharbour Town", "Deepwell United", "Eastmoor City", "Foxley Athletic", "Greystone Rovers", "Highcliffe Wanderers", "Kestrel Park FC",
        "Lindenford Town", "Moorgate Albion", "Northwold Athletic", "Oldmere Rangers", "Pinecrest United", "Riverside City", "Silverbrook Rovers",
        "Tidewater Town", "Valemont Athletic", "Whitmore Wanderers", "Wolverdale United", "Ashcombe City", "Bramblewood Albion", "Crowhurst United"
    };

    /// <summary>
    /// Default role of each of a team's 28 slots: 0-10 Playing (GK, 4 D, 4 M, 2 ST), 11-13 Sub,
    /// 14-17 Reserve, 18-27 Signable.
    /// </summary>
    private static readonly Role[] slotRoles =
    {
        Role.GK, Role.D, Role.D, Role.D, Role.D, Role.M, Role.M, Role.M, Role.M, Role.ST, Role.ST,
        Role.GK, Role.D, Role.M,
        Role.D, Role.M, Role.ST, Role.GK,
        Role.D, Role.M, Role.ST, Role.GK, Role.D, Role.M, Role.ST, Role.D, Role.M, Role.ST
    };

    /// <summary>
    /// Per role, the share of the league base for shooting, speed, creativity, passing, tackling
    /// and goalkeeping.
    /// </summary>
    private static readonly float[] gkFactors = { 0.3f, 0.6f, 0.4f, 0.6f, 0.6f, 2.0f };
    private static readonly float[] dFactors = { 0.4f, 1.0f, 0.5f, 0.8f, 2.0f, 0.3f };
    private static readonly float[] mFactors = { 0.7f, 1.0f, 1.8f, 1.8f, 0.8f, 0.3f };
    private static readonly float[] stFactors = { 2.0f, 1.8f, 1.0f, 0.8f, 0.4f, 0.3f };

    /// <summary>
    /// Sum of the six stats times a random 8 to 12, in whole coins.
    /// </summary>
    public static float getRandomPlayerPrice(PlayerStrength strength)
    {
        return Mathf.RoundToInt(getSum(strength) * Random.Range(8f, 12f));
    }

    /// <summary>
    /// Small whole number from 1: one more per 60 points of the six stats summed.
    /// </summary>
    public static int getRating(PlayerStrength strength)
    {
        return (int)(getSum(strength) / 60) + 1;
    }

    /// <summary>
    /// New-game fill: each league's TPUnit, and for each team its emblem, name and 28 players
    /// whose strength grows with the league. The user's team is teams[0].
    /// </summary>
    public static void setStaticData(AllLeagues allLeagues)
    {
        PlayersData.populate();
        // Club names, each with its emblem, are dealt out afresh for every new game.
        List<int> clubs = new List<int>();
        for (int c = 0; c < teamNames.Length; c++)
        {
            clubs.Add(c);
        }
        MyUtils.Shuffle(clubs);
        for (int l = 0; l < allLeagues.leagues.Length; l++)
        {
            League league = allLeagues.leagues[l];
            league.TPUnit = 14 * (l + 1);
            for (int i = 0; i < league.teams.Length; i++)
            {
                List<string> names = PlayersData.getUniqueRandomNames();
                List<Player> players = new List<Player>();
                for (int p = 0; p < Team.totalPlayers; p++)
                {
                    Role role = slotRoles[p];
                    Player player = new Player();
                    player.setStaticData(names[p], Random.Range(0, 10), getSlotState(p), role, getRandomStrength(role, l));
                    players.Add(player);
                }
                int club = clubs[l * League.leagueSize + i];
                league.teams[i].setStaticData("Emblem " + club, teamNames[club], players);
            }
        }
    }

    private static PlayerState getSlotState(int slot)
    {
        if (slot < Team.maxPlayingPlayers) return PlayerState.Playing;
        if (slot < Team.maxPlayingPlayers + Team.maxSubPlayers) return PlayerState.Sub;
        if (slot < Team.maxPlayingPlayers + Team.maxSubPlayers + Team.maxReservePlayers) return PlayerState.Reserve;
        return PlayerState.Signable;
    }

    /// <summary>
    /// Each stat is the league base (20 + 15 per league) times the role's share, plus up to half
    /// the base at random; never below 1.
    /// </summary>
    private static PlayerStrength getRandomStrength(Role role, int league)
    {
        float[] factors = stFactors;
        switch (role)
        {
            case Role.GK: factors = gkFactors; break;
            case Role.D: factors = dFactors; break;
            case Role.M: factors = mFactors; break;
        }
        float baseValue = 20 + 15 * league;
        float[] values = new float[6];
        for (int k = 0; k < 6; k++)
        {
            values[k] = Mathf.Max(1, Mathf.RoundToInt(baseValue * factors[k] + Random.Range(0f, baseValue * 0.5f)));
        }
        return new PlayerStrength(values[0], values[1], values[2], values[3], values[4], values[5]);
    }

    private static float getSum(PlayerStrength strength)
    {
        return strength.shooting.fValue + strength.speed.fValue + strength.creativity.fValue + strength.passing.fValue + strength.tackling.fValue + strength.goalkeeping.fValue;
    }
}
