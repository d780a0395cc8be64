/// <summary>
/// Difficulty of a match, with NOT_SET before one is chosen.
/// </summary>
public enum GameDifficulty {
    NOT_SET,
    EASY,
    NORMAL,
    HARD
}
