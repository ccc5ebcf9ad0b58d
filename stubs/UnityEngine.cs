// Stand-in for the Unity engine (UnityEngine): objects, components, behaviours and the few engine
// services that the game's scripts call. No rendering, no physics, no sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
#pragma warning restore CS0660, CS0661
    {
        public string name { get; set; }
        internal bool destroyed;

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        /// <summary>
        /// Any object is marked kept here, a child too, while Unity's DontDestroyOnLoad works only
        /// on root GameObjects.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public string tag { get; set; } = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        internal bool activeInHierarchy =>
            active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            // Only Awake is run on activation. OnEnable and OnDisable are never called, unlike in
            // Unity.
            if (activeInHierarchy) Engine.Wake(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        // The host's side: Awake runs at once on an active object, else when it is first activated.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform replaced)
            {
                components.Remove(transform);
                transform = replaced;
            }
            components.Add(component);
            if (activeInHierarchy) Engine.Wake(this);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(string type) => gameObject.GetComponent(type);

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            // Inactive children are searched too, while Unity's GetComponentInChildren skips
            // inactive objects unless includeInactive is true.
            foreach (Transform child in transform.children)
            {
                if (found != null) break;
                found = child.GetComponentInChildren<T>();
            }
            return found;
        }

        // A missing method is silent, as with DontRequireReceiver, the only option the scripts pass.
        public void SendMessage(string methodName, object value, SendMessageOptions options) =>
            Engine.Send(gameObject, methodName, value);
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>
        /// A coroutine starts even on an inactive object here, while Unity logs an error and does
        /// not start it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        // No parent offsets: position and localPosition are one value.
        public Vector3 position { get; set; }
        public Vector3 localPosition { get => position; set => position = value; }
        public Quaternion rotation { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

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

        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
    }

    public class RectTransform : Transform { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion { }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    // Held in memory for the process; DeleteAll gives a fresh start.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static string persistentDataPath => Path.Combine(Path.GetTempPath(), "Assembly-CSharp");

        /// <summary>
        /// Quit only logs, so the program goes on running, while Unity's Quit ends a built player.
        /// </summary>
        public static void Quit() => Debug.Log("Application.Quit");
        public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);
    }

    public static class ScreenCapture
    {
        // No renderer: the screenshot is a blank placeholder file.
        public static void CaptureScreenshot(string filename)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            // The file is written at once, while Unity writes it after the frame has been
            // rendered.
            File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), new byte[0]);
        }
    }

    public static class Resources
    {
        // Finds <path>.controller in the Resources folder beside the program, else null.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".controller");
            return File.Exists(file) ? new RuntimeAnimatorController { name = Path.GetFileName(path) } : null;
        }
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    // No clips: it remembers what it was asked to play.
    public class Animation : Component
    {
        string clip;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying never turns false again because no clip ends here, while Unity's turns false
        /// when the clip finishes.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Play(string animation) { isPlaying = true; clip = animation; }
        public bool IsPlaying(string name) => isPlaying && clip == name;
    }

    public class Camera : Component
    {
        public static Camera main => Engine.objects
            .Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // A plain orthographic mapping: 100 pixels a unit, the camera at the centre of 1080 x 1920.
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * 100 + 540, (p.y - c.y) * 100 + 960, p.z - c.z);
        }
    }

    public class Collider2D : Component { }

    public enum SendMessageOptions { DontRequireReceiver }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class Coroutine { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.UI
{
    // Slider and Scrollbar values are clamped to 0..1, as Unity's are.
    public class Slider : Component
    {
        float current;
        public float value { get => current; set => current = Math.Clamp(value, 0f, 1f); }
    }

    public class Scrollbar : Component
    {
        float current;
        public float value { get => current; set => current = Math.Clamp(value, 0f, 1f); }
    }

    public class Text : Component
    {
        public string text { get; set; }
        public Color color { get; set; }
    }

    public class Image : Component
    {
        public Color color { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    // Scenes are engine assets: loading one destroys what is not kept and renames the active scene.
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };
    }
}
