/* The game's scenes, built in code as the Unity scenes hold them: their objects, components and the fields
 * that an inspector sets, with the six fighters' prefabs. The art is blank placeholders in src/Resources,
 * but for the hit masks. */
using SchoolgirlFighting;
using UnityEngine;

/// <summary>
/// Holds the Game scene's wiring, the six fighters' prefabs and the unlock numbers of the select
/// screen.
/// </summary>
public static class Scenes {
    /// <summary>
    /// Order fixes each fighter's select column and its index into the two unlock arrays; game()
    /// also needs a GameSettings field named each entry plus A.
    /// </summary>
    public static readonly string[] fighters = { "Bootstrong", "DuncanPower", "Fightmaster", "FlexPlank", "Jimmy", "Mortlock" };
    /// <summary>
    /// Both arrays line up with fighters by index, so Jimmy, the fifth, gets totalMatchesToUnlock 3
    /// and winsToUnlock 1 in selectCharacter.
    /// </summary>
    private static readonly int[] matchesToUnlock = { 0, 0, 0, 1, 3, 5 };
    private static readonly int[] winsToUnlock = { 0, 0, 0, 0, 1, 3 };

    /* The Game scene's objects, for its tests */
    public static GameSettings gameSettings;
    /// <summary>
    /// Reassigned by game() on each build of the Game scene, so they point at the newest scene's
    /// components.
    /// </summary>
    public static GameExecution gameExecution;
    public static GameFlow gameFlow;

    /* Builds the scene of that name; a name not built here leaves the scene empty. */
    public static void build(string name) {
        if (name == "MainMenu")
            mainMenu();
        else if (name == "SelectCharacter")
            selectCharacter();
        else if (name == "Game")
            game();
        else if (name == "Story")
            Story.build();
    }

    private static void mainMenu() {
        // Each button is a dfButton with its behaviour added as a second component on the same
        // GameObject.
        button("Single match", new Rect(412, 200, 200, 60)).gameObject.AddComponent<SingleMatchButton>();
        button("Quit", new Rect(412, 300, 200, 60)).gameObject.AddComponent<QuitGameButton>();
    }

    private static void selectCharacter() {
        for (int i = 0; i < fighters.Length; i++) {
            // Columns are 164 apart from x 32 and 150 wide: the sixth spans 852 to 1002, inside
            // the 1024-wide screen.
            SelectCharacterButton select = button(fighters[i], new Rect(32 + i * 164, 420, 150, 50)).gameObject.AddComponent<SelectCharacterButton>();
            // The A suffix matches the GameSettings field names that game() fills, e.g.
            // BootstrongA.
            select.characterName = fighters[i] + "A";
            select.characterSprite = new GameObject().AddComponent<dfTextureSprite>();
            select.characterSprite.area = new Rect(32 + i * 164, 150, 150, 250);
            select.characterSprite.Color = Color.white;
            select.totalMatchesToUnlock = matchesToUnlock[i];
            select.winsToUnlock = winsToUnlock[i];
        }
    }

    private static dfButton button(string text, Rect area) {
        dfButton button = new GameObject().AddComponent<dfButton>();
        button.Text = text;
        button.area = area;
        return button;
    }

    private static void game() {
        GameObject go = new GameObject();
        // Every Game component lives on this one GameObject; their links to each other are set
        // below by field.
        MachineInput mInput = go.AddComponent<MachineInput>();
        gameSettings = go.AddComponent<GameSettings>();
        foreach (string fighter in fighters)
            typeof(GameSettings).GetField(fighter + "A").SetValue(gameSettings, prefab(fighter));
        gameExecution = go.AddComponent<GameExecution>();
        gameExecution.healthBar = blank();
        gameExecution.punch1 = go.AddComponent<AudioSource>();
        gameExecution.punch2 = go.AddComponent<AudioSource>();
        GameBackground background = go.AddComponent<GameBackground>();
        background.p = go.AddComponent<Page>();
        background.pm = pageManager();
        CollisionDetector collisionDetector = go.AddComponent<CollisionDetector>();
        collisionDetector.gameExecution = gameExecution;
        Countdown countdown = go.AddComponent<Countdown>();
        countdown.symbol = blank();

        gameFlow = go.AddComponent<GameFlow>();
        gameFlow.gameSettings = gameSettings;
        gameFlow.gameExecution = gameExecution;
        gameFlow.showRoundResult = go.AddComponent<ShowRoundResult>();
        gameFlow.showRoundResult.gameSettings = gameSettings;
        gameFlow.selectDifficulty = go.AddComponent<SelectDifficulty>();
        gameFlow.selectDifficulty.gameSettings = gameSettings;
        gameFlow.vsScreen = go.AddComponent<VSscreen>();
        gameFlow.vsScreen.gameSettings = gameSettings;
        gameFlow.gameBackground = background;
        gameFlow.collisionDetector = collisionDetector;
        gameFlow.mInput = mInput;
        gameFlow.countdown = countdown;
        gameExecution.gameFlow = gameFlow;
    }

