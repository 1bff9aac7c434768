// Stand-in for the Unity engine (UnityEngine): the legacy Animation component and AnimationClip as holders of the
// clips and of which one plays (nothing is animated). A clip that does not loop stops after its length (1 second
// unless set). The clips (art, not shipped) and their animation events are listed by the view that holds the
// component: events=["clip@time:function", ...] ("function(text)" for an event with a string argument); each clip
// named there is one of the component's clips, the first its default clip. As Unity does after Update, each event is
// sent (SendMessage) to the component's object once its clip's time passes it (a looping clip's on its first pass
// only), while that clip plays (Play/CrossFade start it over) and the component is enabled and its object active.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Clamp = 1,
        Loop = 2,
        PingPong = 4,
        ClampForever = 8
    }

    public enum PlayMode
    {
        StopSameLayer = 0,
        StopAll = 4
    }

    public enum QueueMode
    {
        CompleteOthers = 0,
        PlayNow = 2
    }

    public enum AnimationBlendMode
    {
        Blend = 0,
        Additive = 1
    }

    public class AnimationClip : Object
    {
        public AnimationClip() { name = ""; }

        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; } = true;

    }

    public sealed class AnimationEvent
    {
        public string functionName { get; set; }
        public float time { get; set; }
    }

    public sealed class AnimationState
    {
        internal float m_StartTime;
        internal bool m_Playing;
        internal float m_EventsDone = float.NegativeInfinity;
        internal bool m_RanOut;

        internal AnimationState(AnimationClip clip, string name)
        {
            this.clip = clip;
            this.name = name;
        }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public bool enabled { get { return m_Playing; } set { m_Playing = value; } }
        public float weight { get; set; } = 1f;
        public WrapMode wrapMode { get; set; }
        public float speed { get; set; } = 1f;
        public int layer { get; set; }
        public float length { get { return clip == null ? 0f : clip.length; } }

        public float time
        {
            get { return m_Playing ? (Time.time - m_StartTime) * speed : 0f; }
            set { m_StartTime = Time.time - (speed == 0f ? 0f : value / speed); }
        }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }

    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        private readonly List<AnimationState> m_Clips = new List<AnimationState>();

        /// <summary>The clips' animation events as a view lists them: "clip@time:function" or "clip@time:function(text)"
        /// (time in seconds).</summary>
        [SerializeField] private string[] events;
        private bool m_ClipsListed;
        private static readonly List<Animation> s_All = new List<Animation>();

        public Animation() { s_All.Add(this); }

        /// <summary>The clips, with those that the view's events name added the first time they are asked for.</summary>
        private List<AnimationState> m_States
        {
            get
            {
                if (m_ClipsListed || events == null) return m_Clips;
                m_ClipsListed = true;
                foreach (string e in events)
                {
                    string name = e.Substring(0, e.IndexOf('@'));
                    if (m_Clips.Exists(s => s.name == name)) continue;
                    m_Clips.Add(new AnimationState(new AnimationClip { name = name }, name));
                    if (clip == null) clip = m_Clips[m_Clips.Count - 1].clip;
                }
                return m_Clips;
            }
        }

        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in m_States) if (s.name == name) return s;
                return null;
            }
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s == null ? null : s.clip;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            RemoveClip(newName);
            m_States.Add(new AnimationState(clip, newName));
        }

        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddClip(clip, newName); }
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame) { AddClip(clip, newName); }

        public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }

        public void RemoveClip(AnimationClip clip) { m_States.RemoveAll(s => s.clip == clip); }

        private bool StillPlaying(AnimationState s)
        {
            if (!s.m_Playing) return false;
            WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : (wrapMode != WrapMode.Default ? wrapMode : (s.clip != null ? s.clip.wrapMode : WrapMode.Default));
            if ((w == WrapMode.Default || w == WrapMode.Once) && s.speed > 0f && s.time > s.length) { s.m_Playing = false; s.m_RanOut = true; }
            return s.m_Playing;
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in m_States) if (StillPlaying(s)) return true;
                return false;
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && StillPlaying(s);
        }

        /// <summary>Plays the default clip (which is always one of the component's clips), else the first clip.</summary>
        public bool Play()
        {
            if (clip == null) return m_States.Count > 0 && Play(m_States[0].name);
            if (this[clip.name] == null) AddClip(clip, clip.name);
            return Play(clip.name);
        }
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation) { return Play(animation, PlayMode.StopSameLayer); }

        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            foreach (AnimationState o in m_States) if (o != s) o.m_Playing = false;
            s.m_Playing = true;
            s.m_StartTime = Time.time;
            s.m_EventsDone = float.NegativeInfinity;
            return true;
        }

        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void CrossFade(string animation, float fadeLength, PlayMode mode) { Play(animation, mode); }
        public AnimationState CrossFadeQueued(string animation) { Play(animation); return this[animation]; }
        public AnimationState CrossFadeQueued(string animation, float fadeLength) { return CrossFadeQueued(animation); }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return CrossFadeQueued(animation); }
        public void Blend(string animation) { Play(animation); }
        public void Blend(string animation, float targetWeight) { Play(animation); }
        public void Blend(string animation, float targetWeight, float fadeLength) { Play(animation); }

        public void Stop() { foreach (AnimationState s in m_States) s.m_Playing = s.m_RanOut = false; }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null) s.m_Playing = s.m_RanOut = false;
        }

        public void Sample() { }

        public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }

        /// <summary>Sends the events that the playing clips' times have passed since the last frame.</summary>
        internal static void FireEvents()
        {
            foreach (Animation a in s_All.ToArray())
            {
                if (a.m_Destroyed) { s_All.Remove(a); continue; }
                if (a.events == null || !a.isActiveAndEnabled) continue;
                foreach (AnimationState s in a.m_States.ToArray())
                {
                    if (!s.m_Playing && !s.m_RanOut) continue;
                    float from = s.m_EventsDone, now = a.StillPlaying(s) ? s.time : s.length;
                    s.m_EventsDone = now;
                    s.m_RanOut = false;
                    Animator.SendClipEvents(a, a.events, clip => clip == s.name, from, now, () => s.m_EventsDone == now);
                }
            }
        }
    }

    public enum AnimationCullingType
    {
        AlwaysAnimate = 0,
        BasedOnRenderers = 1
    }
}
