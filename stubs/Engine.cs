// Stand-in for the game engine's player loop: the current scene's objects, frames, coroutines in
// scaled time and scene loading. The example drives it; the scripts never call it directly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public int frame;
            public bool dead;
            public string name;
        }

        internal const BindingFlags AnyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static List<GameObject> objects = new List<GameObject>();
        public static string sceneName;
        /// <summary>Makes the objects of the named scene; set by the example.</summary>
        public static Action<string> buildScene;
        public static bool quit;
        internal static string pendingScene;
        static List<Routine> routines = new List<Routine>();
        static double scaledTime;
        static int frameCount;

        /// <summary>Replaces the current scene with the named one at once.</summary>
        public static void Load(string name)
        {
            foreach (GameObject go in objects)
                go.destroyed = true;
            objects = new List<GameObject>();
            routines = new List<Routine>();
            sceneName = name;
            buildScene(name);
            Console.WriteLine("scene " + name);
        }

        /// <summary>One frame: Start, Update, coroutines, then a scene asked for by LoadScene.</summary>
        public static void Frame(float realSeconds)
        {
            frameCount++;
            Time.deltaTime = realSeconds * Time.timeScale;
            scaledTime += Time.deltaTime;
            List<MonoBehaviour> fresh;
            while ((fresh = Scripts().Where(s => !s.started).ToList()).Count > 0)
                foreach (MonoBehaviour s in fresh)
                {
                    s.started = true;
                    Invoke(s, "Start");
                }
            foreach (MonoBehaviour s in Scripts().ToList())
                if (s.gameObject.activeInHierarchy && s.enabled)
                    Invoke(s, "Update");
            // Frame times are floats: a wait is over within a small rounding of its end.
            foreach (Routine r in routines.ToList())
                if (!r.dead && r.frame < frameCount && scaledTime >= r.until - 1e-5)
                {
                    routines.Remove(r);
                    Step(r);
                }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        static IEnumerable<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>())
                .Where(s => s.enabled);
        }

        static void Invoke(MonoBehaviour script, string name)
        {
            MethodInfo m = script.GetType().GetMethod(name, AnyMethod, Type.EmptyTypes);
            if (m != null)
                Call(script, m, null);
        }

        /// <summary>A script's exception goes to the log, as in a player, and the frame goes on.</summary>
        internal static void Call(object target, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }

        /// <summary>Runs a coroutine up to its next yield and keeps it until that wait is over.</summary>
        internal static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return;
            }
            if (!more || !r.owner.gameObject.activeInHierarchy)
                return;
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.until = scaledTime + (wait == null ? 0 : wait.seconds);
            r.frame = frameCount;
            routines.Add(r);
        }

        internal static void StopRoutines(GameObject go)
        {
            StopRoutines(r => r.owner.gameObject == go);
        }

        internal static void StopRoutines(Func<Routine, bool> which)
        {
            foreach (Routine r in routines.Where(which))
                r.dead = true;
            routines.RemoveAll(r => r.dead);
        }
    }
}
