/* Stand-in for Unity's immediate mode GUI and GUITexture. Nothing is rendered: the texts that Label, Box
 * and Button draw in the Repaint event are kept for the frame (Host.texts), and buttons take the host's mouse. */
namespace UnityEngine {
    public class GUI {
        public static Color color = Color.white;
        public static Color contentColor = Color.white;
        public static Color backgroundColor = Color.white;

        public static void Label(Rect position, string text, GUIStyle style) {
            draw(position, text);
        }

        public static void Box(Rect position, string text, GUIStyle style) {
            draw(position, text);
        }

        public static bool Button(Rect position, string text) {
            return Button(position, text, GUIStyle.none);
        }

        /* True in the frame the host clicked inside it; the first button hit takes the click. */
        public static bool Button(Rect position, string text, GUIStyle style) {
            draw(position, text);
            return Host.takeClick(position);
        }

        /* True while the mouse is held inside it. */
        public static bool RepeatButton(Rect position, Texture image) {
            return Input.GetMouseButton(0) && position.Contains(Host.mouse);
        }

        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which renders the texture.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) {
        }

        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) {
        }

        private static void draw(Rect position, string text) {
            if (Event.current.type == EventType.Repaint && !string.IsNullOrEmpty(text))
                Host.texts.Add((position, text));
        }
    }

    public class GUIStyle {
        public static GUIStyle none = new GUIStyle();
        public int fontSize;

        /* The size of the text in this style's font: 0.6 of the font size a character, 1.2 a line. */
        public Vector2 CalcSize(GUIContent content) {
            int size = fontSize > 0 ? fontSize : 13;
            return new Vector2(content.text.Length * size * 0.6f, size * 1.2f);
        }
    }

    public class GUIContent {
        public string text;

        public GUIContent(string text) {
            this.text = text;
        }
    }

    public enum EventType {
        Layout,
        Repaint,
        repaint = Repaint
    }

    public class Event {
        /// <summary>
        /// Event.current is never null here, unlike Unity, where it is null outside GUI callbacks.
        /// </summary>
        public static Event current = new Event();
        public EventType type = EventType.Repaint;
    }

    public class GUITexture : Behaviour {
        public Texture texture;
        public Rect pixelInset;
    }
}
