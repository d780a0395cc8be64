/*
 * Shows one page as a 4 by 4 grid of GUITexture tiles, each a square as tall as the screen, and
 * moves a view over it. curX and curY are the view centre as fractions 0 to 1 of the whole page.
 * moveToPosition jumps, scrollToPosition sets targets that doScrolling approaches each Update, and
 * manualScroll nudges; each ends in setPosition, which recomputes every tile's pixelInset.
 * setActivePage and doAnimation write textures into the same guiT slots.
 */
using UnityEngine;

public class PageManager : MonoBehaviour
{
    /// <summary>
    /// Tile edge in pixels, set to Screen.height in Start. The page is 4 * textureSize pixels
    /// across, and the position maths divides by it, so Start must have run first.
    /// </summary>
    private int textureSize;
    private float curX, curY;
    private float scrollTargetX, scrollTargetY;
    private float scrollSpeedX, scrollSpeedY;
    private AnimatedPage aktivAnimation;
    private float animationTime;
    private int animationFrame;
    public GUITexture[] guiT = new GUITexture[16];

    void Start()
    {
        textureSize = Screen.height;
    }

    void Update()
    {
        doScrolling();
        doAnimation();
    }

    /// <summary>
    /// Row A goes to slots 12 to 15 and row D to slots 0 to 3. Null textures are copied too, unlike
    /// in doAnimation.
    /// </summary>
    public void setActivePage(Page p)
    {
        guiT[12].texture = p.texA1;
        guiT[13].texture = p.texA2;
        guiT[14].texture = p.texA3;
        guiT[15].texture = p.texA4;
        guiT[8].texture = p.texB1;
        guiT[9].texture = p.texB2;
        guiT[10].texture = p.texB3;
        guiT[11].texture = p.texB4;
        guiT[4].texture = p.texC1;
        guiT[5].texture = p.texC2;
        guiT[6].texture = p.texC3;
        guiT[7].texture = p.texC4;
        guiT[0].texture = p.texD1;
        guiT[1].texture = p.texD2;
        guiT[2].texture = p.texD3;
        guiT[3].texture = p.texD4;
    }

    public void moveToPosition(float x, float y, PageAnchor anchor)
    {
        Vector2 v = validatePosition(x, y, anchor);

        setPosition(v.x, v.y);
    }

    /// <summary>
    /// Sets per-axis speeds so that both axes arrive together after t; doScrolling does the moving.
    /// For example, curX 0.2 to 0.5 with t 0.5 gives 0.6 per second.
    /// </summary>
    public void scrollToPosition(float x, float y, PageAnchor anchor, float t)
    {
        Vector2 v = validatePosition(x, y, anchor);

        scrollTargetX = v.x;
        scrollTargetY = v.y;

        scrollSpeedX = Mathf.Abs(scrollTargetX - curX) / t;
        scrollSpeedY = Mathf.Abs(scrollTargetY - curY) / t;
    }

    public void startAnimation(AnimatedPage anim)
    {
        aktivAnimation = anim;
        animationTime = 0.0f;
        animationFrame = 0;
    }

    public void stopAnimation()
    {
        aktivAnimation = null;
    }

    public void nextAnimationFrame()
    {
        if ((aktivAnimation.repeat == true) || (animationFrame != aktivAnimation.pages.Length))
            animationFrame++;
    }

    /// <summary>
    /// Converts a page fraction to pixels from the view's corner, using unflipped curX and curY. At
    /// 1920 by 1080 the page is 4320 px, and at curX 0.5 the corner is at 2160 - 960 = 1200, so x
    /// 0.6 gives 2592 - 1200 = 1392.
    /// </summary>
    public Vector2 screenPosition(float x, float y)
    {
        float middleX = (curX * 4 * textureSize - Screen.width / 2);
        float middleY = (curY * 4 * textureSize - Screen.height / 2);

        float screenX = x * 4 * textureSize - middleX;
        float screenY = y * 4 * textureSize - middleY;

        return new Vector2(screenX, screenY);
    }

