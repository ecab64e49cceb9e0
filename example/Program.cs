// The start. It does Unity's part for this game and no more: registers the three scenes, each built
// in code as its scene would hold it, loads "MainMenu", takes the player's commands from standard
// input and prints what each one changed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static state ties the parts together: a scene's builder fills made and built, Load and Command
/// both end in Report, which compares against seen, and wait frames hand inside to the train.
/// </summary>
public static class Program
{
    // MainScript's names for objects that GameManager names too; "_Script" is the object holding both.
    static readonly Dictionary<string, string> Shared = new Dictionary<string, string>
    {
        { "_Script", "Script" }, { "ObjFail", "ObjecTiveFailScreen" }, { "ObjSuccess", "ObjectiveSucessFullScreen" },
        { "Objective", "ObjectiveScreen" }, { "TrainGreenEnter", "GreenEnterAnim" }, { "IceEnter", "SnowEnterAnim" },
        { "GreenExitAnim", "GreenExitAnimation" }, { "SnowExitScreen", "SnowExitAnim" }, { "ObjectiveText", "textObj" },
    };

    // The fields whose objects are on when the scene opens; the other objects start off.
    static readonly string[] On = { "Bg", "CanvasBtns", "watchvideo", "LockBtn", "PauseButtons", "timeImg", "CamTrainPos", "LevelsObjectStationEndPoints" };

    /// <summary>
    /// Holds the objects of the scene being built, by name. Make returns the one already there, so
    /// fields of different scripts that map to one name share a single object.
    /// </summary>
    static Dictionary<string, GameObject> made;
    /// <summary>
    /// built is the state just after a scene's code ran and before any Awake. seen is what the last
    /// report showed, so a new scene's first report prints what Awake changed.
    /// </summary>
    static Dictionary<string, string> built, seen;
    /// <summary>
    /// Load sets this to null so that loading the same scene again still prints its scene line.
    /// </summary>
    static string scene;
    /// <summary>
    /// The collider the train stands in. After a scene load the old collider compares equal to
    /// null, so wait stops sending it.
    /// </summary>
    static Collider inside;

