/*
 * Runs the character selection screen with IMGUI. Twelve invisible buttons sit over a strip
 * texture; each one stores a character name and moves a highlight frame onto its slot. Once a name
 * is held, Select becomes clickable. Pressing it writes the name to the static
 * GameSettings.selectedCharacter and starts a fade. When the fade reaches zero alpha, the scene
 * changes to "Game" or "Tournament" depending on GameSettings.gameMode.
 */
using UnityEngine;

public class SelectCharacter : MonoBehaviour {



    public Texture2D characterSelection;
    public Texture2D frame;

    private Rect frameRect;


    private Rect anri;
    private Rect azura;
    private Rect balbaroy;
    private Rect brugg;
    private Rect ember;
    private Rect gerhalt;
    private Rect karna;
    private Rect kazin;
    private Rect lunata;
    private Rect sheela;
    private Rect tao;
    private Rect tyrin;

    private string characterNavn;

    private Color fadeColor = new Color(1, 1, 1, 1);

    public GUIStyle textStyle;
    public GUIStyle titleStyle;
    private Rect title;
    private Rect selectButton;
    private Rect characterDisplay;

    private bool characterSelected;
    

    void Start() {
        title = new Rect(0, Screen.height*0.05f, Screen.width / 3, Screen.height*0.1f);
        selectButton = new Rect(Screen.width*0.8f, Screen.height*0.8f, Screen.width*0.2f, Screen.height*0.1f);
        characterDisplay = new Rect(Screen.width/2 - Screen.height/2, 0, Screen.height, Screen.height);

        textStyle.fontSize = (int)(Screen.height*0.06f);
        titleStyle.fontSize = (int)(Screen.height*0.08f);


        // The strip is inset by 8/1024 of the width on each side and split into twelve equal
        // columns. On 1024x768, left is 8, each slot is 84 wide, and the strip is 256 high
        // starting at y 256. Screen.height/2 and Screen.width/8 use integer division.
        float left = (Screen.width * 8f) * 0.0009765625f;
        float defaultWidth = ((Screen.width) - (2 * left)) / 12;
        float top = (Screen.height / 2) - (Screen.width / 8);
        float defaultHeight = (Screen.width / 4);
        // Slots run left to right in this order, each defaultWidth to the right of the one before.
        anri = new Rect(left, top, defaultWidth, defaultHeight);
        azura = new Rect(left + defaultWidth, top, defaultWidth, defaultHeight);
        balbaroy = new Rect(left + 2 * defaultWidth, top, defaultWidth, defaultHeight);
        brugg = new Rect(left + 3 * defaultWidth, top, defaultWidth, defaultHeight);
        ember = new Rect(left + 4 * defaultWidth, top, defaultWidth, defaultHeight);
        gerhalt = new Rect(left + 5 * defaultWidth, top, defaultWidth, defaultHeight);
        karna = new Rect(left + 6 * defaultWidth, top, defaultWidth, defaultHeight);
        kazin = new Rect(left + 7 * defaultWidth, top, defaultWidth, defaultHeight);
        lunata = new Rect(left + 8 * defaultWidth, top, defaultWidth, defaultHeight);
        sheela = new Rect(left + 9 * defaultWidth, top, defaultWidth, defaultHeight);
        tao = new Rect(left + 10 * defaultWidth, top, defaultWidth, defaultHeight);
        tyrin = new Rect(left + 11 * defaultWidth, top, defaultWidth, defaultHeight);

    }

    void OnGUI() {
        //Fade out when done
        if (characterSelected) {
            // The fade tints all GUI drawing that follows in this call, so the whole screen fades
            // together.
            GUI.contentColor = fadeColor;
            GUI.backgroundColor = fadeColor;
            GUI.color = fadeColor;
            // Alpha drops only on Repaint events, so it falls once per frame at 0.5 per second and
            // reaches zero after about 2 seconds.
            if (Event.current.type == EventType.Repaint)
                fadeColor.a -= 0.5f*Time.deltaTime;
            if (fadeColor.a <= 0) {
                if (GameSettings.gameMode == GameMode.SINGLE_MATCH)
                    Application.LoadLevel("Game");
                else if (GameSettings.gameMode == GameMode.TOURNAMENT)
                    Application.LoadLevel("Tournament");
            }
        }

        // The background strip matches the slot geometry from Start: full width, a quarter of the
        // width high, centred vertically.
        Rect back = new Rect(0, (Screen.height/2)-(Screen.width / 8), Screen.width, Screen.width / 4);

        GUI.DrawTexture(back, characterSelection);
        // frameRect is an empty rectangle until the first slot is clicked, so no highlight shows
        // before then.
        GUI.DrawTexture(frameRect, frame);
        // GUIStyle.none makes each button an invisible hit area; the strip texture underneath
        // shows the characters.
        if (GUI.Button(anri, string.Empty, GUIStyle.none)) {
            characterNavn = "Anri";
            frameRect = anri;
        }
        if (GUI.Button(azura, string.Empty, GUIStyle.none)) {
            characterNavn = "Azura";
            frameRect = azura;
        }
        if (GUI.Button(balbaroy, string.Empty, GUIStyle.none)) {
            characterNavn = "Balbaroy";
            frameRect = balbaroy;
        }
        if (GUI.Button(brugg, string.Empty, GUIStyle.none)) {
            characterNavn = "Brugg";
            frameRect = brugg;
        }
        if (GUI.Button(ember, string.Empty, GUIStyle.none)) {
            characterNavn = "Ember";
            frameRect = ember;
        }
        if (GUI.Button(gerhalt, string.Empty, GUIStyle.none)) {
            characterNavn = "Gerhalt";
            frameRect = gerhalt;
        }
        if (GUI.Button(karna, string.Empty, GUIStyle.none)) {
            characterNavn = "Karna";
            frameRect = karna;
        }
        if (GUI.Button(kazin, string.Empty, GUIStyle.none)) {
            characterNavn = "Kazin";
            frameRect = kazin;
        }
        if (GUI.Button(lunata, string.Empty, GUIStyle.none)) {
            characterNavn = "Lunata";
            frameRect = lunata;
        }
        if (GUI.Button(sheela, string.Empty, GUIStyle.none)) {
            characterNavn = "Sheela";
            frameRect = sheela;
        }
        if (GUI.Button(tao, string.Empty, GUIStyle.none)) {
            characterNavn = "Tao";
            frameRect = tao;
        }
        if (GUI.Button(tyrin, string.Empty, GUIStyle.none)) {
            characterNavn = "Tyrin";
            frameRect = tyrin;
        }
        // The label is always drawn. The button exists only once a name is held and the choice is
        // not yet confirmed, so Select cannot be pressed twice.
        GUI.Label(selectButton, "Select", textStyle);
        if (characterNavn != null && !characterSelected) {
            if (GUI.Button(selectButton, string.Empty, GUIStyle.none)) {
                GameSettings.selectedCharacter = characterNavn;
                characterSelected = true;
            }
        }

        Rect titleR = new Rect(Screen.width*0.1f, Screen.height*0.05f, Screen.width * 0.3f, Screen.height * 0.1f);
        GUI.Label(titleR, "Select character", titleStyle);
    }
}
