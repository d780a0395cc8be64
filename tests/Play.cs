using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/* Plays the game through the start (example/), as a user types its commands. */
static class Play {
    /* A first start of the game: no matches played, the shared state as the game begins, the AI's dice
     * as in every test run. */
    public static void start(string scene) {
        // Clearing PlayerPrefs means no matches or wins are counted, so only Fightmaster is
        // unlocked.
        PlayerPrefs.DeleteAll();
        UnityEngine.Random.seed = 7;
        GameSettings.gameMode = GameMode.SINGLE_MATCH;
        GameSettings.selectedCharacter = "BootstrongA";
        Program.start(scene);
    }

    public static void run(params string[] commands) {
        foreach (string command in commands)
            Program.run(command);
    }

    public static bool shows(string text) {
        return Host.texts.Any(t => t.text == text);
    }

    /* Runs frames until done, at most max; tells if it got done. */
    public static bool until(Func<bool> done, int max) {
        // done is checked again after the loop, so a state reached in the last frame still counts.
        // With max 0, no frame runs.
        for (int i = 0; i < max && !done(); i++)
            Program.frames(1);
        return done();
    }

    /* The Game scene with Bootstrong, from the choice of difficulty to the start of the fight. */
    public static void fight(string difficulty) {
        start("Game");
        run("click " + difficulty);
        Assert.True(until(() => Scenes.gameExecution.gameIsRunning(), 600));
    }

    /* Walks up and punches, a second at a time, until the match is over and another scene is loaded. */
    public static void fightToTheEnd() {
        // At most 400 × 30 = 12000 frames. It stops as soon as another scene is loaded.
        for (int i = 0; i < 400 && Host.level == "Game"; i++)
            run("key RightArrow,Z 30");
    }

    public static MachineInterpreter player => Scenes.gameFlow.collisionDetector.playerA;
    public static MachineInterpreter opponent => Scenes.gameFlow.collisionDetector.playerB;

    /* The opponent's buttons follow no keys and the AI's no longer count: the test moves it. */
    public static void holdOpponent() {
        opponent.mInput.aiMode = false;
    }

    public static float health(string player) {
        // Reads the private playerAhealth or playerBhealth by name. If that field is renamed, f is
        // null and GetValue throws.
        FieldInfo f = typeof(GameExecution).GetField("player" + player + "health", BindingFlags.NonPublic | BindingFlags.Instance);
        return (float)f.GetValue(Scenes.gameExecution);
    }
}
