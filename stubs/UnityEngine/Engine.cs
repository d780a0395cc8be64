/* Stand-in for the rest of Unity's runtime that the game calls: textures and Resources, Input, Time, Screen,
 * Random, Mathf, PlayerPrefs (in memory), Application and AudioSource (no sound device here). */
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;

namespace UnityEngine {
    public class Texture : Object {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture {
        private Color[] pixels;

        public Texture2D(int width, int height) {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        /* Row by row from the bottom, as Unity gives them. */
        public Color[] GetPixels() {
            return (Color[])pixels.Clone();
        }

        internal void SetPixels(Color[] colors) {
            pixels = colors;
        }
    }

    public static class Resources {
        private static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /* Reads Resources/path.png next to the assemblies into a Texture2D; null where there is none. */
        public static Object Load(string path) {
            Object asset;
            if (loaded.TryGetValue(path, out asset))
                return asset;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (File.Exists(file)) {
                ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(file), ColorComponents.RedGreenBlueAlpha);
                Texture2D texture = new Texture2D(image.Width, image.Height);
                Color[] colors = new Color[image.Width * image.Height];
                byte[] d = image.Data;
                for (int y = 0; y < image.Height; y++)
                    for (int x = 0; x < image.Width; x++) {
                        int i = ((image.Height - 1 - y) * image.Width + x) * 4;
                        colors[y * image.Width + x] = new Color(d[i] / 255f, d[i + 1] / 255f, d[i + 2] / 255f, d[i + 3] / 255f);
                    }
                texture.SetPixels(colors);
                asset = texture;
            }
            loaded[path] = asset;
            return asset;
        }
    }

    public enum KeyCode {
        UpArrow,
        DownArrow,
        RightArrow,
        LeftArrow,
        Z,
        X
    }

    public static class Input {
        /* Unity's origin: bottom left. */
        public static Vector3 mousePosition {
            get { return new Vector3(Host.mouse.x, Screen.height - Host.mouse.y, 0); }
        }

        public static int touchCount {
            // Always zero here, unlike Unity, which counts touches on a touch screen.
            get { return 0; }
        }

        public static bool GetMouseButton(int button) {
            return button == 0 && (Host.clicked || Host.mouseHeld);
        }

        public static bool GetKey(KeyCode key) {
            return Host.keys.Contains(key);
        }
    }

    public static class Time {
        public static float deltaTime {
            // Always 1/30 s here, unlike Unity, which gives the time the last frame took.
            get { return 1f / 30; }
        }
    }

    /// <summary>
    /// Fixed at 1024 by 576 here, unlike Unity, which reports the real window's size.
    /// </summary>
    public static class Screen {
        public static int width {
            get { return 1024; }
        }

        public static int height {
            get { return 576; }
        }
    }

    public static class Random {
        private static System.Random random = new System.Random();

        public static int seed {
            set { random = new System.Random(value); }
        }

        /* An int from min up to, not with, max. */
        public static int Range(int min, int max) {
            return random.Next(min, max);
        }
    }

    public static class Mathf {
        public static float Abs(float f) {
            return Math.Abs(f);
        }

        public static float Sqrt(float f) {
            return (float)Math.Sqrt(f);
        }
    }

    /// <summary>
    /// Kept only in memory for this run, unlike Unity, which saves the values to disk.
    /// </summary>
    public static class PlayerPrefs {
        private static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) {
            ints[key] = value;
        }

        public static void DeleteAll() {
            ints.Clear();
        }
    }

    public static class Application {
        /* Ends the current scene after this frame; the host builds the next. */
        public static void LoadLevel(string name) {
            Host.nextLevel = name;
        }

        public static void Quit() {
            Host.quit = true;
        }
    }

    public class AudioSource : Behaviour {
        /// <summary>
        /// Plays nothing here, unlike Unity, which plays the source's clip.
        /// </summary>
        public void Play() {
        }
    }
}
