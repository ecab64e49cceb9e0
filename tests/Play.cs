using System;
using System.IO;
using System.Reflection;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scenes and the engine's clock are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example's scenes as the player would, from a first start: nothing saved, no ad loaded.
static class Play
{
    public static string Start(string scene, int levelId = 1, int selectedBus = 0)
    {
        PlayerPrefs.DeleteAll();
        Appodeal.loaded.Clear();
        StaticVariables.levelId = levelId;
        StaticVariables.selectedBus = selectedBus;
        return Printed(() => Program.Load(scene));
    }

    // Level selection after its first frame, with this many levels unlocked.
    public static void Selection(int unlocked)
    {
        Start("LevelSelection");
        Do("wait 0.02");
        PlayerPrefs.SetInt(StaticVariables.LevelsPrefs, unlocked);
    }

    // A new run of the game: PlayerPrefs keep what was saved, static fields start over.
    public static void Restart()
    {
        foreach (FieldInfo field in typeof(StaticVariables).GetFields())
        {
            if (field.FieldType == typeof(int))
            {
                field.SetValue(null, 0);
            }
        }
    }

    public static string Do(params string[] commands)
    {
        return Printed(() => Array.ForEach(commands, Program.Command));
    }

    public static string Printed(Action run)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    public static bool On(string name)
    {
        return GameObject.Find(name) != null;
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }
}
