// Stand-in for Unity's small engine types: Debug, Time, Application, Random, Color, Sprite,
// Animator, TextAsset and the inspector attributes.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);

        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        /// <summary>
        /// The build output folder, where the game's resources are copied.
        /// </summary>
        public static string dataPath => Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);

        /// <summary>
        /// Set by Quit; the host stops when it sees it.
        /// </summary>
        public static bool QuitRequested { get; set; }

        public static void Quit()
        {
            Debug.Log("[Application] Quit");
            QuitRequested = true;
        }
    }

    public static class Random
    {
        static readonly System.Random _random = new System.Random();

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive) => _random.Next(minInclusive, maxExclusive);
    }

    [Serializable]
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0f, 0f, 0f);
        public static Color white => new Color(1f, 1f, 1f);
        public static Color green => new Color(0f, 1f, 0f);

        public override string ToString() => $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
    }

    /// <summary>
    /// Art is not here: a sprite is a blank placeholder that only carries its name.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// Remembers the last state it was asked to play.
    /// </summary>
    public class Animator : Behaviour
    {
        public string CurrentState { get; private set; }

        public void Play(string stateName) => CurrentState = stateName;
    }

    public class TextAsset : Object
    {
        public TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; }
        public string text => Encoding.UTF8.GetString(bytes);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
            this.header = header;
        }

        public readonly string header;
    }
}

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Events { }
namespace UnityEngine.Networking { }
namespace TMPro { }
