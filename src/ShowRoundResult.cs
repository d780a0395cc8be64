/*
 * Shows which player won a round, or Draw, for showTime seconds after activate; the caller polls
 * isFinished and then calls deactivate, and the timer runs only while active.
 */
using UnityEngine;

public class ShowRoundResult : MonoBehaviour {

    public GameSettings gameSettings;
    public GUIStyle resultStyle;
    public float showTime = 3; /* Seconds the result is shown */

    private bool active;
    private float timer;
    private string result;
    private Rect resultRect;

    void Start() {
        resultRect = new Rect(Screen.width*0.2f, Screen.height*0.3f, Screen.width*0.6f, Screen.height*0.2f);
        // Ten percent of the screen height: 57 px at 576, after the int cast.
        resultStyle.fontSize = (int)(Screen.height*0.1f);
    }

    void Update() {
        if (active)
            timer += Time.deltaTime;
    }

    void OnGUI() {
        if (active)
            GUI.Label(resultRect, result, resultStyle);
    }

    public void activate(roundResult rr) {
        active = true;
        timer = 0;
        // Any other value, NOT_OVER included, shows Draw.
        if (rr == roundResult.PLAYER_A_WINS)
            result = gameSettings.playerA.name + " wins the round";
        else if (rr == roundResult.PLAYER_B_WINS)
            result = gameSettings.playerB.name + " wins the round";
        else
            result = "Draw";
    }

    public bool isActive() {
        return active;
    }

    public bool isFinished() {
        // Stays true until deactivate.
        return active && timer >= showTime;
    }

    public void deactivate() {
        active = false;
    }
}
