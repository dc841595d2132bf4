// Stand-in for Unity's UnityEngine.Input, Touch, TouchPhase and KeyCode: a device with nobody touching it (no touches, no buttons or keys down).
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
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static bool anyKey { get { return false; } }
        public static bool anyKeyDown { get { return false; } }

        public static Touch GetTouch(int index) { throw new System.ArgumentException("Index out of bounds."); }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
    }
}
