/*
 * Holds match settings. The static selectedCharacter and gameMode survive scene loads, while
 * difficulty, rules, win counts and character prefabs belong to the scene instance.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour {

    public static string selectedCharacter;
    public GameDifficulty gameDifficulty;
    public GameRules gameRules;
    public static GameMode gameMode;
    
    public int playerAwins;
    public int playerBwins;

    public CharacterSM playerA;
    public CharacterSM playerB;

    public CharacterSM BootstrongA;
    public CharacterSM DuncanPowerA;
    public CharacterSM FightmasterA;
    public CharacterSM FlexPlankA;
    public CharacterSM JimmyA;
    public CharacterSM MortlockA;

    public CharacterSM[] opponentList = new CharacterSM[11];

}
