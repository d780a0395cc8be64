/*
 * Draws a full-screen texture whose alpha goes from 0 to 1 (fade out) or from 1 to 0 (fade in)
 * over a given time, advancing only on Repaint events. isFading reports whether either is still
 * running.
 */
using UnityEngine;

public class Fading : MonoBehaviour
{
    public Texture2D fadeTexture;
    private float fadeProgress;
    private float fadeSpeed;
    private bool fadeIn;
    private bool fadeOut;

    private Rect screenRect;
    
    void Start()
    {
        fadeIn = false;
        fadeOut = false;
        
        screenRect = new Rect(0, 0, Screen.width, Screen.height);
    }

    public void OnGUI()
    {
        if ((!fadeIn && !fadeOut) || Event.current.type != EventType.Repaint)
            return;

        if (fadeIn)
        {
            fadeProgress -= fadeSpeed * Time.deltaTime;
            if (fadeProgress <= 0.0)
            {
                fadeProgress = 0.0f;
                fadeIn = false;
            }
        }
        else if (fadeOut)
        {
            fadeProgress += fadeSpeed * Time.deltaTime;
            if (fadeProgress >= 1.0)
            {
                fadeProgress = 1.0f;
                fadeOut = false;
            }
        }

        // A white tint keeps the texture's own colours and sets only alpha; GUI.color is restored
        // so later GUI drawing is unaffected.
        Color c = new Color(1, 1, 1, fadeProgress);
        Color tmp = GUI.color;
        GUI.color = c;

        GUI.DrawTexture(screenRect, fadeTexture);
        
        GUI.color = tmp;
    }

    public void startFadeOut(float time)
    {
        fadeProgress = 0.0f;
        fadeOut = true;
        fadeIn = false;
        // Rate in alpha per second: time 2 gives 0.5, so the fade ends after 2 seconds.
        fadeSpeed = 1 / time;
    }

    public void startFadeIn(float time)
    {
        fadeProgress = 1.0f;
        fadeOut = false;
        fadeIn = true;
        fadeSpeed = 1 / time;
    }

    public bool isFading()
    {
        return (fadeIn || fadeOut);
    }
}
