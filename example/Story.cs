/* The Story scene: the story engine as a story's caller sets it up, and one Dialog that uses every kind of
 * command; its game event starts exploration mode. */
using UnityEngine;

public static class Story {
    public static PageManager pageManager;
    public static Fading fading;
    public static SpriteOverlay spriteOverlay;
    public static AnimatedPage animatedPage;
    public static StoryManager storyManager;
    public static ExplorationMode explorationMode;

    public static void build() {
        GameObject go = new GameObject();
        pageManager = Scenes.pageManager();
        Page page = go.AddComponent<Page>();
        // Background1 to 4 fill the one page that is made active before the dialog starts.
        page.texA1 = background(1);
        page.texA2 = background(2);
        page.texA3 = background(3);
        page.texA4 = background(4);
        pageManager.setActivePage(page);
        animatedPage = go.AddComponent<AnimatedPage>();
        animatedPage.pages = new Page[3];
        // The three animation pages hold Background2 to 4, one texture each, in texA1.
        for (int i = 0; i < animatedPage.pages.Length; i++) {
            animatedPage.pages[i] = go.AddComponent<Page>();
            animatedPage.pages[i].texA1 = background(i + 2);
        }
        // Per AnimatedPage, four pages a second, starting over after the third because repeat is
        // set.
        animatedPage.fps = 4;
        animatedPage.repeat = true;

        fading = go.AddComponent<Fading>();
        fading.fadeTexture = Scenes.blank();
        spriteOverlay = go.AddComponent<SpriteOverlay>();
        spriteOverlay.guiT = new GameObject().AddComponent<GUITexture>();
        TekstManager tekstManager = go.AddComponent<TekstManager>();
        tekstManager.pageManager = pageManager;
        DialogGUI dialogGUI = go.AddComponent<DialogGUI>();
        dialogGUI.grayOutTexture = Scenes.blank();
        explorationMode = go.AddComponent<ExplorationMode>();
        explorationMode.pageManager = pageManager;
        explorationMode.navigationPad = (Texture2D)Resources.Load("NavigationPad");
        explorationMode.textureReferenceSize = Screen.height;

        // Every field of StoryManager is set before startDialog, which comes last in build.
        storyManager = go.AddComponent<StoryManager>();
        storyManager.pageManager = pageManager;
        storyManager.fading = fading;
        storyManager.spriteOverlay = spriteOverlay;
        storyManager.tekstManager = tekstManager;
        storyManager.dialogGUI = dialogGUI;
        StartExploration startExploration = go.AddComponent<StartExploration>();
        startExploration.explorationMode = explorationMode;
        // The dialog's last command runs startExploration, so exploration mode starts only after
        // the story's commands.
        storyManager.startDialog(dialog(startExploration));
    }

    private static Dialog dialog(GameEvent gameEvent) {
        Dialog d = new Dialog();
        d.moveToPosition(0, 0.5f, PageAnchor.LEFT);
        d.textOnScreen(0.5f, 0.1f, PageAnchor.CENTER, "Monday morning");
        d.scrollToPosition(0.6f, 0.5f, PageAnchor.CENTER, 2);
        d.waitForScrolling();
        // as gives null where VS/Jimmy is missing or is not a Texture.
        d.showSprite(Resources.Load("VS/Jimmy") as Texture, PageAnchor.RIGHT);
        d.dialog(PageAnchor.RIGHT, "Jimmy", "Late again!");
        d.hideSprite();
        d.playAnimation(animatedPage);
        // The page animation runs between playAnimation and stopAnimation, across wait(1).
        d.wait(1);
        d.stopAnimation();
        d.textOnPage(0.6f, 0.5f, PageAnchor.CENTER, "The school gate");
        d.dialog("The bell rings.");
        d.waitForPlayer();
        d.fadeOut(0.5f);
        d.waitForFading();
        // This second move sits between fadeOut with its wait and fadeIn, so the jump back to the
        // left edge happens while faded out.
        d.moveToPosition(0, 0.5f, PageAnchor.LEFT);
        d.fadeIn(0.5f);
        d.waitForFading();
        d.gameEvent(gameEvent);
        return d;
    }

    private static Texture background(int i) {
        return Resources.Load("Background" + i) as Texture;
    }
}

/* The game event at the end of the dialog: the player explores the page with the navigation pad. */
public class StartExploration : GameEvent {
    /// <summary>
    /// Set by Story.build before the dialog starts.
    /// </summary>
    public ExplorationMode explorationMode;

    public override void execute() {
        explorationMode.startExplorationMode(0.1f, 0.1f, 0.9f, 0.9f);
    }
}
