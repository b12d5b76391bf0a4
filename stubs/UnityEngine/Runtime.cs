// Stand-in for the Unity engine's runtime, not a rebuild: time, saved prefs, scene loading and
// input as the scripts use them, and Host, the calls through which the host's part fills the build
// list, releases keys and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###})";
    }

    public class SerializeField : Attribute
    {
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyUp(KeyCode key) => Host.keyUp == key;
    }

    // Saved in a plain file of the working directory, which the next run reads back.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, int> values = File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void Save() => File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
        public static void DeleteAll() => values.Clear();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }

        public static void LoadLevel(int index)
        {
            if (InBuild(index))
                Host.pendingLoad = index;
        }

        public static void LoadLevel(string name) => LoadLevel(Host.Scenes.FindIndex(s => s.name == name));

        public static AsyncOperation LoadLevelAsync(int index)
        {
            if (!InBuild(index))
                return null;
            Host.loading = (new AsyncOperation(), index);
            return Host.loading.Value.operation;
        }

        // A scene that is not in the build list is not loaded; the engine logs an error instead.
        static bool InBuild(int index)
        {
            if (index >= 0 && index < Host.Scenes.Count)
                return true;
            Host.Log($"Scene {index} couldn't be loaded: it is not in the build list");
            return false;
        }

        internal static void Load(int index)
        {
            foreach (var o in Host.objects.Where(o => !o.kept).ToList())
                Host.Destroy(o);
            loadedLevel = index;
            Host.Scenes[index].layout?.Invoke();
        }
    }

    public static class Host
    {
        // The build list: each scene's name and the layout that creates its objects (null: empty).
        public static readonly List<(string name, Action layout)> Scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        public static IEnumerable<GameObject> Objects => objects;

        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due, int frame)> routines =
            new List<(MonoBehaviour, IEnumerator, double, int)>();
        static double now;
        static int frame;
        static KeyCode? released;
        internal static KeyCode? keyUp;
        internal static int? pendingLoad;
        internal static (AsyncOperation operation, int index)? loading;

        public static void Release(KeyCode key) => released = key;

        // One frame of the given real time: Awakes and Starts, the host's own call, Updates, the
        // Invokes and coroutines that are due, then a pending scene load.
        public static void Frame(float seconds, Action during = null)
        {
            frame++;
            keyUp = released;
            released = null;
            Time.deltaTime = seconds * Time.timeScale;
            now += Time.deltaTime;
            var live = Live().ToList();
            foreach (var b in live.Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (var b in live.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            during?.Invoke();
            foreach (var b in Live().ToList())
                if (b.started && b.enabled && Alive(b))
                    b.Call("Update");
            foreach (var r in routines.ToList())
                if (r.frame < frame && r.due <= now && routines.Remove(r))
                    Step(r.owner, r.routine);
            if (loading is { } l && (l.operation.progress += 0.25f) >= 1)
            {
                loading = null;
                Application.Load(l.index);
                l.operation.isDone = true;
            }
            if (pendingLoad is int index)
            {
                pendingLoad = null;
                Application.Load(index);
            }
            keyUp = null;
        }

        static IEnumerable<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.behaviours);
        static bool Alive(MonoBehaviour b) => !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

        // Runs a coroutine to its next yield: WaitForSeconds waits in scaled time, anything else a frame.
        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.destroyed && routine.MoveNext())
                routines.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
        }

        internal static void Destroy(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
        }

        // The scripts' print goes to the player's log file, as the engine's does, new each run.
        static Host() => File.Delete("Player.log");
        internal static void Log(object message) => File.AppendAllText("Player.log", message + Environment.NewLine);
    }
}
