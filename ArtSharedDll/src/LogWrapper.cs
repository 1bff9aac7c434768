using UnityEngine;

namespace ArtSharedDll
{
    /// <summary>
    /// The art library's logging, passed on to the engine's log.
    /// </summary>
    public static class LogWrapper
    {
        public static void LogWarning(string msg)
        {
            Debug.LogWarning(msg);
        }

        public static void LogError(string msg)
        {
            Debug.LogError(msg);
        }
    }
}
