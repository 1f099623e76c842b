// The start: the host's part and no more. It builds each scene's objects in code, with blank
// placeholder textures, styles and clips, attaches the scripts, runs frames and feeds them the
// commands typed on standard input, one a line, printing the engine's log as it goes.
using System;
using System.Globalization;
using UnityEngine;

public static class Example
{
    public static void Main()
    {
        Engine.onLog = Console.WriteLine;
        Begin();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Do(line);
    }

    /// <summary>A fresh engine at scene 0.</summary>
    public static void Begin() => Engine.Reset(new[] { "Splash", "Menu", "GamePlay" }, Build);

    public static void Build(string scene)
    {
        if (scene == "Splash")
        {
            var logo = new GameObject("logo");
            var texture = logo.AddComponent<GUITexture>();
            texture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
            logo.AddComponent<splashscreen>().guiObject = texture;
            logo.AddComponent<PlayerPref_init>();
        }
        if (scene == "Menu") Fill(new GameObject("menu").AddComponent<mainGUI>(), 1280, 800).cam = new GameObject("camera");
        if (scene != "GamePlay") return;
        var pause = new[] { typeof(PauseGyroAutoD), typeof(PauseGyroD), typeof(PauseGyroAutoS), typeof(PauseGyroS),
            typeof(PauseWithoutGyroA), typeof(PauseWithoutGyroM) };
        Fill(new GameObject("player").AddComponent(pause[PlayerPrefs.GetInt("insan_cond") - 1]), 500, 300);
        var driver = new GameObject("driver");
        driver.AddComponent<Driver_Drive>().anim = driver.AddComponent<Animator>();
        new GameObject("pickup_trigger").AddComponent<Downward>().pickup = new GameObject("pickup");
        var hot = new GameObject("hot_trigger");
        hot.AddComponent<AudioSource>();
        var trigger = Fill(hot.AddComponent<Hot_Sound_Trigg>(), 0, 0);
        trigger.arr = trigger.double_gyro_insan = Insan("double_gyro_insan");
        trigger.single_gyro_insan = Insan("single_gyro_insan");
        trigger.single_withoutgyro_insan = Insan("single_withoutgyro_insan");
    }

    /// <summary>Sets each style, texture and clip field, as an inspector would, to a blank one named after it.</summary>
    static T Fill<T>(T script, int width, int height) where T : Component
    {
        foreach (var field in script.GetType().GetFields())
        {
            if (field.FieldType == typeof(GUIStyle)) field.SetValue(script, new GUIStyle { name = field.Name });
            if (field.FieldType == typeof(Texture)) field.SetValue(script, new Texture { name = field.Name, width = width, height = height });
            if (field.FieldType == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
        }
        return script;
    }

    static GameObject Insan(string name)
    {
        var insan = new GameObject(name);
        new GameObject(name + "_child").transform.SetParent(insan.transform);
        return insan;
    }

    /// <summary>Carries out one typed command; click and key run the frame that takes them.</summary>
    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                case "wait": Engine.Run(Number(words[1])); break;
                case "click": Engine.click = new Vector2(Number(words[1]), Number(words[2])); Engine.Step(); break;
                case "key": Engine.keys.Add(Enum.Parse<KeyCode>(words[1])); Engine.Step(); break;
                case "screen": (Screen.width, Screen.height) = ((int)Number(words[1]), (int)Number(words[2])); break;
                case "enter": Engine.Trigger(Find(words[1]), new GameObject(words[2]) { tag = words[2] }.AddComponent<Collider>()); break;
                case "send": Find(words[1]).SendMessage(words[2]); break;
                case "show": Console.WriteLine(Engine.Show()); break;
                default: throw new FormatException("no such command");
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("cannot read '" + line + "': " + e.Message);
        }
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object " + name);
}
