/*
 * Shows both fighters' VS pictures side by side, with their names and VS between them, for
 * showTime seconds; activate loads the pictures, so playerA and playerB must be set first, and
 * isFinished turns true once the timer reaches showTime and stays so until deactivate.
 */
using UnityEngine;

public class VSscreen : MonoBehaviour {

    public GameSettings gameSettings;
    public GUIStyle nameStyle;
    public float showTime = 3; /* Seconds the screen is shown */

    private bool active;
    private float timer;
    private Texture2D playerApicture;
    private Texture2D playerBpicture;

    void Start() {
        // Eight percent of the screen height, 46 px at 576.
        nameStyle.fontSize = (int)(Screen.height*0.08f);
    }

    void Update() {
        if (active)
            timer += Time.deltaTime;
    }

    void OnGUI() {
        if (!active)
            return;
        // Player A fills the left half, player B the right half.
        GUI.DrawTexture(new Rect(0, 0, Screen.width/2, Screen.height), playerApicture);
        GUI.DrawTexture(new Rect(Screen.width/2, 0, Screen.width/2, Screen.height), playerBpicture);
        GUI.Label(new Rect(Screen.width*0.1f, Screen.height*0.8f, Screen.width*0.3f, Screen.height*0.1f), gameSettings.playerA.name, nameStyle);
        GUI.Label(new Rect(Screen.width*0.45f, Screen.height*0.4f, Screen.width*0.1f, Screen.height*0.1f), "VS", nameStyle);
        GUI.Label(new Rect(Screen.width*0.6f, Screen.height*0.8f, Screen.width*0.3f, Screen.height*0.1f), gameSettings.playerB.name, nameStyle);
    }

    public void activate() {
        active = true;
        timer = 0;
        playerApicture = (Texture2D)Resources.Load(gameSettings.playerA.vsScreenBilde);
        playerBpicture = (Texture2D)Resources.Load(gameSettings.playerB.vsScreenBilde);
    }

    public bool isFinished() {
        return active && timer >= showTime;
    }

    public void deactivate() {
        active = false;
    }
}
