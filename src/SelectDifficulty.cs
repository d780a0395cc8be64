/*
 * Draws Easy, Normal and Hard buttons stacked down the middle of the screen and writes a clicked
 * one into the shared GameSettings; GUI.Button works only inside OnGUI, so selectDifficulty must
 * be called from there.
 */
using UnityEngine;

public class SelectDifficulty : MonoBehaviour {

    public GameSettings gameSettings;

    /* Easy, Normal and Hard buttons; a click sets the difficulty of the match */
    public void selectDifficulty() {
        Rect button = new Rect(Screen.width*0.4f, Screen.height*0.3f, Screen.width*0.2f, Screen.height*0.1f);
        if (GUI.Button(button, "Easy"))
            gameSettings.gameDifficulty = GameDifficulty.EASY;
        button.y += Screen.height*0.15f;
        if (GUI.Button(button, "Normal"))
            gameSettings.gameDifficulty = GameDifficulty.NORMAL;
        button.y += Screen.height*0.15f;
        if (GUI.Button(button, "Hard"))
            gameSettings.gameDifficulty = GameDifficulty.HARD;
    }
}
