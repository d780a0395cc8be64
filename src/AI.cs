using UnityEngine;

/* The artificial intelligence that controll the opponent character
 */
public class AI : MonoBehaviour {

	/* External componenets */
	public MachineInterpreter mI; 	/* Closed controlled character */
	public CharacterSM cSM;
	public MachineInput mInput;
	public CharacterAnimator ca;
	
	private AImode mode;
	
	/* Componenets of the enemy */
	private MachineInterpreter enemyMI; 
	private CharacterSM enemyCSM;
	private CharacterAnimator enemyCA;
	
	
	
	private bool active;
	private float playerDistance = 0.07f; 	/* The minimum distance between the two characters before attacking */
	
	/* Chances of attack vs not in percentage. If false player will walk forward. */
	private float standingPunchChance = 0.3f;	
	private float standingHighKickChance = 0.4f;
	private float standingMidKickChance = 0.3f;
	
	private int blockduckChance;
	private int comboChance;
	private int knockbackWaitChance;
	private bool knockbackWait;
	private bool knockbackDoNotWait;
	
	/// <summary>
	/// Buttons are cleared at the start of every active frame, so a press lasts only one frame
	/// unless it is issued again. Even the knockback early return leaves every button released.
	/// </summary>
	void Update(){
		if(!active){
			return;
		}
		resetButtons();
		
		/* Check if knockback should wait or no*/
		if(enemyMI.mState == enemyCSM.knockbackMid || enemyMI.mState == enemyCSM.knockbackHigh) {
			// The wait roll happens once per enemy knockback. Both flags stay set until the enemy
			// leaves the knockback states, so the AI either stands still for the whole knockback
			// or keeps acting normally.
			if(!knockbackWait && !knockbackDoNotWait) {
				// Random.Range(int, int) excludes its upper bound, so this draws 0 to 99. A
				// knockbackWaitChance of 80 means an 80 in 100 chance of waiting.
				if(Random.Range(0,100) < knockbackWaitChance){
					knockbackDoNotWait = false;
					knockbackWait = true;
				} else {
					knockbackDoNotWait = true;
					knockbackWait = false;
				}
			} else {
				if(knockbackWait) {
					return;
				}
			}
		} else {
			// Clearing both flags here lets the next knockback roll again.
			knockbackWait = false;
			knockbackDoNotWait = false;
		}
		
		bool nearby = false;
		
		// Distance is in page units, where positionX stays within 0.1 to 0.9. Movement stops at
		// 0.06 apart, which is inside this 0.07 attack range, so a close approach always ends up
		// in range.
		if(Mathf.Abs(ca.getPagePosition() - enemyCA.getPagePosition()) <= playerDistance){
			nearby = true;
		}
		
		if(nearby){
			// From idle or walking the AI always attacks. In any other state it attacks again only
			// if the combo roll passes.
			if(mI.mState == cSM.standingIdle || mI.mState == cSM.walkForward || mI.mState == cSM.walkBackward){
				attack();				/* If not in a combo go attack */
			} else {
				/* Perhaps attack again if in the combo. */
				int randomNr = Random.Range(0,100);
				// With `<=` on a 0 to 99 draw, a comboChance of 30 succeeds on 31 of the 100
				// values.
				if(randomNr <= comboChance) {
					attack();
				}
			}
		} else if(!nearby){
			// Walking forward is only pressed from neutral states, so it never overrides a move in
			// progress.
			if(mI.mState == cSM.standingIdle || mI.mState == cSM.walkForward || mI.mState == cSM.walkBackward){
				mInput.FORWARD = ButtonState.PRESSED;		/* Move character forward */
			}
		} 
	}
	
	/* Activate the AI */
	public void activate() {
		active = true;
	}
	
	public void deactivate() {
		active = false;
	}
	
	/* Give the AI a reference to opponent*/
	public void setEnemy(CharacterSM csm, MachineInterpreter mi, CharacterAnimator ca) {
		enemyCSM = csm;
		enemyMI = mi;
		enemyCA = ca;
	}
	
	
	/// <summary>
	/// Any difficulty other than EASY or NORMAL gets the hardest settings. Harder settings mean
	/// more combos and less waiting during the enemy's knockback.
	/// </summary>
	public void setDifficulty(GameDifficulty gameDifficulty) {
		if(gameDifficulty == GameDifficulty.EASY) {
			comboChance = 30;
			blockduckChance = 50;
			knockbackWaitChance = 80;
		} else if(gameDifficulty == GameDifficulty.NORMAL) {
			comboChance = 60;
			blockduckChance = 30;
			knockbackWaitChance = 50;
		} else {
			comboChance = 80;
			blockduckChance = 10;
			knockbackWaitChance = 20;
		}
	}
	
	/* Resets all buttons to not pressed. 
	 */
	private void resetButtons() {
		mInput.UP = ButtonState.NOT_PRESSED;
		mInput.DOWN = ButtonState.NOT_PRESSED;
		mInput.FORWARD = ButtonState.NOT_PRESSED;
		mInput.BACKWARD = ButtonState.NOT_PRESSED;
		mInput.RED = ButtonState.NOT_PRESSED;
		mInput.BLUE = ButtonState.NOT_PRESSED;
	}

	/* Activate a attack*/
	private void attack() {
		// Without at least one attack transition, the loop below could never break.
		if(mI.mState.Red == null && mI.mState.Blue == null && mI.mState.UpBlue == null && mI.mState.UpRed == null){
			return;
		}
		int r;
		while(true) {
		// The draw is 0 to 98. The loop rolls again until it lands in a band whose transition
		// exists in the current state.
		r = Random.Range(0,99);
		if(r >= 0 && r < 25 && mI.mState.Blue != null) {
			mInput.BLUE = ButtonState.PRESSED;
			break;
		}
		if(r >= 25 && r < 50 && mI.mState.Red != null) {
			mInput.RED = ButtonState.PRESSED;
			break;
		}
		if(r >= 50 && r < 75 && mI.mState.UpBlue != null) {
			// The interpreter checks UpBlue before Blue, so pressing Up together with Blue selects
			// the UpBlue transition.
			mInput.UP = ButtonState.PRESSED;
			mInput.BLUE = ButtonState.PRESSED;
			break;
		}
		if(r >= 75 && r < 100 && mI.mState.UpRed != null) {
			mInput.UP = ButtonState.PRESSED;
			mInput.RED = ButtonState.PRESSED;
			break;
		}
		}
	}
}
