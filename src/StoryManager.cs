using UnityEngine;

/// <summary>
/// Runs a Dialog's commands in order. Instant commands run back to back within one frame. Blocking
/// commands are parked in dialogCommand until cleared.
/// </summary>
public class StoryManager : MonoBehaviour {
	
	public PageManager pageManager;		// PageManager instance
	public Fading fading;				// Fading instance
	public SpriteOverlay spriteOverlay; // SpriteOverlay instance
	public TekstManager tekstManager;	// TekstManager instance
	public DialogGUI dialogGUI;			// DialogGUI instance
	
	
	private Dialog dialog;
	private DialogCommand dialogCommand;
	
	
	private bool mouseButtonState;
	
	public float textWaitTime = 2f; 	// Time in secconds that a text should stay on screen (minimum)
	public float timePerWord = 1.5f; 	// Time in secconds that should be added per word in a text.
	
	// Update is called once per frame
	void Update () {
		// Handling the parked command first lets the next commands run in the same frame once it
		// finishes.
		if (dialogCommand != null) {
			handleDialogCommand();
		}
		if (dialogCommand == null && dialog != null) {
			bool b = executeDialog();
			// Executes commands until one blocks or the dialog ends.
			while(b) {
				print(b);
				b = executeDialog();
			}
			print(b);
		}

	}
	
	void OnGUI() {
		if(dialogCommand != null) {
			handleDialogCommandGUI();
		}
	}
	
	
	/* Start a new dialog */
	public void startDialog(Dialog d) {
		dialog = d;
	}
	
	
	/* Executes a DialogCommand. 
	 * Returns false if execution should stop until waitingtime or timer has passed.
	 * Returns true if executing should continue.
	 */
	private bool executeDialog(){
		DialogCommand command = dialog.nextCommand();
		
		// A null command ends the dialog.
		if(command == null) {
			dialog = null;
			return false;
		}
		
		switch(command.dialogType){
		case DialogCommandType.MOVE:
			pageManager.moveToPosition(command.position.x, command.position.y, command.pageAnchor);
			break;
		case DialogCommandType.SCROLL:
			pageManager.scrollToPosition(command.position.x, command.position.y, command.pageAnchor, command.time);
			break;
		case DialogCommandType.SHOW_SPRITE:
			spriteOverlay.visSprite(command.spriteTexture, command.pageAnchor);
			break;
		case DialogCommandType.HIDE_SPRITE:
			spriteOverlay.hideSprite();
			break;
		case DialogCommandType.FADE_IN:
			fading.startFadeIn(command.time);
			break;
		case DialogCommandType.FADE_OUT:
			fading.startFadeOut(command.time);
			break;
		case DialogCommandType.START_ANIMATION:
			pageManager.startAnimation(command.animatedPage);
			break;
		case DialogCommandType.STOP_ANIMATION:
			pageManager.stopAnimation();
			break;
		case DialogCommandType.GAME_EVENT:
			command.gameEvent.execute();
			break;
		case DialogCommandType.WAIT_FOR_SCROLLING:
		case DialogCommandType.WAIT:
		case DialogCommandType.WAIT_FOR_FADING:
			// Parked. Update executes nothing further until the command is cleared.
			dialogCommand = command;
			return false;
		case DialogCommandType.WAIT_FOR_PLAYER:
			dialogCommand = command;
			// Records the button state at the start, so a button already held does not count. It
			// must be released and pressed again.
			mouseButtonState = Input.GetMouseButton(0);
			return false;
		case DialogCommandType.TEXT_ON_PAGE:
		case DialogCommandType.TEXT_ON_SCREEN:
			mouseButtonState = Input.GetMouseButton(0);
			dialogCommand = command;
			return false;
		case DialogCommandType.TEXT:
			dialogCommand = command;
			mouseButtonState = Input.GetMouseButton(0);
			return false;
		}
		return true;
	}
	
	
	/* Handle update dialogCommands that is executing. */
	private void handleDialogCommand() {
		switch(dialogCommand.dialogType){
		case DialogCommandType.WAIT:
			// Decrements the command's own time field, so the command object itself is changed.
			dialogCommand.time -= Time.deltaTime;
			if(dialogCommand.time <= 0){
				dialogCommand = null;
			}
			break;	
		case DialogCommandType.WAIT_FOR_SCROLLING:
			if(!pageManager.isScrolling()){
				dialogCommand = null;
			}
			break;	
		case DialogCommandType.WAIT_FOR_PLAYER:
			// Any touch ends the wait at once.
			if(Input.touchCount > 0){
				dialogCommand = null;
			} else {
				waitForUserInput();
			}
			break;	
		case DialogCommandType.WAIT_FOR_FADING:
			if(!fading.isFading()){
				dialogCommand = null;
			}
			break;
		}
	}
	
	/* Handle update dialogCommands that is executing. 
	 * This part belongs to the GUI part of updating. 
	 * void OnGUI()*/
	private void handleDialogCommandGUI() {
		// Text commands are advanced from OnGUI, because their drawing must be repeated on every
		// GUI call.
		switch(dialogCommand.dialogType){
		case DialogCommandType.TEXT_ON_PAGE:
			DialogCommand d = dialogCommand;
			tekstManager.textOnPage(d.position.x, d.position.y, d.pageAnchor, d.text, d.textColor, d.strokeColor);
			waitForUserInput();
			break;
		case DialogCommandType.TEXT_ON_SCREEN:
			d = dialogCommand;
			tekstManager.textOnScreen(d.position.x, d.position.y, d.pageAnchor, d.text, d.textColor, d.strokeColor);
			waitForUserInput();
			break;
		case DialogCommandType.TEXT:
			d = dialogCommand;
			if(d.name == null) {
				dialogGUI.visInfoBox(d.text);
			} else {
				dialogGUI.visTekstBox(d.name, d.text, d.pageAnchor);
			}
			if(dialogGUI.clickableTekstBox()){
				dialogCommand = null;
			}
			break;
		}
	}
	
	/* Switch to netx dialogCommand if there has been new user click */
	private void waitForUserInput() {
		// Clears only on a press that follows a release.
		if(!mouseButtonState && Input.GetMouseButton(0)){
			dialogCommand = null;
		} else if(mouseButtonState && !Input.GetMouseButton(0)) {
			mouseButtonState = false;
		}
	}
}
