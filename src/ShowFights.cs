/*
 * Draws a full-screen IMGUI overlay that lists six pairings of the current tournament round from
 * the first twelve entries of Tournament.upcomingFights, with an optional score per participant.
 * Start computes every rectangle and font size once from the screen size, and OnGUI draws only
 * while the active flag is on. Other code turns the overlay on in fights mode or results mode,
 * polls isActive and isResultsShown, and hides it with deactivate. The Next button's effect
 * depends on the mode: in results mode it sets resultsShown, and in fights mode it loads the
 * "Game" scene.
 */
using UnityEngine;

public class ShowFights : MonoBehaviour {

    /// <summary>
    /// These styles are assigned from outside, but Start overwrites each one's fontSize, so only
    /// their other settings survive.
    /// </summary>
    public GUIStyle titleStyle;
    public GUIStyle participantStyleLeft;
    public GUIStyle participantStyleRight;
    public GUIStyle vsStyle;
    public GUIStyle scoreLeft;
    public GUIStyle scoreRight;
    public GUIStyle nextStyle;

    /// <summary>
    /// All rectangles below are in screen pixels. The page has a title band over the top 20% of the
    /// height and six rows, each 10% high, that start at 30% of the height.
    /// </summary>
    Rect titleRect;
    /// <summary>
    /// Each row has three cells: player A spans 20–40% of the width, the VS cell 40–60%, and player
    /// B 60–80%.
    /// </summary>
    Rect match1playerA;
    Rect match1playerB;
    Rect match2playerA;
    Rect match2playerB;
    Rect match3playerA;
    Rect match3playerB;
    Rect match4playerA;
    Rect match4playerB;
    Rect match5playerA;
    Rect match5playerB;
    Rect match6playerA;
    Rect match6playerB;
    Rect match1VS;
    Rect match2VS;
    Rect match3VS;
    Rect match4VS;
    Rect match5VS;
    Rect match6VS;
    /// <summary>
    /// Score cells split the VS cell into two halves (40–50% and 50–60%), so in results mode the
    /// scores are drawn over the "-" separator.
    /// </summary>
    Rect score1A;
    Rect score2A;
    Rect score3A;
    Rect score4A;
    Rect score5A;
    Rect score6A;
    Rect score1B;
    Rect score2B;
    Rect score3B;
    Rect score4B;
    Rect score5B;
    Rect score6B;
    Rect nextRect;

    /// <summary>
    /// This tint is applied only to the left-hand name of a pairing when that entry is the
    /// tournament's player.
    /// </summary>
    Color playerColor = new Color(0.9f, 0.9f, 0.1f);

