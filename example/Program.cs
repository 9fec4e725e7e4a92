// The start: the host's part for the game's scenes. It says which scripts each scene holds and
// the starting values they need, loads the first scene and plays the player's typed commands
// through the stand-in for Unity's player (stubs/UnityEngine).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public static class Program
{
    /// <summary>The game's build order; 0 (the menu) and 9 (the shop) are not in these files.</summary>
    public static readonly Dictionary<int, Type[]> Scenes = new Dictionary<int, Type[]>
    {
        [1] = new[] { typeof(KickedOut), typeof(FlatLow), typeof(BGscript) },
        [2] = new[] { typeof(FlatLow), typeof(BGscript) },
        [3] = new[] { typeof(FlatLow), typeof(BGscript) },
        [4] = new[] { typeof(FlatLow), typeof(BGscript) },
        [5] = new[] { typeof(World) },
        [6] = new[] { typeof(Boxing) },
        [7] = new[] { typeof(WorkScript) },
        [8] = new[] { typeof(Death) },
    };

    public static void Main(string[] args)
    {
        // Invariant culture makes int.Parse and float.Parse read numbers with a dot on every
        // machine, and Show print them that way, so "drag -0.5 2" means the same everywhere.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Subscribed before the first load, so the starting scene and every later one print their
        // index, including a load asked for during a frame.
        Player.Loaded += index => Console.WriteLine("scene " + index);
        // With no argument the game starts in scene 1; an argument that is not a number throws
        // here, before the loop.
        Load(args.Length > 0 ? int.Parse(args[0]) : 1);
        string line;
        // Input ends at the end of the stream or at a line that reads quit once trimmed.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                // A bad command throws between frames, and printing its message keeps the session
                // going. Exceptions inside a script's Start or Update are already caught and
                // logged by the player.
                Command(line);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
            }
        }
        // Writes the store to a file only when PLAYERPREFS is set; otherwise the values end with
        // the process.
        PlayerPrefs.Save();
    }

    /// <summary>Loads a scene of the table, with the starting values its scripts need.</summary>
    public static void Load(int scene)
    {
        // Set on every load so the table is in place before Player.Load reads it.
        Player.Scenes = Scenes;
        // The texts the scripts parse as a bool; the fade, which no animation plays, starts hidden.
        foreach (var name in new[] { "isOverUI", "IsOverUI", "InOutAbout" })
            Player.StartTexts[name] = "False";
        // Player.Load applies StartTexts and StartHidden only as it first adds a Text or Behaviour
        // to an object, so both must be set before the load.
        Player.StartHidden.Add("ImageFade");
        Player.Load(scene);
    }

    public static void Command(string line)
    {
        // Runs of spaces are dropped, so a blank line gives no words and falls to the empty case.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length > 0 ? words[0] : "")
        {
            case "":
                break;
            case "wait":
                // A wait with no count runs one frame; a count of zero or less runs none.
                for (int frames = words.Length > 1 ? int.Parse(words[1]) : 1; frames > 0; frames--)
                    Player.Frame();
                break;
            case "tap":
                // A press is seen by GetMouseButtonDown only in the frame after it, and the
                // release only in the frame after that, so a tap takes two frames. Tapping with no
                // name points at the background.
                Player.Point(words.Length > 1 ? words[1] : null);
                Player.Press();
                Player.Frame();
                Player.Release();
                Player.Frame();
                break;
            case "drag":
                // Each offset is cut into 20 equal moves, one per frame, between a pressed frame
                // and a released one: "drag -40 14" moves -2 and 0.7 per frame. Moves add to the
                // pointer's last position, which no command resets. A missing offset throws, and
                // the loop prints the error.
                float stepX = float.Parse(words[1]) / 20, stepY = float.Parse(words[2]) / 20;
                Player.Point(null);
                Player.Press();
                Player.Frame();
                for (int step = 0; step < 20; step++)
                {
                    Player.Move(stepX, stepY);
                    Player.Frame();
                }
                Player.Release();
                Player.Frame();
                break;
            case "click":
                // Going through OnPointerClick means a disabled button ignores the click; the
                // frame after it lets the scripts react.
                Find<Button>(words[1]).OnPointerClick(null);
                Player.Frame();
                break;
            case "select":
                Find<Dropdown>(words[1]).value = int.Parse(words[2]);
                Player.Frame();
                break;
            case "ads":
                // "none" clears the served outcome, so no ad is ready. Any other word must name a
                // ShowResult exactly, or Enum.Parse throws. The setting holds for every later ad
                // until it is changed.
                Advertisement.serving = words[1] == "none" ? null : Enum.Parse<ShowResult>(words[1]);
                break;
            case "show":
                Show();
                break;
            default:
                throw new ArgumentException("unknown command: " + line);
        }
    }

    /// <summary>
    /// Throws when the loaded scene has no object of that name. GetComponent adds a T when the
    /// object lacks one, so a found object yields a component.
    /// </summary>
    public static T Find<T>(string name) where T : Component
    {
        var gameObject = GameObject.Find(name) ?? throw new ArgumentException("no object " + name + " in this scene");
        return gameObject.GetComponent<T>();
    }

    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel);
        // Objects print in the order they were made. A Text line shows its text, a Canvas or Image
        // shows whether it is enabled, an Image also shows its x scale, a Button appears only when
        // disabled, and an AudioSource shows its play count.
        foreach (var gameObject in Player.Objects)
        {
            foreach (var component in gameObject.GetComponents<Component>())
            {
                var shown = component is Behaviour behaviour && behaviour.enabled ? "shown" : "hidden";
                if (component is Text text)
                    Console.WriteLine(text.name + ": " + text.text + (text.enabled ? "" : " (hidden)"));
                else if (component is Canvas)
                    Console.WriteLine(component.name + ": " + shown);
                else if (component is Image image)
                    Console.WriteLine(image.name + ": " + shown + ", scale " + image.transform.localScale.x);
                else if (component is Button button && !button.enabled)
                    Console.WriteLine(button.name + ": disabled");
                else if (component is AudioSource audio)
                    Console.WriteLine(audio.name + ": played " + audio.plays);
            }
        }
        // Animator flags are read only from the scripts' own objects, in key order since the flags
        // are sorted.
        foreach (var script in Player.Scripts)
            foreach (var animator in script.GetComponents<Animator>())
                foreach (var flag in animator.flags)
                    Console.WriteLine(flag.Key + ": " + flag.Value);
        var camera = Camera.main.transform.position;
        Console.WriteLine("camera: " + camera.x + " " + camera.y);
    }
}
