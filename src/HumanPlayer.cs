using UnityEngine;

/* The characterapplication of itchan
 * sets all necessary components needed for the character to function as a character
 */
public class HumanPlayer : MonoBehaviour {
	public CharacterSM character; 	/* The CharacterSM of this character */
	
	/* External componenets */
	public MachineInput mInput;
	public GameBackground background; 
	public CollisionDetector collisionDetector;
	
	/* Internal componenets */
	public CharacterAnimator ca;
	public MachineInterpreter mI;
	
	private bool initialized;// If the character is allready initialized or not
	
	
	void Start () {
		/* Add all necessary subclasses for this character */
		gameObject.AddComponent("CharacterAnimator");
		ca = (CharacterAnimator) gameObject.GetComponent("CharacterAnimator");
		ca.background = background;
		// Left of centre and unflipped, mirroring the AI's start at 0.6.
		ca.positionX = 0.4f;
		
		
		gameObject.AddComponent("MachineInterpreter");
		mI = (MachineInterpreter) gameObject.GetComponent("MachineInterpreter");
		mI.charAnim = ca;
		// Input comes from the scene rather than being added here.
		mI.mInput = mInput;
		mI.mState = character.startState;
		mI.cSM = character;
		
		
		// The background tracks this player's animator.
		background.player = ca;
		
		// The human is always playerA, the left-hand character in CollisionDetector.
		collisionDetector.playerA = mI;
		ca.collisionDetector = collisionDetector;
		
		initialized = true;
	}
	
	public void DestroyCharacter() {
		Destroy(gameObject);
	}

	/* Activate the character */
	public void activate() {
		ca.activate();
	}
	
	/* Tell if the character is initialized yet*/
	public bool isInitialized() {
		return initialized;
	}
	
	public void reset() {
		ca.positionX = 0.4f;
		mI.goToState(character.startState);
	}
}
