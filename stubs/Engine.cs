// Stand-in for the game engine's (UnityEngine) services: time, input, saved preferences, the
// camera, sound (printed, no device), the animator's parameters, colliders and a plain raycast.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        public static Touch[] touches { get; set; } = new Touch[0];
        /// <summary>Set by the host: the device's tilt and shake.</summary>
        public static Vector3 acceleration { get; set; }
        public static Vector3 mousePosition { get; set; }
    }

    /// <summary>Int values that last: Save writes them to the file at path, and a later run reads them back.</summary>
    public static class PlayerPrefs
    {
        static string file = Path.Combine(Path.GetTempPath(), "rooms-playerprefs.txt");
        static Dictionary<string, int> values;

        /// <summary>Host call: where the values are kept.</summary>
        public static string path { get { return file; } set { file = value; values = null; } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(file))
                        foreach (var line in File.ReadAllLines(file))
                        {
                            int at = line.LastIndexOf('=');
                            if (at > 0) values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Values[key] = value; }
        public static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
    }

    /// <summary>A plain orthographic camera: 100 screen pixels a world unit, screen 1024x768 centred on it.</summary>
    public class Camera : Behaviour
    {
        const float PixelsPerUnit = 100, HalfWidth = 512, HalfHeight = 384;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - HalfWidth) / PixelsPerUnit, c.y + (p.y - HalfHeight) / PixelsPerUnit, c.z + p.z);
        }

        /// <summary>Host call: the screen point over a world point.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + HalfWidth, (p.y - c.y) * PixelsPerUnit + HalfHeight, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0))); }
    }

    public struct Ray
    {
        internal Vector3 origin;
        internal Ray(Vector3 origin) { this.origin = origin; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>Hits the nearest enabled collider of an active object whose box lies under the ray, within distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            Collider hit = GameObject.all.Where(g => g.activeInHierarchy)
                .Select(g => g.GetComponent<Collider>())
                .Where(c => c != null && c.enabled && c.Contains(ray.origin) && c.transform.position.z - ray.origin.z <= maxDistance)
                .OrderBy(c => c.transform.position.z).FirstOrDefault();
            hitInfo = new RaycastHit { collider = hit };
            return hit != null;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        /// <summary>The box's width and height in world units, centred on the object.</summary>
        public Vector2 size = new Vector2(1, 1);

        internal bool Contains(Vector3 p)
        {
            Vector3 c = transform.position;
            return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public bool isPlaying = true;
        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        float level = 1;
        public float volume { get { return level; } set { level = Math.Clamp(value, 0f, 1f); } }

        /// <summary>The clips played so far, by name (host call for the tests: there is no sound device).</summary>
        public static readonly List<string> played = new List<string>();

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            played.Add(clip.name);
            Console.WriteLine("  sound: " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        readonly HashSet<string> triggers = new HashSet<string>();
        string state = "";

        public void SetInteger(string name, int value) { integers[name] = value; }
        public int GetInteger(string name) { return integers.TryGetValue(name, out int v) ? v : 0; }
        public void SetTrigger(string name) { triggers.Add(name); }
        /// <summary>A trigger reads as a bool that stays set until a state consumes it.</summary>
        public bool GetBool(string name) { return triggers.Contains(name); }
        public void Play(string stateName) { state = stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo(state); }
    }

    public struct AnimatorStateInfo
    {
        readonly string name;
        internal AnimatorStateInfo(string name) { this.name = name; }
        public bool IsName(string stateName) { return name == stateName; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("  log: " + message); }
    }

    public static class Handheld
    {
        public static void Vibrate() { Console.WriteLine("  vibrate"); }
    }
}

// Namespaces that the scripts import and use nothing of; a namespace exists for another
// assembly only while it holds a type.
namespace UnityEngine.UI { internal static class NamespaceMarker { } }
namespace UnityEngine.SceneManagement { internal static class NamespaceMarker { } }
namespace DG.Tweening { internal static class NamespaceMarker { } }
namespace tk2dRuntime.TileMap { internal static class NamespaceMarker { } }
