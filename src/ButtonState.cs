/// <summary>
/// Whether one of a character's input buttons is held down.
/// </summary>
public enum ButtonState {
    NOT_PRESSED,
    PRESSED
}
