using UnityEngine;

namespace ArtSharedDll
{
    /// <summary>
    /// One running effect made by EffectFactory: it lives for its info's maxDuration seconds of play time and owns
    /// the scene object it spawned (if any), which is destroyed with it.
    /// </summary>
    public class EffectInstance
    {
        private EffectInfoBase mInfo;
        private GameObject mGo;
        private float mElapsed;
        private bool mPause;

        public EffectInstance(EffectInfoBase info, GameObject go)
        {
            mInfo = info;
            mGo = go;
        }

        /// <summary>
        /// True once the effect has run its maxDuration.
        /// </summary>
        public bool IsFinished { get { return mElapsed >= mInfo.maxDuration; } }

        public void Update(float dt)
        {
            if (mPause)
                return;
            mElapsed += dt;
        }

        public void Pause()
        {
            mPause = true;
            if (mGo != null)
            {
                foreach (ParticleSystem ps in mGo.GetComponentsInChildren<ParticleSystem>(true))
                    ps.Pause(false);
            }
        }

        public void Resume()
        {
            mPause = false;
            if (mGo != null)
            {
                foreach (ParticleSystem ps in mGo.GetComponentsInChildren<ParticleSystem>(true))
                    ps.Play(false);
            }
        }

        public void Dispose()
        {
            if (mGo != null)
                Object.Destroy(mGo);
            mGo = null;
        }
    }
}
