// Stand-in for the Unity engine's host side, which no script calls: it plays frames in Unity's
// order, loads scenes, clears everything for a fresh start and sets fields as a scene load does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double at;
            public int frame;
            public bool endOfFrame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string scene = "";
        static readonly List<Routine> routines = new List<Routine>();
        static double time;
        static int frame;
        static bool inFrame;

        // Plays frames of a fixed 1/60 s (times timeScale) for the given time.
        public static void Play(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
            {
                Time.deltaTime = Time.timeScale / 60f;
                time += Time.deltaTime;
                frame++;
                inFrame = true;
                foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
                {
                    b.started = true;
                    Call(b, "Start");
                }
                foreach (MonoBehaviour b in Behaviours()) Call(b, "Update");
                Resume(false);
                foreach (MonoBehaviour b in Behaviours()) Call(b, "LateUpdate");
                Resume(true);
                inFrame = false;
            }
        }

        // A fresh start: no objects, no PlayerPrefs, no server rows, no active scene, timeScale 1.
        public static void Clear()
        {
            foreach (GameObject o in objects.ToList()) Destroy(o);
            routines.Clear();
            PlayerPrefs.DeleteAll();
            NCMB.NCMBObject.server.Clear();
            scene = "";
            Time.timeScale = 1f;
            time = 0;
            frame = 0;
        }

        // Sets a field, [SerializeField] private ones included, as loading a scene does.
        public static void Set(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, Members);
                if (f != null)
                {
                    f.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        // The physics reports that another collider touched this object's trigger.
        public static void Touch(GameObject target, Collider2D other) =>
            Send(target, "OnTriggerEnter2D", other);

        internal static void LoadScene(string sceneName)
        {
            // Objects are destroyed at once here, while Unity's LoadScene finishes loading on the
            // next frame.
            foreach (GameObject o in objects.ToList().Where(o => !Kept(o))) Destroy(o);
            scene = sceneName;
        }

        static bool Kept(GameObject o) => o.kept || (o.transform.parent != null && Kept(o.transform.parent.gameObject));

        /// <summary>
        /// Destroy takes effect at once and calls neither OnDestroy nor OnDisable, while Unity
        /// delays destruction to the end of the frame and calls both.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj is GameObject o)
            {
                foreach (Transform child in o.transform.children.ToList()) Destroy(child.gameObject);
                foreach (Component c in o.components) c.destroyed = true;
                objects.Remove(o);
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        internal static void Wake(GameObject o)
        {
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (Transform child in o.transform.children.ToList())
            {
                if (child.gameObject.activeSelf) Wake(child.gameObject);
            }
        }

        // Calls the method of that name on every behaviour of the object; a missing one is skipped.
        internal static void Send(GameObject o, string methodName, object value)
        {
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = Method(b.GetType(), methodName);
                if (m != null) Invoke(b, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();

        static bool Live(MonoBehaviour b) => b != null && b.gameObject.activeInHierarchy;

        // Coroutines stop with their behaviour, as in Unity.
        static void Resume(bool endOfFrame)
        {
            foreach (Routine r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                if (!Live(r.owner)) routines.Remove(r);
                else if (r.endOfFrame == endOfFrame && frame >= r.frame && time + 1e-6 >= r.at) Step(r);
            }
        }

        static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.steps.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.endOfFrame = r.steps.Current is WaitForEndOfFrame;
            // Only WaitForEndOfFrame and WaitForSeconds are understood. A yielded Coroutine or
            // IEnumerator waits just one frame here, while Unity waits until it finishes.
            r.frame = r.endOfFrame && inFrame ? frame : frame + 1;
            r.at = r.steps.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        static void Call(MonoBehaviour b, string methodName)
        {
            MethodInfo m = Method(b.GetType(), methodName);
            if (m != null && Live(b)) Invoke(b, m, null);
        }

        // An exception thrown by a script is written to the log and the frame goes on.
        static void Invoke(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        static MethodInfo Method(Type t, string methodName)
        {
            for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(methodName, Members);
                if (m != null) return m;
            }
            return null;
        }
    }
}
