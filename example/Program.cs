/*
 * Reads commands from standard input, one per line, and plays them against the engine. Start
 * registers the scene builders, loads scene 1 and runs one frame so its scripts get Awake and
 * Start. Run passes each line's words to Do, then always advances one 0.02 s frame, known command
 * or not, and clears the held keys. Show prints the scene state and the tree of active objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's host part: loads scene 1, then turns each typed command into the click, key or
/// contact a player would make, and runs one frame after it.
/// </summary>
public class Program
{
    /// <summary>
    /// Every command costs one frame of this length. "wait 0.3" runs 0.3 / 0.02 = 15 extra frames,
    /// and Run adds its own, so 0.32 s pass in all.
    /// </summary>
    const float FrameLength = 0.02f;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Start()
    {
        Scenes.Register();
        // This call runs outside a frame, so the scene is built at once. The frame after it gives
        // the new scripts their Awake and Start.
        Application.LoadLevel(1);
        Engine.Frame(FrameLength);
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces do no harm. A blank line gives no words,
        // matches no branch, and is reported as unknown.
        if (!Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
            Console.WriteLine("unknown command: " + line);
        // The frame runs after the command, so a click or contact is already handled before the
        // scripts' Update. Held keys are cleared only after the frame, so "key Escape" is seen by
        // exactly one round of Update calls.
        Engine.Frame(FrameLength);
        Input.held.Clear();
    }

    static bool Do(string[] words)
    {
        // This is null for a blank line, and every branch below compares against it.
        string command = words.FirstOrDefault();
        // Each branch also checks the word count and parses its numbers. A line that fails those
        // checks falls through to the final else and counts as unknown. A "wait" of zero or a
        // negative time adds no frames. "click" sends null when there is no fourth word, and an
        // int argument when there is one.
        if (command == "show" && words.Length == 1)
            Show();
        else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            for (int i = (int)Math.Round(seconds / FrameLength); i > 0; i--)
                Engine.Frame(FrameLength);
        else if (command == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key))
            Input.held.Add(key);
        else if (command == "click" && (words.Length == 3 || words.Length == 4 && int.TryParse(words[3], out _)))
            Active(words[1])?.SendMessage(words[2], words.Length == 4 ? int.Parse(words[3]) : null);
        else if (command == "move" && words.Length == 5)
        {
            // The numbers are parsed with the invariant culture, so the decimal separator is
            // always a dot. They are parsed before the object is looked up.
            float[] xyz = words.Skip(2).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
            GameObject o = Active(words[1]);
            if (o)
                o.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
        }
        else if (command is "enter" or "stay" or "exit" && words.Length == 3)
        {
            // "enter" becomes OnTriggerEnter, "stay" becomes OnTriggerStay and "exit" becomes
            // OnTriggerExit.
            string message = "OnTrigger" + char.ToUpper(command[0]) + command.Substring(1);
            GameObject a = Active(words[1]), b = Active(words[2]);
            // The message is sent only when both objects are active, and each side gets the
            // other's Collider. For an object without a Collider, GetComponent returns null.
            if (a && b)
            {
                a.SendMessage(message, b.GetComponent<Collider>());
                b.SendMessage(message, a.GetComponent<Collider>());
            }
        }
        else
            return false;
        return true;
    }

    /// <summary>
    /// GameObject.Find returns only active objects, and only the first one created with that name.
    /// The message is printed, but the caller still gets null and must check it.
    /// </summary>
    static GameObject Active(string name)
    {
        GameObject o = GameObject.Find(name);
        if (!o)
            Console.WriteLine("no active object " + name);
        return o;
    }

    /// <summary>The screen: the scene's state, then each active object under its parent.</summary>
    static void Show()
    {
        Console.WriteLine($"scene {Application.loadedLevel}, time scale {F(Time.timeScale)}, audio {(AudioListener.pause ? "paused" : "on")}");
        // Only the roots are listed here. Their children are printed by the recursive overload.
        foreach (GameObject o in Engine.objects.Where(o => o.transform.parent == null))
            Show(o, "");
    }

    static void Show(GameObject o, string indent)
    {
        // Returning before the children hides an inactive object's whole subtree, matching what
        // Find can reach.
        if (!o.activeSelf)
            return;
        List<string> parts = new List<string> { indent + o.name };
        // The first matching case wins. A stopped AudioSource, or an Animation without a clip,
        // falls through to the empty default. Empty strings are removed at the end.
        foreach (Component c in o.components)
            parts.AddRange(c switch
            {
                Text text => new[] { $"\"{text.text}\"", Tint(text.color) },
                Image i => new[] { i.enabled ? "" : "image off", Tint(i.color) },
                AudioSource a when a.isPlaying => new[] { "playing" },
                splineMove m => new[] { m.paused ? "paused" : "", "speed " + F(m.speed) },
                Animation a when a.clip != null => new[] { "clip " + a.clip },
                _ => new string[0]
            });
        Transform t = o.transform;
        // Default values are left out. An object at the origin with scale 1 prints only its name
        // and its components' parts.
        if (t.position != new Vector3(0, 0, 0))
            parts.Add("at " + F(t.position.x, t.position.y, t.position.z));
        if (t.localScale != new Vector3(1, 1, 1))
            parts.Add("scale " + F(t.localScale.x, t.localScale.y, t.localScale.z));
        Console.WriteLine(string.Join(" ", parts.Where(p => p != "")));
        // The loop works on a copy of the list.
        foreach (Transform child in t.children.ToList())
            Show(child.gameObject, indent + "  ");
    }

    static string Tint(Color c)
    {
        // White prints nothing because the join below drops empty parts.
        return c == Color.white ? "" : "color " + F(c.r, c.g, c.b, c.a);
    }

    static string F(params float[] values)
    {
        // F(0.5f, 1) gives "0.5,1". The invariant culture keeps the dot, and the comma separates
        // the values.
        return string.Join(",", values.Select(v => v.ToString(CultureInfo.InvariantCulture)));
    }
}
