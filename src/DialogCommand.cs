/*
 * One queued dialog step; only the fields its dialogType uses are set, and the rest keep their
 * defaults.
 */
using UnityEngine;

public class DialogCommand
{
    public DialogCommandType dialogType;
    public Vector2 position;
    public PageAnchor pageAnchor;
    public float time;
    public AnimatedPage animatedPage;
    public Texture spriteTexture;
    public string text;
    public string name;
    public Color textColor;
    public Color strokeColor;
    public GameEvent gameEvent;
}
