// The console host that plays the player's part for the Unity stand-in: it loads a scene, then takes
// one command a line and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Inspector values set with "set", for the scenes loaded from then on.
    /// </summary>
    public static readonly Dictionary<string, string> inspector = new Dictionary<string, string>();

    public static void Main(string[] args)
    {
        // Scenes must be registered before the first load, since Engine.LoadScene looks the name
        // up in Engine.scenes and throws ArgumentException for a name it lacks.
        Scenes.Register();
        // The start scene goes through Run like a typed command, so an unknown name given as the
        // first argument prints a "cannot scene ..." line instead of ending the program.
        Run("scene " + (args.Length > 0 ? args[0] : "menuscreen"));
        string line;
        // The loop ends when a frame has asked to quit, when input runs out, or on a line that is
        // "quit" apart from surrounding spaces.
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Run(line);
        }
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one and no word can hold a space, so "press Pick 2 3" passes
        // only "2" as the argument.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            switch (words[0])
            {
                case "scene":
                    Engine.LoadScene(words[1]);
                    // LoadScene runs only the setup and Awake; this frame runs Start and the first
                    // Update, so a following "show" sees what they set.
                    Engine.Frame();
                    break;
                case "press":
                    Press(words[1], words.Length > 2 ? words[2] : null);
                    break;
                case "key":
                    // Engine.Frame clears Input.keyDown as it ends, so the key is down only for
                    // the frame that Step runs. An unknown key name throws ArgumentException,
                    // which is reported below.
                    Input.keyDown = Enum.Parse<KeyCode>(words[1]);
                    Step();
                    break;
                case "click":
                    Click(words[1]);
                    break;
                case "wait":
                    // Seconds become whole frames of Time.deltaTime: at 1/60 s, "wait 0.5" runs 30
                    // frames and "wait 0.005" rounds to none; a quit request stops the count
                    // early.
                    for (int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime); frames > 0 && !Engine.quitRequested; frames--)
                    {
                        Engine.Frame();
                    }
                    break;
                case "set":
                    inspector[words[1]] = words[2];
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("cannot " + line + ": " + e.Message);
        }
    }

    /// <summary>
    /// A frame, and the first frame of the scene that it loaded, if any.
    /// </summary>
    static void Step()
    {
        // If the frame ended by loading a scene, a second frame gives the new scene its Start and
        // first Update.
        if (Engine.Frame())
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// A UI button: the first active script with that public method is called, in a frame.
    /// </summary>
    static void Press(string method, string arg)
    {
        foreach (MonoBehaviour script in Engine.Scripts())
        {
            // DeclaredOnly skips inherited methods; scripts are tried in the order their objects
            // were made, and the first match wins.
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (m != null)
            {
                // Every parameter gets the same argument parsed to its own type, or its declared
                // default when no argument was given.
                m.Invoke(script, m.GetParameters().Select(p => arg == null ? p.DefaultValue : Parse(arg, p.ParameterType)).ToArray());
                Step();
                return;
            }
        }
        Console.WriteLine("no active script has " + method);
    }

    static void Click(string name)
    {
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        // The target's world position becomes a screen point for scripts that read
        // Input.mousePosition; the button is down for one frame only.
        Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
        Input.mouseDown = true;
        Step();
    }

    static void Show()
    {
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Transform t = o.transform;
            string line = o.name + " at " + t.position + " rot " + t.eulerAngles + " scale " + t.localScale;
            Sprite sprite = o.GetComponent<SpriteRenderer>()?.sprite ?? o.GetComponent<Image>()?.sprite;
            if (sprite != null)
            {
                line += " sprite " + sprite.name;
            }
            Text text = o.GetComponent<Text>();
            if (text != null)
            {
                line += " text \"" + text.text + "\"";
            }
            Console.WriteLine(line);
        }
    }

    internal static object Parse(string value, Type type)
    {
        // Enums are parsed by member name, everything else by Convert.ChangeType with the
        // invariant culture, so decimals take a dot, as in "0.5".
        return type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
    }
}
