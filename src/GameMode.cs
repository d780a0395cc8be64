/// <summary>
/// Whether a single match or a tournament is being played.
/// </summary>
public enum GameMode {
    SINGLE_MATCH,
    TOURNAMENT
}
