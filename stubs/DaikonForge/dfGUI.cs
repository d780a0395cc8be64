/* Stand-in for the Daikon Forge GUI (dfGUI), which can't be had here: a button drawn at its area, whose
 * click calls OnClick(dfControl, dfMouseEventArgs) on the behaviours of its GameObject, as dfGUI does. */
using System.Reflection;
using UnityEngine;

public class dfMouseEventArgs {
}

public class dfControl : MonoBehaviour {
    /* Where the control lies on the screen, in GUI coordinates. */
    public Rect area;

    protected void click() {
        object[] args = { this, new dfMouseEventArgs() };
        foreach (Component c in gameObject.components.ToArray()) {
            MethodInfo onClick = c.GetType().GetMethod("OnClick", new[] { typeof(dfControl), typeof(dfMouseEventArgs) });
            if (onClick != null)
                onClick.Invoke(c, args);
        }
    }
}

public class dfButton : dfControl {
    public string Text;

    void OnGUI() {
        if (GUI.Button(area, Text))
            click();
    }
}

public class dfTextureSprite : dfControl {
    public Color Color;
}