    /// <summary>
    /// Visible area in page fractions. At 1920 by 1080 the width is 0.444 and the height is always
    /// 0.25, so curX 0.5 gives x 0.278.
    /// </summary>
    public Rect screenPosition()
    {
        float x = (curX * 4 * textureSize - Screen.width / 2);
        x = 1 / ((float)(4 * textureSize)) * x;
        float y = (curY * 4 * textureSize - Screen.height / 2);
        y = 1 / ((float)(4 * textureSize)) * y;

        float width = 1 / ((float)(4 * textureSize)) * Screen.width;
        float height = 1 / ((float)(4 * textureSize)) * Screen.height;

        return new Rect(x, y, width, height);
    }

    /// <summary>
    /// Speeds are in page fractions per second. There is no bounds check, so ExplorationMode clamps
    /// afterwards.
    /// </summary>
    public void manualScroll(float h, float v)
    {
        setPosition(curX + h * Time.deltaTime, curY + v * Time.deltaTime);
    }

    public bool isScrolling()
    {
        return (!(scrollSpeedX == 0 && scrollSpeedY == 0));
    }

    /// <summary>
    /// Flips y, takes posX and posY as the view's corner in page fractions, and offsets each tile
    /// from that corner in pixels. With textureSize 1080, curY 0.125 becomes y 0.875 and posY 0.75,
    /// so row 3 (slots 12 to 15, row A) gets yOff 0 and spans the screen height.
    /// </summary>
    private void setPosition(float x, float y)
    {
        curX = x;
        curY = y;

        y = 1 - y;

        float posX = (textureSize * 4 * x - Screen.width / 2) * (1.0f / (textureSize * 4));
        float posY = (textureSize * 4 * y - Screen.height / 2) * (1.0f / (textureSize * 4));

        for (int row = 0; row < 4; row++)
        {
            for (int col = 0; col < 4; col++)
            {
                int xOff = (int)(((col * 0.25f) - posX) * (textureSize * 4));
                int yOff = (int)(((row * 0.25f) - posY) * (textureSize * 4));

                Rect r = new Rect(xOff, yOff, textureSize, textureSize);

                // Zero position and scale leave pixelInset alone to set each tile's pixel
                // rectangle.
                guiT[row * 4 + col].transform.position = Vector3.zero;
                guiT[row * 4 + col].transform.localScale = Vector3.zero;
                guiT[row * 4 + col].pixelInset = r;
            }
        }
    }

    /// <summary>
    /// Moves each axis by speed * deltaTime. Once the remaining gap fits in one step, the axis
    /// snaps to its target and its speed is zeroed, which stops overshoot and ends isScrolling.
    /// </summary>
    private void doScrolling()
    {
        if (scrollSpeedX != 0 || scrollSpeedY != 0)
        {
            if (Mathf.Abs(curX - scrollTargetX) <= scrollSpeedX * Time.deltaTime)
            {
                curX = scrollTargetX;
                scrollSpeedX = 0;
            }
            if (Mathf.Abs(curY - scrollTargetY) <= scrollSpeedY * Time.deltaTime)
            {
                curY = scrollTargetY;
                scrollSpeedY = 0;
            }


            if (curX < scrollTargetX)
                curX += scrollSpeedX * Time.deltaTime;
            else if (curX > scrollTargetX)
                curX -= scrollSpeedX * Time.deltaTime;

            if (curY < scrollTargetY)
                curY += scrollSpeedY * Time.deltaTime;
            else if (curY > scrollTargetY)
                curY -= scrollSpeedY * Time.deltaTime;

            setPosition(curX, curY);
        }
    }

