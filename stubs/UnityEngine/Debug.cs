// Stand-in for the Unity engine (UnityEngine): Debug logging (to the console and the Application log callbacks) and
// UnityException.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Routes logging to Application.HandleLog with a LogType; only LogError passes the current
    /// stack trace, and context arguments are ignored.
    /// </summary>
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public class UnityException : Exception
    {
        public UnityException() { }
        public UnityException(string message) : base(message) { }
        public UnityException(string message, Exception innerException) : base(message, innerException) { }
    }

    public sealed class Debug
    {

        public static void Log(object message) { Application.HandleLog(ToText(message), "", LogType.Log); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Application.HandleLog(ToText(message), "", LogType.Warning); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Application.HandleLog(ToText(message), Environment.StackTrace, LogType.Error); }
        public static void LogError(object message, Object context) { LogError(message); }

        public static void LogException(Exception exception)
        {
            Application.HandleLog(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
        }

        public static void LogException(Exception exception, Object context) { LogException(exception); }

        /// <summary>
        /// Empty here; Unity pauses the editor.
        /// </summary>
        public static void Break() { }

        private static string ToText(object message) { return message == null ? "Null" : message.ToString(); }
    }
}
