/*
 * Tests that drive the game screens through the Play script runner. Each test starts the "Empty"
 * level and sets static GameSettings or Tournament fields. It then attaches a component or starts
 * a scene, runs scripted steps, and checks Host.level, the texts shown or the updated participant
 * records. Because this state is static, each test sets the fields it reads before starting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TournamentTests {
    [Theory]
    [InlineData(GameMode.SINGLE_MATCH, "Game")]
    [InlineData(GameMode.TOURNAMENT, "Tournament")]
    public void TheOlderSelectScreenFadesOutToTheMatch(GameMode mode, string level) {
        Play.start("Empty");
        GameSettings.gameMode = mode;
        new GameObject().AddComponent<SelectCharacter>();
        // The first Select click keeps the default character, BootstrongA.
        Play.run("wait 1", "click Select");
        Assert.Equal("BootstrongA", GameSettings.selectedCharacter);
        // After picking Anri, the level is still "Empty" 55 steps later and changes only after 10
        // more, so the fade takes time.
        Play.run("click 50 200", "click Select", "wait 55");
        Assert.Equal("Empty", Host.level);
        Assert.Equal("Anri", GameSettings.selectedCharacter);
        Play.run("wait 10");
        Assert.Equal(level, Host.level);
    }

    private static ShowFights showFights(int round) {
        Play.start("Empty");
        // Builds Fighter1 to Fighter12 with recentWins of i % 3, so Fighter1, Fighter2 and
        // Fighter3 get 1, 2 and 0. Index 4 makes Fighter5 the player.
        Tournament.upcomingFights = Enumerable.Range(1, 12).Select(i => new Participant { navn = "Fighter" + i, recentWins = i % 3 }).ToArray();
        Tournament.player = Tournament.upcomingFights[4];
        Tournament.tournamentRound = round;
        ShowFights showFights = new GameObject().AddComponent<ShowFights>();
        Play.run("wait 1");
        return showFights;
    }

    [Fact]
    public void TheFightsTableShowsTheRoundAndLoadsTheMatch() {
        ShowFights fights = showFights(3);
        Assert.Empty(Host.texts);
        fights.showFights();
        Play.run("wait 1");
        Assert.True(Play.shows("Tournament Round #3 of 10"));
        Assert.Equal(Enumerable.Range(1, 12).Select(i => "Fighter" + i), Host.texts.Select(t => t.text).Where(t => t.StartsWith("Fighter")));
        // Twelve names give six "-" texts, one per pair.
        Assert.Equal(6, Host.texts.Count(t => t.text == "-"));
        // No "2", such as Fighter2's recentWins, appears before results are shown.
        Assert.False(Play.shows("2"));
        Play.run("click Next");
        Assert.Equal("Game", Host.level);

        fights = showFights(10);
        fights.showResults();
        Play.run("wait 1");
        Assert.True(Play.shows("Final round"));
        // Takes the first three one-character texts other than "-", which are the recentWins 1, 2
        // and 0 traced above.
        Assert.Equal(new[] { "1", "2", "0" }, Host.texts.Select(t => t.text).Where(t => t.Length == 1 && t != "-").Take(3));
        Play.run("click Next");
        // On the final round, Next keeps the results shown instead of loading a match.
        Assert.True(fights.isResultsShown());
        Assert.Equal("Empty", Host.level);
    }

    [Fact]
    public void ATournamentMatchIsWrittenToBothParticipants() {
        Play.start("Empty");
        GameSettings.gameMode = GameMode.TOURNAMENT;
        Tournament.player = new Participant { navn = "FlexPlankA", wins = 3, losses = 1 };
        Tournament.opponent = new Participant { navn = "MortlockA", wins = 2, losses = 2 };
        Tournament.tournamentDifficulty = GameDifficulty.EASY;
        Program.start("Game");
        // The tournament difficulty is applied without showing the "Easy" label.
        Assert.False(Play.shows("Easy"));
        Assert.Equal(GameDifficulty.EASY, Scenes.gameSettings.gameDifficulty);
        Assert.Equal("Mortlock", Scenes.gameSettings.playerB.name);
        Play.fightToTheEnd();
        Assert.Equal("Tournament", Host.level);
        int won = Scenes.gameSettings.playerAwins, lost = Scenes.gameSettings.playerBwins;
        // A match ends once either side has two wins.
        Assert.True(won == 2 || lost == 2);
        // For example, winning 2 to 1 turns the player's 3–1 record into 5–2, with recent counts
        // of 2 and 1. The opponent's record mirrors this.
        Assert.Equal((3 + won, 1 + lost, won, lost), (Tournament.player.wins, Tournament.player.losses, Tournament.player.recentWins, Tournament.player.recentLosses));
        Assert.Equal((2 + lost, 2 + won, lost, won), (Tournament.opponent.wins, Tournament.opponent.losses, Tournament.opponent.recentWins, Tournament.opponent.recentLosses));
    }

    /// <summary>
    /// Rows show that more wins rank higher even with more losses, equal wins fall back to fewer
    /// losses, and a full tie is not higher.
    /// </summary>
    [Theory]
    [InlineData(2, 3, 1, 0, true)]
    [InlineData(1, 0, 2, 3, false)]
    [InlineData(2, 1, 2, 2, true)]
    [InlineData(2, 2, 2, 1, false)]
    [InlineData(2, 1, 2, 1, false)]
    public void HigherRankedByWinsThenByFewerLosses(int wins, int losses, int otherWins, int otherLosses, bool higher) {
        Participant p = new Participant { wins = wins, losses = losses };
        Assert.Equal(higher, p.isHigherRanked(new Participant { wins = otherWins, losses = otherLosses }));
    }
}
