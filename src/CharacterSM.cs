/*
 * Groups a character's name, a string field and the State references used in a fight, and destroys
 * its own GameObject through DeleteCharacter.
 */
using UnityEngine; 

public class CharacterSM : MonoBehaviour {
    
    public string name;
    public string vsScreenBilde;
    public State knockbackHigh;
    public State knockbackMid;
    public State knockdownStanding;
    public State victory;
    public State hitHigh;
    public State hitMid;
    public State startState;
    public State standingIdle;
    public State walkForward;
    public State walkBackward;
    public State block;
    public State duckStart;
    public State duckEnd;

    public void DeleteCharacter() {
        Destroy(gameObject);
    }
}
