using System;

/// <summary>
/// The seven leagues, lowest first, and the one the user plays in. The user's team is teams[0] of
/// the current league.
/// </summary>
[Serializable]
public class AllLeagues
{
    public League[] leagues;
    public int currentLeague;

    public AllLeagues()
    {
        // Names and order match the map's buttons and MapData.lges.
        this.leagues = new League[7];
        this.leagues[0] = new League("Non League");
        this.leagues[1] = new League("League 3");
        this.leagues[2] = new League("League 2");
        this.leagues[3] = new League("League 1");
        this.leagues[4] = new League("Silver League");
        this.leagues[5] = new League("Gold League");
        this.leagues[6] = new League("Super League");
        this.currentLeague = 0;
    }

    public League getCurrentLeague()
    {
        return leagues[currentLeague];
    }

    /// <summary>
    /// Moves the user's team one league up and starts its season afresh; saves.
    /// </summary>
    public void promote()
    {
        moveUserTeam(currentLeague + 1);
    }

    /// <summary>
    /// Starts the current league's season afresh; saves.
    /// </summary>
    public void replay()
    {
        getCurrentLeague().reset();
        DataManager.instance.Save();
    }

    /// <summary>
    /// Moves the user's team one league down and starts its season afresh; saves.
    /// </summary>
    public void relegate()
    {
        moveUserTeam(currentLeague - 1);
    }

    /// <summary>
    /// Carries the user's emblem, name and players into teams[0] of the target league, makes it
    /// current, then resets that season. League.reset acts on DataManager's
    /// current league, so it runs after currentLeague has moved.
    /// </summary>
    private void moveUserTeam(int target)
    {
        Team userTeam = getCurrentLeague().getUserTeam();
        leagues[target].teams[0].setStaticData(userTeam.emblem, userTeam.name, userTeam.players);
        currentLeague = target;
        getCurrentLeague().reset();
        DataManager.instance.Save();
    }
}
