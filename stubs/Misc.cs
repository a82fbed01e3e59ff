// Stand-in for the Unity engine's services (UnityEngine), not Unity itself: time, input,
// PlayerPrefs kept in memory, the data folder, JSON, the log, and the audio, animation and
// sprite components that the scripts only set or read. Nothing is heard or drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float time => (float)Engine.now;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Space, A, D, S, W, Keypad1, Keypad2, Keypad3 }

    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>What the host pressed or touched shows in the next frame, for that frame only.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static List<Touch> pendingTouches = new List<Touch>();
        static Touch[] current = new Touch[0];

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static int touchCount => current.Length;
        public static Touch[] touches => current;

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
            current = pendingTouches.ToArray();
            pendingTouches.Clear();
        }

        internal static void Clear()
        {
            pressed.Clear();
            pendingTouches.Clear();
            NextFrame();
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        /// <summary>A real folder; the host may point it elsewhere.</summary>
        public static string persistentDataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistentDataPath")).FullName;
    }

    /// <summary>Public fields only; FromJson makes the object without calling a constructor.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json)
        {
            T obj = (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
            JsonElement root = JsonDocument.Parse(json).RootElement;
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
                if (root.TryGetProperty(f.Name, out JsonElement e)) f.SetValue(obj, e.Deserialize(f.FieldType, options));
            return obj;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public bool mute;
        /// <summary>How many times Play was called, for the host to see.</summary>
        public int timesPlayed;
        public float volume { get => level; set => level = Mathf.Clamp01(value); }
        public void Play() => timesPlayed++;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>The triggers set so far, in order, for the host to read.</summary>
        public List<string> triggers = new List<string>();
        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;

        internal override Component Copy()
        {
            Animator a = (Animator)base.Copy();
            a.bools = new Dictionary<string, bool>(bools);
            a.triggers = new List<string>(triggers);
            return a;
        }
    }

    /// <summary>A blank placeholder with a name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
