// Stand-in for the Unity engine: the host's part, which the example and the tests play. It opens a
// scene, runs frames, and delivers keys, mouse messages and collider contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float Step = 0.02f;

        /// <summary>
        /// A coroutine waiting to go on, or a method invoked every rate seconds.
        /// </summary>
        internal sealed class Timer
        {
            internal MonoBehaviour owner;
            internal double due;
            internal IEnumerator routine;
            internal string invoke;
            internal float rate;
        }

        internal static readonly List<Timer> timers = new List<Timer>();

        /// <summary>
        /// The clips that AudioSource.PlayClipAtPoint has played since the last Open.
        /// </summary>
        public static readonly List<AudioClip> played = new List<AudioClip>();

        /// <summary>
        /// Scaled seconds since the process started.
        /// </summary>
        internal static double clock;

        /// <summary>
        /// Starts play afresh in a scene of the build order: no objects, no key held, timeScale 1.
        /// </summary>
        public static void Open(int buildIndex)
        {
            Application.Open(buildIndex);
            Object.pendingDestroys.Clear();
            timers.Clear();
            Input.held.Clear();
            played.Clear();
            Time.timeScale = 1f;
        }

        /// <summary>
        /// Start for each new behaviour, then Update, then due invokes and coroutines, then pending
        /// destroys and a pending load.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = Step * Time.timeScale;
            List<MonoBehaviour> behaviours = GameObject.scene.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && Runs(b)))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && Runs(b)))
            {
                Send(behaviour, "Update");
            }
            clock += Time.deltaTime;
            foreach (Timer timer in timers.Where(t => t.due <= clock).ToList())
            {
                // One that ran before it in this frame may have cancelled it.
                if (!timers.Remove(timer))
                {
                    continue;
                }
                if (timer.invoke == null)
                {
                    Resume(timer.owner, timer.routine);
                }
                else
                {
                    timer.due += timer.rate;
                    timers.Add(timer);
                    Send(timer.owner, timer.invoke);
                }
            }
            foreach (Object obj in Object.pendingDestroys)
            {
                obj.DestroyNow();
            }
            Object.pendingDestroys.Clear();
            if (Application.pendingLevel >= 0)
            {
                Application.Open(Application.pendingLevel);
            }
            timers.RemoveAll(timer => timer.owner.destroyed);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>
        /// Holds the key down until the next Open.
        /// </summary>
        public static void Hold(KeyCode key)
        {
            Input.held.Add(key);
        }

        /// <summary>
        /// Sends OnMouseDown, OnMouseDrag or OnMouseUp to the target with the mouse at position.
        /// </summary>
        public static void Mouse(GameObject target, string message, Vector3 position)
        {
            Input.mousePosition = position;
            Send(target, message);
        }

        /// <summary>
        /// Sends OnTriggerEnter2D to each object with the other's collider, while both objects are
        /// active and both colliders enabled.
        /// </summary>
        public static void Contact(GameObject a, GameObject b)
        {
            Collider2D colliderA = a.GetComponent<Collider2D>();
            Collider2D colliderB = b.GetComponent<Collider2D>();
            if (a.activeInHierarchy && b.activeInHierarchy && colliderA.enabled && colliderB.enabled)
            {
                Send(a, "OnTriggerEnter2D", colliderB);
                Send(b, "OnTriggerEnter2D", colliderA);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                timers.Add(new Timer { owner = owner, due = clock + ((WaitForSeconds)routine.Current).seconds, routine = routine });
            }
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static void Send(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, args);
            }
        }

        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}
