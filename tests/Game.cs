// Test helper: starts a scene of the start from clean saved progress and static state, and hands in
// the player's commands through the start, returning what it printed.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    // The scene before ends with the first frame; the new one starts from a clean state.
    public static string Start(int scene, params (string key, int value)[] saved)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        string output = Do("wait 0.03");
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        Time.timeScale = 1;
        MainUtill.PlayBuySound = MainUtill.RefreshAllTxt = false;
        Application.quitRequested = false;
        ControlFreak2.CF2Input.SetAxis("Vertical1", 0);
        ControlFreak2.CF2Input.SetAxis("Horizontal1", 0);
        return output + Do("wait 0.07");
    }

    public static string Do(params string[] commands)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands) Program.Execute(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static GameObject Obj(string name) => Program.FindAny(name);
    public static T Get<T>(string name) where T : class => Obj(name).GetComponent<T>();
    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;
    public static bool Shown(string name) => GameObject.Find(name) != null;

    public static void ToVehicles() => Do("call MainMenu OnClickNext", "wait 3.5");

    public static void ToLevels()
    {
        ToVehicles();
        Do("call VehicalSelection OnClickNext", "wait 3.5");
    }
}
