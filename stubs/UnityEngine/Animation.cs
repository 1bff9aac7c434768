// Stand-in for the Unity engine (UnityEngine): the legacy Animation component and AnimationClip as holders of the
// clips and of which one plays (nothing is animated). A clip that does not loop stops after its length.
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
        private readonly List<AnimationState> m_States = new List<AnimationState>();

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
            if ((w == WrapMode.Default || w == WrapMode.Once) && s.speed > 0f && s.time > s.length) s.m_Playing = false;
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

        public void Stop() { foreach (AnimationState s in m_States) s.m_Playing = false; }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null) s.m_Playing = false;
        }

        public void Sample() { }

        public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }
    }

    public enum AnimationCullingType
    {
        AlwaysAnimate = 0,
        BasedOnRenderers = 1
    }
}
