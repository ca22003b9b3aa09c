// The engine's stand-in (not Unity): time, scenes, input, saved settings, camera, GUI and the
// asset-backed components, which keep their values and draw or play nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
        /// <summary>
        /// Each frame is a fixed 0.02 s scaled by timeScale in this stub, so timeScale 1 gives 0.02
        /// and 0 gives 0; Unity measures deltaTime from the real frame time.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Application
    {
        internal static string pending;
        internal static int loads;
        public static string loadedLevelName { get; internal set; } = "";
        public static event Action quitting;

        // The scene loads at the end of the frame.
        public static void LoadLevel(string name) => pending = name;
        /// <summary>
        /// An index loads the scene named by its digits, so 3 loads "3"; Unity takes an index into
        /// the build settings.
        /// </summary>
        public static void LoadLevel(int index) => LoadLevel(index.ToString());
        public static void Quit() => quitting?.Invoke();
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 800;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public int fingerId;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
    }

    /// <summary>Kept in PlayerPrefs.txt in the working folder, so progress lasts between runs.</summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => Values.TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(file);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Resources
    {
        // The game's art is not here: a blank asset of the asked type, named by its path.
        public static Object Load(string path, Type systemTypeInstance)
        {
            // This stub never returns null: any path gives a new blank asset of the type, whereas
            // Unity returns null for a path it cannot find.
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = path;
            return asset;
        }
    }

    public enum FullScreenMovieControlMode
    {
        CancelOnInput = 2
    }

    public static class Handheld
    {
        // No video device here: the movie's name is logged.
        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) => Debug.Log("Movie: " + path);
    }

    /// <summary>Orthographic, size 5, on the 1280 x 800 screen.</summary>
    public class Camera : Behaviour
    {
        internal const float halfHeight = 5, halfWidth = 5 * 1280 / 800f;

        public static Camera main => GameObject.all.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);

        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position
            + new Vector3((p.x / Screen.width - 0.5f) * 2 * halfWidth, (p.y / Screen.height - 0.5f) * 2 * halfHeight, p.z);

        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class Font : Object
    {
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        // True while enabled, active and inside the main camera's view.
        public bool isVisible
        {
            get
            {
                Camera cam = Camera.main;
                if (!cam || !enabled || !gameObject.activeInHierarchy) return false;
                Vector3 d = transform.position - cam.transform.position;
                return Math.Abs(d.x) <= Camera.halfWidth && Math.Abs(d.y) <= Camera.halfHeight;
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed = 1;

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0;
        /// <summary>
        /// A trigger is stored as a bool that stays true, since nothing in this stub resets it; in
        /// Unity a trigger is reset when a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => SetBool(name, true);

        internal override Component Clone()
        {
            Animator a = (Animator)base.Clone();
            a.parameters = new Dictionary<string, object>(parameters);
            return a;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying becomes true and never turns false again in this stub; in Unity it turns false
        /// when playback ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Matrix4x4
    {
        internal Vector3 position;
        public Vector3 lossyScale;
        public Quaternion rotation;
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { position = pos, rotation = q, lossyScale = s };
    }

    public static class GUI
    {
        public static Matrix4x4 matrix;
        /// <summary>The texts that GUI.Label drew in the last frame, for the host to show.</summary>
        public static List<string> labels = new List<string>();
        public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
    }
}
