// Stand-in for Unity's input: the host sets the keys pressed and the left mouse button's state for
// one frame, and the mouse position, and the scripts read them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool mouseDown;
        public static bool mouseHeld;
        public static bool mouseUp;

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static bool GetKeyDown(string name)
        {
            KeyCode key;
            return Enum.TryParse(name, true, out key) && keysDown.Contains(key);
        }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        internal static void EndFrame()
        {
            keysDown.Clear();
            mouseDown = false;
            mouseUp = false;
        }
    }
}
