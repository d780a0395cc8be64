using UnityEngine;

/* A part of the characters state machine. This class manages the transitions between states and sets 
 * the currently animation your character is playing.
 * */
public class MachineInterpreter : MonoBehaviour {

	public CharacterSM cSM; 		/* Reference to CharacterStateMachine */
	public State mState; 			/* Reference to the current state the character is in */
	public CharacterAnimator charAnim; /* Reference to CharacterAnimator */
	public MachineInput mInput; 	/* Reference to Input */
	
	void Start () {
		// mState must be assigned before Start, otherwise there is no animation to play.
		charAnim.playAnimation(mState.charAnim);
	}
	
	void Update () {
			
		// Locked states ignore both input and animationDone until the last frame is reached.
		if(mState.onlyAcceptInputAfterAnimationEnd && !charAnim.hasReachedLastFrame()) {
			return;
		}
		
		State s = mState;
		
		// Order is priority. animationDone comes first, and combined Up moves come before single
		// buttons, so Up plus Red picks UpRed. NoMatch applies when no transition matched.
		if(mState.animationDone != null && charAnim.hasReachedLastFrame()) {
			mState = mState.animationDone;
		} else if (mState.UpRed != null && mInput.RED == ButtonState.PRESSED && mInput.UP == ButtonState.PRESSED){
			mState = mState.UpRed;
		} else if (mState.UpBlue != null && mInput.BLUE == ButtonState.PRESSED && mInput.UP == ButtonState.PRESSED){
			mState = mState.UpBlue;
		} else if (mState.Red != null && mInput.RED == ButtonState.PRESSED){
			mState = mState.Red;
		} else if (mState.Blue != null && mInput.BLUE == ButtonState.PRESSED){
			mState = mState.Blue;
		} else if (mState.Up != null && mInput.UP == ButtonState.PRESSED){
			mState = mState.Up;
		} else if (mState.Down != null && mInput.DOWN == ButtonState.PRESSED){
			mState = mState.Down;
		} else if (mState.Forward != null && mInput.FORWARD == ButtonState.PRESSED){
			mState = mState.Forward;
		} else if (mState.Backward != null && mInput.BACKWARD == ButtonState.PRESSED){
			mState = mState.Backward;
		} else if(mState.NoMatch != null) {
			mState = mState.NoMatch;
		}
		
		// The animation restarts only on a real state change.
		if(s != mState) {
			charAnim.playAnimation(mState.charAnim);
		}
	}
	
	/* Go straight to a state
	 * @s: The state that it should got to
	 * */
	public void goToState(State s) {
		// Re-entering the current state is ignored, so repeated hits do not restart the animation.
		if(s == mState){
			return;
		}
		
		mState = s;
		charAnim.playAnimation(mState.charAnim);
	}
}
