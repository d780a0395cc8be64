using UnityEngine;

namespace SchoolgirlFighting {
	public class SingleMatchButton : MonoBehaviour {
		
		/* Method that is invoced when a dfControl is clicked */
		public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
			// The scene name must match a scene included in the build.
			Application.LoadLevel("SelectCharacter");
		}
	}
}