    /// <summary>
    /// While aktiv is false, OnGUI draws nothing and the Next button cannot be clicked.
    /// </summary>
    bool aktiv;
    /// <summary>
    /// Results mode shows the scores and makes Next set resultsShown instead of loading a scene.
    /// </summary>
    bool results;
    /// <summary>
    /// Only the Next button sets this flag, and nothing in this class clears it.
    /// </summary>
    bool resultsShown;
	// Use this for initialization
	void Start () {

        // Sizes are fixed in Start, so a later change of resolution does not move the layout. For
        // example, at 1080 pixels high the title font is (int)86.4 = 86 and row 1 starts at y =
        // 324 with a height of 108.
        titleRect = new Rect(0, 0, Screen.width, Screen.height *0.2f);
        titleStyle.fontSize = (int)(Screen.height * 0.08f);
        participantStyleLeft.fontSize = (int)(Screen.height * 0.07f);
        participantStyleRight.fontSize = (int)(Screen.height * 0.07f);
        vsStyle.fontSize = (int)(Screen.height * 0.05f);
        scoreLeft.fontSize = (int)(Screen.height * 0.07f);
        scoreRight.fontSize = (int)(Screen.height * 0.07f);
        nextStyle.fontSize = (int)(Screen.height * 0.07f);
        // The row for match n sits at y = (0.2 + 0.1·n)·height, so match 6 ends at 90% of the
        // height.
        match1playerA = new Rect(Screen.width*0.2f , Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.1f);
        match1playerB = new Rect(Screen.width * 0.6f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.1f);
        match2playerA = new Rect(Screen.width * 0.2f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.1f);
        match2playerB = new Rect(Screen.width * 0.6f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.1f);
        match3playerA = new Rect(Screen.width * 0.2f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f);
        match3playerB = new Rect(Screen.width * 0.6f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f);
        match4playerA = new Rect(Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f);
        match4playerB = new Rect(Screen.width * 0.6f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f);
        match5playerA = new Rect(Screen.width * 0.2f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f);
        match5playerB = new Rect(Screen.width * 0.6f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f);
        match6playerA = new Rect(Screen.width * 0.2f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.1f);
        match6playerB = new Rect(Screen.width * 0.6f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.1f);
        match1VS = new Rect(Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.1f);
        match2VS = new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.1f);
        match3VS = new Rect(Screen.width * 0.4f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f);
        match4VS = new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f);
        match5VS = new Rect(Screen.width * 0.4f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f);
        match6VS = new Rect(Screen.width * 0.4f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.1f);
        score1A = new Rect(Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.1f, Screen.height * 0.1f);
        score1B = new Rect(Screen.width * 0.5f, Screen.height * 0.3f, Screen.width * 0.1f, Screen.height * 0.1f);
        score2A = new Rect(Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.1f);
        score2B = new Rect(Screen.width * 0.5f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.height * 0.1f);
        score3A = new Rect(Screen.width * 0.4f, Screen.height * 0.5f, Screen.width * 0.1f, Screen.height * 0.1f);
        score3B = new Rect(Screen.width * 0.5f, Screen.height * 0.5f, Screen.width * 0.1f, Screen.height * 0.1f);
        score4A = new Rect(Screen.width * 0.4f, Screen.height * 0.6f, Screen.width * 0.1f, Screen.height * 0.1f);
        score4B = new Rect(Screen.width * 0.5f, Screen.height * 0.6f, Screen.width * 0.1f, Screen.height * 0.1f);
        score5A = new Rect(Screen.width * 0.4f, Screen.height * 0.7f, Screen.width * 0.1f, Screen.height * 0.1f);
        score5B = new Rect(Screen.width * 0.5f, Screen.height * 0.7f, Screen.width * 0.1f, Screen.height * 0.1f);
        score6A = new Rect(Screen.width * 0.4f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.height * 0.1f);
        score6B = new Rect(Screen.width * 0.5f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.height * 0.1f);
        // The Next area fills the bottom-right 20% × 20% of the screen, to the right of the player
        // B column.
        nextRect = new Rect(Screen.width * 0.8f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.2f);
    }

    void OnGUI()
    {
        if (aktiv)
        {
            // Any round other than 10 shows its number, e.g. round 3 gives "Tournament Round #3 of
            // 10". Round 10 shows "Final round".
            if (Tournament.tournamentRound != 10)
            {
                GUI.Label(titleRect, "Tournament Round #" + Tournament.tournamentRound + " of 10", titleStyle);
            } else
            {
                GUI.Label(titleRect, "Final round", titleStyle);
            }
            // GUI.color is global IMGUI state, so it is saved here and restored after each left
            // label. Without this, the tint would spill onto every label drawn later.
            Color defaultColor = GUI.color;
            // Match k uses indices 2(k−1) and 2(k−1)+1, so upcomingFights needs at least twelve
            // entries. Only the left (even) index is compared with the player, so a player placed
            // at an odd index is never tinted.
            if (Tournament.upcomingFights[0] == Tournament.player)
                GUI.color = playerColor;
            GUI.Label(match1playerA, Tournament.upcomingFights[0].navn, participantStyleLeft);
            GUI.color = defaultColor;
            GUI.Label(match1playerB, Tournament.upcomingFights[1].navn, participantStyleRight);

            if (Tournament.upcomingFights[2] == Tournament.player)
                GUI.color = playerColor;
            GUI.Label(match2playerA, Tournament.upcomingFights[2].navn, participantStyleLeft);
            GUI.color = defaultColor;
            GUI.Label(match2playerB, Tournament.upcomingFights[3].navn, participantStyleRight);

            if (Tournament.upcomingFights[4] == Tournament.player)
                GUI.color = playerColor;
            GUI.Label(match3playerA, Tournament.upcomingFights[4].navn, participantStyleLeft);
            GUI.color = defaultColor;
            GUI.Label(match3playerB, Tournament.upcomingFights[5].navn, participantStyleRight);

            if (Tournament.upcomingFights[6] == Tournament.player)
                GUI.color = playerColor;
            GUI.Label(match4playerA, Tournament.upcomingFights[6].navn, participantStyleLeft);
            GUI.color = defaultColor;
            GUI.Label(match4playerB, Tournament.upcomingFights[7].navn, participantStyleRight);

            if (Tournament.upcomingFights[8] == Tournament.player)
                GUI.color = playerColor;
            GUI.Label(match5playerA, Tournament.upcomingFights[8].navn, participantStyleLeft);
            GUI.color = defaultColor;
            GUI.Label(match5playerB, Tournament.upcomingFights[9].navn, participantStyleRight);

            if (Tournament.upcomingFights[10] == Tournament.player)
                GUI.color = playerColor;
            GUI.Label(match6playerA, Tournament.upcomingFights[10].navn, participantStyleLeft);
            GUI.color = defaultColor;
            GUI.Label(match6playerB, Tournament.upcomingFights[11].navn, participantStyleRight);

            // The "-" separator is drawn in both modes. In results mode the score labels then
            // cover its cell.
            GUI.Label(match1VS, "-", vsStyle);
            GUI.Label(match2VS, "-", vsStyle);
            GUI.Label(match3VS, "-", vsStyle);
            GUI.Label(match4VS, "-", vsStyle);
            GUI.Label(match5VS, "-", vsStyle);
            GUI.Label(match6VS, "-", vsStyle);

            if (results)
            {
                // Concatenating with "" turns the integer recentWins into the label text. The left
                // score belongs to the even index and the right score to the odd index, matching
                // the name columns.
                GUI.Label(score1A, "" + Tournament.upcomingFights[0].recentWins, scoreLeft);
                GUI.Label(score1B, "" + Tournament.upcomingFights[1].recentWins, scoreRight);

                GUI.Label(score2A, "" + Tournament.upcomingFights[2].recentWins, scoreLeft);
                GUI.Label(score2B, "" + Tournament.upcomingFights[3].recentWins, scoreRight);

                GUI.Label(score3A, "" + Tournament.upcomingFights[4].recentWins, scoreLeft);
                GUI.Label(score3B, "" + Tournament.upcomingFights[5].recentWins, scoreRight);

                GUI.Label(score4A, "" + Tournament.upcomingFights[6].recentWins, scoreLeft);
                GUI.Label(score4B, "" + Tournament.upcomingFights[7].recentWins, scoreRight);

                GUI.Label(score5A, "" + Tournament.upcomingFights[8].recentWins, scoreLeft);
                GUI.Label(score5B, "" + Tournament.upcomingFights[9].recentWins, scoreRight);

                GUI.Label(score6A, "" + Tournament.upcomingFights[10].recentWins, scoreLeft);
                GUI.Label(score6B, "" + Tournament.upcomingFights[11].recentWins, scoreRight);
            }
            
            // The text is drawn as a styled label, and an invisible button with GUIStyle.none over
            // the same rectangle catches the click.
            GUI.Label(nextRect, "Next", nextStyle);
            if (GUI.Button(nextRect, "", GUIStyle.none))
            {
                // In results mode the click only raises the flag, and the scene stays loaded until
                // other code reacts to isResultsShown.
                if (results)
                {
                    resultsShown = true;
                }
                else
                {
                    Application.LoadLevel("Game");
                }
            }
        }
        
    }

    /// <summary>
    /// This stops drawing but leaves results and resultsShown as they are.
    /// </summary>
    public void deactivate()
    {
        this.aktiv = false;
    }

    public bool isActive()
    {
        return this.aktiv;
    }

    /// <summary>
    /// This turns the overlay on with the scores visible. Next will then set resultsShown.
    /// </summary>
    public void showResults()
    {
        this.aktiv = true;
        results = true;
    }

    /// <summary>
    /// This turns the overlay on without scores. Next will then load the "Game" scene.
    /// </summary>
    public void showFights()
    {
        this.aktiv = true;
        results = false;
    }

    /// <summary>
    /// This becomes true after the first Next click in results mode and stays true for the life of
    /// this component.
    /// </summary>
    public bool isResultsShown()
    {
        return this.resultsShown;
    }
}
