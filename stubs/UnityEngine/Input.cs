// Stand-in for the Unity engine (UnityEngine): Input. There are no devices: the host or a test sets the keys, buttons,
// axes, mouse and touches (Input.SetKey, SetButton, SetAxis, SetMouseButton, mousePosition, SetTouches). "Down"/"Up"
// states last for the frame in which they were set (they are cleared when EngineLoop.Step ends).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52,
        Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109,
        N = 110, O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291,
        F11 = 292, F12 = 293, F13 = 294, F14 = 295, F15 = 296,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    public sealed class Input
    {
        private static readonly HashSet<KeyCode> s_Keys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();
        private static readonly HashSet<string> s_Buttons = new HashSet<string>();
        private static readonly HashSet<string> s_ButtonsDown = new HashSet<string>();
        private static readonly HashSet<string> s_ButtonsUp = new HashSet<string>();
        private static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        private static readonly bool[] s_Mouse = new bool[3];
        private static readonly bool[] s_MouseDown = new bool[3];
        private static readonly bool[] s_MouseUp = new bool[3];
        private static Touch[] s_Touches = new Touch[0];

        // ---- set by the host or a test ----------------------------------------------------------

        public static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed && s_Keys.Add(key)) s_KeysDown.Add(key);
            if (!pressed && s_Keys.Remove(key)) s_KeysUp.Add(key);
        }

        public static void SetButton(string buttonName, bool pressed)
        {
            if (pressed && s_Buttons.Add(buttonName)) s_ButtonsDown.Add(buttonName);
            if (!pressed && s_Buttons.Remove(buttonName)) s_ButtonsUp.Add(buttonName);
        }

        public static void SetAxis(string axisName, float value) { s_Axes[axisName] = value; }

        public static void SetMouseButton(int button, bool pressed)
        {
            if (pressed && !s_Mouse[button]) s_MouseDown[button] = true;
            if (!pressed && s_Mouse[button]) s_MouseUp[button] = true;
            s_Mouse[button] = pressed;
        }

        public static void SetTouches(params Touch[] touches) { s_Touches = touches ?? new Touch[0]; }

        /// <summary>Called by EngineLoop at the end of each frame.</summary>
        internal static void EndFrame()
        {
            s_KeysDown.Clear();
            s_KeysUp.Clear();
            s_ButtonsDown.Clear();
            s_ButtonsUp.Clear();
            for (int i = 0; i < 3; i++) { s_MouseDown[i] = false; s_MouseUp[i] = false; }
        }

        // ---- read by the game ---------------------------------------------------------------------

        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }

        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length) throw new UnityException("Index out of bounds.");
            return s_Touches[index];
        }

        public static bool GetKey(KeyCode key) { return s_Keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_KeysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key); }
        /// <summary>
        /// Names this stub does not know map to KeyCode.None and so read as false; Unity throws an
        /// ArgumentException for an unknown key name.
        /// </summary>
        public static bool GetKey(string name) { return GetKey(KeyFromName(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(KeyFromName(name)); }

        private static KeyCode KeyFromName(string name)
        {
            if (string.IsNullOrEmpty(name)) return KeyCode.None;
            if (name.Length == 1 && char.IsLetter(name[0])) return (KeyCode)char.ToLowerInvariant(name[0]);
            if (name.Length == 1 && char.IsDigit(name[0])) return (KeyCode)name[0];
            switch (name)
            {
                case "space": return KeyCode.Space;
                case "escape": return KeyCode.Escape;
                case "return": return KeyCode.Return;
                case "up": return KeyCode.UpArrow;
                case "down": return KeyCode.DownArrow;
                case "left": return KeyCode.LeftArrow;
                case "right": return KeyCode.RightArrow;
                default: return KeyCode.None;
            }
        }

        /// <summary>
        /// An unknown button name gives false here, whereas Unity throws when the button is not set
        /// up in its input manager.
        /// </summary>
        public static bool GetButtonDown(string buttonName) { return s_ButtonsDown.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return s_ButtonsUp.Contains(buttonName); }

        /// <summary>
        /// An axis that was never set gives 0 here, whereas Unity throws an ArgumentException for
        /// an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float v;
            return s_Axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        /// <summary>
        /// This gives only -1, 0 or 1, the sign of the set value; Unity returns the unsmoothed
        /// value, which can be fractional for joystick axes.
        /// </summary>
        public static float GetAxisRaw(string axisName)
        {
            float v = GetAxis(axisName);
            return v > 0f ? 1f : (v < 0f ? -1f : 0f);
        }

        public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && s_Mouse[button]; }
        public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && s_MouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && s_MouseUp[button]; }

        public static string[] GetJoystickNames() { return new string[0]; }

    }
}
