// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that src/ calls, plus the host's hooks in Engine.cs. Not the engine: no rendering, no physics
// motion; contacts and input come from the example program.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here, because a component passed as original gives
            // Clone null. Unity copies the component's whole object and returns the copied
            // component.
            var c = Engine.Clone(original as GameObject, null);
            Engine.Live(c);
            return c as T;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var c = Engine.Clone(original as GameObject, null);
            c.transform.position = position;
            c.transform.rotation = rotation;
            Engine.Live(c);
            return c as T;
        }

        public static void Destroy(Object o)
        {
            // Destroying a component removes its whole object here, and at once. Unity removes
            // just that component, and only after the current frame's updates.
            if (o is Component k) o = k.gameObject;
            if (o is GameObject g) Engine.Kill(g);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            var g = o is Component k ? k.gameObject : (GameObject)o;
            // Whatever object is given, its root and everything below it are kept, whereas Unity
            // applies DontDestroyOnLoad only to root objects.
            g.transform.Root().gameObject.keep = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> comps = new List<Component>();
        internal bool active = true, keep, dead;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            comps.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class { return comps.OfType<T>().FirstOrDefault(); }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Any tag works here, and a tag with no match gives null; Unity throws for a tag that
            // is not defined in the project.
            return Engine.live.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

        public void SendMessage(string method, object value)
        {
            foreach (var b in comps.OfType<MonoBehaviour>().ToList()) Engine.Call(b, method, value);
        }

        public void BroadcastMessage(string method, object value)
        {
            SendMessage(method, value);
            foreach (var t in transform.children.ToList()) t.gameObject.BroadcastMessage(method, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        /// <summary>
        /// This is a shallow copy: fields that point into the original's tree still point there in
        /// the clone, and arrays and lists are shared. Unity's Instantiate deep-copies serialized
        /// fields and remaps references inside the copied hierarchy.
        /// </summary>
        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component
    {
        Vector3 local;
        internal Transform up;
        internal float angle;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get { return up; }
            set { up?.children.Remove(this); up = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            get { return up == null ? local : up.position + local; }
            // Position is the parent's position plus a local offset, ignoring the parent's
            // rotation and scale, which Unity's transform applies.
            set { local = up == null ? value : value - up.position; }
        }

        // Only turns about z: the half angle is kept unwrapped, as a product of quaternions keeps it.
        public Quaternion rotation
        {
            get { return new Quaternion(0, 0, (float)Math.Sin(angle * Math.PI / 360), (float)Math.Cos(angle * Math.PI / 360)); }
            set { angle = (float)(Math.Atan2(value.z, value.w) * 360 / Math.PI); }
        }

        public Quaternion localRotation { get { return rotation; } }
        public void Rotate(Vector3 eulers) { angle += eulers.z; }
        public void Translate(Vector3 v) { position = position + v; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        internal Transform Root() { return up == null ? this : up.Root(); }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Run(this, routine); }
        public static void print(object message) { Console.Error.WriteLine(message); }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double until;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 up { get { return new Vector2(0, 1); } }
        public static Vector2 down { get { return new Vector2(0, -1); } }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static double time;
        /// <summary>
        /// Every frame lasts exactly 1/60 s times timeScale, where Unity measures the real frame
        /// time.
        /// </summary>
        public static float deltaTime { get { return timeScale / 60f; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
    }

    public enum KeyCode { Escape }
    public enum RuntimePlatform { Android }
    public enum ForceMode2D { Force, Impulse }

    public static class Input
    {
        internal static bool mouse, escape;
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escape; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouse; }
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static void Quit() { Engine.quit = true; }
    }

    public static class Resources
    {
        public static Object[] LoadAll(string path) { return Engine.resources[path]; }
    }

    // Kept in PlayerPrefs.txt in the current folder, a key and its value a line.
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> All()
        {
            if (prefs == null)
                prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
            return prefs;
        }

        public static string GetString(string key, string defaultValue)
        {
            return All().TryGetValue(key, out var v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            All()[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public class Animator : Behaviour
    {
        internal Dictionary<string, int> ints = new Dictionary<string, int>();
        public void SetInteger(string name, int value) { ints[name] = value; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        // Mass 1 and no gravity: an impulse adds to the velocity, and nothing moves the body.
        public void AddForce(Vector2 force, ForceMode2D mode) { velocity = velocity + force; }
    }

    public class AudioClip : Object
    {
        internal AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        internal bool playing;
        public void Play() { playing = true; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class Canvas : Behaviour { }

    public class Collider2D : Behaviour { }

    public class Collision2D { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour { }

    public class Button : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return new Scene { name = Engine.scene }; }
        public static void LoadScene(string sceneName) { Engine.next = sceneName; }
    }
}

// Only a using in src/.
namespace UnityEngine.Advertisements { }
