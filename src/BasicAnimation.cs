/*
 * Builds a sequence of AnimationFrame objects from numbered frame names and draws one frame per
 * call with IMGUI, scaled and placed on screen. Start must run first, because it fills the array
 * that antallFrames, getFrame and drawFrame read. Start can mirror the sequence back (pingPong)
 * and then invert it (reverse). drawFrame maps the frame's AtlasInfo to texture coordinates and a
 * screen rectangle, and can draw a translucent shadow first.
 */
using UnityEngine;

public class BasicAnimation : AnimationI {

    public float fps = 10;
    public bool repeat;
    public bool pingPong;
    public bool reverse;
    public bool skipZeroFrame;

    public int frames;

    public float horizontalMovement;

    public string HitMaskPath;
    public string AnimationName;

    public Vector2 offset;

    private AnimationFrame[] af;

    public void Start() {
        af = new AnimationFrame[frames];
        int startFrame = 0;
        if (skipZeroFrame)
            startFrame = 1;
        for (int i = 0; i < af.Length; i++) {
            string navn = AnimationName;
            // Single-digit indices get a leading zero only when the highest index has two digits.
            // With frames 12, the names end "00" to "09", then "10" and "11". With frames 9, they
            // end "0" to "8". skipZeroFrame shifts every index up by one.
            if (i < 10 && af.Length + startFrame > 10 && i + startFrame < 10)
                navn = navn + "0" + (i+startFrame);
            else
                navn += (i+startFrame);
            af[i] = new AnimationFrame(HitMaskPath, navn);
            af[i].setHorizontalMovement(horizontalMovement);
        }
            
        
        if (pingPong) {
            // Appends the frames in reverse, leaving out the first. Frames 4 (A B C D) become A B
            // C D D C B, so the length is 2*frames-1.
            AnimationFrame[] newArray = new AnimationFrame[frames + (frames-1)];
            for (int i = 0; i < frames; i++)
                newArray[i] = af[i];
            for (int i = 0; i < frames-1; i++)
                newArray[frames+i] = af[frames-i-1];
            af = newArray;
        }

        // Runs after pingPong, so with both flags set it reverses the mirrored sequence.
        if (reverse) {
            AnimationFrame[] newArray = new AnimationFrame[af.Length];
            for (int i = 0; i < newArray.Length; i++)
                newArray[i] = af[af.Length-i-1];
            af = newArray;
        }
    }

    public override float getFps() {
        return fps;
    }

    public override int antallFrames() {
        return af.Length;
    }

    public override bool isLooped() {
        return repeat;
    }

    public override AnimationFrame getFrame(int frame) {
        // The modulo lets callers pass a counter that keeps rising. Index 9 on a 7-frame sequence
        // returns frame 2.
        return af[frame%af.Length];
    }

    public override void drawFrame(int frame, float posX, float spriteSize, bool flipHorizontally, bool shadow) {
        AtlasInfo ai = getFrame(frame).getAtlasInfo();
        Rect atlasCoordinates = new Rect();
        atlasCoordinates.x = ai.x;
        // Flips the vertical axis: a region that starts at ai.y with height ai.height starts at
        // 1-(y+height) in texture coordinates.
        atlasCoordinates.y = (1-(ai.y+ai.height));
        atlasCoordinates.width = ai.width;
        atlasCoordinates.height = ai.height;
        // This scale factor makes the uncropped frame height equal spriteSize; the cutoff
        // fractions then offset the cropped region inside that box.
        float targetRatio = spriteSize/ai.originalHeight;
        Rect charDim = new Rect();
        charDim.y = 1+Screen.height-targetRatio*ai.originalHeight;
        charDim.y += targetRatio*ai.originalHeight*ai.topCutOff;
        charDim.y += offset.y*Screen.height;
        charDim.height = targetRatio*getFrame(frame).getSprite().height*ai.height;
        if (!flipHorizontally) {
            charDim.x = Screen.width*posX - targetRatio*ai.originalWidth/2;
            charDim.x += targetRatio*ai.originalWidth*ai.leftCutOff;
            charDim.x += offset.x*Screen.width;
            charDim.width = targetRatio*getFrame(frame).getSprite().width*ai.width;
        } else {
            // Mirroring uses a negative width, so x starts at the right edge of the box and the
            // left cutoff is subtracted instead of added.
            charDim.x = Screen.width*posX + targetRatio*ai.originalWidth/2;
            charDim.x -= targetRatio*ai.originalWidth*ai.leftCutOff;
            charDim.x += offset.x*Screen.width;
            charDim.width = targetRatio*getFrame(frame).getSprite().width*ai.width;
            charDim.width *= -1;
        }

        Color currentColor = GUI.color;
        if (shadow) {
            // The shadow starts height/1.8 below the sprite's top and keeps the remaining lower
            // part, about 44 percent of the height, drawn black at 40 percent alpha.
            Rect shadowDim = new Rect(charDim.x, 1+charDim.y + charDim.height/1.8f, charDim.width, (charDim.height - charDim.height/1.8f));
            Color shadowColor = new Color(0, 0, 0, 0.4f);
            GUI.color = shadowColor;
            GUI.DrawTextureWithTexCoords(shadowDim, getFrame(frame).getSprite(), atlasCoordinates);
        }
        // Restores the caller's colour so the main sprite is not tinted by the shadow colour.
        GUI.color = currentColor;
        GUI.DrawTextureWithTexCoords(charDim, getFrame(frame).getSprite(), atlasCoordinates);
    }
}
