// Stand-in for the Unity engine (no Unity here; no rendering, no physics, no device): Debug,
// PlayerPrefs, Application, Screen, Texture2D, Sprite, ParticleSystem, AndroidJavaObject and
// AndroidJavaClass, and the attributes (SerializeField, HideInInspector, RequireComponent,
// UnityEngine.Serialization.FormerlySerializedAs).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Writes to standard output.</summary>
        public static void Log(object message) => Console.Out.WriteLine(Describe(message));

        /// <summary>Writes to standard error.</summary>
        public static void LogError(object message) => Console.Error.WriteLine(Describe(message));

        static string Describe(object message) => message?.ToString() ?? "Null";
    }

    /// <summary>Player preferences in an in-memory table (nothing is written to disk).</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        /// <summary>No browser here: prints the URL it would open.</summary>
        public static void OpenURL(string url) => Console.Out.WriteLine("Application.OpenURL: " + url);

        /// <summary>The folder named by GAME_DATA_PATH, else one under the system temp folder; created if missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Path.GetTempPath(), "MatchThreeGameData");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    /// <summary>A fixed portrait phone screen.</summary>
    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
    }

    /// <summary>A texture of a size; no pixels are kept (there is no renderer to read from).</summary>
    public class Texture2D : Object
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; }
        public int height { get; }

        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class Sprite : Object
    {
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    /// <summary>No Android here: each call prints what it would call and returns default(T).</summary>
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string javaName;

        internal AndroidJavaObject(string javaName) => this.javaName = javaName;

        public T Call<T>(string methodName, params object[] args) =>
            Result<T>("Android call: ", javaName + "." + methodName + "(" + string.Join(", ", args) + ")");

        public void Dispose() { }

        /// <summary>Prints what is reached, then returns default(T), or a stand-in object when T is AndroidJavaObject.</summary>
        protected static T Result<T>(string kind, string reached)
        {
            Console.Out.WriteLine(kind + reached);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(reached) : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) => Result<T>("Android static field: ", javaName + "." + fieldName);
    }

    /// <summary>Marks a non-public field as serialized (AddComponent fills it like a public one).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    /// <summary>Names a component the class needs; nothing acts on it here.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }
}

namespace UnityEngine.Serialization
{
    /// <summary>The field's former serialized name; nothing reads it here.</summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName) { }
    }
}
