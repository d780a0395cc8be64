/*
 * Component base whose execute holds the action a GAME_EVENT command carries.
 */
using UnityEngine;

public abstract class GameEvent : MonoBehaviour
{
    public abstract void execute();
}
