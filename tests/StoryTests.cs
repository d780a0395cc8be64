/*
 * Tests play the Story scene through Play and check the page's position from screenPosition, its
 * animation texture, the dialog texts, the sprite overlay, the fade and exploration scrolling. Two
 * tests disable the scene's StoryManager and drive their own dialog or exploration.
 */
using UnityEngine;
using Xunit;

public class StoryTests {
    private static float pageX => Story.pageManager.screenPosition().x;
    /// <summary>
    /// The texture in slot 12 of the page manager's guiT; the test compares it between waits to see
    /// whether the page is still animating.
    /// </summary>
    private static Texture pageTexture => Story.pageManager.guiT[12].texture;

    [Fact]
    public void TheDialogRunsEachCommandAndWaitsWhereItShould() {
        Play.start("Story");
        // The page starts at x 0, and the first line stays until it is clicked.
        Assert.Equal(0, pageX, 3);
        Assert.True(Play.shows("Monday morning"));
        Play.run("wait 30");
        Assert.True(Play.shows("Monday morning"));

        Play.run("click Monday morning", "wait 30");
        Assert.True(Story.pageManager.isScrolling());
        Assert.True(pageX > 0.1f);
        Assert.False(Play.shows("Late again!"));
        Play.run("wait 32");
        Assert.False(Story.pageManager.isScrolling());
        // Trace: 1024 / (2 * 4 * 576) is about 0.222, so the scroll stops near x 0.378, some 64
        // frames after the click began.
        Assert.Equal(0.6f - 1024 / (2 * 4 * 576f), pageX, 3);
        Assert.True(Play.shows("Jimmy") && Play.shows("Late again!"));
        Assert.True(Story.spriteOverlay.guiT.enabled);
        Assert.Same(Resources.Load("VS/Jimmy"), Story.spriteOverlay.guiT.texture);
        Play.run("wait 30");
        Assert.True(Play.shows("Late again!"));

        // Clicking the line hides the overlay and starts the page animation. The next line appears
        // between 8 and 30 frames later, and the texture then stays fixed.
        Play.run("click Late again!");
        Assert.False(Story.spriteOverlay.guiT.enabled);
        Texture first = pageTexture;
        Play.run("wait 8");
        Assert.NotSame(first, pageTexture);
        Assert.False(Play.shows("The school gate"));
        Play.run("wait 22");
        Assert.True(Play.shows("The school gate"));
        Texture stopped = pageTexture;
        Play.run("wait 10");
        Assert.Same(stopped, pageTexture);

        Play.run("click The school gate");
        Assert.True(Play.shows("The bell rings."));
        // Setting mouseHeld directly keeps the button down through the click and the wait: nothing
        // is drawn and no fade starts, not even on release.
        Host.mouseHeld = true;
        Play.run("click The bell rings.", "wait 30");
        Assert.Empty(Host.texts);
        Assert.False(Story.fading.isFading());
        Host.mouseHeld = false;
        Play.run("wait 1");
        Assert.False(Story.fading.isFading());

        // A click on an empty point starts the fade. Within 16 frames the page is back at x 0, and
        // the fade ends within 32.
        Play.run("click 500 300");
        Assert.True(Story.fading.isFading());
        Play.run("wait 12");
        Assert.True(Story.fading.isFading());
        Assert.True(pageX > 0.1f);
        Play.run("wait 4");
        Assert.Equal(0, pageX, 3);
        Assert.True(Story.fading.isFading());
        Play.run("wait 16");
        Assert.False(Story.fading.isFading());
        // Holding at 1010 500 scrolls the page to the right of 0.
        Play.run("hold 1010 500 10");
        Assert.True(pageX > 0);
    }

    /// <summary>
    /// Counts how often the story manager runs it.
    /// </summary>
    private class Recorded : GameEvent {
        public int executed;

        public override void execute() {
            executed++;
        }
    }

    [Fact]
    public void AGameEventIsExecutedInItsTurn() {
        Play.start("Story");
        // The scene's manager is disabled, so only the new one runs this dialog.
        Story.storyManager.enabled = false;
        StoryManager storyManager = new GameObject().AddComponent<StoryManager>();
        Recorded gameEvent = new GameObject().AddComponent<Recorded>();
        Dialog dialog = new Dialog();
        dialog.wait(0.5f);
        dialog.gameEvent(gameEvent);
        storyManager.startDialog(dialog);
        // The event runs after the 0.5 wait: not within 14 frames, and once within 18.
        Play.run("wait 14");
        Assert.Equal(0, gameEvent.executed);
        Play.run("wait 4");
        Assert.Equal(1, gameEvent.executed);
    }

    [Fact]
    public void ExplorationScrollsWithThePadWithinItsBounds() {
        Play.start("Story");
        Story.storyManager.enabled = false;
        // Bounds run from 0.1 to 0.9 on each axis, and the page starts centred.
        Story.explorationMode.startExplorationMode(0.1f, 0.1f, 0.9f, 0.9f);
        Story.pageManager.moveToPosition(0.5f, 0.5f, PageAnchor.CENTER);
        float start = pageX;
        // A hold at 950 moves nothing, and one at 1010 moves x by 0.16 in 30 frames. Long holds
        // stop at the right edge 0.9, at the left 0.1 and at y 0.1.
        Play.run("hold 950 502 30");
        Assert.Equal(start, pageX, 3);
        Play.run("hold 1010 502 30");
        Assert.Equal(start + 0.16f, pageX, 2);
        Play.run("hold 1010 502 200");
        Rect view = Story.pageManager.screenPosition();
        Assert.Equal(0.9f, view.x + view.width, 3);
        Play.run("hold 890 502 300");
        Assert.Equal(0.1f, pageX, 3);
        Play.run("hold 950 440 300");
        Assert.Equal(0.1f, Story.pageManager.screenPosition().y, 3);
        // After exploration stops, the same hold leaves x at 0.1.
        Story.explorationMode.stopExplorationMode();
        Play.run("hold 1010 502 30");
        Assert.Equal(0.1f, pageX, 3);
    }
}
