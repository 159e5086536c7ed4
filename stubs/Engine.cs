// A plain stand-in for the game engine's static services (UnityEngine). Nothing here acts on the
// world: loading a level, opening a URL or quitting is recorded for the host to act on and show.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 800;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode down;
        public static bool GetKey(KeyCode key) => key == down;
        public static bool GetKeyDown(KeyCode key) => key == down;
    }

    /// <summary>Kept in memory for the run; an unset key reads 0.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> saved = new Dictionary<string, int>();
        public static int GetInt(string key) => saved.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => saved[key] = value;
    }

    public static class Application
    {
        public static int loadedLevel;
        /// <summary>The level last asked for, by name or by index; null once the host loads it.</summary>
        public static object levelAsked;
        public static string urlOpened;
        public static bool quit;
        public static void LoadLevel(string name) => levelAsked = name;
        public static void LoadLevel(int index) => levelAsked = index;
        public static void OpenURL(string url) => urlOpened = url;
        public static void Quit() => quit = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>Draws nothing: each call is noted in Host.Drawn, and a button takes the host's click.</summary>
    public static class GUI
    {
        public static Matrix4x4 matrix;

        public static void DrawTexture(Rect position, Texture image) => Host.drawing.Add(image?.name);

        public static void Label(Rect position, string text, GUIStyle style) => Host.drawing.Add(text);

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Host.drawing.Add("[" + style?.name + "]");
            var onScreen = new Rect(position.x * matrix.scale.x + matrix.translation.x, position.y * matrix.scale.y + matrix.translation.y,
                position.width * matrix.scale.x, position.height * matrix.scale.y);
            if (Host.click is Vector2 point && onScreen.Contains(point))
            {
                Host.click = null;
                return true;
            }
            return false;
        }
    }
}
