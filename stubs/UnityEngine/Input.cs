/*
 * Stand-in for Unity's Input. The host sets the keys, the mouse and the finger before a frame
 * (SetKey, SetMouseButton, mousePosition, SetTouch); the scripts read them during it. A press or
 * release is seen by GetKeyDown, GetKeyUp and their mouse twins for the one frame in which the
 * state changed.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> heldBefore = new HashSet<KeyCode>();
        static bool mouseHeld;
        static bool mouseHeldBefore;
        static readonly List<Touch> touches = new List<Touch>();

        /// <summary>
        /// Screen pixels from the bottom left corner.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !heldBefore.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && heldBefore.Contains(key); }

        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && !mouseHeldBefore; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseHeld && mouseHeldBefore; }

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                held.Add(key);
            }
            else
            {
                held.Remove(key);
            }
        }

        public static void SetMouseButton(bool down)
        {
            mouseHeld = down;
        }

        /// <summary>
        /// One finger in the given phase at the given place, for the next frame; after an Ended
        /// frame the finger is gone.
        /// </summary>
        public static void SetTouch(TouchPhase phase, Vector2 position)
        {
            touches.Clear();
            touches.Add(new Touch { phase = phase, position = position });
        }

        internal static void EndFrame()
        {
            heldBefore = new HashSet<KeyCode>(held);
            mouseHeldBefore = mouseHeld;
            touches.RemoveAll(t => t.phase == TouchPhase.Ended);
        }

        internal static void Reset()
        {
            held.Clear();
            heldBefore.Clear();
            mouseHeld = false;
            mouseHeldBefore = false;
            touches.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended,
    }

    public enum KeyCode
    {
        None,
        Escape,
        Space,
        Return,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }
}
