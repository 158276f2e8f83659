/*
 * Checks what a new game sets up and how it survives a restart. Each test gets a cleared engine
 * and an empty save folder from GameTest, drives the game with player commands through Run, and
 * then reads the engine's data directly. Start can be called partway through a test to reload from
 * the same folder, so anything asserted after it must already have been written by the commands
 * before it. The table-order and commentary tests call game objects directly instead of using
 * commands.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class NewGameTests : GameTest
{
    [Fact]
    public void StartShowsTheGoalTutorialWhoseCloseOpensTheMap()
    {
        // The first line of show names the active scene, and the bracketed name is the close
        // button that the next command clicks.
        string main = Run("show");
        Assert.StartsWith("scene: Main", main);
        Assert.Contains("[CloseGoalTut]", main);

        Assert.StartsWith("scene: Map", Run("click CloseGoalTut", "show"));
    }

    [Fact]
    public void NewGameFillsEveryLeagueAndASavedGameComesBack()
    {
        // Seven leagues are expected, indexed 0 to 6. A positive TPUnit matters because training
        // adds exactly that amount per session, as TrainingTests checks.
        Assert.Equal(7, data.allLeagues.leagues.Length);
        foreach (League l in data.allLeagues.leagues)
        {
            Assert.True(l.TPUnit > 0);
            foreach (Team team in l.teams)
            {
                Assert.NotEqual("noname", team.name);
                // The counts 11 + 3 + 4 + 10 make 28, matching the number of distinct names, so
                // the four states cover every player exactly once.
                Assert.Equal(28, team.players.Select(p => p.name).Distinct().Count());
                Assert.Equal(Role.GK, team.players[0].defaultRole);
                Assert.All(team.players.GetRange(1, 10), p => Assert.NotEqual(Role.GK, p.defaultRole));
                Assert.Equal(new[] { 11, 3, 4, 10 }, new[] { PlayerState.Playing, PlayerState.Sub, PlayerState.Reserve, PlayerState.Signable }.Select(s => team.players.Count(p => p.state == s)));
                Assert.True(team.strength.shooting.fValue > 0 && team.strength.goalkeeping.fValue > 0);
            }
        }
        // Team 1 is compared because team 0 holds the user's team, which the points check after
        // the restart relies on. Index 6 must field a stronger side than index 0.
        Assert.True(data.allLeagues.leagues[6].teams[1].strength.total > data.allLeagues.leagues[0].teams[1].strength.total);

        // The first match is played and skipped so there are points to compare. Nothing here saves
        // explicitly, so the restart below only sees what the game wrote on its own.
        Run("click CloseGoalTut", "click MapButton_NonLeague", "click Play", "click Match_Skip");
        int points = userTeam.points;
        data.allLeagues.promote();
        List<string> players = userTeam.players.Select(p => p.name).ToList();

        // After reloading, the current league must still be 1 while league 0 keeps its played
        // match and points, so the save covers every league, not just the current one.
        Start();
        Assert.Equal(1, data.allLeagues.currentLeague);
        Assert.Equal(points, data.allLeagues.leagues[0].teams[0].points);
        Assert.Equal(MatchStatus.PLAYED, data.allLeagues.leagues[0].matches.match[0].status);
        Assert.Equal(players, userTeam.players.Select(p => p.name));

        // Comparing names against the saved list shows that Reset built a new squad rather than
        // reloading the old one.
        Run("click CloseGoalTut", "click Reset");
        Assert.Equal("Map", Scene);
        Assert.Equal(0, data.allLeagues.currentLeague);
        Assert.NotEqual(players, userTeam.players.Select(p => p.name));
    }

    [Fact]
    public void PromotionAndRelegationCarryTheUsersTeamIntoAFreshSeason()
    {
        // Next match is clicked so currentMatch is past 0 before promotion, which makes the reset
        // to 0 in the new league a real check.
        Run("click CloseGoalTut", "click MapButton_NonLeague", "click Play", "click Match_Skip", "click Fixtures_NextMatch");
        Team before = userTeam;

        data.allLeagues.promote();
        Assert.Equal(1, data.allLeagues.currentLeague);
        Assert.Equal(before.name, userTeam.name);
        Assert.Equal(before.emblem, userTeam.emblem);
        // Same, not Equal: the list object itself moves to the new league, so changes to players
        // carry into the next season.
        Assert.Same(before.players, userTeam.players);
        Assert.Equal(0, league.matches.currentMatch);
        Assert.All(league.teams, t => Assert.Equal(0, t.PL));

        // Going back to league 0 must also clear its earlier played match, points and fixture
        // index, so a league is started fresh rather than resumed.
        data.allLeagues.relegate();
        Assert.Equal(0, data.allLeagues.currentLeague);
        Assert.Equal(0, league.matches.currentMatch);
        Assert.Equal(0, userTeam.points);
        Assert.Equal(MatchStatus.TO_BE_PLAYED, league.matches.match[0].status);
    }

    [Fact]
    public void TiedTeamsKeepTheirOrderAcrossRepeatedListCalls()
    {
        League l = new League("test");
        // Teams 2 and 5 tie on 3 points, the case an unstable sort could swap between calls.
        l.teams[2].points = l.teams[5].points = 3;
        l.teams[4].points = 1;
        string first = string.Join(",", l.list().Select(t => t.id));
        for (int i = 0; i < 3; i++)
            Assert.Equal(first, string.Join(",", l.list().Select(t => t.id)));
    }

    [Fact]
    public void CommentaryFillsThePlayersNamesAndLeavesPlainCommentsAlone()
    {
        foreach (MatchEventType type in new[] { MatchEventType.GOAL, MatchEventType.YELLOW_CARD, MatchEventType.RED_CARDS, MatchEventType.FILL })
        {
            List<string> sentences = data.commentary.getRandomCommentaryTemplate(type);
            Assert.NotEmpty(sentences);
            // Each call must return a new list, so one caller's changes cannot reach a later
            // template.
            Assert.NotSame(sentences, data.commentary.getRandomCommentaryTemplate(type));
            string text = string.Join(" ", sentences.Select(s => CommentaryData.replaceName("Smith", "Jones", s)));
            Assert.Contains("Smith", text);
            Assert.DoesNotContain("{", text);
        }
        // With null names, plain text must come back unchanged.
        Assert.Equal("Half Time!", CommentaryData.replaceName(null, null, "Half Time!"));
    }
}
