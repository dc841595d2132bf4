// Stand-in for Unity's UnityEngine.Debug, ILogger/Logger and LogType: log lines go to standard output and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
        void Log(LogType logType, object message);
    }

    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;

        public LogType filterLogType { get; set; } = LogType.Log;

        // Unity's filter passes a type when it is at most as verbose as filterLogType (Exception is the most severe).
        internal bool Passes(LogType type)
        {
            if (!logEnabled) return false;
            if (type == LogType.Exception) return true;
            if (filterLogType == LogType.Exception) return false;
            return (int)type <= (int)filterLogType;
        }

        public void Log(LogType logType, object message) { Debug.Write(logType, message, null); }
    }

    public static class Debug
    {
        static readonly Logger s_logger = new Logger();
        static readonly object s_lock = new object();

        public static ILogger unityLogger { get { return s_logger; } }

        [Obsolete("Debug.logger is obsolete. Please use Debug.unityLogger instead")]
        public static ILogger logger { get { return s_logger; } }

        /// <summary>
        /// Always false in this stub, unlike Unity, where it is true in the Editor and in
        /// development builds.
        /// </summary>
        public static bool isDebugBuild { get { return false; } }

        /// <summary>
        /// The context object is ignored here, so no log line is tied to an object; in Unity the
        /// context links the console entry to that object.
        /// </summary>
        internal static void Write(LogType type, object message, Object context)
        {
            if (!s_logger.Passes(type)) return;
            string text = message == null ? "Null" : message.ToString();
            string stack = type == LogType.Exception || type == LogType.Error ? Environment.StackTrace : "";
            lock (s_lock)
            {
                Console.Out.WriteLine("[" + type + "] " + text);
                Console.Out.Flush();
            }
            Application.RaiseLog(text, stack, type);
        }

        public static void Log(object message) { Write(LogType.Log, message, null); }
        public static void Log(object message, Object context) { Write(LogType.Log, message, context); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
        public static void LogFormat(Object context, string format, params object[] args) { Write(LogType.Log, string.Format(format, args), context); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, context); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }
        public static void LogWarningFormat(Object context, string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), context); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message, context); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }
        public static void LogErrorFormat(Object context, string format, params object[] args) { Write(LogType.Error, string.Format(format, args), context); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception, null); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception, context); }

        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message, null); }
        public static void Assert(bool condition, object message, Object context) { if (!condition) Write(LogType.Assert, message, context); }
        public static void AssertFormat(bool condition, string format, params object[] args) { if (!condition) Write(LogType.Assert, string.Format(format, args), null); }

        /// <summary>
        /// These DrawLine and DrawRay overloads have empty bodies here, so nothing is drawn, unlike
        /// Unity, which draws the line or ray in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        /// <summary>
        /// Does nothing here, unlike Unity, which pauses the Editor.
        /// </summary>
        public static void Break() { }
    }
}
