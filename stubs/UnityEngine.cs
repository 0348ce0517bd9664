// Stand-in for the game engine (UnityEngine): a plain replacement with only the members that the
// scripts in src/ and the example call. No renderer, physics or device: objects are blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject is destroyed, and at once: it leaves the scene and its coroutines stop
        /// during this call. Unity also accepts components and delays destruction to the end of the
        /// frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go == null || go.destroyed)
                return;
            go.destroyed = true;
            Engine.objects.Remove(go);
            Engine.StopRoutines(go);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public List<Component> components = new List<Component>();
        bool active = true;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        /// <summary>
        /// With no parents here, this is the object's own flag plus not being destroyed. Unity also
        /// checks every parent.
        /// </summary>
        public bool activeInHierarchy { get { return active && !destroyed; } }
        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return GetComponent<Transform>(); } }

        public void SetActive(bool value)
        {
            active = value;
            if (!value)
                Engine.StopRoutines(this);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
        }

        /// <summary>Calls the method of that name, private ones included, on each script.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // An object with no receiving method is passed over silently, whereas Unity's default
            // logs an error for that.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = script.GetType().GetMethod(methodName, Engine.AnyMethod);
                if (m != null)
                    Engine.Call(script, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                bool was = on;
                on = value;
                if (value && !was)
                    OnEnabled();
            }
        }

        protected virtual void OnEnabled()
        {
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>
        /// Returns nothing, where Unity returns a Coroutine. On an inactive object the routine is
        /// dropped without the error Unity logs.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            StartCoroutine(routine, null);
        }

        public void StartCoroutine(string methodName)
        {
            MethodInfo m = GetType().GetMethod(methodName, Engine.AnyMethod);
            StartCoroutine((IEnumerator)m.Invoke(this, null), methodName);
        }

        internal void StartCoroutine(IEnumerator routine, string name)
        {
            if (gameObject.activeInHierarchy)
                Engine.Step(new Engine.Routine { owner = this, body = routine, name = name });
        }

        /// <summary>Stops this script's coroutines that were started by that method name.</summary>
        public void StopCoroutine(string methodName)
        {
            Engine.StopRoutines(r => r.owner == this && r.name == methodName);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);

        /// <summary>
        /// Having no parents, local and world rotation are the same value.
        /// </summary>
        public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

        /// <summary>Turns +z toward the target, keeping world up.</summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
            if (flat == 0 && d.y == 0)
                return;
            rotation = Quaternion.Euler((float)(Math.Atan2(-d.y, flat) * 180 / Math.PI),
                (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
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

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString()
        {
            return string.Format("({0}, {1}, {2})", Math.Round(x, 2) + 0.0, Math.Round(y, 2) + 0.0, Math.Round(z, 2) + 0.0);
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

        static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
        N.Quaternion ToNumerics() { return new N.Quaternion(x, y, z, w); }

        /// <summary>Degrees; turns about z, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            const float rad = (float)(Math.PI / 180);
            return From(N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return From(N.Quaternion.Slerp(a.ToNumerics(), b.ToNumerics(), Math.Clamp(t, 0f, 1f)));
        }

        /// <summary>The angles that Euler takes, each from -180 to 180.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                const double deg = 180 / Math.PI;
                double ax = Math.Asin(Math.Clamp(-2 * (y * z - w * x), -1, 1));
                double ay = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                double az = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3((float)(ax * deg), (float)(ay * deg), (float)(az * deg));
            }
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
        public static Color cyan { get { return new Color(0, 1, 1); } }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    /// <summary>Whole numbers kept as key=value lines in PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        const string File = "PlayerPrefs.txt";

        static Dictionary<string, int> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, int>();
                if (System.IO.File.Exists(File))
                    foreach (string line in System.IO.File.ReadAllLines(File))
                    {
                        int eq = line.LastIndexOf('=');
                        if (eq > 0)
                            values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                    }
            }
            return values;
        }

        public static int GetInt(string key)
        {
            int value;
            return Values().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            // Each SetInt rewrites the whole file at once, where Unity writes on Save or on quit.
            // Only whole numbers are kept.
            Values()[key] = value;
            System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "=" + p.Value));
        }

        /// <summary>The saved values, for the example's show.</summary>
        public static IEnumerable<KeyValuePair<string, int>> All() { return Values(); }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string identifier = "com.example.city.road.2019";

        public static void Quit()
        {
            // Only sets the flag that ends Program's loop, whereas Unity's Quit closes the player.
            Console.WriteLine("quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("url " + url);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>Plays nothing: enabling it with a clip prints that the clip sounds.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        protected override void OnEnabled()
        {
            if (clip != null)
                Console.WriteLine("sound " + clip.name);
        }
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }
    }

    public class Animation : Behaviour
    {
    }

    /// <summary>
    /// Empty, with none of Unity's members such as Range.
    /// </summary>
    public static class Random
    {
    }

    /// <summary>
    /// Only holds the flag, since no physics acts on it.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
