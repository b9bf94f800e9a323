// The start: does the engine's part. It names the PlayerPrefs file, registers the scenes, loads
// "Menu", then runs the frames and reads one typed command a line (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Without an argument the prefs file is PlayerPrefs.txt, relative to the working
        // directory.
        Boot(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
        while (true)
        {
            Console.Write("> ");
            string line = Console.ReadLine();
            // End of input (ReadLine gives null) or the word quit leaves the loop, and only then
            // are the prefs saved, so a process killed mid-loop skips the Save below.
            if (line == null || line.Trim() == "quit") break;
            Run(line);
        }
        PlayerPrefs.Save();
    }

    // A fresh world from the prefs file (in memory when null) with the Menu loaded.
    public static void Boot(string prefsFile)
    {
        Engine.Reset(prefsFile);
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
        // This frame only loads the Menu at its very end, so the Menu objects have had Awake and
        // OnEnable but get Start on the first frame that a command runs.
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // At most three parts, so the last keeps its inner spaces: "click Buy two words" gives
        // command click, name Buy and argument "two words".
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault() ?? "";
        string name = words.Length > 1 ? words[1] : null, argument = words.Length > 2 ? words[2] : null;
        // Tap and key each run exactly one frame with that input set, which the engine clears at
        // the frame's end; a key name that Enum.TryParse can't read (case ignored) falls through
        // to Unknown command. The wait command runs round(seconds / Time.deltaTime) frames: at
        // 0.02 s a frame, wait 1 runs 50 frames and wait 0.005 runs none.
        if (command == "tap") Engine.Tap();
        else if (command == "key" && Enum.TryParse(name, true, out KeyCode key)) Engine.Press(key);
        else if (command == "click" && name != null) Click(name, argument);
        else if (command == "set" && argument != null && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
        {
            // Takes the first active object with that name that carries a Slider; the value is set
            // inside the frame, just before its Update phase, as a drag would be.
            Slider slider = Engine.Objects.Where(g => g.name == name).Select(g => g.GetComponent<Slider>()).FirstOrDefault(s => s != null);
            if (slider == null) Console.WriteLine("No slider named " + name);
            else Engine.Frame(() => slider.value = value);
        }
        else if (command == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Engine.Frame();
        else if (command == "show") Show();
        else if (command != "") Console.WriteLine("Unknown command: " + line.Trim());
    }

    // A press of a button wired to METHOD (METHOD#K: on the K-th behaviour that has it).
    static void Click(string name, string argument)
    {
        string[] parts = name.Split('#');
        // K after # picks among the matches; a missing or non-numeric K means 0, so Play#x acts
        // like Play.
        int index = parts.Length > 1 && int.TryParse(parts[1], out int k) ? k : 0;
        // DeclaredOnly means a public method that is only inherited doesn't count; matches come in
        // Behaviours order, that is by object creation order, then by component order.
        var targets = Engine.Behaviours
            .Select(b => Tuple.Create(b, b.GetType().GetMethod(parts[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)))
            .Where(t => t.Item2 != null).ToList();
        if (index >= targets.Count)
        {
            Console.WriteLine("No button for " + name);
            return;
        }
        MethodInfo method = targets[index].Item2;
        // The whole argument feeds every parameter, converted with the invariant culture: "click
        // SetVolume 0.5" passes 0.5 to a float parameter; with no argument, optional parameters
        // take their defaults.
        object[] values = method.GetParameters().Select(p => argument == null && p.IsOptional ? p.DefaultValue
            : Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        // Invoked inside the frame just before Update, as a UI button's click would be; an
        // exception from the method is printed and the frame goes on.
        Engine.Frame(() =>
        {
            try { method.Invoke(targets[index].Item1, values); }
            catch (TargetInvocationException e) { Console.WriteLine("{0}: {1}", e.InnerException.GetType().Name, e.InnerException.Message); }
        });
    }

    static void Show()
    {
        Console.WriteLine("Scene: " + Engine.Scene);
        foreach (GameObject g in Engine.Objects)
        {
            // Text wins over TMP_Text when an object has both; an object with neither prints no
            // text line.
            string text = g.GetComponent<Text>()?.text ?? g.GetComponent<TMP_Text>()?.text;
            if (text != null) Console.WriteLine(g.name + ": " + text);
            Image image = g.GetComponent<Image>();
            // Fill shows only below 1, so full images stay quiet while an empty loading bar shows
            // fill 0.00.
            if (image != null && image.fillAmount < 1) Console.WriteLine(g.name + ": fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            Vector3 p = g.transform.position;
            Quaternion r = g.transform.rotation;
            // The z angle in degrees, 0 straight up and positive to the left, as the engine counts.
            double turn = Math.Atan2(2 * r.z * r.w, r.w * r.w - r.z * r.z) * 180 / Math.PI;
            // Untagged objects get no position line; only a tag makes an object show where it is.
            if (g.tag != "Untagged") Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1}) at {2:0.00}, {3:0.00} turned {4}", g.name, g.tag, p.x, p.y, (int)Math.Round(turn)));
        }
    }
}
