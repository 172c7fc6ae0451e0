// Stand-in for UnityEngine.Input: mouse, keys and touches that the host sets through Engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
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
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        private static readonly bool[] held = new bool[3];
        private static readonly bool[] heldLastFrame = new bool[3];
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysThisFrame = new HashSet<KeyCode>();
        private static readonly Dictionary<int, Touch> fingers = new Dictionary<int, Touch>();
        private static readonly HashSet<int> released = new HashSet<int>();
        private static Touch[] frameTouches = new Touch[0];

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButton(int button)
        {
            return held[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return held[button] && !heldLastFrame[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return !held[button] && heldLastFrame[button];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            // Only keys sent through PressKey count here, so mouse buttons set through
            // SetMouseButton never show up as Mouse0 to Mouse2, unlike Unity, where GetKeyDown
            // also reports mouse buttons.
            return keysThisFrame.Contains(key);
        }

        public static int touchCount
        {
            get { return frameTouches.Length; }
        }

        public static Touch GetTouch(int index)
        {
            return frameTouches[index];
        }

        internal static void SetMouseButton(int button, bool down)
        {
            held[button] = down;
        }

        internal static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        internal static void SetTouch(int fingerId, Vector2 position)
        {
            Touch touch;
            if (fingers.TryGetValue(fingerId, out touch))
            {
                touch.phase = touch.position.Equals(position) ? TouchPhase.Stationary : TouchPhase.Moved;
            }
            else
            {
                touch = new Touch { fingerId = fingerId, phase = TouchPhase.Began };
            }
            touch.position = position;
            fingers[fingerId] = touch;
        }

        internal static void ReleaseTouch(int fingerId)
        {
            released.Add(fingerId);
        }

        // Called by Engine at the start of each frame: what the host set becomes this frame's input.
        internal static void BeginFrame()
        {
            keysThisFrame.Clear();
            keysThisFrame.UnionWith(pressed);
            pressed.Clear();
            foreach (int id in released)
            {
                if (fingers.TryGetValue(id, out Touch t))
                {
                    t.phase = TouchPhase.Ended;
                    fingers[id] = t;
                }
            }
            frameTouches = fingers.Values.OrderBy(t => t.fingerId).ToArray();
        }

        // Called by Engine at the end of each frame: edges are spent, ended fingers are gone.
        internal static void EndFrame()
        {
            System.Array.Copy(held, heldLastFrame, held.Length);
            keysThisFrame.Clear();
            foreach (int id in released)
            {
                if (fingers.TryGetValue(id, out Touch t) && t.phase == TouchPhase.Ended)
                {
                    fingers.Remove(id);
                }
            }
            released.RemoveWhere(id => !fingers.ContainsKey(id));
            foreach (int id in fingers.Keys.ToArray())
            {
                Touch t = fingers[id];
                if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved)
                {
                    t.phase = TouchPhase.Stationary;
                    fingers[id] = t;
                }
            }
        }

        internal static void Reset()
        {
            System.Array.Clear(held, 0, held.Length);
            System.Array.Clear(heldLastFrame, 0, heldLastFrame.Length);
            pressed.Clear();
            keysThisFrame.Clear();
            fingers.Clear();
            released.Clear();
            frameTouches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }
}
