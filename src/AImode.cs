/// <summary>
/// Two modes an AI can be in: attacking or defending.
/// </summary>
public enum AImode {
    ATTACK,
    DEFEND
}
