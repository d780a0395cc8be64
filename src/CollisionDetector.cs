using UnityEngine;

/// <summary>
/// Pixel-mask hit detection between playerA (the human) and playerB (the AI).
/// </summary>
public class CollisionDetector : MonoBehaviour {

	public MachineInterpreter playerA;
	public MachineInterpreter playerB;
	
	public GameExecution gameExecution;
	
	/* Method that detects collission between characters*/
	public void Update() {
		if(playerA == null || playerB == null) {
			return;
		}
		
		Rect a = playerA.charAnim.getScreenPosition();
		Rect b = playerB.charAnim.getScreenPosition();
		
		
		
		
		// Assumes A is left of B. With a.x 100, width 720 and b.x 780, the overlap is 40 px,
		// halved to 20.
		if(a.x+a.width > b.x) {
			int overlap = (int) ((a.x+a.width-b.x)/2);
			
			bool attack1 = false;
			bool attack2 = false;
			
			// An attack mask is only tested while the character's state is an attacking one.
			if(playerA.mState.hitType != HitType.NONE && playerA.mState.hitType != HitType.BLOCKING) {
				attack1 = detectCollision(playerA.charAnim.getAttackHitMask(), playerB.charAnim.getHitMask(), overlap, (int)a.width);
			}
			if(playerB.mState.hitType != HitType.NONE && playerB.mState.hitType != HitType.BLOCKING) {
				// Masks are always passed in A then B order, so the mirrored indexing in
				// detectCollision stays valid.
				attack2 = detectCollision(playerA.charAnim.getHitMask(), playerB.charAnim.getAttackHitMask(), overlap, (int)a.width);
			}
			
			if(attack1 && !attack2) {
				attackHit(playerA, playerB);
			} else if(!attack1 && attack2){
				attackHit(playerB, playerA);
			}else if(attack1 && attack2) {
				attackHit();
			}
		}
	}
	
	/* Checks if the character are to close to eachother
	 * 
	 * return: True if to close, false if not.
	 */
	public bool checkCharacterCollision() {
		// 0.06 page units, slightly less than the AI's 0.07 attack distance.
		if(Mathf.Abs(playerA.charAnim.getPagePosition() - playerB.charAnim.getPagePosition()) <= 0.06f) {
			return true;
		}
		return false;
	}
	
	/* Invoces if one character managed to land a attack hit on another*/
	private void attackHit(MachineInterpreter attacker, MachineInterpreter target) {
		HitType ht = attacker.mState.hitType;
		
		// A blocked high or mid attack leaves the target's state unchanged. Knockback attacks
		// ignore blocking.
		if((ht == HitType.HIGH || ht == HitType.MID) && target.mState.hitType == HitType.BLOCKING) {
			/* Attacked player will block attack */
		} else if(ht == HitType.HIGH && target.mState != target.cSM.hitHigh) {
			target.goToState(target.cSM.hitHigh);
		} else if(ht == HitType.MID && target.mState != target.cSM.hitMid) {
			target.goToState(target.cSM.hitMid);
		} else if(ht == HitType.KNOCKBACK_HIGH) {
			target.goToState(target.cSM.knockbackHigh);
		} else if(ht == HitType.KNOCKBACK_MID) {
			target.goToState(target.cSM.knockbackMid);
		}
		
		// The first playerHit argument is applied for playerA and the second for playerB. A
		// blocked attack counts a quarter of attackDamage. The blocking test reads the target's
		// state after the transitions above.
		if(attacker == playerA && playerB.mState.hitType != HitType.BLOCKING) {
			gameExecution.playerHit(0, attacker.mState.attackDamage);
		} else if(attacker == playerB && playerA.mState.hitType != HitType.BLOCKING) {
			gameExecution.playerHit(attacker.mState.attackDamage, 0);
		} else if(attacker == playerA && playerB.mState.hitType == HitType.BLOCKING) {
			gameExecution.playerHit(0, attacker.mState.attackDamage/4);
		} else if(attacker == playerB && playerA.mState.hitType == HitType.BLOCKING) {
			gameExecution.playerHit(attacker.mState.attackDamage/4, 0);
		}
	}
	
