/*
 * Tests play the game as a user would, through Play and Program's command lines, and check the
 * loaded level, the texts on screen, the PlayerPrefs counters, the fighters' states and the
 * private health fields that Play.health reads. Play.start clears PlayerPrefs, seeds the random
 * generator with 7 and sets Bootstrong for a single match before loading a scene. Tests that call
 * Program.start instead keep whatever state they set just before it.
 */
using UnityEngine;
using Xunit;

public class GameTests {
    [Fact]
    public void MainMenuStartsASingleMatchOrQuits() {
        Play.start("MainMenu");
        // A click runs two frames, plus one more when a scene loads, so Host.level already names
        // the new scene when run returns.
        Play.run("click Single match");
        Assert.Equal("SelectCharacter", Host.level);
        Play.start("MainMenu");
        Play.run("click Quit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void CharacterSelectLocksFightersByMatchesAndWins() {
        Play.start("SelectCharacter");
        Assert.True(Play.shows("Fightmaster"));
        Assert.True(Play.shows("Unavailable"));
        Assert.False(Play.shows("FlexPlank"));
        // Clicking the locked fighter's Unavailable label loads no scene.
        Play.run("click Unavailable");
        Assert.Equal("SelectCharacter", Host.level);

        PlayerPrefs.SetInt("totalMatches", 3);
        PlayerPrefs.SetInt("totalWins", 1);
        // Program.start, not Play.start, because Play.start would delete the three matches and one
        // win just stored.
        Program.start("SelectCharacter");
        Assert.True(Play.shows("Jimmy"));
        Assert.False(Play.shows("Mortlock"));
        Play.run("click Jimmy");
        Assert.Equal("Game", Host.level);
        // The chosen fighter is stored with an A suffix, the same form that Play.start and the
        // last test write into selectedCharacter.
        Assert.Equal("JimmyA", GameSettings.selectedCharacter);
        Assert.Equal(GameMode.SINGLE_MATCH, GameSettings.gameMode);
    }

    [Fact]
    public void ASingleMatchIsBestOfThreeAndCountsTheMatch() {
        Play.start("MainMenu");
        Play.run("click Single match", "click Fightmaster", "click Normal");
        Assert.Equal("Fightmaster", Scenes.gameSettings.playerA.name);
        // Play.until runs one frame at a time, so these bounds are frame counts: VS within 5
        // frames, then 3 within 300 more.
        Assert.True(Play.until(() => Play.shows("VS"), 5));
        Assert.True(Play.until(() => Play.shows("3"), 300));
        // The 3 is still on screen 110 frames later.
        Play.run("wait 110");
        Assert.True(Play.shows("3"));
        // fightToTheEnd punches in 30-frame bursts until the Game scene is left, for at most 400
        // bursts.
        Play.fightToTheEnd();
        Assert.Equal("MainMenu", Host.level);
        GameSettings match = Scenes.gameSettings;
        Assert.True(match.playerAwins == 2 || match.playerBwins == 2);
        // One match is counted, and the win counter is 1 only if player A took two rounds.
        Assert.Equal(1, PlayerPrefs.GetInt("totalMatches", 0));
        Assert.Equal(match.playerAwins == 2 ? 1 : 0, PlayerPrefs.GetInt("totalWins", 0));

        // With totalMatches now 1, FlexPlank shows on the character select, where a fresh start
        // left it hidden.
        Play.run("click Single match");
        Assert.True(Play.shows("FlexPlank"));
    }

    /* GameExecution alone: GameFlow is off, the test deals the blows. */
    private static GameExecution execution(GameDifficulty difficulty, GameRules rules) {
        Play.start("Game");
        Scenes.gameFlow.enabled = false;
        Scenes.gameSettings.gameDifficulty = difficulty;
        Scenes.gameSettings.gameRules = rules;
        Scenes.gameExecution.activate();
        // Six frames after activation, the same gap the blow tests keep between two blows that
        // both count.
        Program.frames(6);
        return Scenes.gameExecution;
    }

    /// <summary>
    /// Each row deals the same blow twice, six frames apart. By the rows, two 42-point blows on B
    /// end an EASY round but not a NORMAL one, and two 46-point blows on A end a HARD round but not
    /// an EASY one.
    /// </summary>
    [Theory]
    [InlineData(GameDifficulty.EASY, 0, 42, roundResult.PLAYER_A_WINS)]
    [InlineData(GameDifficulty.EASY, 46, 0, roundResult.NOT_OVER)]
    [InlineData(GameDifficulty.NORMAL, 0, 42, roundResult.NOT_OVER)]
    [InlineData(GameDifficulty.HARD, 46, 0, roundResult.PLAYER_B_WINS)]
    [InlineData(GameDifficulty.HARD, 0, 52, roundResult.NOT_OVER)]
    [InlineData(GameDifficulty.NORMAL, 50, 50, roundResult.DRAW)]
    public void DamageByDifficultyDecidesTheRound(GameDifficulty difficulty, float damageA, float damageB, roundResult result) {
        GameExecution execution = GameTests.execution(difficulty, GameRules.BEST_OF_3);
        execution.playerHit(damageA, damageB);
        Program.frames(6);
        execution.playerHit(damageA, damageB);
        Assert.Equal(result, execution.checkIfRoundOver());
    }

    [Fact]
    public void ABlowWithinAFifthOfASecondOfTheLastDoesNoDamage() {
        GameExecution execution = GameTests.execution(GameDifficulty.NORMAL, GameRules.BEST_OF_3);
        execution.playerHit(0, 60);
        // Five frames after the first 60-point blow, the second is ignored, so B stays at 40. One
        // frame more, and the third 60-point blow ends the round for A.
        Program.frames(5);
        execution.playerHit(0, 60);
        Assert.Equal(roundResult.NOT_OVER, execution.checkIfRoundOver());
        Assert.Equal(40, Play.health("B"));
        Program.frames(1);
        execution.playerHit(0, 60);
        Assert.Equal(roundResult.PLAYER_A_WINS, execution.checkIfRoundOver());
    }

    [Fact]
    public void NoRoundIsOverWithoutRules() {
        // With GameRules.NOT_SET, a 100-point blow drops A to 0, yet the round stays NOT_OVER.
        GameExecution execution = GameTests.execution(GameDifficulty.NORMAL, GameRules.NOT_SET);
        execution.playerHit(100, 0);
        Assert.Equal(0, Play.health("A"));
        Assert.Equal(roundResult.NOT_OVER, execution.checkIfRoundOver());
    }

    [Fact]
    public void BlowsHitAreBlockedOrKnockBack() {
        Play.fight("Normal");
        // With the opponent held, the test sets its states by goToState without the AI changing
        // them.
        Play.holdOpponent();
        Play.run("wait 6");
        CharacterSM a = Play.player.cSM;
        // Both fighters are placed 0.07 apart before the exchanges. A's health then goes 90, 87,
        // 72, 62: minus 10 for a red hit, 3 through a block, 15 for the up-red knockback and 10 in
        // the trade, where B also loses 10.
        Play.player.charAnim.positionX = 0.45f;
        Play.opponent.charAnim.positionX = 0.52f;

        Play.opponent.goToState(Play.opponent.cSM.standingIdle.Red);
        Assert.True(Play.until(() => Play.player.mState == a.hitHigh, 10));
        Assert.Equal(90, Play.health("A"));
        Assert.True(Play.until(() => Play.player.mState == a.standingIdle, 15));

        // Holding DownArrow for 10 frames keeps A in block, and the blue blow during it still
        // costs 3.
        Play.run("key DownArrow 10");
        Assert.Same(a.block, Play.player.mState);
        Play.opponent.goToState(Play.opponent.cSM.standingIdle.Blue);
        Play.run("key DownArrow 10");
        Assert.Same(a.block, Play.player.mState);
        Assert.Equal(87, Play.health("A"));
        Play.run("wait 15");

        Play.opponent.goToState(Play.opponent.cSM.standingIdle.UpRed);
        Assert.True(Play.until(() => Play.player.mState == a.knockbackHigh, 10));
        Assert.True(Play.until(() => Play.player.mState == a.standingIdle, 15));
        // The knockback moved A left of where it was placed.
        Assert.True(Play.player.charAnim.positionX < 0.45f);
        Assert.Equal(72, Play.health("A"));

        // A is put back at 0.45, and both fighters attack red at once.
        Play.player.charAnim.positionX = 0.45f;
        Play.player.goToState(a.standingIdle.Red);
        Play.opponent.goToState(Play.opponent.cSM.standingIdle.Red);
        Assert.True(Play.until(() => Play.player.mState == a.hitHigh, 10));
        Assert.Same(Play.opponent.cSM.hitHigh, Play.opponent.mState);
        Assert.Equal(62, Play.health("A"));
        Assert.Equal(90, Play.health("B"));
    }

    [Fact]
    public void TheFighterFollowsTheKeys() {
        Play.fight("Normal");
        Play.holdOpponent();
        CharacterSM a = Play.player.cSM;
        // Fifteen frames of RightArrow walk A forward, moving its x above 0.44.
        Play.run("key RightArrow 15");
        Assert.Same(a.walkForward, Play.player.mState);
        Assert.True(Play.player.charAnim.positionX > 0.44f);
        Play.run("key Z 1");
        Assert.Same(a.standingIdle.Red, Play.player.mState);
        // Pressing X while the red attack runs leaves the state unchanged.
        Play.run("key X 5");
        Assert.Same(a.standingIdle.Red, Play.player.mState);
        Assert.True(Play.until(() => Play.player.mState == a.standingIdle, 15));
        Play.run("key UpArrow,Z 1");
        Assert.Same(a.standingIdle.UpRed, Play.player.mState);
        // One frame of LeftArrow walks A back. The key command then clears the keys, and one frame
        // later A is idle.
        Play.run("wait 15", "key LeftArrow 1");
        Assert.Same(a.walkBackward, Play.player.mState);
        Play.run("wait 1");
        Assert.Same(a.standingIdle, Play.player.mState);
    }

    [Fact]
    public void TheAIWalksUpAndAttacksWhenNear() {
        // Without holdOpponent the AI drives B: it walks forward, and once B is placed 0.065 from
        // A, it starts an attack within five frames.
        Play.fight("Hard");
        Play.run("wait 2");
        Assert.Same(Play.opponent.cSM.walkForward, Play.opponent.mState);
        Play.opponent.charAnim.positionX = Play.player.charAnim.positionX + 0.065f;
        Assert.True(Play.until(() => Play.opponent.mState.hitType != HitType.NONE, 5));
    }

    [Fact]
    public void TheOpponentIsNeverThePlayersFighter() {
        // Program.start keeps the selectedCharacter just set, which Play.start would reset to
        // Bootstrong, and does not reseat the random generator, so five starts per fighter can
        // draw different opponents.
        foreach (string fighter in Scenes.fighters)
            for (int i = 0; i < 5; i++) {
                GameSettings.selectedCharacter = fighter + "A";
                Program.start("Game");
                Assert.Equal(fighter, Scenes.gameSettings.playerA.name);
                Assert.NotEqual(fighter, Scenes.gameSettings.playerB.name);
            }
    }
}
