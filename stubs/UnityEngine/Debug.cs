// Stand-in for the Unity engine (UnityEngine.Debug): log lines go to the console
// (Log and LogWarning to standard output, LogError and LogException to standard error),
// and to the handler given to Application.RegisterLogCallback.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Write prints under a lock, with the type name as prefix except for plain logs, then passes
    /// the line to Application.DispatchLog outside the lock.
    /// </summary>
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public sealed class Debug
    {
        static readonly object s_Lock = new object();

        internal static void Write(LogType type, string text, string stackTrace)
        {
            lock (s_Lock)
            {
                string prefix = type == LogType.Log ? "" : type.ToString() + ": ";
                if (type == LogType.Log || type == LogType.Warning) Console.Out.WriteLine(prefix + text);
                else Console.Error.WriteLine(prefix + text);
            }
            Application.DispatchLog(text, stackTrace ?? "", type);
        }

        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { Write(LogType.Log, Text(message), null); }
        /// <summary>
        /// The context argument is ignored here, while Unity's Editor uses it to select that
        /// object.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, Text(message), null); }
        public static void LogWarning(object message) { Write(LogType.Warning, Text(message), null); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, Text(message), null); }
        public static void LogError(object message) { Write(LogType.Error, Text(message), null); }
        public static void LogError(object message, Object context) { Write(LogType.Error, Text(message), null); }
        public static void LogException(Exception exception)
        {
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace);
            if (exception.StackTrace != null)
                lock (s_Lock) Console.Error.WriteLine(exception.StackTrace);
        }
        public static void LogException(Exception exception, Object context) { LogException(exception); }

    }
}
