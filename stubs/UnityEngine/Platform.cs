// Stand-in for the Unity engine (UnityEngine): the device and platform services, as plain holders of values (no Java
// VM, camera, microphone, movie player or quality levels exist here). AndroidJavaClass/AndroidJavaObject have no
// Android runtime behind them: a call does nothing and gives the type's default value, a static field that is an
// object gives an empty object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Calls and field reads on a Java object only give default values, except that asking for an
    /// AndroidJavaObject gives a new one with the same class name, so a chain of calls never meets
    /// null; Dispose releases nothing.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        internal string className { get; private set; }

        public void Call(string methodName, params object[] args) { }

        public ReturnType Call<ReturnType>(string methodName, params object[] args) { return Default<ReturnType>(); }

        public FieldType Get<FieldType>(string fieldName) { return Default<FieldType>(); }

        public FieldType GetStatic<FieldType>(string fieldName) { return Default<FieldType>(); }

        public void Set<FieldType>(string fieldName, FieldType val) { }

        private T Default<T>()
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className);
            return default(T);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public sealed class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "00000000000000000000000000000000";
        public static string deviceModel { get; set; } = "BrisaLio host";
        public static string deviceName { get; set; } = "BrisaLio host";
    }

    public sealed class QualitySettings
    {
        public static void SetQualityLevel(int index) { currentLevel = index; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { currentLevel = index; }
        private static int currentLevel { get; set; }
        /// <summary>
        /// names is a fixed list of six levels, not the project's own quality levels, and
        /// SetQualityLevel only stores the index, which no member here reads back.
        /// </summary>
        public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
    }

    public sealed class StackTraceUtility
    {
        /// <summary>
        /// Returns the .NET Environment.StackTrace text, which includes this call itself and uses
        /// the .NET frame layout rather than Unity's.
        /// </summary>
        public static string ExtractStackTrace() { return Environment.StackTrace; }
    }

    /// <summary>Static batching merges meshes for drawing; nothing is drawn here, so the objects stay as they are.</summary>
    public sealed class StaticBatchingUtility
    {
        public static void Combine(GameObject staticBatchRoot) { }
        public static void Combine(GameObject[] gos, GameObject staticBatchRoot) { }
    }

    public enum AudioSpeakerMode
    {
        Raw = 0,
        Mono = 1,
        Stereo = 2
    }

    public sealed class AudioSettings
    {
        public static AudioSpeakerMode speakerMode { get; set; } = AudioSpeakerMode.Stereo;
    }

    public sealed class Caching
    {
        /// <summary>
        /// CleanCache always reports success, and enabled is only a stored flag; nothing is ever
        /// cached.
        /// </summary>
        public static bool CleanCache() { return true; }
        public static bool enabled { get; set; } = true;
    }

    public enum FogMode
    {
        Linear = 1,
        Exponential = 2,
        ExponentialSquared = 3
    }

    public sealed class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Color fogColor { get; set; } = Color.gray;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static Color ambientLight { get; set; } = Color.gray;
    }

    public sealed class LightmapData
    {
        public Texture2D lightmapFar { get; set; }
    }

    public enum LightmapsMode
    {
        Single = 0,
        Dual = 1,
        Directional = 2
    }

    public sealed class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }

    public enum FullScreenMovieControlMode
    {
        Full = 0,
        Minimal = 1,
        CancelOnInput = 2,
        Hidden = 3
    }

    public enum FullScreenMovieScalingMode
    {
        None = 0,
        AspectFit = 1,
        AspectFill = 2,
        Fill = 3
    }

    /// <summary>There is no movie player or vibrator; a movie "plays" and ends at once.</summary>
    public sealed class Handheld
    {
        public static bool PlayFullScreenMovie(string path) { return true; }
        public static bool PlayFullScreenMovie(string path, Color bgColor) { return true; }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return true; }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { return true; }
    }

    /// <summary>Scene-view drawing aids; nothing is drawn.</summary>
    public sealed class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    /// <summary>No microphone is attached.</summary>
    public sealed class Microphone
    {
        public static string[] devices { get { return new string[0]; } }
        public static bool IsRecording(string deviceName) { return false; }
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency) { return null; }
        public static void End(string deviceName) { }
    }

    public struct WebCamDevice
    {
        public string name { get; internal set; }
    }

    /// <summary>No camera is attached: devices is empty and a WebCamTexture never plays.</summary>
    public sealed class WebCamTexture : Texture
    {
        public WebCamTexture() { name = ""; }
        public WebCamTexture(string deviceName) : this() { this.deviceName = deviceName; }
        public WebCamTexture(int requestedWidth, int requestedHeight) : this() { m_Width = requestedWidth; m_Height = requestedHeight; }
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight) : this(deviceName) { m_Width = requestedWidth; m_Height = requestedHeight; }
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS) : this(deviceName, requestedWidth, requestedHeight) { }

        public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }
        public string deviceName { get; set; }
        public bool isPlaying { get { return false; } }
        public void Play() { }
        public void Pause() { }
        public void Stop() { }
        /// <summary>
        /// Always returns width times height default colours, with every component zero, sized from
        /// the requested width and height.
        /// </summary>
        public Color[] GetPixels() { return new Color[m_Width * m_Height]; }
    }

    /// <summary>Socket policy servers of the web player: there is no network here, so no policy is fetched.</summary>
    public sealed class Security
    {
        public static bool PrefetchSocketPolicy(string ip, int atPort) { return false; }
        public static bool PrefetchSocketPolicy(string ip, int atPort, int timeout) { return false; }
    }
}
