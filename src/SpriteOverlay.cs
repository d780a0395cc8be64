/*
 * Shows one texture as a square the height of the screen, aligned left, right or centre through
 * pixelInset.
 */
using UnityEngine;

public class SpriteOverlay : MonoBehaviour
{
    public GUITexture guiT;

    void Start()
    {
        guiT.enabled = false;
    }

    public void visSprite(Texture tex, PageAnchor align)
    {

        float x = 0.0f;
        if (align == PageAnchor.LEFT)
        {
            x = 0;
        }
        else if (align == PageAnchor.RIGHT)
        {
            // At 1920 by 1080, right gives x 840 and centre gives 960 - 540 = 420.
            x = Screen.width - Screen.height;
        }
        else if (align == PageAnchor.CENTER)
        {
            x = (Screen.width / 2) - Screen.height / 2;
        }

        guiT.pixelInset = new Rect(x, 0, Screen.height, Screen.height);
        guiT.texture = tex;
        guiT.enabled = true;
    }

    public void hideSprite()
    {
        guiT.enabled = false;
    }
}