    /// <summary>
    /// Turns a request into a valid view centre. It clamps x and y to 0..1, reads x as the view's
    /// left edge, right edge or centre by anchor, then pulls the centre in so the view stays on the
    /// page. y is always a centre, so with h 0.25 it ends between 0.125 and 0.875.
    /// </summary>
    private Vector2 validatePosition(float x, float y, PageAnchor anchor)
    {
        //Sjekk at vi ikke beveger oss utenfor siden
        if (x < 0.0)
        {
            x = 0.0f;
        }
        else if (x > 1.0)
        {
            x = 1.0f;
        }

        if (y < 0.0)
        {
            y = 0.0f;
        }
        else if (y > 1.0)
        {
            y = 1.0f;
        }

        float w = (1.0f / (textureSize * 4)) * Screen.width;
        float h = (1.0f / (textureSize * 4)) * Screen.height;
        float posX = x, posY = y;

        //Sjekk posisjon på siden mtp anchor
        switch (anchor)
        {
            // With w 0.444, x 0.3 gives centre 0.522, while x 0.7 would pass 1 and gives 1 - 0.222
            // = 0.778.
            case PageAnchor.LEFT:
                if (x + w > 1.0)
                {
                    posX = 1 - w / 2;
                }
                else
                {
                    posX = x + w / 2;
                }
                break;
            case PageAnchor.RIGHT:
                if (x - w < 0.0)
                {
                    posX = w / 2;
                }
                else
                {
                    posX = x - w / 2;
                }
                break;
            case PageAnchor.CENTER:
                if (x - w / 2 < 0.0)
                {
                    posX = w / 2;
                }
                else if (x + w / 2 > 1.0)
                {
                    posX = 1 - w / 2;
                }

                break;
        }


        //Sjekk vertikal posisjon på siden
        if (y - h / 2 < 0.0)
        {
            posY = h / 2;
        }
        else if (y + h / 2 > 1.0)
        {
            posY = 1 - h / 2;
        }

        return new Vector2(posX, posY);
    }

    private void doAnimation()
    {
        if (aktivAnimation == null)
            return; //Ingen aktiv animasjon
        animationTime += Time.deltaTime;

        int frame;
        // With fps 0 or less, frames advance only through nextAnimationFrame.
        if (aktivAnimation.fps <= 0.0)
        {
            frame = animationFrame;
        }
        else
        {
            // At fps 10 after 0.35 seconds, frame is 3; the modulo below wraps repeating
            // animations.
            frame = (int)(animationTime / (1.0f / aktivAnimation.fps));

            if ((aktivAnimation.repeat == false) && (frame >= aktivAnimation.pages.Length))
                return; //Alle sideteksturene er vist, og animasjonen skal ikke repeteres

        }

        Page p = aktivAnimation.pages[frame % aktivAnimation.pages.Length];

        //Sett ny tekstur, men kun der teksturene faktisk eksisterer (Ingen grunn til å la GPU jobbe med "fyll"-juks
        if (p.texA1 != null) guiT[12].texture = p.texA1;
        if (p.texA2 != null) guiT[13].texture = p.texA2;
        if (p.texA3 != null) guiT[14].texture = p.texA3;
        if (p.texA4 != null) guiT[15].texture = p.texA4;
        if (p.texB1 != null) guiT[8].texture = p.texB1;
        if (p.texB2 != null) guiT[9].texture = p.texB2;
        if (p.texB3 != null) guiT[10].texture = p.texB3;
        if (p.texB4 != null) guiT[11].texture = p.texB4;
        if (p.texC1 != null) guiT[4].texture = p.texC1;
        if (p.texC2 != null) guiT[5].texture = p.texC2;
        if (p.texC3 != null) guiT[6].texture = p.texC3;
        if (p.texC4 != null) guiT[7].texture = p.texC4;
        if (p.texD1 != null) guiT[0].texture = p.texD1;
        if (p.texD2 != null) guiT[1].texture = p.texD2;
        if (p.texD3 != null) guiT[2].texture = p.texD3;
        if (p.texD4 != null) guiT[3].texture = p.texD4;
    }

    /// <summary>
    /// Hides or shows all tiles without touching position or textures.
    /// </summary>
    public void deactivate()
    {
        for (int i = 0; i < guiT.Length; i++)
        {
            guiT[i].enabled = false;
        }
    }

    public void activate()
    {
        for (int i = 0; i < guiT.Length; i++)
        {
            guiT[i].enabled = true;
        }
    }
}
