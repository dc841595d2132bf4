// Stand-in for Unity's UnityEngine.Input, Touch, TouchPhase and KeyCode: a device with no keys down and no touches; the mouse button is down only while the player (a test) puts a finger on the screen.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool touchSupported { get { return true; } }
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        static Vector3 s_mousePosition;
        static bool s_held;
        static int s_downTick = -1, s_upTick = -1;

        /// <summary>Puts the finger (mouse button 0) on the screen at a pixel position; the next frame sees it go down.</summary>
        public static void PutFinger(Vector3 screenPosition)
        {
            if (!s_held) s_downTick = StandInPlayer.Tick + 1;
            s_held = true;
            s_mousePosition = screenPosition;
        }

        /// <summary>Lifts the finger; the next frame sees the button go up.</summary>
        public static void LiftFinger()
        {
            if (s_held) s_upTick = StandInPlayer.Tick + 1;
            s_held = false;
        }

        public static Vector3 mousePosition { get { return s_mousePosition; } }
        public static bool anyKey { get { return false; } }
        public static bool anyKeyDown { get { return false; } }

        public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
        public static bool GetMouseButton(int button) { return button == 0 && s_held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_held && StandInPlayer.Tick == s_downTick; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !s_held && StandInPlayer.Tick == s_upTick; }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
    }
}
