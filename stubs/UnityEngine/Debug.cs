// Stand-in for UnityEngine.Debug: messages go to the console (errors and warnings prefixed), and to
// Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType { Error, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception exception) => Write(LogType.Exception, exception);

        private static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix = type == LogType.Log ? "" : type + ": ";
            Console.WriteLine(prefix + text);
            // A stack trace is passed only for exceptions. Other messages reach the handlers with
            // an empty trace, where Unity gives the caller's stack.
            Application.RaiseLog(text, message is Exception e ? e.StackTrace ?? "" : "", type);
        }
    }
}
