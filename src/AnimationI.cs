using UnityEngine;

/* An animation that a character plays: its frames, how fast and if looped, and how a frame is drawn. */
public abstract class AnimationI : MonoBehaviour {

    public abstract float getFps();

    public abstract int antallFrames();

    public abstract bool isLooped();

    public abstract AnimationFrame getFrame(int frame);

    public abstract void drawFrame(int frame, float posX, float spriteSize, bool flipHorizontally, bool shadow);
}
