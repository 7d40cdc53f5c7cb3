// Stand-in for UnityEngine's static services: Time, Input (read from what Host holds down),
// PlayerPrefs (kept for the run), Screen, Cursor, Application, Debug and Resources.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, unscaledDeltaTime;
        public static float timeScale = 1f, fixedDeltaTime = 0.02f;
        public static int frameCount;
        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2,
        Joystick1Button0 = 350, Joystick1Button1, Joystick1Button2, Joystick1Button3,
    }

    public static class Input
    {
        static HashSet<object> now = new HashSet<object>(), before = new HashSet<object>();
        internal static void Reset() { now.Clear(); before.Clear(); }
        internal static void Next()
        {
            before = now;
            now = new HashSet<object>(Host.held);
        }
        internal static bool Held(object o) => now.Contains(o);
        internal static bool Down(object o) => now.Contains(o) && !before.Contains(o);
        internal static bool Up(object o) => !now.Contains(o) && before.Contains(o);

        public static bool GetKey(KeyCode key) => Held(key);
        public static bool GetKeyDown(KeyCode key) => Down(key);
        public static bool GetKeyUp(KeyCode key) => Up(key);
        public static bool GetButtonDown(string button) => Down(button);
        public static bool GetMouseButtonDown(int button) => Down(KeyCode.Mouse0 + button);
        /// <summary>
        /// An axis the host has not set reads as 0 here, whereas Unity throws an ArgumentException
        /// for an axis that is not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axis) => Host.axes.TryGetValue(axis, out var v) ? v : 0f;
        /// <summary>Keys, mouse buttons and the pad's buttons (not its sticks or d-pad), as in Unity.</summary>
        static bool IsKey(object o) => o is KeyCode || o is InControl.InputControlType t && t >= InControl.InputControlType.Action1;
        public static bool anyKey => now.Any(IsKey);
        public static bool anyKeyDown => now.Any(o => IsKey(o) && Down(o));
        public static string[] GetJoystickNames() => Host.Joysticks;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool saved;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() { values.Clear(); saved = false; }
        /// <summary>
        /// Only the saved flag is set and nothing is written to disk, so values last just for this
        /// run, unlike Unity, which stores them between runs.
        /// </summary>
        public static void Save() => saved = true;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        /// <summary>Every key and value, for the host to print.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All => values.OrderBy(p => p.Key);
    }

    public struct Resolution
    {
        public int width, height;
        public override string ToString() => width + " x " + height;
    }

    public static class Screen
    {
        public static int width, height;
        public static bool fullScreen;
        static Resolution[] modes;
        /// <summary>What the host's display offers, smallest first; a fresh copy each read, as in Unity.</summary>
        public static Resolution[] resolutions { get => (Resolution[])modes.Clone(); set => modes = value; }
        internal static void Reset()
        {
            width = 1280; height = 720; fullScreen = false;
            resolutions = new[] { new Resolution { width = 1280, height = 720 }, new Resolution { width = 1920, height = 1080 } };
        }
        static Screen() => Reset();
        public static void SetResolution(int w, int h, bool full)
        {
            width = w; height = h; fullScreen = full;
        }
    }

    public enum CursorLockMode { None, Locked, Confined }
    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
        internal static void Reset() { visible = true; lockState = CursorLockMode.None; }
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>Set by Quit: the host ends the run.</summary>
        public static bool quitRequested;
        /// <summary>
        /// Only a flag is raised for the host to act on; unlike Unity's built player, nothing stops
        /// at this call.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public static class Resources
    {
        public static Object Load(string path, Type type)
        {
            if (Host.assets.TryGetValue(path, out var o) && type.IsInstanceOfType(o)) return o;
            // A Sprite or AudioClip path with no asset still gives a new object named after the
            // path, whereas Unity returns null for a path that holds nothing.
            if (type == typeof(Sprite)) return new Sprite { name = path };
            if (type == typeof(AudioClip)) return new AudioClip { name = path };
            return null;
        }
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
    }
}
