/*
 * Walks a season through its screens: the map, the fixtures comparison, the match with its timed
 * commentary, the summary with its payment, and the league result at the end. Most tests set
 * data.goals before clicking Play, and the checks show that this preset becomes the final score.
 * The tests then follow how the screens, tables and coins take that score up. mapButtons is
 * indexed by league number, so entry i opens league i.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

public class SeasonTests : GameTest
{
    private static readonly string[] mapButtons = { "NonLeague", "League3", "League2", "League1", "SilverLeague", "GoldLeague", "SuperLeague" };

    [Fact]
    public void MapOpensTheCurrentLeagueOnlyAndTheFacilities()
    {
        data.allLeagues.promote();
        Run("click CloseGoalTut");
        // After one promotion, the won league, the current league and the next league each show a
        // different suffix. The clicks below show that the won league answers Already Won and the
        // next one asks for promotion.
        Assert.Equal("<MAP/NL N>", Shown("MapButton_NonLeague"));
        Assert.Equal("<MAP/L3 P>", Shown("MapButton_League3"));
        Assert.Equal("<MAP/L2 X>", Shown("MapButton_League2"));

        Run("click MapButton_NonLeague");
        Assert.StartsWith("Already Won", Shown("Message"));
        Run("click Close Message", "click MapButton_League2");
        Assert.StartsWith("You need to win promotion", Shown("Message"));

        // Each facility opens from the map. Training and the current league change the scene,
        // while the table, squad and signing screens are checked by a field they show.
        Run("click MapButton_LeagueTable");
        Assert.Equal("League 3", Shown("League"));
        Run("click MapButton_SquadManagement");
        Assert.Equal("442", Shown("Formation"));
        Run("click MapButton_SignPlayers");
        Assert.Equal("NAME", Shown("Info Name"));
        Run("click MapButton_Training");
        Assert.Equal("Training", Scene);
        Run("click Home", "click MapButton_League3");
        Assert.Equal("Fixtures", Scene);
    }

    [Fact]
    public void FixturesCompareTheCurrentMatchAndLeadToTheMatchOrHome()
    {
        Run("click CloseGoalTut", "click MapButton_NonLeague");
        // The first fixture sets the user against teams[1]. The user's side is compared through
        // getStrength, while the opponent's side uses its stored strength.
        Team opponent = league.teams[1];
        Assert.Equal(userTeam.name, Shown("Fixtures_TeamA"));
        Assert.Equal(opponent.name, Shown("Fixtures_TeamB"));
        Assert.Equal("<EMBLEMS/" + opponent.emblem + ">", Shown("Fixtures_EmblemB"));
        TeamStrength a = userTeam.getStrength();
        Assert.Equal(a.shooting.sValue, Shown("ShootingA"));
        Assert.Equal(a.goalkeeping.sValue, Shown("GoalkeepingA"));
        Assert.Equal(opponent.strength.passing.sValue, Shown("PassingB"));

        Run("click Home");
        Assert.Equal("Map", Scene);
        Run("click MapButton_NonLeague", "click Play");
        Assert.Equal("Match", Scene);
        Run("click Home");
        Assert.Equal("Map", Scene);
    }

    [Fact]
    public void GoalsFavourTheSideTheBarsFavour()
    {
        Run("click CloseGoalTut", "click MapButton_NonLeague");
        // The live controller and application are looked up so the goal draw can be fired directly
        // with a chosen bar value.
        FixturesController controller = Object.FindObjectOfType<FixturesController>();
        MvcApplication app = Object.FindObjectOfType<MvcApplication>();
        // The fixed seed makes all 400 draws repeatable.
        Random.InitState(7);
        foreach (int bars in new[] { -40, 40 })
        {
            controller.netBarsValue = bars;
            int goalsA = 0, goalsB = 0;
            for (int i = 0; i < 200; i++)
            {
                app.TriggerEvent(EventsList.instance.dic[EVENT.GOT_CUMMULATIVE_BAR_VALUE]);
                goalsA += (int)data.goals.x;
                goalsB += (int)data.goals.y;
            }
            // Negative bars must favour side A, and positive bars side B, each by more than two to
            // one over 200 draws.
            if (bars < 0) Assert.True(goalsA > 2 * goalsB);
            else Assert.True(goalsB > 2 * goalsA);
        }
    }

    [Fact]
    public void MatchRunsNinetyMinutesWithTheClockStoppedForCommentary()
    {
        Run("click CloseGoalTut", "click MapButton_NonLeague");
        data.goals = new Vector2(2, 1);
        // With this seed a goal is drawn on minute 45, the half-time whistle's minute.
        Random.InitState(1);
        Run("click Play");
        // The opening comment is read right after Play, before any wait.
        Assert.Equal("Match Begins!", Shown("Match_Commentary"));
        // The opening comment does not stop the clock, and its own resume would restart it in the
        // middle of an event stamped minute 0; such events are moved to minute 1.
        foreach (MatchEvent e in data.matchEventData.list)
            if (e.timeStamp == 0) e.timeStamp = 1;
        // Each minute shows its first event only.
        MatchEvent[] shownEvents = data.matchEventData.list.GroupBy(e => e.timeStamp).Select(g => g.First()).ToArray();
        // The expected score counts only goals that are actually shown. This seed must still give
        // 2-1 even though one goal shares minute 45 with the whistle.
        string shownScore = shownEvents.Count(e => e.eventType == MatchEventType.GOAL && e.side == Side.A) + "-" + shownEvents.Count(e => e.eventType == MatchEventType.GOAL && e.side == Side.B);
        Run("click Match_Speed_Button");
        Assert.Equal("<MATCH/speed2>", Shown("Match_Speed_Button"));
        // One click shows speed 2, and three clicks return to speed 1, so the loop below runs at
        // the first speed.
        Run("click Match_Speed_Button", "click Match_Speed_Button");
        Assert.Equal("<MATCH/speed1>", Shown("Match_Speed_Button"));

        string timer = null, commentary = null, score = null;
        int pausedSteps = 0;
        // Steps of 0.1 seconds, capped at 6000 steps, or 600 seconds, until the scene leaves
        // Match.
        for (int step = 0; step < 6000 && Scene == "Match"; step++)
        {
            GameHost.Wait(0.1f);
            if (Scene != "Match") break;
            string nextTimer = Shown("Match_Timer"), nextCommentary = Shown("Match_Commentary");
            // After the first 15 steps, two non-empty commentary readings in a row mean a comment
            // stayed on screen, and the timer must not have moved between them.
            if (step > 15 && commentary != "" && nextCommentary != "")
            {
                Assert.Equal(timer, nextTimer);
                pausedSteps++;
            }
            timer = nextTimer;
            commentary = nextCommentary;
            score = Shown("Fixtures_ScoreA") + "-" + Shown("Fixtures_ScoreB");
        }
        // The clock must reach 90, and the displayed, counted and stored scores must all equal the
        // preset.
        Assert.Equal("90\"", timer);
        Assert.Equal("2-1", shownScore);
        Assert.Equal(shownScore, score);
        Assert.Equal(new[] { 2, 1 }, new[] { league.matches.match[0].sideA.score, league.matches.match[0].sideB.score });
        // More than 50 paused steps shows that commentary really stops the clock rather than only
        // coinciding with it.
        Assert.True(pausedSteps > 50);
        Assert.Equal("MatchSummary", Scene);
    }

    [Fact]
    public void SummaryListsTheMatchPaysTheWinAndGoesOn()
    {
        Run("click CloseGoalTut", "click MapButton_NonLeague");
        data.goals = new Vector2(3, 0);
        int coins = data.shopData.coins;
        string summary = Run("click Play", "click Match_Skip", "show");
        // Each goal adds one goal image line to the summary, so the 3-0 preset gives three lines.
        Assert.Equal(3, summary.Split('\n').Count(l => l.StartsWith("Image: <MATCH/goal>")));
        Assert.Equal("3", Shown("Fixtures_ScoreA"));
        int reward = data.moneyData.getMatchEndMoney(true);
        // The win payment is added on top of the coins held before Play.
        Assert.Equal(reward.ToString(), Shown("Reward_Money"));
        Assert.Equal((coins + reward).ToString(), Shown("Coins"));
        Assert.Equal("1", Shown("Rank"));

        Run("click Fixtures_NextMatch");
        Assert.Equal("Fixtures", Scene);
        Assert.Equal(1, league.matches.currentMatch);
        data.goals = new Vector2(0, 0);
        // A 0-0 second match shows no goal images, so the first match's images are not carried
        // over.
        Assert.DoesNotContain("Image: <MATCH/goal>", Run("click Play", "click Match_Skip", "show"));
    }

    [Fact]
    public void AMatchLeftThroughHomeAndPlayedAgainCountsOnce()
    {
        Run("click CloseGoalTut", "click MapButton_NonLeague");
        data.goals = new Vector2(2, 1);
        // The match is left through Home after Play and then played again. The score set before
        // the first Play stands over the later preset.
        Run("click Play", "click Home", "click MapButton_NonLeague");
        data.goals = new Vector2(0, 3);
        Run("click Play", "click Match_Skip");
        Assert.Equal("2-1", Shown("Fixtures_ScoreA") + "-" + Shown("Fixtures_ScoreB"));
        // Only the two sides of the fixture gain a game. Team 2 stays at zero, so the replay is
        // not counted twice.
        Assert.Equal(new[] { 1, 1, 0 }, new[] { userTeam.PL, league.teams[1].PL, league.teams[2].PL });
    }

    [Fact]
    public void ADrawIsPaidAsNoWin()
    {
        Run("click CloseGoalTut", "click MapButton_NonLeague");
        data.goals = new Vector2(1, 1);
        Run("click Play", "click Match_Skip");
        Assert.Equal(data.moneyData.getMatchEndMoney(false).ToString(), Shown("Reward_Money"));
    }

    [Fact]
    public void ASeasonOfTwentyMatchesEndsInTheLeagueResult()
    {
        Run("click CloseGoalTut", "click MapButton_NonLeague");
        for (int i = 0; i < 20; i++)
            Run("click Play", "click Match_Skip", "click Fixtures_NextMatch");
        Assert.All(league.matches.match.Take(20), m => Assert.Equal(MatchStatus.PLAYED, m.status));
        // The user's team appears in six of the 20 matches.
        Assert.Equal(6, userTeam.PL);

        // Play after the last match opens the league result instead of a match.
        Run("click Play");
        Assert.Equal("LeagueResult", Scene);
        Assert.Equal("Your Rank is " + userTeam.rank + " in Non League", Shown("Position"));
    }

    /// <summary>
    /// Each case gives the current league, the user's rank, the expected result and the league
    /// afterwards. Winning league 0 promotes to 1. Rank 4 in league 1 replays it. Rank 7 in league
    /// 1 relegates to 0. Rank 7 in league 0 replays it. Rank 2 in league 6 ends the game and
    /// returns to 0.
    /// </summary>
    [Theory]
    [InlineData(0, 1, LeagueResultType.PROMOTED, 1)]
    [InlineData(1, 4, LeagueResultType.REPLAY, 1)]
    [InlineData(1, 7, LeagueResultType.RELEGATED, 0)]
    [InlineData(0, 7, LeagueResultType.REPLAY, 0)]
    [InlineData(6, 2, LeagueResultType.END, 0)]
    public void TheLastFixtureOpensTheLeagueResultChosenFromTheRank(int current, int rank, LeagueResultType result, int next)
    {
        data.allLeagues.currentLeague = current;
        // Team i gets 10 × i points and the user 75 - 10 × rank. For rank 4 the user has 35
        // points, between team 3 (30) and team 4 (40), so teams 4 upward outrank the user.
        for (int i = 1; i < League.leagueSize; i++) league.teams[i].points = 10 * i;
        userTeam.points = 75 - 10 * rank;
        // list orders the teams by these points before Play reads the rank.
        league.list();
        // Making the last fixture current means the next Play ends the season.
        league.matches.currentMatch = Matches.maxMatches - 1;
        int coins = data.shopData.coins;
        // The coin unit is read beforehand, because only a promotion is expected to double it.
        int coinUnit = data.shopData.coinUnits[1].value;
        int money = data.moneyData.getLeagueEndMoney(result);

        Run("click CloseGoalTut", "click MapButton_" + mapButtons[current], "click Play");
        // The END case skips the result screen, shows a message, and restarts at league 0 on the
        // map.
        if (result == LeagueResultType.END)
        {
            Assert.StartsWith("WOW!", Shown("Message"));
            Assert.Equal("Map", Scene);
            Assert.Equal(0, data.allLeagues.currentLeague);
            Assert.Equal(0, league.matches.currentMatch);
            return;
        }
        Assert.Equal("LeagueResult", Scene);
        Assert.Equal("Your Rank is " + rank + " in " + league.name, Shown("Position"));
        Assert.Equal(money.ToString(), Shown("Reward_Money"));
        Assert.Equal((coins + money).ToString(), Shown("Coins"));

        Run("click Button_Continue");
        Assert.Equal("Map", Scene);
        Assert.Equal(next, data.allLeagues.currentLeague);
        Assert.Equal(0, league.matches.currentMatch);
        Assert.Equal(result == LeagueResultType.PROMOTED ? 2 * coinUnit : coinUnit, data.shopData.coinUnits[1].value);
    }
}
