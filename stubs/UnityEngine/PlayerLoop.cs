// Stand-in for the Unity engine's player loop, time, input, scene loading and console, written for the
// game's scripts from what they call. PlayerLoop is the stand-in's own: the host's part drives it.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        // The build's scene list, in build order, and the length of one frame in seconds.
        public static string[] scenes = new string[0];
        public static float frameTime = 0.02f;
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<string> pressed = new HashSet<string>();
        internal static string sceneName = "", sceneToLoad;
        static int frameCount;

        // The engine starts anew: no objects, time 0, the saved prefs read back.
        public static void Boot()
        {
            objects.Clear();
            coroutines.Clear();
            pressed.Clear();
            AndroidJavaObject.calls.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            quit = false;
            sceneName = "";
            sceneToLoad = null;
            PlayerPrefs.Load();
        }

        // Holds the button down for the next frame.
        public static void Press(string buttonName)
        {
            pressed.Add(buttonName);
        }

        public static void Run(float seconds)
        {
            for (float run = 0; run < seconds && !quit; run += frameTime) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            // In this stub deltaTime is the fixed frameTime scaled by timeScale; Unity measures
            // each frame's real duration.
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject found in objects)
                foreach (Component component in found.components)
                    if (component is MonoBehaviour behaviour) behaviours.Add(behaviour);
            foreach (MonoBehaviour behaviour in behaviours)
                if (!behaviour.started && Alive(behaviour))
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            foreach (MonoBehaviour behaviour in behaviours)
                if (behaviour.started && Alive(behaviour)) behaviour.Send("Update");
            foreach (Coroutine coroutine in coroutines.ToArray())
                if (coroutines.Contains(coroutine) && coroutine.frame < frameCount && coroutine.until <= Time.time) Step(coroutine);
            pressed.Clear();
            if (sceneToLoad != null) Load();
        }

        static bool Alive(MonoBehaviour behaviour)
        {
            return behaviour.enabled && !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        // Runs a coroutine to its next yield; it stops with its object.
        static void Step(Coroutine coroutine)
        {
            GameObject owner = coroutine.owner.gameObject;
            if (owner.destroyed || !owner.activeInHierarchy || !coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.frame = frameCount;
            coroutine.until = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        internal static void Activate(GameObject target, bool on)
        {
            foreach (Component component in target.components.ToArray())
                if (component is MonoBehaviour behaviour) Enable(behaviour, on);
            foreach (Transform child in target.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject, on);
        }

        internal static void Enable(MonoBehaviour behaviour, bool on)
        {
            if (on && !behaviour.awoken)
            {
                behaviour.awoken = true;
                behaviour.Send("Awake");
            }
            if (behaviour.enabled) behaviour.Send(on ? "OnEnable" : "OnDisable");
        }

        internal static void Destroy(GameObject target)
        {
            if (target.activeInHierarchy) Activate(target, false);
            target.transform.parent?.children.Remove(target.transform);
            Forget(target);
        }

        static void Forget(GameObject target)
        {
            target.destroyed = true;
            objects.Remove(target);
            foreach (Transform child in target.transform.children) Forget(child.gameObject);
        }

        // A load replaces the scene's objects, but for those kept with DontDestroyOnLoad, at the end of the frame.
        static void Load()
        {
            sceneName = sceneToLoad;
            sceneToLoad = null;
            Debug.Log("[engine] scene " + sceneName + " loaded");
            foreach (GameObject found in objects.ToArray())
                if (found.transform.parent == null && !found.keep && !found.destroyed) Destroy(found);
            SceneManager.Loaded();
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal int frame;
        internal float until;
    }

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
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Input
    {
        public static bool multiTouchEnabled = true;

        public static bool GetButtonDown(string buttonName)
        {
            // This is true only for a name passed to Press for the current frame, and false for a
            // button that is not set up, where Unity throws.
            return PlayerLoop.pressed.Contains(buttonName);
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get { return PlayerLoop.sceneName; } }

        public static int loadedLevel { get { return System.Array.IndexOf(PlayerLoop.scenes, PlayerLoop.sceneName); } }

        public static void LoadLevel(string name)
        {
            // This stub queues any name; Unity logs an error for a scene that is not in the build
            // and loads nothing.
            PlayerLoop.sceneToLoad = name;
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(PlayerLoop.scenes[index]);
        }

        /// <summary>
        /// This stub returns nothing and loads like LoadLevel; Unity's returns an AsyncOperation
        /// and loads in the background.
        /// </summary>
        public static void LoadLevelAsync(string name)
        {
            LoadLevel(name);
        }

        public static void Quit()
        {
            Debug.Log("[engine] quit");
            // This stub only sets quit, which makes Run stop; Unity closes the player and ignores
            // the call in the editor.
            PlayerLoop.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Only Single exists in this stub; Unity also has Additive.
    /// </summary>
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return new Scene { name = PlayerLoop.sceneName };
        }

        public static void LoadScene(string sceneName)
        {
            Application.LoadLevel(sceneName);
        }

        internal static void Loaded()
        {
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }
    }
}
