// Stand-in for the Unity engine (namespace UnityEngine): only the members the game's scripts call,
// plus the engine's own part in running a scene (Engine.Frame). No physics, rendering or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// This Object has no == overload, so a destroyed object still differs from null. In Unity, a
    /// destroyed Object compares equal to null.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public static void Destroy(Object obj)
        {
            if (obj == null)
                return;
            // Takes effect at once, mid-frame. Unity destroys the object only after the current
            // Update loop.
            obj.destroyed = true;
            Engine.objects.Remove(obj as GameObject);
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component ? ((Component)target).gameObject : (GameObject)target;
            go.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        internal bool active = true, kept;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            // Only sets the flag. Unity would also send OnEnable or OnDisable.
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Awake waits for the next Engine.Frame, while Unity runs Awake inside AddComponent
            // when the object is active.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
                if (component is T && !component.destroyed)
                    return (T)component;
            return null;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.objects)
                if (go.name == name && go.active)
                    return go;
            return null;
        }

        /// <summary>Calls the named method, with one argument, on every behaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A component without the method is skipped silently. Unity's default SendMessage logs
            // an error when nothing receives the message.
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName, Engine.flags);
                if (method != null)
                    method.Invoke(component, new object[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine at once up to its first yield; Engine.Frame resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing, where Unity returns the Coroutine object.
            Engine.Resume(new Engine.Routine { owner = this, body = routine });
        }

        public void StopAllCoroutines()
        {
            Engine.routines.RemoveAll(routine => routine.owner == this);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        public void LookAt(Transform target)
        {
            LookAt(target.position);
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }

        /// <summary>Turns by the given degrees about the object's own axes.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = Quaternion.Multiply(rotation, Quaternion.Euler(xAngle, yAngle, zAngle));
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        /// <summary>Moves current toward target by at most maxDistanceDelta, landing exactly on it.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta)
                return target;
            Vector3 step = target - current;
            float part = maxDistanceDelta / distance;
            return new Vector3(current.x + step.x * part, current.y + step.y * part, current.z + step.z * part);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static bool operator ==(Vector3 a, Vector3 b)
        {
            // Exact comparison, unlike Unity, whose == treats nearly equal vectors as equal. The
            // tests' position checks rely on MoveTowards landing exactly on its target.
            return a.x == b.x && a.y == b.y && a.z == b.z;
        }

        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Vector3 && this == (Vector3)other;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(x, y, z);
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        /// <summary>The rotation that looks along forward with the world's up above.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            if (forward == new Vector3(0, 0, 0))
                return new Quaternion(0, 0, 0, 1);
            double yaw = Math.Atan2(forward.x, forward.z);
            double pitch = Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z));
            return Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
        }

        /// <summary>Spherical interpolation from a to b, t clamped to 0..1.</summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            double wa = 1 - t, wb = t;
            if (dot < 0.9995)
            {
                double angle = Math.Acos(dot);
                wa = Math.Sin((1 - t) * angle) / Math.Sin(angle);
                wb = Math.Sin(t * angle) / Math.Sin(angle);
            }
            Quaternion q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
            float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }

        /// <summary>Turns about z, then x, then y, in degrees.</summary>
        internal static Quaternion Euler(float x, float y, float z)
        {
            return Multiply(Multiply(Axis(0, 1, 0, y), Axis(1, 0, 0, x)), Axis(0, 0, 1, z));
        }

        static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            float half = (float)(degrees * Math.PI / 360), s = (float)Math.Sin(half);
            return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
        }

        internal static Quaternion Multiply(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Writable here, while Unity's Time.deltaTime is read-only. Engine.Frame sets it to the
        /// frame length times timeScale.
        /// </summary>
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only and emptied by Engine.Reset. Unity's PlayerPrefs persist between
        /// runs.
        /// </summary>
        internal static Dictionary<string, int> saved = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return saved.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            saved[key] = value;
        }
    }

    public static class Debug
    {
        /// <summary>The engine's log, kept apart from what the program prints.</summary>
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        /// <summary>
        /// Empty, so nothing plays. Unity would start the source's clip.
        /// </summary>
        public void Play()
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The engine's part in running a scene: every frame it wakes, starts and updates the behaviours
    /// of live, active objects, then resumes the coroutines whose wait has passed in scaled time.
    /// </summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double due;
        }

        internal const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        static double clock;

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours())
                if (Live(b) && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            foreach (MonoBehaviour b in Behaviours())
                if (Live(b) && b.enabled && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in Behaviours())
                if (Live(b) && b.enabled && b.started)
                    Call(b, "Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (!Live(routine.owner))
                    routines.Remove(routine);
                else if (clock >= routine.due)
                {
                    routines.Remove(routine);
                    Resume(routine);
                }
            }
        }

        /// <summary>A fresh start: no objects, no saved prefs, the clock and the listener reset.</summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            PlayerPrefs.saved.Clear();
            clock = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            AudioListener.pause = false;
            SceneManagement.SceneManager.active = new SceneManagement.Scene();
        }

        internal static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
                return;
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.due = clock + (wait == null ? 0 : wait.seconds);
            routines.Add(routine);
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
                foreach (Component component in go.components)
                    if (component is MonoBehaviour)
                        found.Add((MonoBehaviour)component);
            return found;
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && !b.gameObject.destroyed && b.gameObject.active;
        }

        static void Call(MonoBehaviour b, string message)
        {
            MethodInfo method = b.GetType().GetMethod(message, flags, null, Type.EmptyTypes, null);
            if (method != null)
                method.Invoke(b, null);
        }
    }
}
