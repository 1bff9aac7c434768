// Stand-in for the Unity engine (UnityEngine): Application. No scene files exist: a host registers each scene by name
// (Application.RegisterScene(name, setup); the order of registration is the build index) and LoadLevel destroys the
// objects not kept by DontDestroyOnLoad, runs that setup (the objects it makes get Awake/OnEnable only after it
// returns, as a scene file's objects do, so the setup can fill their fields first) and calls OnLevelWasLoaded(index).
// The data paths point at folders of this machine that the host may set.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        OSXDashboardPlayer = 4,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum UserAuthorization
    {
        WebCam = 1,
        Microphone = 2
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        Unknown = 42,
        ChineseSimplified = 40,
        ChineseTraditional = 41
    }

    public sealed class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static readonly List<KeyValuePair<string, Action>> s_Scenes = new List<KeyValuePair<string, Action>>();
        private static readonly List<LogCallback> s_LogCallbacks = new List<LogCallback>();
        private static readonly List<KeyValuePair<int, AsyncOperation>> s_PendingAsync = new List<KeyValuePair<int, AsyncOperation>>();
        private static string s_LoadedLevelName = "";
        private static int s_LoadedLevel = -1;
        private static string s_DataPath;
        private static string s_PersistentDataPath;
        private static string s_StreamingAssetsPath;
        private static string s_TemporaryCachePath;
        private static bool s_Loading;
        private static int s_PendingLoad = -1;

        /// <summary>Registers a scene (as in the build settings); setup creates its objects. Returns its index.</summary>
        public static int RegisterScene(string name, Action setup)
        {
            for (int i = 0; i < s_Scenes.Count; i++)
            {
                if (s_Scenes[i].Key == name)
                {
                    s_Scenes[i] = new KeyValuePair<string, Action>(name, setup);
                    return i;
                }
            }
            s_Scenes.Add(new KeyValuePair<string, Action>(name, setup));
            return s_Scenes.Count - 1;
        }

        public static string loadedLevelName { get { return s_LoadedLevelName; } }
        public static int loadedLevel { get { return s_LoadedLevel; } }
        public static int levelCount { get { return s_Scenes.Count; } }

        public static void LoadLevel(string name)
        {
            int index = IndexOf(name, true);
            if (index >= 0) LoadLevel(index);
        }

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= s_Scenes.Count)
            {
                Debug.LogError("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            // As in Unity, a level asked for during a frame is loaded when the frame ends.
            if (EngineLoop.InStep || s_Loading)
            {
                s_PendingLoad = index;
                return;
            }
            DoLoad(index);
            RunPendingLoad();
        }

        /// <summary>Loads the level LoadLevel asked for during the frame (called by EngineLoop when a frame ends).</summary>
        internal static void RunPendingLoad()
        {
            while (s_PendingLoad >= 0 && !s_Loading)
            {
                int index = s_PendingLoad;
                s_PendingLoad = -1;
                DoLoad(index);
            }
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            int index = IndexOf(name, true);
            if (index >= 0) return LoadLevelAsync(index);
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            AsyncOperation op = new AsyncOperation();
            if (index < 0 || index >= s_Scenes.Count)
            {
                Debug.LogError("Level '" + index + "' couldn't be loaded because it has not been added to the build settings.");
                op.Complete();
                return op;
            }
            s_PendingAsync.Add(new KeyValuePair<int, AsyncOperation>(index, op));
            return op;
        }

        /// <summary>Loads a scene requested with LoadLevelAsync at the start of the next frame.</summary>
        internal static void PollAsyncLoads()
        {
            if (s_PendingAsync.Count == 0) return;
            KeyValuePair<int, AsyncOperation> p = s_PendingAsync[0];
            if (!p.Value.allowSceneActivation)
            {
                p.Value.SetProgress(0.9f);
                return;
            }
            s_PendingAsync.RemoveAt(0);
            DoLoad(p.Key);
            p.Value.Complete();
        }

        private static int IndexOf(string name, bool logMissing)
        {
            for (int i = 0; i < s_Scenes.Count; i++) if (s_Scenes[i].Key == name) return i;
            if (logMissing)
                Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
            return -1;
        }

        private static void DoLoad(int index)
        {
            s_Loading = true;
            try
            {
                EngineLoop.DestroySceneObjects();
                s_LoadedLevel = index;
                s_LoadedLevelName = s_Scenes[index].Key;
                Action setup = s_Scenes[index].Value;
                if (setup != null)
                {
                    // As with a scene file, the objects are complete before any of them gets Awake/OnEnable.
                    EngineLoop.s_SuspendLifecycle++;
                    try { setup(); }
                    catch (Exception e) { Debug.LogException(e); }
                    finally { EngineLoop.s_SuspendLifecycle--; }
                    EngineLoop.AwakePending();
                }
            }
            finally { s_Loading = false; }
            EngineLoop.BroadcastToAll("OnLevelWasLoaded", index);
        }

        // ---- paths --------------------------------------------------------------------------------

        private static readonly HashSet<string> s_Made = new HashSet<string>();

        private static string Ensure(string path)
        {
            if (s_Made.Add(path)) Directory.CreateDirectory(path);
            return path;
        }

        private static string DefaultRoot { get { return Path.Combine(Path.GetTempPath(), "BrisaLio"); } }

        public static string dataPath
        {
            get { return s_DataPath ?? AppContext.BaseDirectory; }
            set { s_DataPath = value; }
        }

        public static string persistentDataPath
        {
            get { return Ensure(s_PersistentDataPath ?? Path.Combine(DefaultRoot, "persistent")); }
            set { s_PersistentDataPath = value; }
        }

        public static string streamingAssetsPath
        {
            get { return s_StreamingAssetsPath ?? Path.Combine(dataPath, "StreamingAssets"); }
            set { s_StreamingAssetsPath = value; }
        }

        public static string temporaryCachePath
        {
            get { return Ensure(s_TemporaryCachePath ?? Path.Combine(DefaultRoot, "cache")); }
            set { s_TemporaryCachePath = value; }
        }

        // ---- platform -----------------------------------------------------------------------------

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor; } }
        public static bool isWebPlayer { get { return platform == RuntimePlatform.WindowsWebPlayer || platform == RuntimePlatform.OSXWebPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static string version { get; set; } = "1.0";

        /// <summary>Set by Quit; the host's loop may stop when it sees it.</summary>
        public static bool quitRequested { get; private set; }

        public static void Quit()
        {
            quitRequested = true;
            EngineLoop.BroadcastToAll("OnApplicationQuit", null);
        }

        /// <summary>Opening a browser is not done here; the URL is logged.</summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode)
        {
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }

        /// <summary>No camera or microphone is granted on this machine.</summary>
        public static bool HasUserAuthorization(UserAuthorization mode) { return false; }

        // ---- logging ------------------------------------------------------------------------------

        public static event LogCallback logMessageReceived
        {
            add { s_LogCallbacks.Add(value); }
            remove { s_LogCallbacks.Remove(value); }
        }

        internal static void HandleLog(string condition, string stackTrace, LogType type)
        {
            // The player log: the console, unless a log callback takes the messages.
            if (s_LogCallbacks.Count == 0) Console.Error.WriteLine("[" + type + "] " + condition);
            foreach (LogCallback cb in s_LogCallbacks.ToArray())
            {
                try { cb(condition, stackTrace, type); }
                catch (Exception e) { Console.Error.WriteLine("[Exception in log callback] " + e.Message); }
            }
        }
    }

    public class AsyncOperation : YieldInstruction, IEngineWait
    {
        private bool m_Done;
        private float m_Progress;

        public bool isDone { get { return m_Done; } }
        public float progress { get { return m_Progress; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;

        internal void SetProgress(float p) { m_Progress = p; }

        internal void Complete()
        {
            m_Done = true;
            m_Progress = 1f;
        }

        bool IEngineWait.IsDone { get { return m_Done; } }
    }
}
