using System;
using System.Collections.Generic;

/// <summary>
/// The current match's commentary events and the rewards it pays.
/// </summary>
[Serializable]
public class MatchEventData
{
    public List<MatchEvent> list;
    public int rewardMoney;
    public int rewardTrainings;

    public MatchEventData()
    {
        this.list = new List<MatchEvent>();
        this.rewardMoney = 0;
        this.rewardTrainings = 0;
    }
}
