// Stand-in for the Unity engine: objects, components, the frame loop, coroutines, scene loading,
// PlayerPrefs and the few value types the game's scripts call. No rendering, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.components.OfType<T>().FirstOrDefault(c => c.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Only null gives false here. In Unity, a destroyed object also tests as false.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return o is not null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here. Unity would also call OnEnable or OnDisable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Only whole names are matched here. Unity's Find also accepts a path separated by "/".
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// When no script has the method, nothing happens here. Unity's SendMessage logs an error
        /// by default when no receiver is found.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }

        /// <summary>
        /// The angles are added to each stored component. Unity composes a rotation in local space
        /// instead.
        /// </summary>
        public void Rotate(float x, float y, float z)
        {
            rotation = new Quaternion(rotation.x + x, rotation.y + y, rotation.z + z);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Start(this, routine, null);
        }

        public void StopAllCoroutines()
        {
            Engine.routines.RemoveAll(r => r.owner == this && r.invoke == null);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.Start(this, Repeat(methodName, time, repeatRate), methodName);
        }

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Call(this, methodName, null);
                yield return new WaitForSeconds(repeatRate);
            }
        }

        public void CancelInvoke(string methodName)
        {
            Engine.routines.RemoveAll(r => r.owner == this && r.invoke == methodName);
        }
    }

    public class Collider : Component { }
    public class WheelCollider : Collider { }
    public class Animator : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animation : Behaviour
    {
        public string clip;
        /// <summary>
        /// Only the clip name is recorded here. Unity would play the animation.
        /// </summary>
        public void Play(string animation) { clip = animation; }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    /// <summary>Kept as Euler angles.</summary>
    public record struct Quaternion(float x, float y, float z);

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color clear => new Color(0, 0, 0, 0);
    }

    public static class Mathf
    {
        // Math.Round takes halves to even, as Unity does.
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WWW
    {
        public static string EscapeURL(string s) => System.Web.HttpUtility.UrlEncode(s);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        /// <summary>
        /// Values live only in memory and are lost when the process ends. Unity writes them to
        /// storage.
        /// </summary>
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }

        public static void LoadLevel(int index)
        {
            if (Engine.inFrame)
                Engine.pendingLevel = index;
            else if (!Engine.scenes.TryGetValue(index, out Action build))
                Console.WriteLine("no scene " + index);
            else
            {
                Engine.objects.Clear();
                Engine.components.Clear();
                Engine.routines.Clear();
                loadedLevel = index;
                Console.WriteLine("scene " + index);
                build();
            }
        }

        public static void OpenURL(string url) => Console.WriteLine("open " + url);
        public static void Quit() => Console.WriteLine("quit");
    }

    /// <summary>The host's side of the engine: the scene's contents, scene builders and the frame.</summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string invoke;
            public float wait;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int? pendingLevel;
        internal static bool inFrame;

        public static void Register(int level, Action build) => scenes[level] = build;

        /// <summary>Awake, Start and Update, then due coroutines and invokes, then a pending scene load.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            List<Routine> due = routines.ToList();
            inFrame = true;
            // Awake runs here on the first frame after a script is added. Unity calls Awake as
            // soon as an active object's script is created.
            foreach (MonoBehaviour m in Behaviours().Where(m => !m.awoken))
            {
                m.awoken = true;
                Call(m, "Awake", null);
            }
            foreach (MonoBehaviour m in Behaviours().Where(m => m.awoken && m.enabled && !m.started))
            {
                m.started = true;
                Call(m, "Start", null);
            }
            foreach (MonoBehaviour m in Behaviours().Where(m => m.started && m.enabled))
                Call(m, "Update", null);
            foreach (Routine r in due.Where(r => routines.Contains(r)))
            {
                r.wait -= Time.deltaTime;
                if (r.wait <= 1e-4f && !Step(r))
                    routines.Remove(r);
            }
            inFrame = false;
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                Application.LoadLevel(level);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return components.ToList().OfType<MonoBehaviour>().Where(m => m.gameObject.activeInHierarchy);
        }

        internal static void Start(MonoBehaviour owner, IEnumerator body, string invoke)
        {
            Routine routine = new Routine { owner = owner, body = body, invoke = invoke };
            if (Step(routine))
                routines.Add(routine);
        }

        static bool Step(Routine routine)
        {
            if (!routine.body.MoveNext())
                return false;
            routine.wait = routine.body.Current is WaitForSeconds w ? w.seconds : 0;
            return true;
        }

        /// <summary>Calls a method by name, public or private, with the argument when it takes one.</summary>
        internal static void Call(object target, string methodName, object arg)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName);
            method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
        }
    }
}
