/* Stand-in for Unity's value types: Rect, Vector2, Vector3 and Color. */
namespace UnityEngine {
    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }
    }

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3 {
        /// <summary>
        /// A writable static field in this stub, unlike Unity's read-only property, so assigning it
        /// changes what later reads get.
        /// </summary>
        public static Vector3 zero = new Vector3(0, 0, 0);
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color {
        public static Color black = new Color(0, 0, 0);
        public static Color white = new Color(1, 1, 1);
        public float r, g, b, a;

        public Color(float r, float g, float b) : this(r, g, b, 1) {
        }

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }
}
