// Stand-in for the Unity engine: the player loop that the host runs frame by frame, with time, input,
// coroutines, the application and saved preferences. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The host's part: one call runs one frame, 1/60 s long unless Application.targetFrameRate sets another rate.
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double wakeAt;
        }

        internal static readonly List<Object> doomed = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frameCount;
        static double clock;

        public static void Frame(int count = 1)
        {
            for (var n = 0; n < count; n++)
            {
                frameCount++;
                clock += Time.deltaTime;
                for (var waking = Scripts(b => !b.awoken); waking.Count > 0; waking = Scripts(b => !b.awoken))
                {
                    foreach (var script in waking)
                    {
                        script.awoken = true;
                        script.Call("Awake");
                    }
                }
                foreach (var script in Scripts(b => !b.started && b.enabled))
                {
                    script.started = true;
                    script.Call("Start");
                }
                Scripts(b => b.started && b.enabled).ForEach(b => b.Call("Update"));
                routines.Where(r => r.frame < frameCount && clock >= r.wakeAt - 1e-6).ToList().ForEach(Step);
                doomed.ForEach(o => o.Remove());
                doomed.Clear();
                SceneManager.LoadPending();
                Input.Clear();
            }
        }

        static List<MonoBehaviour> Scripts(Func<MonoBehaviour, bool> which) =>
            GameObject.all.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(which).ToList();

        internal static void Run(Routine routine)
        {
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            if (!routine.owner || !routine.owner.gameObject.activeInHierarchy || !routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frameCount;
            routine.wakeAt = clock + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;

        /// <summary>
        /// The step here is fixed from the target frame rate (60 when that is not positive) times
        /// timeScale, unlike Unity, which measures the real time between frames. At 30 frames per
        /// second each frame is 1/30 s.
        /// </summary>
        public static float deltaTime => timeScale / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
    }

    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        A,
        B
    }

    // Set by the host; a click, a key and the wheel last one frame.
    public static class Input
    {
        static readonly HashSet<object> down = new HashSet<object>();
        static float wheel;
        public static Vector3 mousePosition;

        /// <summary>
        /// Any axis but the scroll wheel gives 0 in this stub, unlike Unity, which throws for an
        /// axis not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? wheel : 0;

        public static bool GetMouseButtonDown(int button) => down.Contains(button);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static void Click(int button) => down.Add(button);

        public static void Press(KeyCode key) => down.Add(key);

        public static void Scroll(float delta) => wheel = delta;

        internal static void Clear()
        {
            down.Clear();
            wheel = 0;
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        // No browser here: the address is written out.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    // Kept in memory for the life of the process.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static bool HasKey(string key) => ints.ContainsKey(key);

        public static int GetInt(string key) => ints.GetValueOrDefault(key);

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// This stub ignores the required type, unlike Unity, which adds the required component
        /// along with the script.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
