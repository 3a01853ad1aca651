// Stand-in for the Unity engine's input (Input, Touch, TouchPhase): no device is attached; the state
// (mouse position and buttons, touches, acceleration) is what the start program or a test sets with
// the Simulate* calls, and it reads as "nothing pressed" otherwise.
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
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public sealed class Input
    {
        static readonly bool[] s_Held = new bool[3];
        static readonly int[] s_DownFrame = { -1, -1, -1 };
        static readonly int[] s_UpFrame = { -1, -1, -1 };
        static readonly List<Touch> s_Touches = new List<Touch>();

        public static Vector3 mousePosition { get; private set; }
        public static Vector3 acceleration { get; private set; }

        public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && s_DownFrame[button] == Time.frameCount; }
        public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && s_UpFrame[button] == Time.frameCount; }

        public static int touchCount { get { return s_Touches.Count; } }
        public static Touch GetTouch(int index) { return s_Touches[index]; }

        // ---- set by the start program or a test (not part of the engine's own surface) ----

        public static void SimulateMousePosition(Vector3 position) { mousePosition = position; }

        // press or release a mouse button during the coming frame
        public static void SimulateMouseButton(int button, bool down)
        {
            if (s_Held[button] == down) return;
            s_Held[button] = down;
            if (down) s_DownFrame[button] = Time.frameCount + 1;
            else s_UpFrame[button] = Time.frameCount + 1;
        }

        public static void SimulateTouches(params Touch[] touches)
        {
            s_Touches.Clear();
            s_Touches.AddRange(touches);
        }

        public static void SimulateAcceleration(Vector3 value) { acceleration = value; }
    }
}
