// A stand-in of the Unity engine for running these scripts here, not the engine: objects, scripts,
// maths, input, audio and the few services that the scripts call, written from how they use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Takes effect at the end of the frame, or once the given seconds have passed.</summary>
        public static void Destroy(Object obj, float t = 0f) => Host.Destroy((GameObject)obj, t);
        public static void DontDestroyOnLoad(Object target) => Host.Keep((GameObject)target);
        /// <summary>Copies the object and its scripts' fields to the given place.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Host.Copy(original, position, rotation);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        /// <summary>Calls the named method, private ones too, after the delay.</summary>
        public void Invoke(string methodName, float time) => Host.Invoke(this, methodName, time);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool active => activeSelf;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>A script on an object that becomes active wakes then, if it has not yet.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) Host.Wake(script);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour script) Host.Add(script);
            return component;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public Quaternion localRotation { get; set; }
        public Transform parent { get; set; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0f, 0f);
        public static Vector2 up => new Vector2(0f, 1f);
        public static Vector2 down => new Vector2(0f, -1f);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    /// <summary>Kept as its Euler angles: nothing here turns vectors by it.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float PingPong(float t, float length)
        {
            t -= MathF.Floor(t / (length * 2f)) * length * 2f;
            return length - MathF.Abs(t - length);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The top is excluded.</summary>
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        /// <summary>Either order of the bounds gives a value between them.</summary>
        public static float Range(float a, float b) => a + (b - a) * (float)random.NextDouble();
    }

    public static class Time
    {
        public static float time => Host.time;
    }

    public enum KeyCode { None, W, S, UpArrow, DownArrow, Escape, M, P, L, J, I, Mouse0 }

    public static class Input
    {
        /// <summary>Set by the host: where the mouse stands, in screen pixels.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => Host.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Host.held.Contains(key) && !Host.heldBefore.Contains(key);
        /// <summary>Fire1 is the left mouse button.</summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && GetKeyDown(KeyCode.Mouse0);
    }

    /// <summary>Ints by key; Save writes them to PlayerPrefs.txt in persistentDataPath, which the next run reads.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        internal static void Forget() => values = null;

        public static void SetInt(string key, int value) => Values[key] = value;
        public static int GetInt(string key) => Values.TryGetValue(key, out var value) ? value : 0;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        /// <summary>The working directory unless the host points it elsewhere.</summary>
        public static string persistentDataPath { get; internal set; } = Directory.GetCurrentDirectory();

        public static void Quit() => Host.Quitted = true;
        /// <summary>There is no browser here: the address is handed on by printing it.</summary>
        public static void OpenURL(string url) => Console.WriteLine(url);
    }

    /// <summary>Physics is not simulated: the body keeps what is set on it.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public Vector2 position { get => transform.position; set => transform.position = value; }

        /// <summary>Mass 1: the force times one step is added to the velocity.</summary>
        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * Host.Step, velocity.y + force.y * Host.Step);
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; }
    }

    /// <summary>A box of the given size around its object's position.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point, int layerMask) => Host.objects
            .Where(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0)
            .Select(o => o.GetComponent<Collider2D>())
            .FirstOrDefault(c => c != null && MathF.Abs(point.x - c.transform.position.x) <= c.size.x / 2f && MathF.Abs(point.y - c.transform.position.y) <= c.size.y / 2f);
    }

    public static class LayerMask
    {
        /// <summary>A name gets a user layer, 8 and up, on first use.</summary>
        public static int NameToLayer(string layerName)
        {
            if (!Host.layers.ContainsKey(layerName)) Host.layers[layerName] = 8 + Host.layers.Count;
            return Host.layers[layerName];
        }

        public static int GetMask(params string[] layerNames) => layerNames.Aggregate(0, (mask, n) => mask | 1 << NameToLayer(n));
    }

    public class SpriteRenderer : Behaviour
    {
        public int sortingOrder { get; set; }
    }

    /// <summary>An orthographic camera over a screen of the given pixels.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 1920, pixelHeight = 1080;

        /// <summary>The object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2f * orthographicSize / pixelHeight;
            var centre = transform.position;
            return new Vector3(centre.x + (position.x - pixelWidth / 2f) * unit, centre.y + (position.y - pixelHeight / 2f) * unit, centre.z + position.z);
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public class AudioClip : Object
    {
        /// <summary>In seconds.</summary>
        public float length { get; set; }
    }

    /// <summary>A clip started plays until its length has passed; played lists every clip started.</summary>
    public class AudioSource : Behaviour
    {
        float until;
        public readonly List<AudioClip> played = new List<AudioClip>();

        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying => Time.time < until;

        public void Play()
        {
            played.Add(clip);
            until = Time.time + (clip?.length ?? 0f);
        }

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
            until = Math.Max(until, Time.time + clip.length);
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class Sprite : Object
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}