    /* A fighter's prefab: the CharacterSM and its states, each with its animation. Attacks on Red, Blue,
     * Up+Red and Up+Blue; Down ducks and blocks while held; hits and knockbacks return to standing. */
    private static CharacterSM prefab(string name) {
        GameObject go = new GameObject();
        CharacterSM c = go.AddComponent<CharacterSM>();
        c.name = name;
        // VSscreen.activate loads the texture at this path for each player.
        c.vsScreenBilde = "VS/" + name;
        // One state is both the idle pose and the state the character starts in.
        c.standingIdle = c.startState = state(go, "idle", 1, true, 0);
        // Both walks use the same animation; only the sign of the movement differs.
        c.walkForward = state(go, "walk", 2, true, 0.01f);
        c.walkBackward = state(go, "walk", 2, true, -0.01f);
        c.duckStart = state(go, "duck", 2, false, 0);
        c.block = state(go, "block", 1, true, 0);
        c.block.hitType = HitType.BLOCKING;
        c.duckEnd = state(go, "duck", 2, false, 0);
        ((BasicAnimation)c.duckEnd.charAnim).reverse = true;
        c.hitHigh = state(go, "hit", 2, false, 0);
        c.hitMid = state(go, "hit", 2, false, 0);
        c.knockbackHigh = state(go, "hit", 2, false, -0.02f);
        c.knockbackMid = state(go, "hit", 2, false, -0.02f);
        c.knockdownStanding = state(go, "down", 1, false, 0);
        c.victory = state(go, "victory", 1, true, 0);
        // Damage 10, 12, 15 and 15: the two knockback attacks carry the most.
        State punch = attack(go, HitType.HIGH, 10);
        State kick = attack(go, HitType.MID, 12);
        State uppercut = attack(go, HitType.KNOCKBACK_HIGH, 15);
        State highKick = attack(go, HitType.KNOCKBACK_MID, 15);

        // All three standing states share one input table, so attacks and ducking start from
        // walking as from idle.
        foreach (State s in new[] { c.standingIdle, c.walkForward, c.walkBackward }) {
            s.UpRed = uppercut;
            s.UpBlue = highKick;
            s.Red = punch;
            s.Blue = kick;
            s.Down = c.duckStart;
            s.Forward = c.walkForward;
            s.Backward = c.walkBackward;
        }
        c.walkForward.NoMatch = c.standingIdle;
        c.walkBackward.NoMatch = c.standingIdle;
        // Ducking chain: duckStart's end goes to block, Down keeps block, and NoMatch plays
        // duckEnd, which returns to idle.
        c.duckStart.animationDone = c.block;
        c.block.Down = c.block;
        c.block.NoMatch = c.duckEnd;
        // Each of these one-shot states goes back to idle when its animation ends.
        foreach (State s in new[] { c.duckEnd, c.hitHigh, c.hitMid, c.knockbackHigh, c.knockbackMid, punch, kick, uppercut, highKick })
            s.animationDone = c.standingIdle;
        return c;
    }

    private static State attack(GameObject go, HitType hitType, float damage) {
        // All four attacks use the same three attack frames; only hitType and damage tell them
        // apart.
        State s = state(go, "attack", 3, false, 0);
        s.hitType = hitType;
        s.attackDamage = damage;
        return s;
    }

    /// <summary>
    /// Each call adds a BasicAnimation and a State to go, so a prefab's GameObject holds many of
    /// each; the fighter's name is not passed, so every fighter shares the same art.
    /// </summary>
    private static State state(GameObject go, string animation, int frames, bool loop, float movement) {
        BasicAnimation a = go.AddComponent<BasicAnimation>();
        a.AnimationName = "Fighter/" + animation;
        a.HitMaskPath = "HitMasks/";
        a.frames = frames;
        a.repeat = loop;
        a.horizontalMovement = movement;
        State s = go.AddComponent<State>();
        s.charAnim = a;
        // Only non-looping states get onlyAcceptInputAfterAnimationEnd; idle, walk, block and
        // victory don't.
        s.onlyAcceptInputAfterAnimationEnd = !loop;
        return s;
    }

    /* A PageManager with its 16 GUITextures */
    public static PageManager pageManager() {
        PageManager pm = new GameObject().AddComponent<PageManager>();
        // Each slot gets a GUITexture on a GameObject of its own.
        for (int i = 0; i < pm.guiT.Length; i++)
            pm.guiT[i] = new GameObject().AddComponent<GUITexture>();
        return pm;
    }

    public static Texture2D blank() {
        return (Texture2D)Resources.Load("Blank");
    }
}
