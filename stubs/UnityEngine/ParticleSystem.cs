// Stand-in for the Unity engine (UnityEngine): ParticleSystem as a holder of its settings and play state (no
// particles are simulated; a system plays until Stop, or until its duration ends when it does not loop).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Play, Stop and Pause act on this system and, unless withChildren is false, on every
    /// ParticleSystem below it; isPlaying ends by itself only for a non-looping system, once
    /// duration plus startLifetime has passed.
    /// </summary>
    public enum ParticleSystemSimulationSpace
    {
        Local = 0,
        World = 1
    }

    public class ParticleSystemRenderer : Renderer
    {
    }

    public sealed class ParticleSystem : Component
    {
        private bool m_Playing;
        private bool m_Paused;
        private float m_StartTime;

        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float startLifetime { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float startRotation { get; set; }
        public Color startColor { get; set; } = Color.white;
        public int maxParticles { get; set; } = 1000;
        public uint randomSeed { get; set; }

        public float time
        {
            get { return m_Playing ? Time.time - m_StartTime : 0f; }
            set { m_StartTime = Time.time - value; }
        }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing || m_Paused) return false;
                if (!loop && Time.time - m_StartTime > duration + startLifetime) m_Playing = false;
                return m_Playing;
            }
        }

        /// <summary>
        /// Unity's IsAlive stays true after Stop while particles remain; here it only repeats
        /// isPlaying and ignores withChildren.
        /// </summary>
        public bool IsAlive() { return isPlaying; }
        public bool IsAlive(bool withChildren) { return isPlaying; }

        private void ForTree(bool withChildren, Action<ParticleSystem> a)
        {
            if (!withChildren) { a(this); return; }
            foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>(true)) a(ps);
        }

        public void Play() { Play(true); }
        public void Play(bool withChildren) { ForTree(withChildren, ps => { if (!ps.m_Playing || ps.m_Paused) { if (!ps.m_Paused) ps.m_StartTime = Time.time; ps.m_Playing = true; ps.m_Paused = false; } }); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { ForTree(withChildren, ps => { ps.m_Playing = false; ps.m_Paused = false; }); }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { ForTree(withChildren, ps => { if (ps.m_Playing) ps.m_Paused = true; }); }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
        public void Simulate(float t, bool withChildren) { }
        public void Simulate(float t, bool withChildren, bool restart) { }
    }
}