    static void Main()
    {
        Load("MainMenu");
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            Command(line);
        }
    }

    /// <summary>
    /// Runs before the first use of Program, from Main or from a test, so all three builders are
    /// registered before any Load. Nothing is built until a scene is loaded.
    /// </summary>
    static Program()
    {
        Scene("MainMenu", () => Script<MainMenuScript>());
        Scene("LevelSelection", () => Script<LevelSelection>());
        Scene("GamePlay", () =>
        {
            GameObject script = Make("Script", true);
            GameManager manager = Wire(script.AddComponent<GameManager>());
            Wire(script.AddComponent<MainScript>());
            Script<Drive_Wheel>();
            Script<AdsManager>();
            // MainCamera is a component field, so Wire has made an active "MainCamera" object
            // holding a Camera. The camera starts on the first view.
            manager.MainCamera.gameObject.AddComponent<SmoothFollowCS>().target = manager.CamTrainPos[0].transform;
            for (int i = 0; i < manager.CamTrainPos.Length; i++)
            {
                // Views sit 10 apart along z, for example CamTrainPos[2] at z = 20, so the
                // camera's z shows which view it follows.
                manager.CamTrainPos[i].transform.position = new Vector3(0, 3, i * 10);
            }
            // Every train is tagged, but FindWithTag returns the first active one, so messages
            // reach only a train that is on.
            foreach (GameObject train in new[] { manager.Train1Green, manager.Train2Green, manager.Train3Sand, manager.Train_Reverse })
            {
                train.tag = "Player";
                train.AddComponent<CollisionManager>();
            }
            // The end points, which start on, and an extra active "Station" get colliders, so
            // enter can find each stop.
            foreach (GameObject stop in manager.LevelsObjectStationEndPoints.Append(Make("Station", true)))
            {
                stop.AddComponent<Collider>();
            }
        });
    }

    public static void Load(string name)
    {
        scene = null;
        Engine.Load(name);
        Report();
    }

    static void Scene(string name, Action build)
    {
        Engine.Register(name, () =>
        {
            made = new Dictionary<string, GameObject>();
            // Each scene gets the click sound's script before its own scripts.
            Script<audioMainmenu>();
            build();
            // Taken inside the builder, so before Engine.Load calls Awake.
            built = Snapshot();
        });
    }

    static T Script<T>() where T : MonoBehaviour
    {
        return Wire(Make(typeof(T).Name, true).AddComponent<T>());
    }

    static GameObject Make(string name, bool on)
    {
        // Only the first call sets the active state; a later call with another flag returns the
        // object unchanged.
        if (!made.TryGetValue(name, out GameObject o))
        {
            made[name] = o = new GameObject(name);
            o.SetActive(on);
        }
        return o;
    }

    // Points each public field of the script at an object named after the field; art is blank.
    static T Wire<T>(T script) where T : MonoBehaviour
    {
        // Covers public instance fields, inherited ones included. Fields of other types keep their
        // defaults.
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            string name = Shared.TryGetValue(field.Name, out string shared) ? shared : field.Name;
            bool on = On.Contains(field.Name);
            // Array sizes: 4 views, no objects to turn off, and 10 of anything else, so a levels
            // field gives levels[0] to levels[9], each on or off with the field.
            int count = field.Name == "CamTrainPos" ? 4 : field.Name == "LevelsObjectOff" ? 0 : 10;
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, Make(name, on));
            }
            else if (field.FieldType == typeof(GameObject[]))
            {
                field.SetValue(script, Enumerable.Range(0, count).Select(i => Make(name + "[" + i + "]", on)).ToArray());
            }
            else if (field.FieldType == typeof(Sprite[]))
            {
                field.SetValue(script, Enumerable.Range(0, count).Select(i => new Sprite()).ToArray());
            }
            else if (field.FieldType == typeof(Material))
            {
                field.SetValue(script, new Material());
            }
            else if (field.FieldType.IsSubclassOf(typeof(Component)))
            {
                GameObject o = Make(name, true);
                // Reuses a component the object already has, such as the Transform every object
                // gets. Otherwise it adds one, for example a Text, which Snapshot then prints.
                field.SetValue(script, o.GetComponent(field.FieldType) ?? o.AddComponent(field.FieldType));
            }
        }
        return script;
    }

    // One command: a script's public method (a button click), wait S, enter NAME, leave, hit.
    public static void Command(string line)
    {
        // Splits into at most two parts, so a name after enter keeps its spaces. A blank line
        // gives one empty word that matches nothing and is reported as unknown.
        string[] words = line.Trim().Split(' ', 2);
        if (words[0] == "wait" && words.Length == 2 && double.TryParse(words[1], out double seconds))
        {
            // Counts whole 0.02 s frames, rounded: wait 1.1 runs 55 frames and wait 0.02 runs one.
            for (int i = 0; i < Math.Round(seconds / 0.02); i++)
            {
                // Frame scales the step by Time.timeScale, so with a timeScale of 0 frames still
                // run but no game time passes.
                Engine.Frame(0.02f);
                if (inside != null)
                {
                    GameObject.FindWithTag("Player")?.SendMessage("OnTriggerStay", inside);
                }
            }
        }
        else if (words[0] == "enter" && words.Length == 2 && GameObject.Find(words[1]) != null)
        {
            inside = GameObject.Find(words[1]).GetComponent<Collider>();
        }
        else if (words[0] == "leave")
        {
            inside = null;
        }
        else if (words[0] == "hit")
        {
            GameObject.FindWithTag("Player")?.SendMessage("OnCollisionEnter", new Collision());
        }
        else if (!Click(words[0]))
        {
            Console.WriteLine("I do not know \"" + line + "\"");
        }
        Report();
    }

    static bool Click(string method)
    {
        foreach (MonoBehaviour script in Engine.Scripts())
        {
            // DeclaredOnly keeps inherited methods such as ToString from being taken as buttons; a
            // method with parameters is passed over.
            MethodInfo click = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (click != null && click.GetParameters().Length == 0)
            {
                click.Invoke(script, null);
                return true;
            }
        }
        return false;
    }

    // Each entry is the line to print when it changes.
    static Dictionary<string, string> Snapshot()
    {
        // Keys are the object name for its on state, the name plus a colon for its text, and one
        // camera key. Objects with the same name share keys, and the later one wins.
        var state = new Dictionary<string, string>();
        foreach (GameObject o in Engine.Objects)
        {
            state[o.name] = (o.activeSelf ? "+" : "-") + o.name;
            Text text = o.GetComponent<Text>();
            if (text != null)
            {
                state[o.name + ":"] = o.name + ": " + text.text;
            }
            SmoothFollowCS follow = o.GetComponent<SmoothFollowCS>();
            if (follow != null)
            {
                state["camera"] = "camera -> " + follow.target.gameObject.name;
            }
        }
        return state;
    }

    static void Report()
    {
        if (scene != Engine.scene)
        {
            scene = Engine.scene;
            seen = built;
            Console.WriteLine("scene " + scene);
        }
        Dictionary<string, string> now = Snapshot();
        // Prints only new or changed entries; an entry that is gone prints nothing.
        foreach (string change in now.Where(e => !seen.TryGetValue(e.Key, out string old) || old != e.Value).Select(e => e.Value))
        {
            Console.WriteLine(change);
        }
        seen = now;
    }
}
