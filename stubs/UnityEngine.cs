// Stand-in for the Unity engine: the members that the game and its start call, printing what a
// player would see or hear. Engine is the loop that the start drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3 {
        public float x, y;
        public Vector3(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
    }

    public class Sprite { public string name; }
    public class AudioClip { public string name; }

    public class GameObject {
        internal static List<GameObject> objects = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string name;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) { this.name = name; objects.Add(this); }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake");
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public void SetActive(bool value) { activeSelf = value; }
    }

    public class Component {
        public GameObject gameObject;
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component {
        internal bool started;
        public static void print(object message) { Console.WriteLine(message); }
        internal void Call(string method) { GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(this, null); }
    }

    public static class Engine {
        public static void NewScene() { GameObject.objects.Clear(); }

        public static void Frame() {
            List<MonoBehaviour> behaviours = GameObject.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started)) {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours) behaviour.Call("Update");
            Input.down = Input.up = false;
        }
    }

    public class SpriteRenderer : Component { public Sprite sprite; }

    public class AudioSource : Component {
        public bool mute;
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("Sound: " + clip.name); }
    }

    /// <summary>
    /// In Unity, Collider2D is abstract and has no center; this stub makes it an axis-aligned box
    /// of center and size that can be added directly.
    /// </summary>
    public class Collider2D : Component {
        public Vector2 center, size; // in world units
        public bool OverlapPoint(Vector2 p) { return Math.Abs(p.x - center.x) <= size.x / 2 && Math.Abs(p.y - center.y) <= size.y / 2; }
    }

    public static class Physics2D {
        public static Collider2D OverlapPoint(Vector2 point) {
            return GameObject.objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider2D>()).FirstOrDefault(c => c != null && c.OverlapPoint(point));
        }
    }

    // Looks at the origin, 10 units high, on an 800 by 600 screen.
    public class Camera : Component {
        const float Width = 800f, Height = 600f, Unit = Height / 10f;
        /// <summary>
        /// In this stub any Camera counts, while Unity's Camera.main takes the first enabled camera
        /// tagged MainCamera.
        /// </summary>
        public static Camera main { get { return GameObject.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
        public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3((p.x - Width / 2) / Unit, (p.y - Height / 2) / Unit); }
        public Vector3 WorldToScreenPoint(Vector3 p) { return new Vector3(p.x * Unit + Width / 2, p.y * Unit + Height / 2); }
    }

    public static class Input {
        internal static bool down, up;
        static bool held;
        public static Vector3 mousePosition { get; private set; }

        /// <summary>Where the mouse is in the next frame, and whether it is pressed or released there.</summary>
        public static void SetMouse(Vector3 position, bool press, bool release) {
            mousePosition = position;
            down = press;
            up = release;
            held = press || held && !release;
        }

        /// <summary>
        /// The button argument is ignored here, so every button reads the one mouse state, unlike
        /// Unity, which tracks each button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return down; }
        public static bool GetMouseButton(int button) { return held; }
        public static bool GetMouseButtonUp(int button) { return up; }
    }

    public static class Application {
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random {
        static System.Random random = new System.Random();
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Time {
        public static float timeScale = 1f;
    }

    public static class PlayerPrefs {
        static Dictionary<string, int> values = new Dictionary<string, int>();
        /// <summary>
        /// In this stub the values live in memory for one run, while Unity saves PlayerPrefs
        /// between runs.
        /// </summary>
        public static int GetInt(string key, int defaultValue) { return values.GetValueOrDefault(key, defaultValue); }
        public static void SetInt(string key, int value) { values[key] = value; }
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        /// <summary>
        /// This stub only prints the name, while Unity loads the scene and destroys the current
        /// one's objects.
        /// </summary>
        public static void LoadScene(string sceneName) { System.Console.WriteLine("Scene loaded: " + sceneName); }
    }
}
