using System;
using UnityEngine;

namespace SchoolgirlFighting {
	[RequireComponent(typeof(dfButton))]
	public class SelectCharacterButton : MonoBehaviour {
	
		public String characterName;
		public bool unlocked;
		public dfTextureSprite characterSprite;
		
		public int totalMatchesToUnlock;
		public int winsToUnlock;
		
		/* Use this for initialization */
		void Start () {
		
			// Check if character should be locked of not
			int totalMatches = PlayerPrefs.GetInt("totalMatches", 0);
			int totalWins = PlayerPrefs.GetInt("totalWins", 0);
			// Counts default to 0 when the keys are absent. An unlocked value of true set in the
			// inspector skips the lock regardless of these counts.
			if(totalMatches >= totalMatchesToUnlock && totalWins >= winsToUnlock) {
				unlocked = true;
				PlayerPrefs.GetInt("unlocked_"+characterName, 1);
			} 
		
			if(unlocked) {
				return;
			}
			
			// Character is locked, lets set the button and image to show it as locked
			characterSprite.Color = Color.black;
			dfButton b = gameObject.GetComponent<dfButton>();
			b.Text = "Unavailable";
		}
	
		/* Method that is invoced when dfControl is clicked */
		public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
			// Check if character is locked, If locked we don't want to clich it, not at all.
			if(unlocked) {
			
				// Remember what character is selected for loading of assests
				GameSettings.selectedCharacter = characterName;
				
				// Remember gamemode for loading of assests
				GameSettings.gameMode = GameMode.SINGLE_MATCH;
				// The scene name must match a scene included in the build.
				Application.LoadLevel("Game");
			}
		}
	}
}
