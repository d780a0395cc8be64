/// <summary>
/// Match rules: best of three rounds, or NOT_SET before choosing.
/// </summary>
public enum GameRules {
    NOT_SET,
    BEST_OF_3
}
