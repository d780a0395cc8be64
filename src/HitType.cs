/// <summary>
/// Kind of hit a state deals; BLOCKING marks the block state.
/// </summary>
public enum HitType {
    NONE,
    HIGH,
    MID,
    KNOCKBACK_HIGH,
    KNOCKBACK_MID,
    BLOCKING
}
