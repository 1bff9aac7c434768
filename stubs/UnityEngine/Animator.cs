// Stand-in for the Unity engine (UnityEngine): Animator as a holder of its parameters and of the state it was told to
// play (nothing is animated and no state machine runs). A state's normalizedTime grows with play time over a length
// of 1 second. The animation events of its controller's clips (art, not shipped) are listed by the view that holds
// the animator: events=["state@time:function", ...] ("@time:function" for the controller's default state, which plays
// from when the animator starts running until it is told to play another; "function(text)" for an event with a string
// argument); as Unity does after Update, each is sent (SendMessage) to the animator's object once the playing state's
// time passes it, while the animator is enabled and its object active.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        public RuntimeAnimatorController() { name = ""; }

    }

    public enum AnimatorCullingMode
    {
        AlwaysAnimate = 0,
        BasedOnRenderers = 1,
        CullUpdateTransforms = 1,
        CullCompletely = 2
    }

    public struct AnimatorStateInfo
    {
        internal int m_NameHash;
        internal float m_NormalizedTime;
        internal float m_Length;
        internal bool m_Loop;

        public bool IsName(string name) { return Animator.StringToHash(name) == m_NameHash || Animator.StringToHash("Base Layer." + name) == m_NameHash; }
        public int nameHash { get { return m_NameHash; } }
        public float normalizedTime { get { return m_NormalizedTime; } }
        public float length { get { return m_Length; } }
        public bool loop { get { return m_Loop; } }
    }

    public struct AnimationInfo
    {
        public AnimationClip clip { get; internal set; }
        public float weight { get; internal set; }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
        public float weight { get; internal set; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<int, object> m_Params = new Dictionary<int, object>();
        private int m_StateHash;
        private string m_StateName;
        private float m_StateStart;
        private float m_StateOffset;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        private float m_Speed = 1f;

        /// <summary>The controller clips' animation events as a view lists them: "state@time:function" or
        /// "state@time:function(text)" (time in seconds).</summary>
        [SerializeField] private string[] events;
        private float m_EventsDone = float.NegativeInfinity;
        private bool m_Running;
        private static readonly List<Animator> s_All = new List<Animator>();

        public Animator() { s_All.Add(this); }

        /// <summary>Play speed; a change applies from now on (0 holds the state where it is).</summary>
        public float speed
        {
            get { return m_Speed; }
            set
            {
                m_StateOffset = CurrentNormalizedTime();
                m_StateStart = Time.time;
                m_Speed = value;
            }
        }

        private float CurrentNormalizedTime() { return m_StateOffset + (Time.time - m_StateStart) * m_Speed; }
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public int layerCount { get { return 1; } }

        /// <summary>Unity hashes names with CRC32; any stable hash does here since only this stand-in compares them.</summary>
        public static int StringToHash(string name)
        {
            if (name == null) return 0;
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return (int)~crc;
        }

        private object GetParam(int id) { object v; return m_Params.TryGetValue(id, out v) ? v : null; }

        public void SetFloat(string name, float value) { m_Params[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { m_Params[id] = value; }
        public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { object v = GetParam(id); return v is float ? (float)v : 0f; }
        public void SetInteger(string name, int value) { m_Params[StringToHash(name)] = value; }
        public void SetInteger(int id, int value) { m_Params[id] = value; }
        public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
        public int GetInteger(int id) { object v = GetParam(id); return v is int ? (int)v : 0; }
        public void SetBool(string name, bool value) { m_Params[StringToHash(name)] = value; }
        public void SetBool(int id, bool value) { m_Params[id] = value; }
        public bool GetBool(string name) { return GetBool(StringToHash(name)); }
        public bool GetBool(int id) { object v = GetParam(id); return v is bool && (bool)v; }
        public void SetTrigger(string name) { m_Params[StringToHash(name)] = true; }
        public void SetTrigger(int id) { m_Params[id] = true; }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            m_StateName = stateName;
            Play(StringToHash(stateName), layer, normalizedTime);
        }

        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }

        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            if (stateNameHash != m_StateHash) m_StateName = null;
            bool same = stateNameHash == m_StateHash;
            if (!same || !float.IsNegativeInfinity(normalizedTime)) m_EventsDone = float.NegativeInfinity;
            m_StateHash = stateNameHash;
            if (!float.IsNegativeInfinity(normalizedTime))
            {
                m_StateStart = Time.time;
                m_StateOffset = normalizedTime;
            }
            else if (!same)
            {
                m_StateStart = Time.time;
                m_StateOffset = 0f;
            }
        }

        public void CrossFade(string stateName, float transitionDuration) { Play(stateName, -1, 0f); }
        public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer, 0f); }
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Play(stateName, layer, normalizedTime); }
        public void CrossFade(int stateNameHash, float transitionDuration) { Play(stateNameHash, -1, 0f); }
        public void CrossFade(int stateNameHash, float transitionDuration, int layer) { Play(stateNameHash, layer, 0f); }

        public void ForceStateNormalizedTime(float normalizedTime)
        {
            m_StateStart = Time.time;
            m_StateOffset = normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info = new AnimatorStateInfo();
            info.m_NameHash = m_StateHash;
            info.m_Length = 1f;
            info.m_NormalizedTime = CurrentNormalizedTime();
            return info;
        }

        public AnimationInfo[] GetCurrentAnimationClipState(int layerIndex)
        {
            if (m_StateName == null) return new AnimationInfo[0];
            return new[] { new AnimationInfo { clip = new AnimationClip { name = m_StateName }, weight = 1f } };
        }

        public void Update(float deltaTime) { }

        /// <summary>Sends the events that the playing states' times have passed since the last frame.</summary>
        internal static void FireEvents()
        {
            foreach (Animator a in s_All.ToArray())
            {
                if (a.m_Destroyed) { s_All.Remove(a); continue; }
                if (a.events == null) continue;
                bool running = a.isActiveAndEnabled;
                if (running && !a.m_Running && a.m_StateHash == 0)
                {
                    // The default state (its name hashes to 0) starts as the animator does.
                    a.m_StateStart = Time.time;
                    a.m_StateOffset = 0f;
                    a.m_EventsDone = float.NegativeInfinity;
                }
                a.m_Running = running;
                if (!running) continue;
                float from = a.m_EventsDone, now = a.CurrentNormalizedTime();
                int state = a.m_StateHash;
                a.m_EventsDone = now;
                SendClipEvents(a, a.events, clip => StringToHash(clip) == state, from, now, () => a.m_StateHash == state);
            }
        }

        /// <summary>Sends to the owner's object the listed events ("clip@time:function" or "clip@time:function(text)") of
        /// the clip that isClip takes whose time is in (from, now], while unchanged holds (an event may play another
        /// clip) and the owner stands.</summary>
        internal static void SendClipEvents(Behaviour owner, string[] events, Func<string, bool> isClip, float from, float now, Func<bool> unchanged)
        {
            foreach (string e in events)
            {
                int at = e.IndexOf('@'), colon = e.IndexOf(':');
                float time = float.Parse(e.Substring(at + 1, colon - at - 1), System.Globalization.CultureInfo.InvariantCulture);
                if (!isClip(e.Substring(0, at)) || time <= from || time > now || !unchanged() || owner.m_Destroyed) continue;
                int open = e.IndexOf('(', colon);
                if (open < 0) owner.gameObject.SendMessage(e.Substring(colon + 1));
                else owner.gameObject.SendMessage(e.Substring(colon + 1, open - colon - 1), e.Substring(open + 1, e.LastIndexOf(')') - open - 1));
            }
        }
    }
}
