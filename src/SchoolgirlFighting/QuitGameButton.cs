using UnityEngine;

namespace SchoolgirlFighting {
	public class QuitGameButton : MonoBehaviour {
		
		/* Invoces when a dfControl is clicked. */
		public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
			// Has no effect when running inside the Unity editor.
			Application.Quit();
		}
	}
}
