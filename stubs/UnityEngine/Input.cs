// Stand-in for the Unity engine's input (Unity is not rebuilt). The game reads it as in Unity; the
// host presses and releases keys and mouse buttons for the next frame, and sets axes and the mouse.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> toPress = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> toRelease = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static void Press(KeyCode key) { toPress.Add(key); }
        public static void Release(KeyCode key) { toRelease.Add(key); }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        internal static void NextFrame()
        {
            down.Clear();
            up.Clear();
            foreach (KeyCode key in toPress)
            {
                if (held.Add(key))
                {
                    down.Add(key);
                }
            }
            foreach (KeyCode key in toRelease)
            {
                if (held.Remove(key))
                {
                    up.Add(key);
                }
            }
            toPress.Clear();
            toRelease.Clear();
        }

        internal static void Clear()
        {
            held.Clear();
            toPress.Clear();
            toRelease.Clear();
            axes.Clear();
            NextFrame();
            mousePosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Unity's numbers: the game turns Mouse0 to Mouse6 into mouse button indices, and scans every
    /// code before Mouse6 for a pressed key.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Return = 13,
        Escape = 27,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }
}
