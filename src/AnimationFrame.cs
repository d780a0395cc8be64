using UnityEngine;

/* One frame of an animation: the sprite found by the frame's name, and the hit masks read from the square
 * mask image at hitMaskPath + name. Transparent mask pixels can't be hit, red ones are attack pixels,
 * the others can be hit. A frame without a mask image can neither hit nor be hit.
 */
public class AnimationFrame {

    private Texture2D sprite;
    private AtlasInfo atlasInfo;
    private float horizontalMovement;
    private bool[] hitMask;
    private bool[] attackHitMask;

    public AnimationFrame(string hitMaskPath, string name) {
        sprite = (Texture2D)Resources.Load(name);
        atlasInfo = new AtlasInfo(sprite);
        Texture2D mask = (Texture2D)Resources.Load(hitMaskPath + name);
        if (mask == null)
            return;
        Color[] pixels = mask.GetPixels();
        hitMask = new bool[pixels.Length];
        attackHitMask = new bool[pixels.Length];
        for (int i = 0; i < pixels.Length; i++) {
            Color c = pixels[i];
            attackHitMask[i] = c.a > 0.5f && c.r > 0.5f && c.g < 0.5f && c.b < 0.5f;
            hitMask[i] = c.a > 0.5f && !attackHitMask[i];
        }
    }

    public Texture2D getSprite() {
        return sprite;
    }

    public AtlasInfo getAtlasInfo() {
        return atlasInfo;
    }

    public float getHorizontalMovement() {
        return horizontalMovement;
    }

    public void setHorizontalMovement(float movement) {
        horizontalMovement = movement;
    }

    public bool[] getHitMask() {
        return hitMask;
    }

    public bool[] getAttackHitMask() {
        return attackHitMask;
    }
}
