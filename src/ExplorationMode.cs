/*
 * Pans the page while a pad button is held. startExplorationMode switches it on with a bounding
 * box in page fractions. While the pad is held, each repaint turns the pointer's offset from the
 * pad centre into an accelerating speed for PageManager.manualScroll, then pushes the view back
 * inside the box. Speeds are not reset between sessions.
 */
using UnityEngine;

public class ExplorationMode : MonoBehaviour
{
    public PageManager pageManager;
    public Texture navigationPad;
    public float textureReferenceSize;
    public float scrollSpeed = 0.2f;
    public float scrollAcceleration = 0.5f;

    private float speedX;
    private float speedY;
    private Rect navigationPadRect;
    private float x1, x2, y1, y2;

    private bool aktiv;

    void Start()
    {
        // The pad scales with screen height relative to textureReferenceSize and sits 10 px in
        // from the lower-right corner.
        float scaleFactor = Screen.height / textureReferenceSize;
        float width = (navigationPad.width * scaleFactor);
        float height = (navigationPad.height *scaleFactor);

        navigationPadRect = new Rect(Screen.width - width - 10, Screen.height - height - 10, width, height);
    }

    public void OnGUI()
    {
        if (aktiv)
            doNavigation();
    }

    public void startExplorationMode(float x1, float y1, float x2, float y2)
    {
        aktiv = true;
        this.x1 = x1;
        this.y1 = y1;
        this.x2 = x2;
        this.y2 = y2;
    }

    public void stopExplorationMode()
    {
        aktiv = false;
    }

    private void doNavigation()
    {
        // Requiring Repaint makes the body run once per frame while the pad is held.
        if (GUI.RepeatButton(navigationPadRect, navigationPad) && Event.current.type == EventType.Repaint)
        {
            float middleX = navigationPadRect.x + navigationPadRect.width / 2;
            float middleY = navigationPadRect.y + navigationPadRect.height / 2;

            // The pointer offset is normalized to -1..1 at the pad edges, with mouse y flipped
            // from bottom-up to the GUI's top-down. On a 200 px pad, a pointer 50 px right of
            // centre gives 0.5.
            float newSpeedX = 1.0f / (navigationPadRect.width / 2) * (Input.mousePosition.x - middleX);
            float newSpeedY = 1.0f / (navigationPadRect.height / 2) * (Screen.height - Input.mousePosition.y - middleY);

            // An offset within 0.15 counts as no input, a dead zone that triggers the slowdown
            // below.
            if (newSpeedX >= -0.15f && newSpeedX <= 0.15f)
                newSpeedX = 0.0f;

            if (newSpeedY >= -0.15f && newSpeedY <= 0.15f)
                newSpeedY = 0.0f;

            // Speed changes by up to scrollAcceleration per second, then is capped at plus or
            // minus scrollSpeed.
            speedX += newSpeedX * scrollAcceleration * Time.deltaTime;
            speedY += newSpeedY * scrollAcceleration * Time.deltaTime;

            if (speedX < -scrollSpeed)
                speedX = -scrollSpeed;
            if (speedX > scrollSpeed)
                speedX = scrollSpeed;
            if (speedY < -scrollSpeed)
                speedY = -scrollSpeed;
            if (speedY > scrollSpeed)
                speedY = scrollSpeed;

            pageManager.manualScroll(speedX, speedY);

            // pos is in page fractions. pos.x is corrected after a horizontal clamp so that the
            // vertical move keeps the new centre.
            Rect pos = pageManager.screenPosition();
           
            //Sjekk for x < x1
            if (pos.x < x1)
            {
                pageManager.moveToPosition(x1 + pos.width/2, pos.y + pos.height / 2, PageAnchor.CENTER);
                pos.x = x1;
            }
            else if (pos.x + pos.width > x2)
            {
                pageManager.moveToPosition(x2 - pos.width / 2, pos.y + pos.height / 2, PageAnchor.CENTER);
                pos.x = x2 - pos.width;
            }

            //Sjekk for y < y1
            if (pos.y < y1)
            {
                print("3");
                pageManager.moveToPosition(pos.x + pos.width / 2, y1 + pos.height / 2, PageAnchor.CENTER);
            }
            else if (pos.y + pos.height > y2)
            {
                print("4");
                pageManager.moveToPosition(pos.x + pos.width / 2, y2 - pos.height / 2, PageAnchor.CENTER);
            }


            // With no input on an axis, speed decays by scrollAcceleration per second and stops at
            // zero instead of reversing. This also only runs while the pad is held.
            if (newSpeedX == 0 && speedX < 0)
            {
                speedX += scrollAcceleration * Time.deltaTime;
                if (speedX > 0.0f)
                    speedX = 0.0f;
            }
            else if (newSpeedX == 0 && speedX > 0)
            {
                speedX -= scrollAcceleration * Time.deltaTime;
                if (speedX < 0.0f)
                    speedX = 0.0f;
            }

            if (newSpeedY == 0 && speedY < 0)
            {
                speedY += scrollAcceleration * Time.deltaTime;
                if (speedY > 0.0f)
                    speedY = 0.0f;
            }
            else if (newSpeedY == 0 && speedY > 0)
            {
                speedY -= scrollAcceleration * Time.deltaTime;
                if (speedY < 0.0f)
                    speedY = 0.0f;
            }
        }
    }
}
