// Stand-in for the Unity engine (UnityEngine): Time, advanced by EngineLoop.Step (no real clock).
namespace UnityEngine
{
    public sealed class Time
    {
        internal static float s_Time;
        internal static float s_DeltaTime;
        internal static float s_UnscaledTime;
        internal static float s_UnscaledDeltaTime;
        internal static float s_TimeSinceLevelLoad;
        internal static int s_FrameCount;
        internal static float s_TimeScale = 1f;
        internal static float s_FixedDeltaTime = 0.02f;
        internal static bool s_InFixedUpdate;

        public static float time { get { return s_Time; } }
        public static float deltaTime { get { return s_InFixedUpdate ? s_FixedDeltaTime : s_DeltaTime; } }
        public static float unscaledTime { get { return s_UnscaledTime; } }
        public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
        /// <summary>
        /// This gives the plain frame delta; Unity's smoothDeltaTime is a smoothed average of
        /// recent deltas.
        /// </summary>
        public static float smoothDeltaTime { get { return s_DeltaTime; } }
        public static float realtimeSinceStartup { get { return s_UnscaledTime; } }
        public static int frameCount { get { return s_FrameCount; } }
        public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value < 0f ? 0f : value; } }
    }
}
