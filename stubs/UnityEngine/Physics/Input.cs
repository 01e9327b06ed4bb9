// Stand-in for UnityEngine.Input and KeyCode: a virtual keyboard, mouse, buttons, axes and tilt that the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only a few of Unity's key codes are here, and each value matches Unity's, so casts and
    /// KeyCode.Mouse0 + n give the same keys.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Return = 13,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        A = 97,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        N = 110,
        UpArrow = 273,
        RightArrow = 275,
        LeftArrow = 276,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325,
    }

    public class Input
    {
        // A key or button: held now, and the frame in which its press shows.
        class State
        {
            public bool held;
            public int downFrame = -1;
        }

        // Unity's names for keys whose name is not their KeyCode in lower case.
        static readonly Dictionary<KeyCode, string> keyNames = new Dictionary<KeyCode, string>
        {
            { KeyCode.Return, "return" },
            { KeyCode.Alpha0, "0" }, { KeyCode.Alpha1, "1" }, { KeyCode.Alpha2, "2" }, { KeyCode.Alpha3, "3" },
            { KeyCode.UpArrow, "up" }, { KeyCode.RightArrow, "right" }, { KeyCode.LeftArrow, "left" },
            { KeyCode.LeftShift, "left shift" }, { KeyCode.RightControl, "right ctrl" }, { KeyCode.LeftControl, "left ctrl" },
            { KeyCode.Mouse0, "mouse 0" }, { KeyCode.Mouse1, "mouse 1" }, { KeyCode.Mouse2, "mouse 2" },
        };

        static readonly Dictionary<string, State> keys = new Dictionary<string, State>();
        static readonly Dictionary<string, State> buttons = new Dictionary<string, State>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; private set; }
        public static Vector3 acceleration { get; private set; }

        // Host side. A press or release set between frames shows in the next frame.
        public static void SetKey(KeyCode key, bool down) { Set(keys, KeyName(key), down); }
        public static void SetKey(string name, bool down) { Set(keys, KeyName(name), down); }
        public static void SetButton(string name, bool down) { Set(buttons, name, down); }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        internal static void Reset() { keys.Clear(); buttons.Clear(); axes.Clear(); }
        public static void SetMousePosition(Vector3 position) { mousePosition = position; }
        public static void SetAcceleration(Vector3 value) { acceleration = value; }

        public static bool GetKey(KeyCode key) { return Get(keys, KeyName(key)).held; }
        /// <summary>
        /// A name that matches no key is not rejected: it reads as a key never pressed, where Unity
        /// throws an ArgumentException for an unknown key name.
        /// </summary>
        public static bool GetKey(string name) { return Get(keys, KeyName(name)).held; }
        public static bool GetKeyDown(KeyCode key) { return Get(keys, KeyName(key)).downFrame == Time.frameCount; }

        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }

        /// <summary>
        /// An unknown button reads as not pressed, and GetAxis gives 0 for an axis never set, where
        /// Unity throws an ArgumentException for names missing from the Input Manager.
        /// </summary>
        public static bool GetButtonDown(string name) { return Get(buttons, name).downFrame == Time.frameCount; }

        public static float GetAxis(string name)
        {
            float value;
            return axes.TryGetValue(name, out value) ? value : 0f;
        }

        static void Set(Dictionary<string, State> table, string name, bool down)
        {
            State s = Get(table, name);
            table[name] = s;
            if (s.held == down) return;
            s.held = down;
            if (down) s.downFrame = Time.frameCount + 1;
        }

        static State Get(Dictionary<string, State> table, string name)
        {
            State s;
            return table.TryGetValue(name, out s) ? s : new State();
        }

        static string KeyName(KeyCode key)
        {
            string name;
            return keyNames.TryGetValue(key, out name) ? name : key.ToString().ToLowerInvariant();
        }

        // Accepts Unity's key names ("left shift") and KeyCode names ("LeftShift").
        static string KeyName(string name)
        {
            foreach (KeyCode key in Enum.GetValues(typeof(KeyCode)))
                if (string.Equals(key.ToString(), name, StringComparison.OrdinalIgnoreCase))
                    return KeyName(key);
            return name.ToLowerInvariant();
        }
    }
}
