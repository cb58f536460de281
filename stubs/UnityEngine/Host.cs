// Stand-in for the Unity player loop, driven by the program that hosts the game: the build list,
// the scene builder, and one call per frame that runs Start, Update, animators and coroutines,
// then finishes a pending scene load and clears the frame's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Scene names by build index.</summary>
        public static string[] scenes = new string[0];
        /// <summary>Creates the objects of a scene as it loads.</summary>
        public static Action<Scene> buildScene = delegate { };

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        private static int frameCount;

        /// <summary>
        /// Only Start and Update are sent to scripts; unlike Unity, no LateUpdate, FixedUpdate or
        /// OnGUI ever runs.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => !s.started).ToList())
            {
                if (!Runs(script)) continue;
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => s.started).ToList())
                if (Runs(script)) Call(script, "Update");
            foreach (Animator animator in Live<Animator>().ToList())
                if (Runs(animator)) animator.Advance(deltaTime);
            foreach (Coroutine routine in routines.ToList())
            {
                if (!routines.Contains(routine) || routine.startFrame == frameCount || Time.time < routine.resumeAt) continue;
                // A disabled owner script drops its routines here, while Unity keeps running a
                // coroutine whose script is merely disabled.
                if (!Runs(routine.owner)) { routines.Remove(routine); continue; }
                Step(routine);
            }
            SceneManager.FinishLoad();
            Input.EndFrame();
        }

        /// <summary>Destroys every object, kept ones too, and forgets the loaded scene: a fresh engine.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) Object.Destroy(go);
            routines.Clear();
            Time.time = 0;
            SceneManager.Unload();
            Input.EndFrame();
        }

        internal static IEnumerable<T> Live<T>()
        {
            return objects.ToList().SelectMany(o => o.components.OfType<T>());
        }

        private static bool Runs(Behaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Added(Component component)
        {
            MonoBehaviour script = component as MonoBehaviour;
            if (script != null && component.gameObject.activeInHierarchy) Wake(script);
        }

        private static void Wake(MonoBehaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            if (script.enabled && !script.destroyed) Call(script, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            foreach (MonoBehaviour script in go.GetComponentsInChildren<MonoBehaviour>())
            {
                if (nowActive) Wake(script);
                else if (script.enabled) Call(script, "OnDisable");
            }
        }

        internal static void Call(MonoBehaviour script, string message)
        {
            for (Type t = script.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method == null) continue;
                try
                {
                    method.Invoke(script, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException);
                }
                return;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { routine = routine, owner = owner, startFrame = frameCount };
            routines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutine(Coroutine c)
        {
            routines.Remove(c);
        }

        private static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(c);
                return;
            }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            // Any other yielded value, a nested routine or coroutine included, just resumes next
            // frame, while Unity waits for a yielded coroutine to finish.
            c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed values, where Unity reports the size of the real window or screen.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }
}