	/* Hit one each other */
	private void attackHit() {
		HitType htA = playerA.mState.hitType;
		HitType htB = playerB.mState.hitType;
		float damageA = playerA.mState.attackDamage;
		float damageB = playerB.mState.attackDamage;
		
		
		if(htA == HitType.HIGH && playerB.mState != playerB.cSM.hitHigh) {
			playerB.goToState(playerB.cSM.hitHigh);
		} else if(htA == HitType.MID && playerB.mState != playerB.cSM.hitMid) {
			playerB.goToState(playerB.cSM.hitMid);
		} else if(htA == HitType.KNOCKBACK_HIGH) {
			// In a trade, knockback states come from gameSettings rather than from the target's
			// cSM.
			playerB.goToState(gameExecution.gameFlow.gameSettings.playerB.knockbackHigh);
		} else if(htA == HitType.KNOCKBACK_MID) {
			playerB.goToState(gameExecution.gameFlow.gameSettings.playerB.knockbackMid);
		}
		
		if(htB == HitType.HIGH && playerA.mState != playerA.cSM.hitHigh) {
			playerA.goToState(playerA.cSM.hitHigh);
		} else if(htB == HitType.MID && playerA.mState != playerA.cSM.hitMid) {
			playerA.goToState(playerA.cSM.hitMid);
		} else if(htB == HitType.KNOCKBACK_HIGH) {
			playerA.goToState(gameExecution.gameFlow.gameSettings.playerA.knockbackHigh);
		} else if(htB == HitType.KNOCKBACK_MID) {
			playerA.goToState(gameExecution.gameFlow.gameSettings.playerA.knockbackMid);
		}
		
		// Both take the other's full damage, with no reduction for blocking.
		gameExecution.playerHit(damageB, damageA);
	}
	
	
	/* The collisiondetection it self. Works by comparing to images and searching for a collission between 
	 * two pixels that is not transparent.
	 * @maskA Is the first image mask
	 * @maskB Is the second image mask
	 * @oerlap Is the overlap between the images in screencordinates. 
	 * @characterSize Is the size of the mask. When spriteToScreenRation is 1 then is the * charactersize the same as the screenheight. Size from both x and y axis. 
	 * */
	private bool detectCollision(bool[] maskA, bool[] maskB, int overlap, int characterSize) {
		
		
		if(maskA == null || maskB == null) {
			return false;
		}
		
		if(maskA.Length != maskB.Length) {
			print("CollisionDetector.detectCollision(), maskA and maskB not of equal size.");
			return false;
		}
		
		// Overlap is still in screen pixels here, before the mask conversion.
		if(overlap <= 0 || overlap > maskA.Length) {
			print("CollisionDetector.detectCollision(), invalid overlap. Value: "+overlap);
			return false;
		}
		
		// Masks are square. A length of 16384 gives a side of 128.
		int textureSize = (int) Mathf.Sqrt(maskA.Length);
		// The factor 2 undoes the halving of the overlap. With a side of 128, a characterSize of
		// 720 and an overlap of 20, the result is 7 mask columns.
		float inv = ((float)textureSize*2)/characterSize;
		overlap = (int) (overlap*inv);
		
		for(int x = 0; x < overlap; x++) {
			for(int y = 0; y < textureSize; y++) {
				try {
					// B's mask is read from its right end because B is drawn flipped. Column x of
					// B lines up with A's column textureSize minus overlap plus x.
					bool pixelA = maskA[((textureSize*y)+((textureSize-overlap)+x))];
					bool pixelB = maskB[(textureSize*y)+((textureSize-x)-1)];
					bool collisionDetected = pixelA && pixelB;
					if(collisionDetected) {
						return true;
					}
				} catch {
					print("Masksize:"+textureSize+" j:"+y+" i:"+x+" overlap:"+overlap);
					return true;
				}
			}
		}
		return false;
	}
}
