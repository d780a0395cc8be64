/* Stand-in for the Unity player that runs the scripts: the host (example/ or a test) builds the scenes,
 * feeds the mouse and keys, and runs frames. A frame: every live, enabled MonoBehaviour gets Start once,
 * then Update, then OnGUI twice, in a Layout and in a Repaint event, as Unity calls it at least; an exception
 * in a callback is printed and the frame goes on. */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public static class Host {
        /* Builds the scene of that name; Application.LoadLevel asks for it after the frame. */
        public static Action<string> sceneBuilder;
        public static string level;
        public static bool quit;

        /* Input for the next frames: the mouse in GUI coordinates (top left), held or clicked for one frame. */
        public static Vector2 mouse;
        public static bool mouseHeld;
        public static bool clicked;
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /* The texts that Label, Box and Button drew in the last frame. */
        public static List<(Rect rect, string text)> texts = new List<(Rect, string)>();

        internal static List<Component> components = new List<Component>();
        internal static string nextLevel;
        internal static bool clickTaken;
        private static Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo>();

        public static void Load(string name) {
            foreach (Component c in components.ToArray())
                Object.Destroy(c);
            level = name;
            nextLevel = null;
            sceneBuilder(name);
        }

        public static void RunFrame() {
            Component[] live = components.ToArray();
            foreach (Component c in live)
                if (runs(c) && !c.started) {
                    c.started = true;
                    call(c, "Start");
                }
            foreach (Component c in live)
                if (runs(c) && c.started)
                    call(c, "Update");
            texts.Clear();
            foreach (EventType type in new[] { EventType.Layout, EventType.Repaint }) {
                Event.current.type = type;
                foreach (Component c in live)
                    if (runs(c) && c.started)
                        call(c, "OnGUI");
            }
            clicked = false;
            clickTaken = false;
            if (nextLevel != null)
                Load(nextLevel);
        }

        internal static bool takeClick(Rect position) {
            if (!clicked || clickTaken || !position.Contains(mouse))
                return false;
            clickTaken = true;
            return true;
        }

        private static bool runs(Component c) {
            MonoBehaviour b = c as MonoBehaviour;
            return b != null && b.enabled && !c.destroyed;
        }

        private static void call(Component c, string name) {
            MethodInfo m;
            if (!callbacks.TryGetValue((c.GetType(), name), out m)) {
                // A Start that returns IEnumerator is invoked here but never stepped, so its body
                // does not run; Unity runs such a Start as a coroutine.
                m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                callbacks[(c.GetType(), name)] = m;
            }
            if (m == null)
                return;
            try {
                m.Invoke(c, null);
            } catch (TargetInvocationException e) {
                MonoBehaviour.print(e.GetBaseException());
            }
        }
    }
}
