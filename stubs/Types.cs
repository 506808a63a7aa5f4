// A plain stand-in for the rest of the Unity engine that the scripts call: values, time, saved settings, the
// console, physics parts, materials and attributes. Materials only hold their shader and floats; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    public static class Time
    {
        public static int frameCount { get; internal set; }

        /// <summary>
        /// Every frame is a fixed 0.02 s in this stub, unlike Unity, where deltaTime varies from
        /// frame to frame.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    /// <summary>
    /// Saved ints, kept in the file PlayerPrefs in the working folder as key=value lines.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => Values[key] = value;

        public static void DeleteKey(string key) => Values.Remove(key);

        public static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static bool isPlaying => true;

        public static bool isEditor => false;

        /// <summary>
        /// There is no browser: the address is printed.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine(url);

        /// <summary>
        /// This only saves the prefs and the process keeps running, unlike Unity, which ends the
        /// player.
        /// </summary>
        public static void Quit() => PlayerPrefs.Save();
    }

    public class AudioSource : Behaviour { }

    public class Rigidbody : Component
    {
        internal Vector3 velocity;

        public bool isKinematic { get; set; }
    }

    /// <summary>
    /// Every collider here is a sphere.
    /// </summary>
    public class Collider : Component
    {
        public bool isTrigger { get; set; }

        public float radius { get; set; } = 0.5f;
    }

    public class Collision { }

    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; }
    }

    public class SpriteRenderer : Renderer { }

    public class Shader : Object
    {
        /// <summary>
        /// The built-in sprite shader and each shader declared by a .shader file beside the program.
        /// </summary>
        static readonly string[] known = Directory.GetFiles(AppContext.BaseDirectory, "*.shader")
            .Select(f => Regex.Match(File.ReadAllText(f), "^Shader \"([^\"]+)\"", RegexOptions.Multiline).Groups[1].Value)
            .Append("Sprites/Default").ToArray();

        public static Shader Find(string name) => known.Contains(name) ? new Shader { name = name } : null;
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Shader shader { get; set; }

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0;

        /// <summary>
        /// A float exists only after SetFloat in this stub, unlike Unity, where every property the
        /// shader declares exists; GetFloat on an unset name gives 0.
        /// </summary>
        public bool HasProperty(string name) => floats.ContainsKey(name);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class ExecuteInEditMode : Attribute { }

    public class HideInInspector : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
