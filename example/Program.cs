// The start: plays the engine's part. It registers the game's two scenes, loads scene 0, and hands
// in the player's commands, one a line, from standard input, until it ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using ControlFreak2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Registers both scene builders, loads scene 0 and runs 0.1 s of frames before reading any
    /// command. Round(0.1 / (1/30)) gives three frames, so the first scene's scripts have had their
    /// Start and Update calls before the first command is read.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Run(0.1);
        string line;
        // Reading stops at the end of input, or as soon as a command's effects set
        // Application.quitRequested.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Echoes a piped-in command so that the transcript shows each command above its
            // output.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Execute(line);
        }
    }

    /// <summary>
    /// Splits the line on spaces and dispatches on the first word; the rest are arguments. For
    /// example, "wait 1" runs 30 frames. A missing argument throws IndexOutOfRangeException and a
    /// bad number throws FormatException; both are caught below and reported as not understood.
    /// </summary>
    public static void Execute(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.Length == 0 ? "" : w[0])
            {
                case "": break;
                // The fourth word is optional; without it only a parameterless method matches.
                case "call": Call(w[1], w[2], w.Length > 3 ? w[3] : null); break;
                // An unknown key name makes Enum.Parse throw ArgumentException, which the catch
                // reports.
                case "key": CF2Input.PressKey(Enum.Parse<KeyCode>(w[1])); break;
                case "mouse": CF2Input.PressMouseButton(int.Parse(w[1])); break;
                // Invariant culture makes "0.5" parse the same whatever the machine's locale.
                case "axis": CF2Input.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture)); break;
                case "set": Set(w[1], w[2], w[3], w[4]); break;
                case "wait": Engine.Run(double.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "show": Show(); break;
                // Prints PlayerPrefs.txt from the working directory as it stands, or nothing if
                // there is no such file.
                case "prefs": Console.Write(File.Exists("PlayerPrefs.txt") ? File.ReadAllText("PlayerPrefs.txt") : ""); break;
                default: Console.WriteLine("Commands: call, key, mouse, axis, set, wait, show, prefs"); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Console.WriteLine("Not understood: " + line);
        }
    }

    // A tap on a button: the public method on a component of the named active object.
    static void Call(string objectName, string methodName, string arg)
    {
        GameObject go = GameObject.Find(objectName);
        // A missing object gives an empty component list, so control falls through to the message
        // below.
        foreach (Component c in go?.GetComponents<Component>() ?? new Component[0])
        {
            // GetMethods returns only public methods, inherited ones included. Components are
            // tried in their order and the first match wins; the parameter count must be 0 without
            // an argument and 1 with one.
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            // The text argument is converted to the parameter's type first. The call goes through
            // Engine.Send, so an exception in the method is logged rather than thrown.
            Engine.Send(c, m, arg == null ? null : Value(arg, m.GetParameters()[0].ParameterType));
            return;
        }
        Console.WriteLine("No active " + objectName + " with " + methodName);
    }

    // A public field, set as the inspector or an animation would.
    static void Set(string objectName, string componentName, string fieldName, string value)
    {
        // Unlike Call, this reaches inactive objects too. The component is matched by its exact
        // class name and the field must be public.
        Component c = FindAny(objectName).GetComponents<Component>().First(x => x.GetType().Name == componentName);
        FieldInfo f = c.GetType().GetField(fieldName);
        f.SetValue(c, Value(value, f.FieldType));
    }

    /// <summary>
    /// A GameObject parameter is resolved by object name through FindAny; anything else goes
    /// through Convert.ChangeType, so "3" becomes 3 for an int.
    /// </summary>
    static object Value(string text, Type type) =>
        type == typeof(GameObject) ? FindAny(text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

    /// <summary>
    /// Searches depth first, root by root in scene order, including inactive objects, and returns
    /// the first name match. A miss throws ArgumentException, which Execute reports as not
    /// understood.
    /// </summary>
    public static GameObject FindAny(string name)
    {
        var all = SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(Tree);
        return all.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException(name);
    }

    /// <summary>
    /// Pre-order: the object itself, then each child's whole subtree in child order.
    /// </summary>
    static IEnumerable<GameObject> Tree(GameObject go)
    {
        yield return go;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            foreach (GameObject g in Tree(go.transform.GetChild(i).gameObject)) yield return g;
        }
    }

    // What is on the screen: the active objects, with their texts, sprites and positions.
    static void Show()
    {
        foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects()) Show(root, "");
        Console.WriteLine("Cursor: " + CFCursor.lockState + ", volume: " + AudioListener.volume);
    }

    static void Show(GameObject go, string indent)
    {
        // Returning before the children hides the whole subtree of an inactive object.
        if (!go.activeSelf) return;
        string line = indent + go.name;
        Text text = go.GetComponent<Text>();
        if (text != null && text.enabled) line += " \"" + text.text + "\"";
        Image image = go.GetComponent<Image>();
        if (image != null && image.enabled && image.sprite != null) line += " [" + image.sprite.name + "]";
        // A partial fill is printed with two decimals, for example 0.5 as "fill 0.50"; a full
        // image prints nothing here.
        if (image != null && image.enabled && image.fillAmount < 1) line += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
        string position = go.transform.position.ToString();
        // Objects whose position prints as the origin get no "at" part.
        if (position != "(0, 0, 0)") line += " at " + position;
        Console.WriteLine(line);
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, indent + "  ");
    }
}
