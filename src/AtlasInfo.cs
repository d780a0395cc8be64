using UnityEngine;

/* Where a frame lies in its sprite texture: x, y, width and height in [0, 1] of the texture, the frame's
 * size in pixels before it was cut, and the share cut off at the top and the left.
 * Each frame has a texture of its own here: the whole texture, nothing cut off.
 */
public class AtlasInfo {

    public float x = 0;
    public float y = 0;
    public float width = 1;
    public float height = 1;
    public float originalWidth;
    public float originalHeight;
    public float topCutOff = 0;
    public float leftCutOff = 0;

    public AtlasInfo(Texture sprite) {
        originalWidth = sprite.width;
        originalHeight = sprite.height;
    }
}
