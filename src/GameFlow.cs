/*
 * Runs one match scene as a per-frame state machine built from boolean flags and other components'
 * status checks. Start picks both fighters. Update then shows the versus screen, waits for
 * AssetLoader, spawns the human and AI players, and starts them with a countdown. It then hands
 * control to GameExecution. At each round end it shows the result and counts wins, then either
 * resets for another round or leaves the scene. The difficulty menu in OnGUI gates the whole
 * sequence.
 */
using UnityEngine;
using System;

public class GameFlow : MonoBehaviour {

    public GameSettings gameSettings;
    public GameExecution gameExecution;
    public ShowRoundResult showRoundResult;
    public SelectDifficulty selectDifficulty;
    public VSscreen vsScreen;
    public GameBackground gameBackground;
    public CollisionDetector collisionDetector;
    public MachineInput mInput;
    public Countdown countdown;

    private AIPlayer aiPlayer;
    private HumanPlayer humanPlayer;

    private bool vsScreenShown;
    private bool vsScreenDone;
    private bool allDataLoaded;
    private bool gameRunning;

	// Use this for initialization
	void Start () {
        // Tournament mode takes both fighters and the difficulty from Tournament, so no difficulty
        // menu appears. Other modes use the selected character, a random different opponent and a
        // difficulty the player picks.
        if (GameSettings.gameMode == GameMode.TOURNAMENT) {
            gameSettings.playerA = (CharacterSM)Instantiate(loadSelectedCharacter(Tournament.player.navn));
            gameSettings.playerB = (CharacterSM)Instantiate(loadSelectedCharacter(Tournament.opponent.navn));
            gameSettings.gameDifficulty = Tournament.tournamentDifficulty;
        } else {
            gameSettings.playerA = (CharacterSM)Instantiate(loadSelectedCharacter(GameSettings.selectedCharacter));
            velgMotstandere();
            gameSettings.playerB = (CharacterSM)Instantiate(gameSettings.opponentList[0]);
        }
        gameSettings.gameRules = GameRules.BEST_OF_3; //hardkodet til best of 3


        
	}
	
