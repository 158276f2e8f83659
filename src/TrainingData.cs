using System;

[Serializable]
public class TrainingData
{
    /// <summary>
    /// Per stat, the percentage by which training has raised the user team this season; cleared
    /// at the season's end.
    /// </summary>
    public Strength6Unit increasePercentage;

    public TrainingData()
    {
        this.increasePercentage = new Strength6Unit();
    }

    /// <summary>
    /// Trainings paid at the season's end: 10 for promotion, 5 for a replay, 2 for relegation.
    /// </summary>
    public int getLeagueEndTraining(LeagueResultType result)
    {
        switch (result)
        {
            case LeagueResultType.PROMOTED: return 10;
            case LeagueResultType.REPLAY: return 5;
            case LeagueResultType.RELEGATED: return 2;
        }
        return 0;
    }

    /// <summary>
    /// Trainings paid after a match: 2 for a win, 1 otherwise.
    /// </summary>
    public int getMatchEndTraining(bool isWin)
    {
        return isWin ? 2 : 1;
    }
}
