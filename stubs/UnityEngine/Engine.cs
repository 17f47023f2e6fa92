// Stand-in for the Unity engine: MonoBehaviour and the engine's static services, written from what
// src/ calls. Scenes are not part of the project: a loaded scene starts empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Host.Resume(this, routine);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.timers.Add(new Host.Timer { owner = this, due = Host.clock + time, invoke = methodName, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Host.timers.RemoveAll(timer => timer.owner == this && timer.invoke == methodName);
        }
    }

    /// <summary>
    /// Counts scaled time, so it stops while Time.timeScale is 0.
    /// </summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Survives scene loads.
        /// </summary>
        public static float timeScale { get; set; } = 1f;

        /// <summary>
        /// The frame's step times timeScale.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        static readonly string[] levels =
        {
            "Title screen", "bee flying", "main menu", "bee flying 2", "kalmakiiqsam", "kalmakiiqsam(practice)",
            "activity1", "Ism main", "nakra", "marfa", "ism ki iqsam(practice)", "activity2"
        };

        internal static int pendingLevel = -1;

        public static int loadedLevel { get; private set; }
        public static string loadedLevelName => levels[loadedLevel];

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            pendingLevel = index;
        }

        public static void LoadLevel(string name)
        {
            LoadLevel(Array.IndexOf(levels, name));
        }

        internal static void Open(int index)
        {
            foreach (GameObject gameObject in GameObject.scene.ToList())
            {
                gameObject.DestroyNow();
            }
            loadedLevel = index;
            pendingLevel = -1;
        }
    }

    /// <summary>
    /// Values last as long as the process.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public enum KeyCode
    {
        Escape = 27
    }

    /// <summary>
    /// Keys and the mouse position are set by the host.
    /// </summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }
    }
}
