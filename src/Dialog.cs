/*
 * Records a scripted dialog as a first-in, first-out queue of DialogCommand steps. Each builder
 * method creates one command, sets only the fields its type needs and enqueues it, so steps come
 * out in the order the script called the builders. nextCommand then hands them out one at a time.
 * Nothing is executed or validated here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Dialog
{
    /// <summary>
    /// Steps enter at the tail through every builder and leave at the head through nextCommand.
    /// </summary>
    private Queue<DialogCommand> kommandoer = new Queue<DialogCommand>();

    /// <summary>
    /// Removes and returns the oldest step. On an empty queue Dequeue throws
    /// InvalidOperationException, which the catch turns into null, so null means the script has run
    /// out.
    /// </summary>
    public DialogCommand nextCommand()
    {
        try
        {
            return kommandoer.Dequeue();
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// WAIT carries only time; position, anchor and the other fields stay at their defaults.
    /// </summary>
    public void wait(float time)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.WAIT;
        dc.time = time;
        kommandoer.Enqueue(dc);
        return;
    }

    /// <summary>
    /// Stores the raw x, y and anchor without clamping, so out-of-range values reach the consumer
    /// unchanged.
    /// </summary>
    public void moveToPosition(float x, float y, PageAnchor anchor)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.MOVE;
        dc.position = new Vector2(x,y);
        dc.pageAnchor = anchor;
        kommandoer.Enqueue(dc);
        return;
    }
    /// <summary>
    /// Like moveToPosition but tagged SCROLL, with a duration in time.
    /// </summary>
    public void scrollToPosition(float x, float y, PageAnchor anchor, float time)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.SCROLL;   
        dc.position = new Vector2(x,y);
        dc.pageAnchor = anchor;
        dc.time = time;
        kommandoer.Enqueue(dc);
        return;
    }
    /// <summary>
    /// WAIT_FOR_SCROLLING, WAIT_FOR_PLAYER, HIDE_SPRITE, WAIT_FOR_FADING and STOP_ANIMATION steps
    /// carry only their type.
    /// </summary>
    public void waitForScrolling()
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.WAIT_FOR_SCROLLING;
        kommandoer.Enqueue(dc);
        return;
    }

    public void waitForPlayer()
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.WAIT_FOR_PLAYER;
        kommandoer.Enqueue(dc);
        return;
    }

    /// <summary>
    /// Keeps the texture reference and the side to align it to.
    /// </summary>
    public void showSprite(Texture sprite, PageAnchor anchor)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.SHOW_SPRITE;
        dc.pageAnchor = anchor;
        dc.spriteTexture = sprite;
        kommandoer.Enqueue(dc);
        return;
    }

    public void hideSprite()
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.HIDE_SPRITE;
        kommandoer.Enqueue(dc);
        return;
    }

    /// <summary>
    /// Both fade builders store their duration in time; only the type tells fade out from fade in.
    /// </summary>
    public void fadeOut(float t)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.FADE_OUT;
        dc.time = t;
        kommandoer.Enqueue(dc);
        return;
    }
    
    public void fadeIn(float t)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.FADE_IN;
        dc.time = t;
        kommandoer.Enqueue(dc);
        return;
    }

    public void waitForFading()
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.WAIT_FOR_FADING;
        kommandoer.Enqueue(dc);
        return;
    }

    /// <summary>
    /// Keeps the AnimatedPage reference as passed.
    /// </summary>
    public void playAnimation(AnimatedPage a)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.START_ANIMATION;
        dc.animatedPage = a;
        kommandoer.Enqueue(dc);
        return;
    }

    public void stopAnimation()
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.STOP_ANIMATION;
        kommandoer.Enqueue(dc);
        return;
    }

    /// <summary>
    /// The three textOnPage overloads differ only in defaults. This one uses LEFT, white text and a
    /// black stroke, the next takes the anchor, and the last also takes text colour then stroke
    /// colour, in that order.
    /// </summary>
    public void textOnPage(float x, float y, string tekst)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.TEXT_ON_PAGE;
        dc.position = new Vector2(x, y);
        dc.text = tekst;
        dc.strokeColor = Color.black;
        dc.textColor = Color.white;
        dc.pageAnchor = PageAnchor.LEFT;
        kommandoer.Enqueue(dc);
        return;
    }
    
    public void textOnPage(float x, float y, PageAnchor anchor, string tekst)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.TEXT_ON_PAGE;
        dc.position = new Vector2(x, y);
        dc.text = tekst;
        dc.strokeColor = Color.black;
        dc.textColor = Color.white;
        dc.pageAnchor = anchor;
        kommandoer.Enqueue(dc);
        return;
    }

    public void textOnPage(float x, float y, PageAnchor anchor, string tekst, Color tekstColor, Color strokeColor)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.TEXT_ON_PAGE;
        dc.position = new Vector2(x, y);
        dc.text = tekst;
        dc.strokeColor = strokeColor;
        dc.textColor = tekstColor;
        dc.pageAnchor = anchor;
        kommandoer.Enqueue(dc);
        return;
    }

    /// <summary>
    /// textOnScreen repeats the textOnPage overloads with the same defaults, tagged TEXT_ON_SCREEN.
    /// </summary>
    public void textOnScreen(float x, float y, string tekst)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.TEXT_ON_SCREEN;
        dc.position = new Vector2(x, y);
        dc.text = tekst;
        dc.strokeColor = Color.black;
        dc.textColor = Color.white;
        dc.pageAnchor = PageAnchor.LEFT;
        kommandoer.Enqueue(dc);
        return;
    }

    public void textOnScreen(float x, float y, PageAnchor anchor, string tekst)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.TEXT_ON_SCREEN;
        dc.position = new Vector2(x, y);
        dc.text = tekst;
        dc.strokeColor = Color.black;
        dc.textColor = Color.white;
        dc.pageAnchor = anchor;
        kommandoer.Enqueue(dc);
        return;
    }

    public void textOnScreen(float x, float y, PageAnchor anchor, string tekst, Color tekstColor, Color strokeColor)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.TEXT_ON_SCREEN;
        dc.position = new Vector2(x, y);
        dc.text = tekst;
        dc.strokeColor = strokeColor;
        dc.textColor = tekstColor;
        dc.pageAnchor = anchor;
        kommandoer.Enqueue(dc);
        return;
    }

    /// <summary>
    /// Speaker line: navn goes to name, tekst to text, anchored LEFT.
    /// </summary>
    public void dialog(string navn, string tekst)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.TEXT;
        dc.text = tekst;
        dc.name = navn;
        dc.pageAnchor = PageAnchor.LEFT;
        kommandoer.Enqueue(dc);
        return;
    }

    /// <summary>
    /// Same, with a chosen anchor.
    /// </summary>
    public void dialog(PageAnchor anchor, string navn, string tekst)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.TEXT;
        dc.text = tekst;
        dc.name = navn;
        dc.pageAnchor = anchor;
        kommandoer.Enqueue(dc);
        return;
    }

    /// <summary>
    /// Line with no speaker: name is null and pageAnchor is left at the enum's default value,
    /// unlike the two overloads above.
    /// </summary>
    public void dialog(string tekst)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.TEXT;
        dc.text = tekst;
        dc.name = null;
        kommandoer.Enqueue(dc);
        return;
    }

    /// <summary>
    /// Holds the GameEvent reference; execute is not called here.
    /// </summary>
    public void gameEvent(GameEvent ge)
    {
        DialogCommand dc = new DialogCommand();
        dc.dialogType = DialogCommandType.GAME_EVENT;
        dc.gameEvent = ge;
        kommandoer.Enqueue(dc);
        return;
    }
}
