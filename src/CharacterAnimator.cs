using UnityEngine;

/* Controlls the animation core and sets its position. 
 */
public class CharacterAnimator : MonoBehaviour {
	
	public GameBackground background; 	/* Game background refrence*/
	public CollisionDetector collisionDetector;
	public AnimationI anim; 	/* The animation the character will run */
	
	/* Variables */
	public float positionX; 						/* The x-position on the background. Range [0.1, 0.9] */
	public bool flipHorizontally = false; 			/* If to flip the character mirrored on the y-axisorizontally */
	
	private float animTime = 0; 					/* How long since start of animation */
	private bool animationFinished;					/* If animation is finished */
	private int frame = 0; 							/* What frame to show */
	private int textureSize; 						/* Actually size of the square sprites in the animation.*/
	private bool aktiv = false; 					/* If aktiv or not */
	private float spriteToScreenRatio = 1f; 		/* Compared to screen to the actually sprinte */
	
	
	void Start(){
		// With a ratio of 1, a sprite square is as tall as the screen, for example 720 px on a 720
		// px screen.
		textureSize = (int)(Screen.height / spriteToScreenRatio); 
	}

	void Update () {
		if(anim == null || !aktiv){
			return;
		}
		// af is read before frame is recomputed, so movement uses the frame index from the
		// previous Update.
		AnimationFrame af = anim.getFrame(frame);
		
		/* Calculate the frame to show. */
		if(anim.getFps() > 0){
			float spf = 1/anim.getFps(); /* seconds per frame */
			
			// Frame is derived from elapsed time. At 0.5 s and 12 fps, spf is about 0.083, giving
			// frame 6.
			frame = (int) (animTime / spf);
		}
		// Only non-looped animations clamp to their last frame and report finished. Looped ones
		// never set animationFinished.
		if(!anim.isLooped() && frame >= anim.antallFrames()){
			frame = anim.antallFrames() - 1;
			animationFinished = true;
		}
		
		/* The horizontal movement */ 
		float moveSpf = 1/anim.getFps();
		
		// Converts movement per animation frame into movement for this Update. A movement of 0.01
		// at 10 fps with a delta of 0.02 s gives 0.002.
		float horMovement = Time.deltaTime * af.getHorizontalMovement()/moveSpf;
		if((!flipHorizontally && horMovement > 0) || (flipHorizontally && horMovement > 0)){
			if(collisionDetector.checkCharacterCollision()){
				horMovement = 0;
			}
		}
		
		// Flipping happens after the collision test, so the sign there is in the character's own
		// facing, where positive means toward the opponent.
		if(flipHorizontally) {
			horMovement *= -1;
		}
		
		positionX += horMovement;
		
		/* Keep the character within the background.
		 */
		if(positionX < 0.1f) {
			positionX = 0.1f;
		} else if(positionX > 0.9f) {
			positionX = 0.9f;
		}
		
		/* Update the time counter */
		animTime += Time.deltaTime;
	}
	
	void OnGUI() {
		
		if(anim == null || !aktiv){
			return;
		}
		
		// OnGUI runs for several events per frame. Drawing only on repaint draws each frame once.
		if(Event.current.type != EventType.repaint){
			return;
		}
		
		
		// Converts the background's pixel position into a fraction of the screen width.
		float pos = (1.0f/Screen.width) * background.screenPosition(positionX);
		anim.drawFrame(frame, pos, textureSize, flipHorizontally, true);
	}
	
	/* Play a animation
	 * @a: The animation
	 */
	public void playAnimation(AnimationI a) {
		// Restarts the timer and clears the finished flag, so a new animation begins at frame 0.
		frame = 0;
		animTime = 0;
		anim = a;
		animationFinished = false;
	}
	
	/* Tells if last frame has been reachet in the animation*/
	public bool hasReachedLastFrame() {
		return animationFinished;
	}
	
	/* Get the actually hit mask 
	 */
	public bool[] getHitMask() {
		return anim.getFrame(frame).getHitMask();
	}
	
	/* Get the actually attack hit mask.
	 * Only attackpixels will return true
	 */
	public bool[] getAttackHitMask() {
		return anim.getFrame(frame).getAttackHitMask();
	}
	
	public Rect getScreenPosition() {
		int x = background.screenPosition(positionX);
		Rect r= new Rect();
		// The rectangle is centred on the character horizontally and rests on the bottom of the
		// screen.
		r.x = x - textureSize/2;
		r.width = textureSize;
		r.height = textureSize;
		r.y = Screen.height - r.height;
		return r;
	}
		
	/* Get the position the character is on the page
	 */
	public float getPagePosition() {
		return positionX;
	}
	
	/* Activate the character
	 */
	public void activate() {
		aktiv = true;
	}
	
	/* Deactivate the character
	 */
	public void deactivate() {
		aktiv = false;
	}
	
}
