// Stand-in for the Unity player's loop, the host side of the engine stand-in: it holds the
// levels, loads them and runs the frames that call the scripts. Time and Application are the
// parts of Unity's API that read or steer it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public static class Player
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static readonly SortedDictionary<int, (string name, Action build)> levels = new SortedDictionary<int, (string, Action)>();
        internal static int loadedLevel;
        internal static int pendingLevel = -1;

        /// <summary>Every object in the scene, in the order they were made.</summary>
        public static IReadOnlyList<GameObject> objects => scene;

        /// <summary>False once the game has quit.</summary>
        public static bool running { get; internal set; }

        public static void Register(int index, string name, Action build) => levels[index] = (name, build);

        internal static int IndexOf(string name) => levels.First(l => l.Value.name == name).Key;

        /// <summary>Starts anew: clears the scene, the input and the time, and loads level 0.</summary>
        public static void Start()
        {
            foreach (GameObject g in scene.ToArray())
                g.Kill();
            destroys.Clear();
            invokes.Clear();
            coroutines.Clear();
            pendingLevel = -1;
            Input.Clear();
            Time.timeScale = 1f;
            running = true;
            Load(0);
        }

        /// <summary>Input changes; Start; Update; due Invokes; coroutines; destroys; a level load.</summary>
        public static void Frame()
        {
            List<MonoBehaviour> behaviours = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started && Runs(b)))
            {
                b.started = true;
                b.Call("Start");
            }
            behaviours = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.started).ToList();
            foreach (MonoBehaviour b in behaviours)
                if (Runs(b))
                    b.Call("Update");
            foreach (var i in invokes.Where(i => i.due <= Time.now).ToList())
            {
                invokes.Remove(i);
                if (i.owner)
                    i.owner.Call(i.method);
            }
            foreach (var c in coroutines.ToList())
                if (!c.owner || !c.routine.MoveNext())
                    coroutines.Remove(c);
            foreach (var d in destroys.Where(d => d.due <= Time.now).ToList())
            {
                destroys.Remove(d);
                if (d.obj)
                    d.obj.Kill();
            }
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                Load(level);
            }
            Input.EndFrame();
            Time.now += Time.deltaTime;
        }

        /// <summary>Runs frames, 60 a second, until the time is up or the game quits.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60) && running; i++)
                Frame();
        }

        static bool Runs(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

        static void Load(int index)
        {
            foreach (GameObject g in scene.ToArray())
                if (!g.keep && g.transform.parent is null)
                    g.Kill();
            loadedLevel = index;
            Console.WriteLine("level: " + levels[index].name);
            levels[index].build();
        }
    }

    public static class Time
    {
        internal static float now;
        public static float timeScale = 1f;
        public static float deltaTime => timeScale / 60f;
    }

    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum SystemLanguage { English = 10, Spanish = 34 }

    public static class Application
    {
        /// <summary>Set by the host; LinuxPlayer unless it sets another.</summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static SystemLanguage systemLanguage => CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English;

        public static int loadedLevel => Player.loadedLevel;

        public static void Quit()
        {
            Console.WriteLine("quit");
            Player.running = false;
        }

        /// <summary>The level loads at the end of the frame.</summary>
        public static void LoadLevel(int index) => Player.pendingLevel = index;

        public static void LoadLevel(string name) => Player.pendingLevel = Player.IndexOf(name);
    }
}
