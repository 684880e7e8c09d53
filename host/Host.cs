// The start: a console program that plays the engine's part. It loads scene 0, then turns each
// typed line into a tap, a key or a wait, runs frames and prints what changed on the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Last printed description of each object, keyed the way Screen keys it ("parent/name" or just
    /// "name"). Screen compares against it so that only changed lines are printed, and then
    /// replaces it as a whole.
    /// </summary>
    static Dictionary<string, string> shown = new Dictionary<string, string>();
    /// <summary>
    /// Engine.loads as it stood when the screen was last printed. Screen prints the whole screen
    /// when the two differ.
    /// </summary>
    static int shownLoads;

    /// <summary>
    /// The prefs file is the first argument, or playerprefs.txt in the working directory. Input
    /// ends at end of stream or at a line that trims to "quit". Blank lines are skipped, which also
    /// keeps Command from getting a line with no words.
    /// </summary>
    public static void Main(string[] args)
    {
        Console.OutputEncoding = Encoding.UTF8;
        Start(args.Length > 0 ? args[0] : "playerprefs.txt");
        Console.Write(Screen(true));
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            if (line.Trim() != "") Console.Write(Command(line));
    }

    /// <summary>A new start of the game with progress kept in prefsFile: scene 0 and its first second.</summary>
    public static void Start(string prefsFile)
    {
        Engine.Clear();
        Scenes.Register();
        // Prefs are opened before scene 0 loads, so the load and its first second of frames
        // already run against this file.
        PlayerPrefs.Open(prefsFile);
        Engine.Load(0);
        Run(1);
    }

    /// <summary>Carries out one typed line and returns the screen lines that changed.</summary>
    public static string Command(string line)
    {
        // Splits into at most two parts, the word and the rest: "PauseB open" gives "PauseB" and
        // "open". The rest is trimmed because it can keep extra spaces. The line must hold a
        // non-space character, or words[0] is out of range.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string argument = words.Length > 1 ? words[1].Trim() : null;
        switch (words[0])
        {
            case "screen":
                return Screen(true);
            case "escape":
                Engine.ReleaseKey(KeyCode.Escape);
                break;
            // Sets pressing on every horn controller in the scene. "horn" with any other argument
            // falls to default and is tried as a method name.
            case "horn" when argument == "down" || argument == "up":
                foreach (RCCUIController button in Object.FindObjectsOfType<RCCUIController>()) button.pressing = argument == "down";
                break;
            // Accepts only a non-negative number in invariant format, such as "wait 3" or "wait
            // 0.5". It runs exactly that long, without the extra second the other commands get.
            // Any other argument falls to default.
            case "wait" when float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) && seconds >= 0:
                Run(seconds);
                return Screen(false);
            default:
                string refusal = Tap(words[0], argument);
                // A refused tap runs no frames and prints only the reason.
                if (refusal != null) return refusal + Environment.NewLine;
                break;
        }
        // Each accepted action is followed by one second of frames, so what it starts has run
        // before the screen is read.
        Run(1);
        return Screen(false);
    }

    public static void Run(float seconds)
    {
        // Frame count is seconds / FrameTime rounded to the nearest whole number (ties to even).
        // For example, 2 * FrameTime gives two frames, and 0 gives none.
        for (int frame = 0; frame < Math.Round(seconds / Engine.FrameTime); frame++) Engine.Frame();
    }

    /// <summary>Calls a public method of the current scene's scripts, as its button would; else says why not.</summary>
    static string Tap(string method, string argument)
    {
        // The first script that declares a public instance method of that name decides the
        // outcome, even when the argument count is wrong. DeclaredOnly keeps inherited members
        // from answering.
        foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour>())
        {
            MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (info == null) continue;
            ParameterInfo[] parameters = info.GetParameters();
            // A method must take no parameter when no argument was typed, and exactly one when one
            // was.
            if (parameters.Length != (argument == null ? 0 : 1)) return $"{method} takes {parameters.Length} argument(s)";
            try
            {
                // The text is converted to the parameter type, so "ClickLevel 7" passes the int 7.
                // For a method with no parameter this yields an empty array.
                object[] values = parameters.Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                // DoNotWrapExceptions lets an exception from the called method surface as itself,
                // not inside a TargetInvocationException.
                info.Invoke(script, BindingFlags.DoNotWrapExceptions, null, values, null);
                return null;
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException)
            {
                return $"{method} cannot take '{argument}'";
            }
        }
        return $"nothing here answers '{method}'";
    }

    /// <summary>
    /// One line for each object that shows something; the whole screen when asked or after a scene
    /// load, else only the lines that changed.
    /// </summary>
    static string Screen(bool whole)
    {
        Dictionary<string, string> now = new Dictionary<string, string>();
        foreach (GameObject gameObject in Engine.objects)
        {
            // Objects that carry any other script, such as the managers, are left off the screen.
            // Objects with no script, or with a camera or horn controller, are shown.
            MonoBehaviour script = gameObject.GetComponent<MonoBehaviour>();
            if (script != null && !(script is RCCCarCamera) && !(script is RCCUIController)) continue;
            Transform parent = gameObject.transform.parent;
            // Two objects with the same key keep only the later description.
            now[(parent == null ? "" : parent.name + "/") + gameObject.name] = Describe(gameObject);
        }
        StringBuilder screen = new StringBuilder();
        // After a scene load the old keys belong to the previous scene, so the whole screen is
        // printed.
        whole |= Engine.loads != shownLoads;
        if (whole) screen.AppendLine($"scene {Application.loadedLevel} {Application.loadedLevelName}");
        foreach (KeyValuePair<string, string> line in now)
            if (whole || !shown.TryGetValue(line.Key, out string before) || before != line.Value)
                screen.AppendLine(line.Key + ": " + line.Value);
        shown = now;
        shownLoads = Engine.loads;
        return screen.ToString();
    }

    /// <summary>
    /// Joins the parts in a fixed order with ", ". For example, an inactive object with a Text
    /// reading "Back" gives "\"Back\" (hidden)". An object with no parts gives "shown" or "hidden".
    /// </summary>
    static string Describe(GameObject gameObject)
    {
        List<string> parts = new List<string>();
        if (gameObject.GetComponent<Text>() is Text text) parts.Add("\"" + text.text + "\"");
        if (gameObject.GetComponent<Image>() is Image image) parts.Add((image.sprite ? image.sprite.name + " " : "") + image.color);
        if (gameObject.GetComponent<CanvasGroup>() is CanvasGroup group) parts.Add("alpha " + (Math.Round(group.alpha, 2) + 0.0).ToString(CultureInfo.InvariantCulture)); // + 0.0 turns -0 into 0
        if (gameObject.GetComponent<AudioSource>() is AudioSource audio)
            parts.Add((audio.isPlaying ? "playing" : "stopped") + " volume " + audio.volume.ToString("0.##", CultureInfo.InvariantCulture));
        if (gameObject.GetComponent<RCCCarCamera>() is RCCCarCamera camera) parts.Add("following " + (camera.playerCar ? camera.playerCar.name : "nothing"));
        if (gameObject.GetComponent<RCCUIController>() is RCCUIController button) parts.Add(button.pressing ? "pressed" : "not pressed");
        // Position is added only away from the origin.
        if (gameObject.transform.position != new Vector3()) parts.Add("position " + gameObject.transform.position);
        string value = string.Join(", ", parts);
        // activeInHierarchy is false when the object or any parent is inactive.
        if (!gameObject.activeInHierarchy) return value == "" ? "hidden" : value + " (hidden)";
        return value == "" ? "shown" : value;
    }
}
