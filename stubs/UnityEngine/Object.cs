/* Stand-in for Unity's UnityEngine, which can't be had here: Object, GameObject and the component classes,
 * with only the members that the game, its start and its tests call. */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        /* A shallow copy of the component on a new GameObject; the copy joins the frames. */
        public static Object Instantiate(Object original) {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            Component copy = (Component)original.MemberwiseClone();
            copy.started = false;
            return new GameObject().attach(copy);
        }

        public static void Destroy(Object obj) {
            GameObject go = obj as GameObject;
            if (go != null) {
                foreach (Component c in go.components.ToArray())
                    Destroy(c);
                return;
            }
            Component component = (Component)obj;
            component.destroyed = true;
            component.gameObject.components.Remove(component);
            Host.components.Remove(component);
        }
    }

    public class GameObject : Object {
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        /* Finds the class by its name, as Unity does for the scripts of the project. */
        public Component AddComponent(string className) {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
                Type t = a.GetType(className);
                if (t != null && typeof(Component).IsAssignableFrom(t))
                    return attach((Component)Activator.CreateInstance(t));
            }
            MonoBehaviour.print("Can't add component '" + className + "': no such script");
            return null;
        }

        public T AddComponent<T>() where T : Component {
            return (T)attach(Activator.CreateInstance<T>());
        }

        public Component GetComponent(string className) {
            return components.Find(c => c.GetType().Name == className);
        }

        public T GetComponent<T>() where T : Component {
            return (T)components.Find(c => c is T);
        }

        /* A null public GUIStyle field gets a new GUIStyle, as Unity's serializer gives one. */
        internal Component attach(Component c) {
            c.gameObject = this;
            components.Add(c);
            Host.components.Add(c);
            foreach (FieldInfo f in c.GetType().GetFields())
                if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null)
                    f.SetValue(c, new GUIStyle());
            return c;
        }
    }

    public class Component : Object {
        internal bool started;
        internal bool destroyed;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        /* Unity's log: here standard error, apart from what is on screen. */
        public static void print(object message) {
            Console.Error.WriteLine(message);
        }
    }

    public class Transform {
        public Vector3 position;
        public Vector3 localScale;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute {
        public RequireComponent(Type requiredComponent) {
        }
    }
}
