// Stand-in for the Unity engine's player loop and its static services (not the engine itself).
// The host builds a scene's objects, activates them, then runs frames with Engine.RunFrame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb) Wake(mb);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.enabled) Call(mb, "OnDisable", null);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
            }
            if (mb.enabled) Call(mb, "OnEnable", null);
        }

        /// <summary>Calls a script's method by name, public or not; exceptions reach the caller.</summary>
        internal static void Call(MonoBehaviour mb, string methodName, object value)
        {
            MethodInfo method = mb.GetType().GetMethod(methodName, AnyInstance);
            if (method == null) return;
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>
        /// One frame: Start once for each script not yet started, then FixedUpdate (not while time is
        /// stopped) and Update of every enabled script on an active object. The keys are down for this
        /// frame only.
        /// </summary>
        public static void RunFrame(float seconds = 0.02f, params KeyCode[] keys)
        {
            Input.keysDown = new HashSet<KeyCode>(keys);
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour mb) scripts.Add(mb);
            foreach (string step in new[] { "Start", "FixedUpdate", "Update" })
            {
                if (step == "FixedUpdate" && Time.timeScale == 0) continue;
                foreach (MonoBehaviour mb in scripts)
                {
                    if (!mb || !mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                    if (step == "Start")
                    {
                        if (mb.started) continue;
                        mb.started = true;
                    }
                    Call(mb, step, null);
                }
            }
            Input.keysDown.Clear();
        }

        /// <summary>Empties the scene and the static services, as a new run of the game.</summary>
        public static void Reset()
        {
            foreach (GameObject go in GameObject.all.ToArray()) Object.Destroy(go);
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Time.time = 0;
            Time.deltaTime = 0;
            Input.axes.Clear();
            Application.loadedLevel = 0;
            Application.levelLoads = 0;
            Application.openedURL = null;
            AudioListener.pause = false;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float timeScale = 1;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
        /// <summary>The host's side: what the axis reads until it is set again.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() => prefs.Clear();
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
    }

    public static class Application
    {
        /// <summary>The scene last asked for, and how many loads were asked for; the host builds what a scene holds.</summary>
        public static int loadedLevel;
        public static int levelLoads;
        /// <summary>The address last opened.</summary>
        public static string openedURL;

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            levelLoads++;
            Debug.Log("LoadLevel " + index);
        }

        public static void OpenURL(string url) => openedURL = url;
    }

    /// <summary>Prints to standard error, as the player's log, apart from the host's own output.</summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void LogError(object message, Object context = null) => Console.Error.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>max is excluded, as in Unity.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(builtIn, layerName);
    }
}
