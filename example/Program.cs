/* The start: it does the part of the Unity host. It builds the scene named on the command line (MainMenu
 * when none), then runs frames on the commands typed on standard input, one a line, until the end of input
 * or Quit:  click TEXT | click X Y (clicked in one frame, then a frame after),  hold TEXT N | hold X Y N
 * (mouse held N frames),  key KEYS N (keys held N frames, e.g. key RightArrow,Z 120),  wait N.
 * It prints the texts on screen whenever they change, each LoadLevel and Quit; in the Story scene also
 * where the page is after each command. */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
    private static string shown;
    private static string page;
    private static bool loaded;

    public static void Main(string[] args) {
        start(args.Length > 0 ? args[0] : "MainMenu");
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null) {
            try {
                run(line);
            } catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
                Console.WriteLine("Can't do: " + line);
            }
        }
    }

    public static void start(string scene) {
        Host.quit = false;
        Host.keys.Clear();
        shown = page = null;
        Host.sceneBuilder = name => {
            Scenes.build(name);
            loaded = shown != null;
        };
        Host.Load(scene);
        frames(1);
    }

    public static void run(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        if (words[0] == "wait") {
            frames(int.Parse(words[1]));
        } else if (words[0] == "key" && words.Length == 3) {
            Host.keys.UnionWith(words[1].Split(',').Select(Enum.Parse<KeyCode>).ToArray());
            frames(int.Parse(words[2]));
            Host.keys.Clear();
        } else if (words[0] == "click" && aim(words.Skip(1).ToArray())) {
            Host.clicked = true;
            frames(2);
        } else if (words[0] == "hold" && aim(words.Skip(1).SkipLast(1).ToArray())) {
            Host.mouseHeld = true;
            frames(int.Parse(words.Last()));
            Host.mouseHeld = false;
        } else {
            Console.WriteLine("Can't do: " + line);
        }
        if (Host.level == "Story") {
            Rect view = Story.pageManager.screenPosition();
            string at = string.Format(CultureInfo.InvariantCulture, "Page at {0:0.00}, {1:0.00}", view.x, view.y);
            if (at != page)
                Console.WriteLine(page = at);
        }
    }

    /* Points the mouse at X Y, or at the middle of where TEXT was drawn in the last frame. */
    private static bool aim(string[] target) {
        float x, y;
        if (target.Length == 2 && float.TryParse(target[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                && float.TryParse(target[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
            Host.mouse = new Vector2(x, y);
            return true;
        }
        string text = string.Join(" ", target);
        foreach ((Rect rect, string drawn) in Host.texts)
            if (drawn == text) {
                Host.mouse = new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2);
                return true;
            }
        return false;
    }

    /* Runs n frames, and one more where the last loaded a scene, so that the new scene is on screen. */
    public static void frames(int n) {
        for (int i = 0; (i < n || loaded) && !Host.quit; i++) {
            loaded = false;
            Host.RunFrame();
            string screen = string.Join(" | ", Host.texts.Select(t => t.text).Distinct());
            if (screen != shown)
                Console.WriteLine("Screen: " + (shown = screen));
            if (loaded)
                Console.WriteLine("LoadLevel " + Host.level);
            if (Host.quit)
                Console.WriteLine("Quit");
        }
    }
}
