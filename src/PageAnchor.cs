/// <summary>
/// Where on the screen or page a position or sprite anchors.
/// </summary>
public enum PageAnchor
{
    LEFT,
    CENTER,
    RIGHT
}
