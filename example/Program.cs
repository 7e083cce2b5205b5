// The host's part that a Unity scene and player would do: builds the scene the scripts expect, wires
// the clicks, and plays it from typed lines: a button word, "escape", or seconds to let pass.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;

/// <summary>
/// Build must run before Command: Command and State read scene and clicks, which are null until
/// then.
/// </summary>
public static class Program
{
    public static Dictionary<string, GameObject> scene;
    static Dictionary<string, Action<string>> clicks;

    public static void Main()
    {
        Build();
        // One 0.1 s frame runs first, so every script's Start and first Update happen before the
        // first typed line.
        Command("0.1");
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    /// <summary>
    /// One object for each script and for each name of a script's public fields, wired by that name.
    /// </summary>
    public static void Build()
    {
        // Clears the scripts and waiting coroutines left by a previous Build, so the old scripts
        // stop receiving frames.
        Player.Reset();
        scene = new Dictionary<string, GameObject>();
        foreach (var type in new[] { typeof(VideoScene7), typeof(ButtonsScene7), typeof(DemoScripts), typeof(LevelLoader), typeof(PauseMenu) })
        {
            // Each script sits on an object named after its type, and Script<T> relies on this.
            var script = Object(type.Name).AddComponent(type);
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var o = Object(field.Name);
                // GameObject fields get the object itself. Component fields reuse a matching
                // component or add one, and because GetComponent matches subclasses, a Button
                // already there fills a Selectable field.
                field.SetValue(script, field.FieldType == typeof(GameObject) ? o : o.GetComponent(field.FieldType) ?? o.AddComponent(field.FieldType));
            }
        }
        // Children are added in order, so GetChild(0) is Raw_01. Each Raw name must be some
        // script's field, or the lookup throws.
        for (int i = 1; i <= 5; i++)
        {
            scene["Raw_0" + i].transform.SetParent(scene["Raws"].transform);
        }
        foreach (var name in "ButtonX1 ButtonX2 DressButton NextButton".Split(' '))
        {
            scene[name].GetComponent<Selectable>().interactable = false;
        }
        foreach (var name in "English English1 English2 English3 English4 Japanese Japanese1 Japanese2 Japanese3 Japanese4 FinishDemo pauseMenuUI".Split(' '))
        {
            scene[name].SetActive(false);
        }
        var video = Script<VideoScene7>();
        var buttons = Script<ButtonsScene7>();
        var demo = Script<DemoScripts>();
        var loader = Script<LevelLoader>();
        var pause = Script<PauseMenu>();
        // Only NextButton uses the rest of the line: "NextButton Scene8" passes "Scene8".
        clicks = new Dictionary<string, Action<string>>
        {
            ["InsertButton"] = _ => video.InsertButton(),
            ["ButtonX1"] = _ => { video.speedx1(); buttons.X1Funtion(); },
            ["ButtonX2"] = _ => { video.speedx2(); buttons.X2Funtion(); },
            ["DressButton"] = _ => video.DressFuntion(),
            ["Hide"] = _ => buttons.HideHUD(),
            ["NextButton"] = sceneName => loader.LoadNewScene(sceneName),
            ["Image"] = _ => demo.Next(),
            ["English"] = _ => demo.Englishowo(),
            ["Japanese"] = _ => demo.Japaneseowo(),
            ["Finish"] = _ => demo.Finish(),
            ["Resume"] = _ => pause.Resume(),
            ["Pause"] = _ => pause.Pause(),
            ["Exit"] = _ => loader.Exit(),
        };
    }

    static T Script<T>() where T : Component => scene[typeof(T).Name].GetComponent<T>();

    static GameObject Object(string name)
    {
        return scene.TryGetValue(name, out var o) ? o : scene[name] = new GameObject(name);
    }

    public static void Command(string line)
    {
        var before = State();
        // The line splits once into a word and the rest. An empty line gives the word "", which
        // ends up as an unknown word.
        var words = line.Trim().Split(' ', 2);
        // Numbers are checked before words and parse in the invariant culture. Time passes in 0.1
        // s frames: "1.7" gives 17 frames, and anything below 0.05, or negative, gives none.
        if (float.TryParse(words[0], CultureInfo.InvariantCulture, out var seconds))
        {
            for (int i = 0; i < Math.Round(seconds * 10); i++)
            {
                Player.Frame(0.1f);
            }
        }
        else if (words[0] == "escape")
        {
            // Frame clears the key after the Updates, so it counts as down for exactly one frame.
            Input.Press(KeyCode.Escape);
            Player.Frame(0.1f);
        }
        else if (!clicks.TryGetValue(words[0], out var click))
        {
            Console.WriteLine("unknown word: " + words[0]);
        }
        else if (scene.TryGetValue(words[0], out var o) && o.GetComponent<Selectable>() is { interactable: false })
        {
            // A click is refused only when its object's Selectable is locked. Words with no scene
            // object, or whose object has no Selectable, always reach their handler.
            Console.WriteLine(words[0] + " is locked");
        }
        else
        {
            click(words.Length > 1 ? words[1] : "");
        }
        foreach (var pair in State())
        {
            if (before[pair.Key] != pair.Value)
            {
                Console.WriteLine(pair.Key + ": " + pair.Value);
            }
        }
    }

    /// <summary>
    /// Builds a string snapshot for diffing. Component entries are keyed by object and type name,
    /// and component kinds not listed below map to null, so their changes are never printed.
    /// </summary>
    static Dictionary<string, string> State()
    {
        var state = new Dictionary<string, string>
        {
            ["screen"] = Screen.width + "x" + Screen.height + (Screen.fullScreen ? " full screen" : " windowed"),
            ["scene loaded"] = SceneManager.loadedScene,
        };
        foreach (var o in scene.Values)
        {
            state[o.name + " shown"] = o.activeSelf + "";
            state[o.name + " position"] = o.transform.position + "";
            foreach (var c in o.components)
            {
                state[o.name + " " + c.GetType().Name] = c switch
                {
                    Selectable s => "unlocked " + s.interactable,
                    Image i => i.color + "",
                    VideoPlayer v => "speed " + v.playbackSpeed + ", playing " + v.isPlaying,
                    Animator a => "trigger " + a.trigger,
                    _ => null,
                };
            }
        }
        return state;
    }
}
