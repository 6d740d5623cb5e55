// Stand-in for the Unity engine (UnityEngine.dll), not Unity's code: time, input, settings,
// saved preferences, resources and the device, as the game's scripts call them.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            // Fixed at a sixtieth of a second here, matching the host's 60 frames a second. In
            // Unity it is the measured time of the last frame.
            get { return 1f / 60; }
        }

        public static float time { get; internal set; }
    }

    public enum SystemLanguage
    {
        ChineseSimplified,
        English
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }

        // Follows the process's UI culture, as a device follows its system language.
        public static SystemLanguage systemLanguage
        {
            // Every culture but Chinese reports English here. Unity reports the device language
            // from a much longer list.
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.ChineseSimplified : SystemLanguage.English; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class SerializeField : System.Attribute
    {
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            values.TryGetValue(key, out int value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    // Text assets are read from Resources/ beside the program; prefabs are those the host registered.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(TextAsset))
            {
                string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt");
                return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = path } as T : null;
            }
            return Player.prefabs.Find(p => p.Key == path).Value as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return Player.prefabs.FindAll(p => p.Key.StartsWith(path + "/")).ConvertAll(p => p.Value as T).ToArray();
        }
    }

    public static class Input
    {
        internal static bool down;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            System.Console.WriteLine("~ vibrate");
        }
    }
}
