/// <summary>
/// Outcome of a round so far: not over, a win, or a draw.
/// </summary>
public enum roundResult {
    NOT_OVER,
    PLAYER_A_WINS,
    PLAYER_B_WINS,
    DRAW
}
