using UnityEngine;


/* The AIplayer enemy characterapplication
 * This is the opponents to itchan.
 * sets all necessary components needed for the AIplayer to function as a character
 */
public class AIPlayer : MonoBehaviour {

	/// <summary>
	/// Builds the opponent's animator, input, interpreter and AI at runtime and wires them
	/// together.
	/// </summary>
	public CharacterSM character;	/* The CharacterSM of this character */
	public GameBackground background;
	
	/* Internal componenets */
	private MachineInput mInput; 
	public CollisionDetector collisionDetector;
	private CharacterAnimator ca;
	private AI ai;
	
	private bool initialized;		/* If the character is allready initialized or not */
	
	/* Use this for initialization */
	void Start () {
		/* Add all necessary subclasses for this character */
		gameObject.AddComponent("CharacterAnimator");
		ca = (CharacterAnimator) gameObject.GetComponent("CharacterAnimator");
		ca.background = background;
		// Starts right of centre and flipped so it faces the human player, who starts at 0.4.
		ca.positionX = 0.6f;
		ca.flipHorizontally = true;
		
		gameObject.AddComponent("MachineInput");
		mInput = (MachineInput) gameObject.GetComponent("MachineInput");
		mInput.aiMode = true;
		
		gameObject.AddComponent("MachineInterpreter");
		MachineInterpreter mi = (MachineInterpreter) gameObject.GetComponent("MachineInterpreter");
		mi.charAnim = ca;
		mi.mInput = mInput;
		// mState must be set before the interpreter's Start runs, because Start plays mState's
		// animation. Start runs after this method returns.
		mi.mState = character.startState;
		mi.cSM = character;
		
		gameObject.AddComponent("AI");
		ai = (AI) gameObject.GetComponent("AI");
		ai.mI = mi;
		ai.cSM = character;
		ai.mInput = mInput;
		ai.ca = ca;
		
		// The AI character is always playerB. CollisionDetector assumes playerB stands to the
		// right of playerA.
		collisionDetector.playerB = mi;
		ca.collisionDetector = collisionDetector;
		
		// Set last, so a caller polling isInitialized sees every component already wired.
		initialized = true;
	}
	
	public void DeleteAIplayer() {
		Destroy(gameObject);
	}
	
	/* Activate the character */
	public void activate() {
		ca.activate();
	}
	
	/* Tell if initialized yet */
	public bool isInitialized() {
		return initialized;
	}
	
	/* Activate the artificial intelligence */
	public void startAI() {
		ai.activate();
	}
	
	/* Stop the artificial intelligence */
	public void stopAI() {
		ai.deactivate();
	}
	
	/* Sett referance to the enemy character*/
	public void setEnemy(CharacterSM csm, MachineInterpreter mi, CharacterAnimator ca) {
		ai.setEnemy(csm, mi, ca);
	}
	
	public void setDifficulty(GameDifficulty gameDifficulty){
		ai.setDifficulty(gameDifficulty);
	}
	
	/* Played animation for when player get knockedout */
	public void playKnockdownAnimation() {
		ai.mI.goToState(character.knockdownStanding);
	}
	/* Played animation for when player is the winner */
	public void playVictoryAnimation() {
		// Victory is entered only from standingIdle, so it never cuts off a move in progress.
		if(ai.mI.mState == character.standingIdle) {
			ai.mI.goToState(character.victory);
		}
	}
	
	/// <summary>
	/// Leaves the AI stopped. startAI must be called again before the next round.
	/// </summary>
	public void reset() {
		ca.positionX = 0.6f;
		ai.mI.goToState(character.startState);
		stopAI();
	}
}
