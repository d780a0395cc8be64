/*
 * Runs the fight after activate. It holds both players' health and score, applies damage with
 * difficulty scaling and a short hit cooldown, plays punch sounds, draws names and health bars,
 * and reports when a round ends. Labels and bars are drawn only on Repaint while active. resetGame
 * restores full health and stays inactive until the next activate.
 */
using UnityEngine;

public class GameExecution : MonoBehaviour {

    private Color healthBarColor = new Color(1, 0, 0, 0.5f);

    public GameFlow gameFlow;

    public GUIStyle playerAnavnStyle;
    public GUIStyle playerBnavnStyle;

    public Texture2D healthBar;

    public AudioSource punch1;
    public AudioSource punch2;

    private float playerAhealth;
    private float playerBhealth;

    private int playerAscore;
    private int playerBscore;

    private Rect playerAnavn;
    private Rect playerBnavn;

    private Rect playerAhealthBar;
    private Rect playerBhealthBar;

    private bool active;

    void Start() {
        playerAnavn = new Rect(Screen.width*0.3f, Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f);
        playerBnavn = new Rect(Screen.width*0.55f, Screen.height*0.1f, Screen.width*0.15f, Screen.height*0.1f);

        playerAnavnStyle.fontSize = (int)(Screen.height * 0.05f);
        playerBnavnStyle.fontSize = (int)(Screen.height * 0.05f);

        playerAhealthBar = new Rect(0, Screen.height*0.15f, 0, Screen.height*0.05f);
        playerBhealthBar = new Rect(0, Screen.height*0.15f, 0, Screen.height*0.05f);
   }

    private float playerAhitTimer;
    private float playerBhitTimer;

    void Update() {
        if (!active)
            return;
        // Hit timers advance only while the round is active; playerHit compares them with 0.2
        // seconds.
        playerAhitTimer += Time.deltaTime;
        playerBhitTimer += Time.deltaTime;
    }

    void OnGUI() {
        if (!active || Event.current.type != EventType.Repaint)
            return;
        GUI.Label(playerAnavn, gameFlow.gameSettings.playerA.name, playerAnavnStyle);
        GUI.Label(playerBnavn, gameFlow.gameSettings.playerB.name, playerBnavnStyle);

        showHealthBars();
    }

    public void activate() {
        active = true;
        playerAhealth = 100;
        playerBhealth = 100;
    }

    public bool gameIsRunning() {
        return active;
    }

    public void playerHit(float playerAdamage, float playerBdamage) {
        float realPlayerAdamage;
        float realPlayerBdamage;
        // EASY lowers damage to player A and raises damage to player B. HARD does the opposite,
        // less strongly. Any other difficulty leaves damage unchanged.
        if (gameFlow.gameSettings.gameDifficulty == GameDifficulty.EASY) {
            realPlayerAdamage = playerAdamage*0.8f;
            realPlayerBdamage = playerBdamage*1.2f;
        } else if (gameFlow.gameSettings.gameDifficulty == GameDifficulty.HARD) {
            realPlayerAdamage = playerAdamage*1.1f;
            realPlayerBdamage = playerBdamage*0.9f;
        } else {
            realPlayerAdamage = playerAdamage;
            realPlayerBdamage = playerBdamage;
        }
        // A player hit in the last 0.2 seconds takes no damage, and only damage that lands
        // restarts that player's timer. Example on NORMAL: playerHit(10, 0) with A's timer at 0.5
        // leaves A at 90, resets A's timer and adds 1000 to B's score.
        if (playerAhitTimer < 0.2f)
            realPlayerAdamage = 0;
        if (playerBhitTimer < 0.2f)
            realPlayerBdamage = 0;

        if (realPlayerAdamage > 0)
            playerAhitTimer = 0;
        if (realPlayerBdamage > 0)
            playerBhitTimer = 0;
        playerAhealth -= realPlayerAdamage;
        playerBhealth -= realPlayerBdamage;
        // Each player gets 100 points for each point of damage the other player took, truncated to
        // int.
        playerAscore += (int)(realPlayerBdamage*100);
        playerBscore += (int)(realPlayerAdamage*100);

        if (playerAhealth < 0)
            playerAhealth = 0;
        if (playerBhealth < 0)
            playerBhealth = 0;

        // Raw damage, before the cooldown, picks the sound. If both values are positive, both
        // clips play; otherwise one clip plays, chosen at even odds.
        if (playerAdamage > 0 && playerBdamage > 0) {
            punch1.Play();
            punch2.Play();
        } else if (Random.Range(0, 100) < 50) {
            punch1.Play();
        } else {
            punch2.Play();
        }
    }

    private void showHealthBars() {
        playerAhealthBar.x = Screen.width*0.3f;
        // A's bar grows right from 30 percent of the screen width. B's bar ends at 70 percent and
        // shrinks from its left edge. Full health is 15 percent of the width. B at 50 health on a
        // 1000-pixel screen gives x 625 and width 75.
        playerAhealthBar.width = (playerAhealth / 100) * (Screen.width*0.15f);
        playerBhealthBar.x = Screen.width*0.7f - (playerBhealth / 100) * (Screen.width*0.15f);
        playerBhealthBar.width = Screen.width*0.7f - playerBhealthBar.x;

        GUI.color = healthBarColor;
        GUI.DrawTexture(playerAhealthBar, healthBar);
        GUI.DrawTexture(playerBhealthBar, healthBar);
    }

    public roundResult checkIfRoundOver() {
        GameRules gr = gameFlow.gameSettings.gameRules;
        // Only BEST_OF_3 can end a round; under any other rule this returns NOT_OVER. If both
        // players are at zero health, the result is DRAW.
        if (gr == GameRules.BEST_OF_3) {
            if (playerAhealth <= 0 || playerBhealth <= 0) {
                if (playerAhealth <= 0 && playerBhealth <= 0)
                    return roundResult.DRAW;
                else if (playerAhealth <= 0)
                    return roundResult.PLAYER_B_WINS;
                else
                    return roundResult.PLAYER_A_WINS;
            }
        }
        return roundResult.NOT_OVER;
    }

    public void resetGame() {
        playerAhealth = 100;
        playerBhealth = 100;
        active = false;
    }
}
