using System.Collections.Generic;

namespace ArtSharedDll
{
    /// <summary>
    /// Runs a group of effects together: updates them, drops the ones that have finished, pauses, resumes and
    /// disposes them all at once.
    /// </summary>
    public class BatchEffectController
    {
        private List<EffectInstance> mEffects = new List<EffectInstance>();
        private bool mPause;

        /// <summary>
        /// A null effect (a failed CreateEffect) is ignored. An effect added while paused starts paused.
        /// </summary>
        public void Add(EffectInstance effect)
        {
            if (effect == null)
                return;
            if (mPause)
                effect.Pause();
            mEffects.Add(effect);
        }

        public void Update(float dt)
        {
            if (mPause)
                return;
            for (int i = mEffects.Count - 1; i >= 0; --i)
            {
                mEffects[i].Update(dt);
                if (mEffects[i].IsFinished)
                {
                    mEffects[i].Dispose();
                    mEffects.RemoveAt(i);
                }
            }
        }

        public void Pause()
        {
            mPause = true;
            for (int i = 0; i < mEffects.Count; ++i)
                mEffects[i].Pause();
        }

        public void Resume()
        {
            mPause = false;
            for (int i = 0; i < mEffects.Count; ++i)
                mEffects[i].Resume();
        }

        public void Dispose()
        {
            for (int i = 0; i < mEffects.Count; ++i)
                mEffects[i].Dispose();
            mEffects.Clear();
        }
    }
}
