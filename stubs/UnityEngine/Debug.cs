// Stand-in for UnityEngine.Debug: the log goes to standard error only when EPM_DEBUG_LOG is set.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static bool On => !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("EPM_DEBUG_LOG"));
        public static void Log(object message) { if (On) Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { if (On) Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { if (On) Console.Error.WriteLine("Error: " + message); }
    }
}
