// Stand-in for the Unity player loop (Unity does not run here, and is not rebuilt): it loads a scene
// from the setup that the host registers and runs frames of a fixed step, calling the scripts'
// Awake, Start and Update, the tweens and the coroutines as Unity does around them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each scene's setup creates its objects and fills their fields, as a scene file does.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static string pendingScene;
        public static bool quitRequested;

        /// <summary>
        /// Runs first in each frame, as DOTween's own updater does.
        /// </summary>
        internal static event Action tweenUpdate;

        static readonly List<(MonoBehaviour owner, IEnumerator routine, double resumeAt)> coroutines = new List<(MonoBehaviour, IEnumerator, double)>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static double time;

        /// <summary>
        /// The old scene's objects go; static state stays. Awake runs once every field is filled.
        /// </summary>
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out Action setup))
            {
                throw new ArgumentException("no scene named " + name);
            }
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            coroutines.Clear();
            started.Clear();
            setup();
            foreach (MonoBehaviour script in Scripts())
            {
                Call(script, "Awake");
            }
        }

        /// <summary>
        /// The scripts on active objects, in the order they were made.
        /// </summary>
        public static List<MonoBehaviour> Scripts()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToList();
        }

        static void Call(MonoBehaviour script, string method)
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        internal static void Stop(IEnumerator routine)
        {
            coroutines.RemoveAll(coroutine => coroutine.routine == routine);
        }

        /// <summary>
        /// Runs one frame; returns whether a scene was loaded as it ended.
        /// </summary>
        public static bool Frame()
        {
            time += Time.deltaTime;
            tweenUpdate?.Invoke();
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.gameObject.activeInHierarchy && started.Add(script))
                {
                    Call(script, "Start");
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.gameObject.activeInHierarchy)
                {
                    Call(script, "Update");
                }
            }
            foreach (var coroutine in coroutines.ToList())
            {
                if (!coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(coroutine);
                }
                else if (time >= coroutine.resumeAt && coroutines.Remove(coroutine))
                {
                    Resume(coroutine.owner, coroutine.routine);
                }
            }

            foreach (GameObject gone in destroyQueue)
            {
                objects.Where(o => IsWithin(o, gone)).ToList().ForEach(o => { o.destroyed = true; objects.Remove(o); });
            }
            destroyQueue.Clear();
            Input.mouseDown = false;
            Input.keyDown = null;

            string next = pendingScene;
            pendingScene = null;
            if (next != null)
            {
                LoadScene(next);
            }
            return next != null;
        }

        static bool IsWithin(GameObject o, GameObject ancestor)
        {
            return o == ancestor || (o.transform.parent != null && IsWithin(o.transform.parent.gameObject, ancestor));
        }
    }
}
