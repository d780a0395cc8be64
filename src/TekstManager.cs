using UnityEngine;

/*This class takes care of writing text to the GUI.
 * */
public class TekstManager : MonoBehaviour {

	// A instance of the PageManger
	public PageManager pageManager;
	
	// The style of the text. Font, size, fontColor etc.
	public GUIStyle tekstStyle;
	
	void Start() {
		// Font size is 4% of screen height, for example 28 on a 720 px screen.
		tekstStyle.fontSize = (int)(Screen.height * 0.04f);
	}
	
	/* Prints a tekst on the the current page.
	 * The tekst will follow with the page when it scrolls.
	 * @x: The x position on the page. x range [0, Page.width].
	 * @y: The y position on the page. y range [0, Page.height].
	 * @anchor: Where in the tekst the actually position should be. CENTER, LEFT, RIGHT.
	 * @tekst: The tekst itself.
	 * @tekstColor: The color of the tekst.
	 * @strokeColor: The color of the stroke that surrounds the tekst.
	 * */
	public void textOnPage(float x, float y, PageAnchor anchor, string tekst, Color tekstColor, Color strokeColor) {
		// Page coordinates go through pageManager, so the text moves with scrolling.
		Vector2 pos = pageManager.screenPosition(x, y);
		Vector2 tekstSize = tekstStyle.CalcSize(new GUIContent(tekst));
		// LEFT needs no shift. CENTER shifts by half the width and RIGHT by the full width.
		if(anchor == PageAnchor.CENTER) {
			pos.x -= tekstSize.x/2;
		} else if (anchor == PageAnchor.RIGHT) {
			pos.x -= tekstSize.x;
		}
		visTekst(pos.x, pos.y, tekst, tekstColor, strokeColor, tekstStyle);
	}
	
	/* Prints a tekst on the the current screen.
	 * The tekst will remain on the same position no matter what if the page is scrolling.
	 * @x: The x position on the page. x range [0, Screen.width].
	 * @y: The y position on the page. y range [0, Screen.height].
	 * @anchor: Where in the tekst the actually position should be. CENTER, LEFT, RIGHT.
	 * @tekst: The tekst itself.
	 * @tekstColor: The color of the tekst.
	 * @strokeColor: The color of the stroke that surrounds the tekst.
	 * */
	public void textOnScreen(float x, float y, PageAnchor anchor, string tekst, Color tekstColor, Color strokeColor) {
		// x and y are used as fractions of the screen. An x of 0.5 on a 1280 px screen gives 640.
		Vector2 pos = new Vector2(x * Screen.width, y * Screen.height);
		
		Vector2 tekstSize = tekstStyle.CalcSize(new GUIContent(tekst));
		if(anchor == PageAnchor.CENTER) {
			pos.x -= tekstSize.x/2;
		} else if (anchor == PageAnchor.RIGHT) {
			pos.x -= tekstSize.x;
		}
		visTekst(pos.x, pos.y, tekst, tekstColor, strokeColor, tekstStyle);
	}
	
	/* Internal method for draw a tekst on the screen */
	private void visTekst(float x, float y, string tekst, Color tekstColor, Color strokeColor, GUIStyle style) {
		
		Color tmpContentColor = GUI.contentColor;
		
		// Four copies offset by 1 px in the stroke colour form the outline. The text drawn last
		// sits on top.
		Vector2 tekstSize = style.CalcSize(new GUIContent(tekst));
			
		/* Stroke */
		GUI.contentColor = strokeColor;
		GUI.Label(new Rect(x-1, y,   tekstSize.x, tekstSize.y), tekst, style);
		GUI.Label(new Rect(x+1, y,   tekstSize.x, tekstSize.y), tekst, style);
		GUI.Label(new Rect(x,   y-1, tekstSize.x, tekstSize.y), tekst, style);
		GUI.Label(new Rect(x,   y+1, tekstSize.x, tekstSize.y), tekst, style);
		
		/* Tekst */
		GUI.contentColor = tekstColor;
		GUI.Label(new Rect(x, y,tekstSize.x, tekstSize.y), tekst, style);
		
		// Restoring contentColor keeps later GUI drawing from being tinted.
		GUI.contentColor = tmpContentColor;	
	}
}