	// Update is called once per frame
	void Update () {
        // The versus screen starts once difficulty and rules are both set; vsScreenShown keeps it
        // from starting twice.
        if (gameSettings.gameDifficulty != GameDifficulty.NOT_SET && gameSettings.gameRules != GameRules.NOT_SET && !vsScreenShown) {
            vsScreenShown = true;
            vsScreen.activate();
        } else if (vsScreenShown && !vsScreenDone && vsScreen.isFinished()) {
            vsScreenDone = true;
        }

        if (vsScreenDone && !AssetLoader.isFinished()) { //venter til alt som skal lastes har blitt lastet

        } else if (vsScreenDone && AssetLoader.isFinished() && !allDataLoaded) { //laster alt som må lastes etter vs skjermen
            // Runs once per scene: allDataLoaded stays true across rounds, so the players are
            // spawned a single time.
            vsScreen.deactivate();
            gameBackground.loadBackground("Background");
            spawnAIplayer();
            spawnHumanPlayer();
            allDataLoaded = true;
        }
        // Runs again after resetNextRound clears gameRunning, which re-activates the existing
        // players and restarts the countdown for the next round.
        if (!gameRunning && allDataLoaded && aiPlayer != null && aiPlayer.isInitialized() && humanPlayer != null && humanPlayer.isInitialized()) {
            //asset stuff er ferdig, kjøres en gang etter alt er lastet
            gameBackground.activate();
            humanPlayer.activate();
            aiPlayer.activate();
            aiPlayer.setEnemy(humanPlayer.character, humanPlayer.mI, humanPlayer.ca);
            aiPlayer.setDifficulty(gameSettings.gameDifficulty);
            countdown.activate();
            gameRunning = true;
        }
        // gameExecution.gameIsRunning stops this from firing again mid-round. After a reset, it
        // fires when the new countdown finishes.
        if (gameRunning && countdown.isFinished() && !gameExecution.gameIsRunning()) {
            gameExecution.activate();
            mInput.activate();
            aiPlayer.startAI();
        }

        // The three round-end checks run in order within one frame. The first counts the result
        // when the display is not yet active. The second plays knockdown and victory animations
        // while the display runs. The third settles the match once the display is finished.
        if (gameExecution.gameIsRunning() && gameExecution.checkIfRoundOver() != roundResult.NOT_OVER && !showRoundResult.isActive()) {
            roundOver();
        }
        
        if (gameExecution.gameIsRunning() && gameExecution.checkIfRoundOver() != roundResult.NOT_OVER && showRoundResult.isActive() && !showRoundResult.isFinished()) {
                roundOverAnimation();
        }

        if (gameExecution.gameIsRunning() && gameExecution.checkIfRoundOver() != roundResult.NOT_OVER && showRoundResult.isFinished()) { //kjøres når showroundresult er ferdig.
            if (GameSettings.gameMode == GameMode.SINGLE_MATCH) {
                if (gameSettings.gameRules == GameRules.BEST_OF_3) {
                    // Best of 3: the match ends when either side reaches 2 wins.
                    if (gameSettings.playerAwins >= 2 || gameSettings.playerBwins >= 2) {
                        // PlayerPrefs keep running totals of matches played and of matches won by
                        // player A.
                        PlayerPrefs.SetInt("totalMatches", PlayerPrefs.GetInt("totalMatches", 0) + 1);
                        if (gameSettings.playerAwins >= 2)
                            PlayerPrefs.SetInt("totalWins", PlayerPrefs.GetInt("totalWins", 0) + 1);
                        
                        Application.LoadLevel("MainMenu");
                    } else
                        resetNextRound();
                } else
                    resetNextRound();
            } else if (GameSettings.gameMode == GameMode.TOURNAMENT) {
                if (gameSettings.gameRules == GameRules.BEST_OF_3) {
                    if (gameSettings.playerAwins >= 2 || gameSettings.playerBwins >= 2) {
                        // Total wins and losses accumulate, while recentWins and recentLosses are
                        // overwritten with this match's score; the opponent's values mirror the
                        // player's.
                        Tournament.player.wins += gameSettings.playerAwins;
                        Tournament.player.losses += gameSettings.playerBwins;

                        Tournament.player.recentWins = gameSettings.playerAwins;
                        Tournament.player.recentLosses = gameSettings.playerBwins;

                        Tournament.opponent.wins += gameSettings.playerBwins;
                        Tournament.opponent.losses += gameSettings.playerAwins;

                        Tournament.opponent.recentWins = gameSettings.playerBwins;
                        Tournament.opponent.recentLosses = gameSettings.playerAwins;

                        Application.LoadLevel("Tournament");
                        
                    } else
                        resetNextRound();
                } else
                    resetNextRound();

            }
            showRoundResult.deactivate();
        }
	}

    void OnGUI() {
        // Until gameDifficulty leaves NOT_SET, the menu is drawn and Update does not start the
        // versus screen.
        if (gameSettings.gameDifficulty == GameDifficulty.NOT_SET) {
            selectDifficulty.selectDifficulty();
        }
    }

    /// <summary>
    /// Puts a random opponent into opponentList[0]. The list has 12 slots, and only the first six
    /// are filled; drawing an empty slot just draws again. A character whose name equals playerA's
    /// is cleared and drawn again, and the loop ends at the first other character found.
    /// </summary>
    private void velgMotstandere() {
        CharacterSM[] characterList = new CharacterSM[12];
        characterList[0] = gameSettings.BootstrongA;
        characterList[1] = gameSettings.DuncanPowerA;
        characterList[2] = gameSettings.FightmasterA;
        characterList[3] = gameSettings.FlexPlankA;
        characterList[4] = gameSettings.JimmyA;
        characterList[5] = gameSettings.MortlockA;

        CharacterSM characterSelected = null;
        System.Random r = new System.Random();
        do {
            int rndC = r.Next(12);
            characterSelected = characterList[rndC];
            if (characterSelected != null && String.Compare(characterSelected.name, gameSettings.playerA.name) == 0) {
                characterSelected = null;
                characterList[rndC] = null;
            } else if (characterSelected != null)
                characterList[rndC] = null;
        } while (characterSelected == null);
        gameSettings.opponentList[0] = characterSelected;
    }

