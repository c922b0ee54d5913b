/*
 * Static wrapper that forwards info messages to the source given to Init, which must run first.
 */
using BepInEx.Logging;

namespace VineBoom
{
    internal static class Log
    {
        private static ManualLogSource logSource;

        internal static void Init(ManualLogSource logSource) => Log.logSource = logSource;

        internal static void LogInfo(object data) => logSource.LogInfo(data);
    }
}
