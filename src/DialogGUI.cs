/*
 * Immediate-mode drawing helpers for a dialog box with a name tag, an info box, buttons and a
 * screen dimmer, all sized from the screen dimensions. They call GUI functions, so they only work
 * when called from an OnGUI.
 */
using UnityEngine;

public class DialogGUI : MonoBehaviour
{
    public GUIStyle tekstBoxStyle;
    public GUIStyle infoBoxStyle;
    public GUIStyle selectButtonStyle;
    public GUIStyle buttonStyle;
    public Texture grayOutTexture;
    public GUIStyle tekstBoxNavnStyle;

    void Start()
    {
        // Font sizes follow screen height: 3% for text and 3.5% for buttons, e.g. 32 and 37 at
        // 1080.
        tekstBoxNavnStyle.fontSize = (int)(Screen.height * 0.03);
        tekstBoxStyle.fontSize = (int)(Screen.height * 0.03);
        buttonStyle.fontSize = (int)(Screen.height * 0.035);
        selectButtonStyle.fontSize = (int)(Screen.height * 0.035);
    }

    public void visTekstBox(string navn, string innhold, PageAnchor anchor)
    {
        // The box is two thirds of the width and a quarter of the height, centred, and 1/40 of the
        // height above the bottom, with integer division. At 1920 by 1080 it is 1280 by 270 at x
        // 320, y 783.
        float width = Screen.width - Screen.width / 3;
        float height = Screen.height / 4;
        float x = (Screen.width - width) / 2;
        float y = Screen.height - (height + Screen.height / 40);
        
        Rect r = new Rect(x, y, width, height);
        
        GUI.Box(r, innhold, tekstBoxStyle);

        Vector2 v = tekstBoxNavnStyle.CalcSize(new GUIContent(navn));
        // The name tag sits one pixel above the box and is sized to its text. LEFT keeps x at the
        // box's left edge.
        y = y - (v.y+1);
        height = v.y;
        width = v.x;
        
        if (anchor == PageAnchor.RIGHT)
        {
            x = r.x + r.width - width;
        }
        else if (anchor == PageAnchor.CENTER)
        {
            x = r.x + r.width / 2 - width / 2;
        }

        r = new Rect(x, y, width, height);

        GUI.Box(r, navn, tekstBoxNavnStyle);
    }

    public void visInfoBox(string innhold)
    {
        float width = Screen.width / 4 * 3;
        float height = Screen.height / 4;
        float x = (Screen.width - width) / 2;
        float y = Screen.height - (height + Screen.height / 40);

        Rect r = new Rect(x, y, width, height);

        GUI.Box(r, innhold, infoBoxStyle);

    }


    /// <summary>
    /// Invisible button covering the full width of the text box band; it returns true on the frame
    /// it is clicked.
    /// </summary>
    public bool clickableTekstBox()
    {
        float height = Screen.height / 4;
        float y = Screen.height - (height + Screen.height / 40);

        Rect r = new Rect(0, y, Screen.width, height);

        return GUI.Button(r, string.Empty, GUIStyle.none);
    }

    public bool visSelectButton(string innhold, float x, float y, float width, float height)
    {
        Rect r = new Rect(Screen.width * x, Screen.height * y, Screen.width * width, Screen.height * height);

        return GUI.Button(r, innhold, selectButtonStyle);
    }

    public bool visButton(string innhold, Rect r)
    {
        return GUI.Button(r, innhold, buttonStyle);
    }

    public void grayOutScreen()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), grayOutTexture);
    }
}
