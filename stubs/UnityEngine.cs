// A stand-in for the Unity engine, not Unity: only the members that src/, Scenes.cs and the player call.
// Engine holds the scene's objects and the frame loop that the player drives in steps of game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances game time by exactly 20 ms, whereas Unity's frame time varies.
        /// </summary>
        public const int stepMs = 20;
        public static Dictionary<string, Action> buildList = new Dictionary<string, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static string sceneToLoad;

        // The components of every object active in the hierarchy, in the order the objects were made.
        internal static IEnumerable<T> Shown<T>()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();
        }

        // One frame: a pending scene load, Awake and Start where due, Update on every active behaviour, then the coroutines.
        public static void Frame()
        {
            Time.frameCount++;
            Time.ms += stepMs;
            if (sceneToLoad != null)
            {
                SceneManager.Load(sceneToLoad);
                sceneToLoad = null;
            }
            List<MonoBehaviour> live = Shown<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.Awaken();
                b.started = true;
                b.Call("Start");
            }
            foreach (MonoBehaviour b in live.Where(b => b != null && b.gameObject.activeInHierarchy))
            {
                b.Call("Update");
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.done && c.owner != null && c.frame < Time.frameCount && Time.ms >= c.resumeAt)
                {
                    c.Step();
                }
            }
            coroutines.RemoveAll(c => c.done || c.owner == null);
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        internal virtual bool Gone { get { return destroyed; } }

        // Like Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.Gone, bNull = (object)b == null || b.Gone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Destruction here is immediate and does not reach child objects; Unity destroys the
        /// object together with its children after the current update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                Engine.objects.Remove(go);
                foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>())
                {
                    b.Call("OnDestroy");
                }
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Shown<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour b)
            {
                b.Awaken();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here. Awake and Start of components made while inactive wait
            // for the next Frame, and OnEnable and OnDisable are never called; Unity runs Awake at
            // once on activation and calls both.
            activeSelf = value;
        }

        /// <summary>
        /// Only exact names match here, while Unity's Find also takes a path with slashes.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        internal override bool Gone { get { return destroyed || gameObject.destroyed; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Transform parent;

        public void SetParent(Transform parent)
        {
            this.parent = parent;
        }
    }

    public class MonoBehaviour : Component
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        bool awake;
        internal bool started;

        internal object Call(string method)
        {
            MethodInfo m = GetType().GetMethod(method, Any);
            return m == null ? null : m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal void Awaken()
        {
            if (!awake)
            {
                awake = true;
                Call("Awake");
            }
        }

        // Runs the coroutine at once up to its first yield.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = this };
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Call(methodName));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.coroutines.Where(c => c.routine == routine).ToList().ForEach(StopCoroutine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            routine.done = true;
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        internal int frame;
        internal long resumeAt;

        // yield return null or 0 waits for the next frame, WaitForSeconds for that much game time.
        internal void Step()
        {
            frame = Time.frameCount;
            done = !routine.MoveNext();
            WaitForSeconds wait = done ? null : routine.Current as WaitForSeconds;
            resumeAt = wait == null ? 0 : Time.ms + (long)Math.Round(wait.seconds * 1000);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        internal static long ms;
        public static int frameCount;

        /// <summary>
        /// Always 0.02 s, unlike Unity, which measures the last frame.
        /// </summary>
        public static float deltaTime { get { return Engine.stepMs / 1000f; } }

        /// <summary>
        /// Counts stepped game time, not wall-clock time as in Unity, so the ad stub's one-second
        /// delay is 50 frames.
        /// </summary>
        public static float realtimeSinceStartup { get { return ms / 1000f; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            // Prints the address, unlike Unity, which opens it.
            Console.WriteLine("Opening " + url);
        }
    }

    public enum KeyCode
    {
        Return = 13
    }

    // There is no keyboard.
    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return false;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class AnimationCurve
    {
        float timeStart, valueStart, timeEnd, valueEnd;

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve { timeStart = timeStart, valueStart = valueStart, timeEnd = timeEnd, valueEnd = valueEnd };
        }

        // Clamped to the ends outside the curve's time.
        public float Evaluate(float time)
        {
            return valueStart + (valueEnd - valueStart) * Math.Clamp((time - timeStart) / (timeEnd - timeStart), 0f, 1f);
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    // Saved in a file, so progress survives a restart; the PLAYERPREFS variable or a test names another.
    public static class PlayerPrefs
    {
        public static string file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
        static Dictionary<string, int> keys;

        static Dictionary<string, int> Keys
        {
            get
            {
                if (keys == null)
                {
                    keys = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                }
                return keys;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Keys.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Keys[key] = value;
            File.WriteAllLines(file, keys.Select(k => k.Key + "=" + k.Value));
        }

        public static void DeleteAll()
        {
            Keys.Clear();
            File.Delete(file);
        }
    }

    // Assets are the PNGs under src/Resources, copied beside the program.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = Path.GetFileName(path) } : null;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene()
        {
            return active;
        }

        // The scene loads at the start of the next frame.
        public static void LoadScene(string sceneName)
        {
            if (!Engine.buildList.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' is not in the build list.");
                return;
            }
            Engine.sceneToLoad = sceneName;
        }

        // Destroys all that DontDestroyOnLoad did not keep, then builds the scene from the build list.
        internal static void Load(string sceneName)
        {
            // Only objects marked by DontDestroyOnLoad survive; Unity also keeps their children.
            foreach (GameObject go in Engine.objects.Where(g => !g.kept).ToList())
            {
                Object.Destroy(go);
            }
            active = new Scene { name = sceneName };
            Engine.buildList[sceneName]();
        }
    }
}

namespace UnityEngine.Assertions.Comparers
{
    // GameManager imports this namespace and uses none of it.
    public class FloatComparer
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call)
        {
            calls += call;
        }

        public void Invoke()
        {
            calls?.Invoke();
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        /// <summary>
        /// There is always an instance here, whereas in Unity current is null unless an EventSystem
        /// exists.
        /// </summary>
        public static EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class InputField : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}
