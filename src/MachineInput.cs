using UnityEngine;

/* The buttons of a character. The human player's follow the held keys while active (arrows, Z = red,
 * X = blue); in aiMode the AI sets them.
 * */
public class MachineInput : MonoBehaviour {

	public ButtonState UP;
	public ButtonState DOWN;
	public ButtonState FORWARD;
	public ButtonState BACKWARD;
	public ButtonState RED;
	public ButtonState BLUE;
	
	public bool aiMode;
	private bool active;
	
	void Update () {
		if(aiMode) {
			return;
		}
		UP = buttonState(KeyCode.UpArrow);
		DOWN = buttonState(KeyCode.DownArrow);
		FORWARD = buttonState(KeyCode.RightArrow);
		BACKWARD = buttonState(KeyCode.LeftArrow);
		RED = buttonState(KeyCode.Z);
		BLUE = buttonState(KeyCode.X);
	}
	
	private ButtonState buttonState(KeyCode key) {
		if(active && Input.GetKey(key)) {
			return ButtonState.PRESSED;
		}
		return ButtonState.NOT_PRESSED;
	}
	
	public void activate() {
		active = true;
	}
	
	public void deactivate() {
		active = false;
	}
}
