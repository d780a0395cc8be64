/*
 * Shows a large coloured "3", "2", "1" countdown with IMGUI after activate, and reports the end
 * through isFinished. "3" stays at full opacity for 2 seconds. Each digit then fades at 0.5 alpha
 * per second, so the whole countdown takes about 8 seconds.
 */
using UnityEngine;

public class Countdown : MonoBehaviour {

    public Texture2D symbol;
    public GUIStyle countStyle;

    private bool active;
    private Rect counter;
    private Color c1;
    private Color c2;
    private Color c3;

    private float startDelay;

    void Start () {
        counter = new Rect(Screen.width*0.40f, Screen.height*0.3f, Screen.width*0.2f, Screen.height*0.2f);

        countStyle.fontSize = (int)(Screen.height*0.3f);
        
        c1 = new Color(0,0.8f,0,1);
        c2 = new Color(0.8f, 0.8f, 0, 1);
        c3 = new Color(0.8f, 0, 0, 1);
    }

    void OnGUI() {

        // Counting only on Repaint events moves the timers once per frame rather than once per GUI
        // event.
        if (!active || Event.current.type != EventType.Repaint)
            return;
        string text = string.Empty;
        if (startDelay < 2) {
            startDelay += Time.deltaTime;
            text = "3";
            GUI.color = c3;
        } else if (c3.a > 0) {
            c3.a -= 0.5f * Time.deltaTime;
            if (c3.a < 0)
                c3.a = 0;
            text = "3";
            GUI.color = c3;
        } else if (c2.a > 0) {
            c2.a -= 0.5f * Time.deltaTime;
            if (c2.a < 0)
                c2.a = 0;
            text = "2";
            GUI.color = c2;
        } else if (c1.a > 0) {
            c1.a -= 0.5f * Time.deltaTime;
            if (c1.a < 0)
                c1.a = 0;
            text = "1";
            GUI.color = c1;
        } else {
            active = false;
            text = string.Empty;
        }
		
		GUI.Label(counter, text, countStyle);
    }

    public void activate() {
        active = true;
        c1.a = 1;
        c2.a = 1;
        c3.a = 1;
        startDelay = 0;
    }

    /// <summary>
    /// Also false before the first activate, because Start sets every alpha to 1.
    /// </summary>
    public bool isFinished() {
        return c1.a == 0 && c2.a == 0 && c3.a == 0;
    }
}
