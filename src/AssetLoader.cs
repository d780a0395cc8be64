using UnityEngine;

/* Loads the game's assets from the Resources folder. */
public static class AssetLoader {

    private static int loading; /* Loads started and not yet done */

    public static Texture2D loadBackground(string name) {
        loading++;
        Texture2D background = (Texture2D)Resources.Load(name);
        loading--;
        return background;
    }

    public static bool isFinished() {
        return loading == 0;
    }
}
