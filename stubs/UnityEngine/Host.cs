// Stand-in for the Unity engine: the host's player loop, which is no Unity API. It starts an empty
// scene and steps frames; the start (example/) and the tests drive the game with it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Host
    {
        public const float frameTime = 0.02f;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public string method;
            public float resumeAt;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();
        internal static List<Routine> invokes = new List<Routine>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static float time;

        /** Forgets every object of the last scene; PlayerPrefs stay. */
        public static void NewScene()
        {
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            time = 0;
            Physics2D.touching.Clear();
            Advertisement.Reset();
        }

        /** One frame: a shown video ends, pending Starts, FixedUpdate, physics, Update, due coroutines and Invokes, destroys. */
        public static void Step()
        {
            time += frameTime;
            Advertisement.End();
            List<MonoBehaviour> behaviours = objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            Call(behaviours, "FixedUpdate");
            Physics2D.Simulate(frameTime);
            Call(behaviours, "Update");
            foreach (Routine routine in routines.Where(r => r.resumeAt <= time + 0.001f).ToList())
            {
                if (routines.Contains(routine))
                    Resume(routine);
            }
            foreach (Routine invoke in invokes.Where(r => r.resumeAt <= time + 0.001f).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.owner)
                    invoke.owner.Send(invoke.method);
            }
            foreach (Object obj in destroyQueue)
            {
                // Children of a destroyed object stay under it, inactive for good.
                if (obj is GameObject gameObject)
                {
                    gameObject.SetActive(false);
                    objects.Remove(gameObject);
                    gameObject.components.ForEach(c => c.destroyed = true);
                }
                obj.destroyed = true;
            }
            destroyQueue.Clear();
        }

        static void Call(List<MonoBehaviour> behaviours, string method)
        {
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
                    behaviour.Send(method);
            }
        }

        /** Runs a number of seconds of frames. */
        public static void Run(float seconds)
        {
            for (int i = 0; i < Mathf.RoundToInt(seconds / frameTime); i++)
                Step();
        }

        internal static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = time + (wait != null ? wait.seconds : frameTime);
        }
    }
}
