// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, with no
// physics, rendering, sound output or editor. Host plays Unity's own part (scenes, frames,
// contacts, keys) for the example and the tests.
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

        // As in Unity, only root objects are kept.
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

        public static Object FindObjectOfType(Type type) =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy && !Host.building)
            {
                Host.Toggle(this, value);
            }
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// A name containing '/' is compared whole here, unlike Unity, which reads it as a path
        /// through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => all.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        /// <summary>
        /// A tag that no object carries gives null here, unlike Unity, which throws when the tag is
        /// not defined in the project.
        /// </summary>
        public static GameObject FindWithTag(string tag) => all.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// A plain field with no link to the parent, unlike Unity, where position is in world space
        /// and moves with the parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 forward => new Vector3(2 * (rotation.x * rotation.z + rotation.w * rotation.y),
            2 * (rotation.y * rotation.z - rotation.w * rotation.x), 1 - 2 * (rotation.x * rotation.x + rotation.y * rotation.y));
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        internal readonly List<Routine> routines = new List<Routine>();

        public void StartCoroutine(IEnumerator routine)
        {
            var entry = new Routine { body = routine };
            routines.Add(entry);
            Host.Step(this, entry);
        }

        public void StopCoroutine(IEnumerator routine) => routines.RemoveAll(r => r.body == routine);

        // Unity stops by name only what StartCoroutine(string) started, which these scripts never use.
        public void StopCoroutine(string methodName) { }

        public void StopAllCoroutines() => routines.Clear();

        /// <summary>
        /// Runs as a coroutine here, so StopAllCoroutines cancels it, unlike Unity, where only
        /// CancelInvoke stops a pending Invoke.
        /// </summary>
        public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Send(methodName);
        }

        public static void print(object message) => Debug.Log(message);

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            Send("OnEnable");
        }

        // Unity logs what a script throws and goes on.
        internal void Send(string message, params object[] args)
        {
            try
            {
                GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }

    class Routine
    {
        public IEnumerator body;
        public double at;
        public int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class HideInInspector : Attribute { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
        public static Color green => new Color(0, 1, 0);
        public static Color yellow => new Color(1, 1, 0);
        public static Color red => new Color(1, 0, 0);
    }

    public class Material
    {
        public Color color;
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // A body of unit mass: an impulse adds itself to the velocity.
        public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force;
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            if (AudioListener.volume > 0)
            {
                Console.WriteLine("Sound: " + clip.name);
            }
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int number ? number : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var value) && value is string text ? text : "";
        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName => Host.scenes[loadedLevel].name;

        public static void LoadLevel(string name)
        {
            int index = Host.scenes.FindIndex(s => s.name == name);
            if (index < 0)
            {
                Console.Error.WriteLine("Scene '" + name + "' couldn't be loaded: it is not in the build");
                return;
            }
            Host.pending = index;
        }

        public static void LoadLevel(int index) => Host.pending = index;
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Host.quit = true;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static KeyCode? held;
        /// <summary>
        /// A key reads as held only during the one frame that Host.Key runs, since Frame clears it
        /// afterwards. In Unity, GetKey stays true for every frame the key is down.
        /// </summary>
        public static bool GetKey(KeyCode key) => held == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>
    /// Unity's own part, which has no Unity member: scenes in build order, frames, trigger contacts,
    /// collisions and keys.
    /// </summary>
    public static class Host
    {
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<(GameObject trigger, GameObject other)> contacts = new List<(GameObject, GameObject)>();
        internal static int? pending;
        internal static bool building;
        static double time;
        static int frame;
        public static bool quit;

        public static IDictionary<string, object> Prefs => PlayerPrefs.values;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void Reset()
        {
            GameObject.all.Clear();
            scenes.Clear();
            contacts.Clear();
            PlayerPrefs.values.Clear();
            (pending, time, frame, quit) = (null, 0, 0, false);
            (Time.timeScale, AudioListener.volume, Screen.sleepTimeout, Application.loadedLevel) = (1, 1, 0, 0);
        }

        /// <summary>One frame: Start where due, trigger stays, Update, then coroutines and Invoke on
        /// scaled time; a scene asked for loads after the frame.</summary>
        public static void Frame(float seconds = 0.02f)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                script.Send("Start");
            }
            if (Time.timeScale > 0)
            {
                contacts.ToList().ForEach(c => Touch(c.trigger, c.other, "OnTriggerStay"));
            }
            foreach (var script in Scripts().Where(s => s.started))
            {
                if (script.gameObject.activeInHierarchy)
                {
                    script.Send("Update");
                }
            }
            foreach (var script in Scripts())
            {
                foreach (var routine in script.routines.ToList())
                {
                    if (script.routines.Contains(routine) && script.gameObject.activeInHierarchy && routine.frame < frame && time >= routine.at - 1e-6)
                    {
                        Step(script, routine);
                    }
                }
            }
            Input.held = null;
            if (pending is int next)
            {
                pending = null;
                Load(next);
            }
        }

        public static void Key(KeyCode key)
        {
            Input.held = key;
            Frame();
        }

        public static void Enter(GameObject trigger, GameObject other)
        {
            contacts.Add((trigger, other));
            Touch(trigger, other, "OnTriggerEnter");
        }

        public static void Leave(GameObject trigger, GameObject other)
        {
            contacts.Remove((trigger, other));
            Touch(trigger, other, "OnTriggerExit");
        }

        public static void Hit(GameObject one, GameObject other)
        {
            // Collisions happen only through Hit, since no physics produces them, and the
            // Collision carries nothing but the other object.
            Send(one, "OnCollisionEnter", new Collision { gameObject = other });
            Send(other, "OnCollisionEnter", new Collision { gameObject = one });
        }

        static void Touch(GameObject trigger, GameObject other, string message)
        {
            // An object with no Collider gets one added so the message has an argument. In Unity,
            // an object without a collider takes part in no trigger contact.
            Send(trigger, message, other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
            Send(other, message, trigger.GetComponent<Collider>() ?? trigger.AddComponent<Collider>());
        }

        static void Send(GameObject target, string message, object argument) =>
            target.components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Send(message, argument));

        static List<MonoBehaviour> Scripts() =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        internal static void Step(MonoBehaviour script, Routine routine)
        {
            routine.frame = frame;
            try
            {
                if (routine.body.MoveNext())
                {
                    routine.at = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
                    return;
                }
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
            script.routines.Remove(routine);
        }

        internal static void Toggle(GameObject target, bool on)
        {
            foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
            {
                if (on)
                {
                    script.Wake();
                }
                else if (script.awoken)
                {
                    script.routines.Clear();
                    script.Send("OnDisable");
                }
            }
            foreach (var child in target.transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                {
                    Toggle(child.gameObject, on);
                }
            }
        }

        static void Load(int index)
        {
            GameObject.all.RemoveAll(g => !g.kept);
            contacts.Clear();
            Application.loadedLevel = index;
            Console.WriteLine("Scene: " + scenes[index].name);
            int first = GameObject.all.Count;
            building = true;
            scenes[index].build();
            building = false;
            foreach (var target in GameObject.all.Skip(first).Where(g => g.activeInHierarchy).ToList())
            {
                target.components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Wake());
            }
        }
    }
}