    private void spawnAIplayer() {
        // The component is added and looked up by its type name string. Its references are set
        // here, before Update checks whether it is initialized.
        GameObject aiObject = new GameObject();
        aiObject.AddComponent("AIPlayer");
        aiPlayer = (AIPlayer)aiObject.GetComponent("AIPlayer");
        aiPlayer.background = gameBackground;
        aiPlayer.character = gameSettings.playerB;
        aiPlayer.collisionDetector = collisionDetector;
    }

    private void spawnHumanPlayer() {
        GameObject playerObject = new GameObject();
        playerObject.AddComponent("HumanPlayer");
        humanPlayer = (HumanPlayer)playerObject.GetComponent("HumanPlayer");
        humanPlayer.background = gameBackground;
        humanPlayer.character = gameSettings.playerA;
        humanPlayer.mInput = mInput;
        humanPlayer.collisionDetector = collisionDetector;
    }

    /// <summary>
    /// The result is read again from GameExecution. DRAW shows the result but adds a win to neither
    /// side.
    /// </summary>
    private void roundOver() {
        roundResult rr = gameExecution.checkIfRoundOver();
        showRoundResult.activate(rr);
        if (rr == roundResult.PLAYER_A_WINS) {
            gameSettings.playerAwins++;
        } else if (rr == roundResult.PLAYER_B_WINS) {
            gameSettings.playerBwins++;
        }
    }

    /// <summary>
    /// Called every frame while the result is shown, so the knockdown and victory calls repeat. The
    /// human enters the victory state only from standingIdle.
    /// </summary>
    private void roundOverAnimation() {
        roundResult rr = gameExecution.checkIfRoundOver();

        if (rr == roundResult.PLAYER_A_WINS) {
            aiPlayer.playKnockdownAnimation();
        } else if (rr == roundResult.PLAYER_B_WINS) {
            humanPlayer.mI.goToState(humanPlayer.character.knockdownStanding);
        } else if (rr == roundResult.DRAW) {
            aiPlayer.playKnockdownAnimation();
            humanPlayer.mI.goToState(humanPlayer.character.knockdownStanding);
        }
        if (rr == roundResult.PLAYER_A_WINS && humanPlayer.mI.mState == humanPlayer.character.standingIdle)
            humanPlayer.mI.goToState(humanPlayer.character.victory);
        else if (rr == roundResult.PLAYER_B_WINS)
            aiPlayer.playVictoryAnimation();
    }

    /// <summary>
    /// Keeps allDataLoaded and the spawned players. Clearing gameRunning makes Update run the
    /// activation block and a new countdown again.
    /// </summary>
    private void resetNextRound() {
        gameExecution.resetGame();
        humanPlayer.reset();
        aiPlayer.reset();
        mInput.deactivate();
        gameRunning = false;
    }

    /// <summary>
    /// Maps an exact, case-sensitive name to one of GameSettings' character prefabs. Unknown names
    /// print an error and return null.
    /// </summary>
    private CharacterSM loadSelectedCharacter(string navn) {
        if (String.Compare(navn, "BootstrongA") == 0)
            return gameSettings.BootstrongA;
        else if (String.Compare(navn, "DuncanPowerA") == 0)
            return gameSettings.DuncanPowerA;
        else if (String.Compare(navn, "FightmasterA") == 0)
            return gameSettings.FightmasterA;
        else if (String.Compare(navn, "FlexPlankA") == 0)
            return gameSettings.FlexPlankA;
        else if (String.Compare(navn, "JimmyA") == 0)
            return gameSettings.JimmyA;
        else if(String.Compare(navn, "MortlockA") == 0)
            return gameSettings.MortlockA;
        else
            print("Error! Ugyldig character navn: " + navn);
        return null;
    }
}
