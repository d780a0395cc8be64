/*
 * Data-only node of a character's state graph: an animation, input and hit settings, and links to
 * other State objects named after inputs and events.
 */
using UnityEngine;

public class State : MonoBehaviour {



    public AnimationI charAnim;
    public bool onlyAcceptInputAfterAnimationEnd;

    public State UpRed;
    public State UpBlue;

    public State Up;
    public State Down;
    public State Forward;
    public State Backward;

    public State Red;
    public State Blue;


    public State NoMatch;
    public State animationDone;

    public HitType hitType;
    public float attackDamage;

}
