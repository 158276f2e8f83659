/*
 * Checks the league table, squad, signing and suspension screens against the team's own data.
 * Expected numbers are read from the same objects the screens draw on. The sum and playingTackling
 * helpers recompute strength from player stats, so each test can predict how a swap or a
 * suspension changes the team total.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class SquadTests : GameTest
{
    [Fact]
    public void TableRanksTheLeagueAsListGivesIt()
    {
        Run("click CloseGoalTut", "click MapButton_NonLeague", "click Play", "click Match_Skip", "click MapButton_LeagueTable", "click CloseTableTut");
        Assert.Null(Shown("TutTable Text"));
        Assert.Equal("Non League", Shown("League"));
        List<Team> teams = league.list();
        for (int i = 0; i < teams.Count; i++)
        {
            Team t = teams[i];
            string row = Shown("Row " + (i + 1));
            Assert.Contains(t.name, row);
            // The last eight fields of a row are played, won, drawn, lost, goals for, goals
            // against, goal difference and points, in that order, and each row starts with its
            // rank.
            Assert.Equal(new[] { t.PL, t.W, t.D, t.L, t.GF, t.GA, t.GD, t.points }.Select(n => n.ToString()),
                row.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).TakeLast(8));
            Assert.StartsWith((i + 1).ToString(), row.Trim());
        }
        Run("click Close Table");
        Assert.Null(Shown("Row 1"));
    }

    [Fact]
    public void SquadSwapsTwoChosenPlayersAndSetsTheFormationAndStyle()
    {
        Run("click CloseGoalTut", "click MapButton_SquadManagement", "click CloseSquadTut");
        Player defender = userTeam.players[1];
        Player striker = userTeam.getReservePlayer(Role.ST);
        Assert.Equal("D " + defender.name + " (Playing)", Shown(defender.name));
        // The expected total takes out the defender's six stats and adds the striker's at full
        // value. The out-of-role penalty is then checked against this figure.
        float total = userTeam.strength.total - sum(defender) + sum(striker);

        Run("click " + defender.name, "click " + striker.name);
        Assert.Equal(PlayerState.Reserve, defender.state);
        Assert.Equal(PlayerState.Playing, striker.state);
        Assert.Equal("D " + striker.name + " (Playing)", Shown(striker.name));
        // Out of his default role the striker loses 5 in each of the six stats.
        Assert.Equal(total - 30, userTeam.strength.total);

        Run("click 433", "click ATTACK");
        Assert.Equal("433", Shown("Formation"));
        Assert.Equal(StyleType.ATTACK, data.selectedStyleType);
        Run("click Close Squad", "click MapButton_NonLeague");
        float speed = userTeam.strength.speed.fValue;
        // ATTACK shows speed raised by a quarter: a speed of 40 is shown as 50.
        Assert.Equal(MyUtils.toString(speed + speed / 100 * 25), Shown("SpeedA"));
    }

    [Fact]
    public void SigningPaysThePriceOrLeavesEverythingWithoutTheCoins()
    {
        Run("click CloseGoalTut", "click MapButton_SignPlayers", "click CloseSignTut");
        Player player = userTeam.getSignablePlayers()[0];
        int price = (int)player.price.fValue;
        // With one coin short, signing must fail and leave both coins and the player's state
        // unchanged. Paying with price + 10 then leaves exactly 10.
        data.shopData.coins = price - 1;
        Run("click " + player.name);
        Assert.Equal(player.name, Shown("Info Name"));

        Run("click Sign");
        Assert.StartsWith("Not enough coins", Shown("Message"));
        Assert.Equal(PlayerState.Signable, player.state);
        Assert.Equal(price - 1, data.shopData.coins);

        data.shopData.coins = price + 10;
        string shown = Run("click Close Message", "click Sign", "show");
        Assert.Equal(PlayerState.Reserve, player.state);
        Assert.Equal("10", Shown("Coins"));
        // Nine name lines remain after signing, one fewer than the ten signable players a new team
        // has, and the info panel returns to its placeholder.
        Assert.Equal(9, shown.Split('\n').Count(l => l.StartsWith("Name: ")));
        Assert.Equal("NAME", Shown("Info Name"));
    }

    [Fact]
    public void ARedCardSuspendsTheUsersPlayerForTwoFixtureDays()
    {
        Run("click CloseGoalTut", "click MapButton_NonLeague", "click Play");
        Player player = userTeam.players[3];
        // The red card is added to the running match's events so that Match_Skip applies it to
        // player 3.
        data.matchEventData.list.Add(new MatchEvent(Side.A, player, MatchEventType.RED_CARDS));
        Run("click Match_Skip");
        Assert.True(player.suspension.status);
        // Once the player is suspended, his tackling no longer counts toward the team.
        Assert.Equal(playingTackling(), userTeam.strength.tackling.fValue);

        // After the second match is played and the next fixture opened, the suspension is still
        // on. It ends when Play starts the third match.
        Run("click Fixtures_NextMatch", "click Play", "click Match_Skip", "click Fixtures_NextMatch");
        Assert.True(player.suspension.status);
        Run("click Play");
        Assert.False(player.suspension.status);
        Assert.Equal(playingTackling(), userTeam.strength.tackling.fValue);
    }

    /// <summary>
    /// This is the sum of the six stats, the amount one player adds to strength.total in the swap
    /// check.
    /// </summary>
    private static float sum(Player p)
    {
        PlayerStrength s = p.strength;
        return s.shooting.fValue + s.speed.fValue + s.creativity.fValue + s.passing.fValue + s.tackling.fValue + s.goalkeeping.fValue;
    }

    /// <summary>
    /// Counts only players who are playing and not suspended, which is what the team's tackling
    /// should equal.
    /// </summary>
    private static float playingTackling()
    {
        return userTeam.players.Where(p => p.state == PlayerState.Playing && !p.suspension.status).Sum(p => p.strength.tackling.fValue);
    }
}
