// Stand-in for the Unity engine's value types, services and plain components: only what the game's
// scripts use. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).x * (a - b).x + (a - b).y * (a - b).y + (a - b).z * (a - b).z < 1e-10f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color white => new Color(1, 1, 1);
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Clamp01(float f) => Math.Clamp(f, 0f, 1f);
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        public static float value => (float)rng.NextDouble();
    }

    public static class Time
    {
        public static float time, deltaTime, unscaledTime, unscaledDeltaTime, timeScale = 1;
        public static int frameCount;
    }

    public enum KeyCode { None, Escape, R }

    public static class Input
    {
        internal static bool mouseDown;
        public static Vector3 mousePosition;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        /// <summary>The console player has no keyboard of the game's: no key is ever down.</summary>
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("[error] " + message);
        public static void LogException(Exception e) => Console.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>
        /// Always reports LinuxPlayer whatever the host, and the data path is the working folder,
        /// where Unity gives the platform it runs on and a per-application folder.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath => Directory.GetCurrentDirectory();
        /// <summary>Prints the address; the stand-in opens nothing.</summary>
        public static void OpenURL(string url) => Console.WriteLine("[url] " + url);
    }

    /// <summary>Kept in PlayerPrefs.txt in the working folder, one "key\tvalue" a line, so a restart keeps progress.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values()
        {
            var path = Path.GetFullPath(FileName);
            if (values == null || loadedFrom != path)
            {
                loadedFrom = path;
                values = File.Exists(path)
                    ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1]))
                    : new Dictionary<string, string>();
            }
            return values;
        }

        static void Save() => File.WriteAllLines(loadedFrom, values.Select(p => p.Key + "\t" + Uri.EscapeDataString(p.Value)));
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values().TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        /// <summary>
        /// Each set rewrites the whole file at once, where Unity writes PlayerPrefs to disk on quit
        /// or on PlayerPrefs.Save.
        /// </summary>
        public static void SetInt(string key, int value) { Values()[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }
        public static string GetString(string key) => Values().TryGetValue(key, out var v) ? v : "";
        public static void SetString(string key, string value) { Values()[key] = value; Save(); }
        public static bool HasKey(string key) => Values().ContainsKey(key);
        public static void DeleteAll() { Values().Clear(); Save(); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        /// <summary>A blank sprite named by its path: the art is not here.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            // An unknown path gives a new blank object, kept for later calls with that path,
            // unlike Unity, which returns null when nothing is found there.
            if (!loaded.TryGetValue(path, out var o)) loaded[path] = o = new T { name = path };
            return (T)o;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForSecondsRealtime : YieldInstruction { internal float seconds; public WaitForSecondsRealtime(float seconds) { this.seconds = seconds; } }
    public class AsyncOperation : YieldInstruction { public bool isDone { get; internal set; } public float progress { get; internal set; } }

    /// <summary>A blank placeholder for the art: only its name.</summary>
    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>Plays nothing: it only keeps whether it is playing.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour { }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns the first live Camera, ignoring its tag and whether it is enabled, unlike Unity,
        /// which returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();
        /// <summary>Viewport (0..1) to world: a 16 by 10 unit view centred on the camera.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 p) => transform.position + new Vector3((p.x - 0.5f) * 16, (p.y - 0.5f) * 10, p.z);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => Engine.activeScene;
        public static void LoadScene(int sceneBuildIndex) => LoadScene(sceneBuildIndex.ToString());
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName, new AsyncOperation());
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            Engine.RequestLoad(sceneName, op);
            return op;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        /// <summary>The console player has no UI under a click on a scene object: finds nothing.</summary>
        public void RaycastAll(PointerEventData eventData, System.Collections.Generic.List<RaycastResult> raycastResults) { }
    }

    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult { }
}

// Namespaces the scripts import but use nothing from: a namespace exists only with a type in it.
namespace UnityEngine.Serialization { internal static class Imported { } }
namespace UnityEngine.Events { internal static class Imported { } }
namespace UnityEngine.Analytics { internal static class Imported { } }
namespace UnityEngine.SocialPlatforms.GameCenter { internal static class Imported { } }
