// A stand-in of the Unity engine for running these scripts here, not the engine: the host's part,
// which runs frames of a fixed step, loads scenes from registered builders, delivers keys and
// contacts, and fills a script's references as a scene would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public const float Step = 1f / 60f;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public float at;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, int> layers = new Dictionary<string, int>();
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        internal static int scene, pending = -1;
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<(GameObject obj, float at)> doomed = new List<(GameObject, float)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static int frame;
        static bool building;

        internal static float time => (float)(frame / 60.0);

        /// <summary>Set once Application.Quit has ended the run.</summary>
        public static bool Quitted { get; internal set; }

        /// <summary>A clean engine state, its save and settings kept in the given folder.</summary>
        public static void Reset(string folder)
        {
            objects.Clear(); scripts.Clear(); kept.Clear(); doomed.Clear(); routines.Clear();
            invokes.Clear(); builders.Clear(); layers.Clear();
            held = new HashSet<KeyCode>(); heldBefore = new HashSet<KeyCode>();
            frame = 0; scene = 0; pending = -1; Quitted = false;
            Application.persistentDataPath = folder;
            PlayerPrefs.Forget();
            AudioListener.volume = 1f;
            Cursor.visible = true;
            Input.mousePosition = default;
        }

        /// <summary>
        /// Loads scene index at once, as the end of a frame does after LoadScene: every object not
        /// kept by DontDestroyOnLoad goes, and the scene's builder, registered here if given, builds
        /// its objects; their scripts wake once all are built and joined.
        /// </summary>
        public static void Load(int index, Action build = null)
        {
            if (build != null) builders[index] = build;
            pending = -1;
            foreach (var o in objects.Where(o => !kept.Contains(o)).ToList()) Remove(o);
            scene = index;
            if (!builders.TryGetValue(index, out build)) return;
            building = true;
            try { build(); } finally { building = false; }
            foreach (var script in scripts.ToList()) Wake(script);
        }

        /// <summary>Runs one frame with the given keys held.</summary>
        public static void Frame(params KeyCode[] keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
            frame++;
            Bury();
            foreach (var script in scripts.ToList().Where(Runs))
            {
                if (script.started) continue;
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts.ToList())
                if (Runs(script) && script.started) Call(script, "Update");
            foreach (var due in invokes.Where(i => i.at <= time).ToList())
            {
                invokes.Remove(due);
                if (!due.owner.gameObject.destroyed) Call(due.owner, due.method);
            }
            foreach (var routine in routines.ToList())
            {
                if (routine.owner.gameObject.destroyed || !routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
                else if (frame >= routine.frame && time >= routine.at) Resume(routine);
            }
            Bury();
            if (pending >= 0) Load(pending);
            Bury();
        }

        /// <summary>A contact between two objects, as the engine reports one to every script on each.</summary>
        public static void Contact(GameObject a, GameObject b)
        {
            if (!a.activeInHierarchy || !b.activeInHierarchy) return;
            foreach (var script in a.components.OfType<MonoBehaviour>().ToList()) Call(script, "OnCollisionEnter2D", new Collision2D(b));
            foreach (var script in b.components.OfType<MonoBehaviour>().ToList()) Call(script, "OnCollisionEnter2D", new Collision2D(a));
        }

        /// <summary>
        /// Fills each unassigned serialized reference of the script as its scene would: placeholders
        /// for sprites and clips, UI parts on new objects of their own, arrays to their length, and
        /// the Rigidbody2D of the script's own object. References between scripts are left to the caller.
        /// </summary>
        public static void Fill(MonoBehaviour script)
        {
            foreach (var field in Serialized(script))
            {
                if (field.FieldType.IsArray)
                {
                    var type = field.FieldType.GetElementType();
                    var array = (Array)field.GetValue(script) ?? Array.CreateInstance(type, 0);
                    for (int i = 0; i < array.Length; i++)
                        if (array.GetValue(i) == null) array.SetValue(Placeholder(type, field.Name + i, script), i);
                    field.SetValue(script, array);
                }
                else if (field.GetValue(script) == null)
                {
                    field.SetValue(script, Placeholder(field.FieldType, field.Name, script));
                }
            }
        }

        /// <summary>Sets a script's field by name, as a scene joins its objects.</summary>
        public static void Set(object target, string field, object value) => target.GetType().GetField(field, Members).SetValue(target, value);

        /// <summary>Reads a script's field by name.</summary>
        public static T Get<T>(object target, string field) => (T)target.GetType().GetField(field, Members).GetValue(target);

        static object Placeholder(Type type, string name, MonoBehaviour owner)
        {
            if (type == typeof(Sprite) || type == typeof(AudioClip))
            {
                var art = (Object)Activator.CreateInstance(type);
                art.name = name;
                return art;
            }
            if (type == typeof(Rigidbody2D)) return owner.GetComponent<Rigidbody2D>();
            bool part = typeof(Component).IsAssignableFrom(type) && !typeof(MonoBehaviour).IsAssignableFrom(type) && type != typeof(Transform);
            if (type != typeof(GameObject) && !part) return null;
            var holder = new GameObject(name);
            if (type == typeof(GameObject) || type == typeof(Button)) holder.AddComponent<Image>();
            if (type == typeof(GameObject)) return holder;
            return holder.AddComponent(type == typeof(TMP_Text) ? typeof(TextMeshProUGUI) : type);
        }

        static IEnumerable<FieldInfo> Serialized(MonoBehaviour script) =>
            script.GetType().GetFields(Members).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField), false));

        /// <summary>A new script's serialized fields of a [Serializable] class hold new instances, as the serializer gives them.</summary>
        internal static void Add(MonoBehaviour script)
        {
            foreach (var field in Serialized(script))
            {
                var type = field.FieldType;
                if (field.GetValue(script) == null && type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && type.GetConstructor(Type.EmptyTypes) != null)
                    field.SetValue(script, Activator.CreateInstance(type));
            }
            scripts.Add(script);
            Wake(script);
        }

        internal static void Wake(MonoBehaviour script)
        {
            if (building || script.awoken || !script.gameObject.activeInHierarchy || script.gameObject.destroyed) return;
            script.awoken = true;
            Call(script, "Awake");
        }

        static bool Runs(MonoBehaviour script) => script.awoken && script.enabled && script.gameObject.activeInHierarchy && !script.gameObject.destroyed;

        static void Call(MonoBehaviour script, string method, params object[] args) =>
            script.GetType().GetMethod(method, Members)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);

        internal static void Destroy(GameObject obj, float t) => doomed.Add((obj, time + t));

        internal static void Keep(GameObject obj) => kept.Add(obj);

        static void Bury()
        {
            foreach (var due in doomed.Where(d => d.at <= time).ToList())
            {
                doomed.Remove(due);
                Remove(due.obj);
            }
        }

        static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            objects.Remove(obj);
            kept.Remove(obj);
            scripts.RemoveAll(s => s.gameObject == obj);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Resume(routine);
        }

        /// <summary>Runs to the next yield: null waits a frame, WaitForSeconds its seconds.</summary>
        static void Resume(Routine routine)
        {
            if (!routine.steps.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame + 1;
            routine.at = routine.steps.Current is WaitForSeconds wait ? time + wait.seconds : 0f;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, time + delay));

        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            bool wasBuilding = building;
            building = true;
            foreach (var component in original.components.Where(c => !(c is Transform)))
            {
                var made = copy.AddComponent(component.GetType());
                for (var type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(Members | BindingFlags.DeclaredOnly)) field.SetValue(made, field.GetValue(component));
            }
            building = wasBuilding;
            foreach (var script in copy.components.OfType<MonoBehaviour>()) Wake(script);
            return copy;
        }
    }
}
