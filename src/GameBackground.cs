/*
 * Shows a one-row background on the PageManager and, while active, keeps the view scrolling toward
 * the player.
 */
using UnityEngine;

public class GameBackground : MonoBehaviour
{
    public Page p;
    public PageManager pm;
    public CharacterAnimator player;
    private bool active;

    void Start()
    {
        pm.deactivate();
        pm.setActivePage(p);
    }

    void Update()
    {
        // Retargeting every frame with t 0.5 moves the view by deltaTime / 0.5 of the remaining
        // gap, e.g. 4% at 0.02 s, so it eases in.
        if(active)
            pm.scrollToPosition(player.positionX + 0.08f, 0.125f, PageAnchor.CENTER, 0.5f);
    }

    public void loadBackground(string navn)
    {
        // Only row A is loaded, from navn plus 1 to 4; y 0.125 is the centre of that row.
        p.texA1 = AssetLoader.loadBackground(navn + "1");
        p.texA2 = AssetLoader.loadBackground(navn + "2");
        p.texA3 = AssetLoader.loadBackground(navn + "3");
        p.texA4 = AssetLoader.loadBackground(navn + "4");
        pm.setActivePage(p);
    }

    public int screenPosition(float x)
    {
        return (int)pm.screenPosition(x, 0.125f).x;
    }

    public void activate()
    {
        active = true;
        pm.activate();
        pm.moveToPosition(player.positionX + 0.08f, 0.125f, PageAnchor.CENTER);
    }

    public void deactivate()
    {
        active = false;
        pm.deactivate();
    }
}
