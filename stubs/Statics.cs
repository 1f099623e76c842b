// Stand-in for the Unity engine: the static services that the scripts call. What they do is
// kept in memory and written to Engine's log; nothing is drawn, played, opened or saved.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280, height = 800;
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);

        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();

        public static int GetInt(string key) => ints.GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            Engine.Log("PlayerPrefs.SetInt " + key + " " + value);
            ints[key] = value;
        }
    }

    public static class Application
    {
        /// <summary>The scene is replaced at the end of the frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.Log("LoadLevel " + name);
            Engine.next = name;
        }

        public static void LoadLevel(int index) => LoadLevel(Engine.levels[index]);

        public static void OpenURL(string url) => Engine.Log("OpenURL " + url);

        public static void Quit()
        {
            Engine.Log("Quit");
            Engine.quit = true;
        }
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;

        public static void DrawTexture(Rect position, Texture image) =>
            Engine.drawn.Add("texture " + image.name + " " + position);

        /// <summary>True when the frame's click, mapped through matrix, falls inside; the first hit takes it.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.drawn.Add("button " + style.name + " " + position);
            if (Engine.click is not Vector2 click) return false;
            if (!position.Contains(new Vector2((click.x - matrix.m03) / matrix.m00, (click.y - matrix.m13) / matrix.m11))) return false;
            Engine.click = null;
            return true;
        }
    }
}
