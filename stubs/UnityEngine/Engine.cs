// A stand-in for the Unity engine, not the engine itself: the frame loop, time, input, scenes and the
// application. The host part (example, tests) calls Engine.Begin once, then Engine.Frame for each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string method;
            public float at, rate;
        }

        /// <summary>The live objects of the loaded scenes.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static string[] scenes;
        internal static int scene, pending = -1;
        static Action<int> load;

        /// <summary>Starts play with the build's scene names in build-index order; load creates a scene's objects.</summary>
        public static void Begin(Action<int> load, params string[] scenes)
        {
            objects.Clear();
            timers.Clear();
            PlayerPrefs.floats.Clear();
            Time.timeScale = 1;
            Time.time = Time.deltaTime = 0;
            AudioListener.volume = 1;
            GUI.color = new Color(1, 1, 1);
            Application.isPlaying = true;
            Input.mousePosition = new Vector3(0, 0);
            EndInput();
            Engine.load = load;
            Engine.scenes = scenes;
            scene = 0;
            pending = -1;
            load(0);
        }

        /// <summary>Runs one frame of the given length in seconds, then the scene load it asked for.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Send("Awake", b => !b.awoken && (b.awoken = true));
            Send("Start", b => b.enabled && !b.started && (b.started = true));
            Send("Update", b => b.enabled);
            foreach (var timer in timers.Where(t => t.at <= Time.time && objects.Contains(t.owner.gameObject)).ToList())
            {
                if (timer.routine != null)
                {
                    timers.Remove(timer);
                    Resume(timer.owner, timer.routine);
                }
                else
                {
                    timer.at += timer.rate;
                    Call(timer.owner, timer.method);
                }
            }
            Send("OnGUI", b => b.enabled);
            EndInput();
            if (pending >= 0)
            {
                scene = pending;
                pending = -1;
                objects.RemoveAll(g => !g.keep);
                timers.RemoveAll(t => !objects.Contains(t.owner.gameObject));
                load(scene);
                Send("OnLevelWasLoaded", b => true, scene);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                timers.Add(new Timer { owner = owner, routine = routine, at = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0) });
        }

        static void Send(string method, Func<MonoBehaviour, bool> when, params object[] args)
        {
            foreach (var behaviour in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (objects.Contains(behaviour.gameObject) && behaviour.gameObject.activeSelf && when(behaviour))
                    Call(behaviour, method, args);
        }

        internal static void Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(target, args.Take(m.GetParameters().Length).ToArray());
        }

        internal static IEnumerable<T> Colliders<T>() where T : Behaviour =>
            objects.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).Where(c => c != null && c.enabled);

        static void EndInput()
        {
            Input.buttonDown = -1;
            Input.keyDown = KeyCode.None;
            Input.touches = new Touch[0];
        }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, time;
    }

    public enum KeyCode { None, Escape }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>The host part sets the input of the next frame; all but the pointer clears after it.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static int buttonDown = -1;
        public static KeyCode keyDown;
        public static Touch[] touches = new Touch[0];

        public static int touchCount => touches.Length;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetMouseButtonDown(int button) => button == buttonDown;

        public static bool GetKeyDown(KeyCode key) => key == keyDown;
    }

    public static class Application
    {
        public static bool isPlaying = true;
        public static int loadedLevel => Engine.scene;

        public static void OpenURL(string url) => Console.WriteLine("Would open " + url);

        /// <summary>
        /// Only clears isPlaying, and frames keep running while the host calls Frame, whereas a
        /// built Unity player closes.
        /// </summary>
        public static void Quit() => isPlaying = false;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene };

        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;

        /// <summary>
        /// A name missing from the list gives -1, which cancels any pending load and loads nothing
        /// without a message, whereas Unity logs an error.
        /// </summary>
        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(Engine.scenes, sceneName));
    }
}
