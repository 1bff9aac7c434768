/*
 * Runs one visual buff on an avatar. The constructor creates a holder object at the avatar's hit
 * part, starts a timeline over mainFx, builds the intervalFx list, and applies the affect
 * behaviour. Update advances the live effects, then the timeline, and spawns an effect for each
 * due Effect event. Trigger spawns every intervalFx event at once. Pause and Resume stop and
 * restart both. Dispose nulls the timeline and effect controller and destroys the holder, so no
 * Update may follow it.
 */
using UnityEngine;
using UnityExtension;
using UnityEngine.Serialization;
using System.Collections.Generic;
using ArtSharedDll;
using System;

namespace ArtSharedDll
{
    public class VisualBuffCtrl
    {
        private VisualBuffInfo mInfo;
        private AvatarAppearance mHost;
        private TimeLine mTimeLine;
        private BatchEffectController mEffectManager;
        private GameObject mGo;
        private bool mPause;



        public VisualBuffCtrl(AvatarAppearance app, VisualBuffInfo info)
        {
            mInfo = info;
            mHost = app;
            mPause = false;

            mEffectManager = new BatchEffectController();
            // The TimeLine constructor builds mainFx's runtime list itself. intervalFx is not
            // played by a timeline, so its list is built here for Trigger.
            mTimeLine = new TimeLine(mInfo.mainFx, 1f);
            mInfo.intervalFx.BuildRuntimeEventList();

            mGo = new GameObject();
            mGo.transform.SetParentAndClearLocal(AvatarAppearance.SkillSystemWorldRootNode, false);
            // An avatar named Hero with buff burn gives "buff_Hero_burn".
            mGo.name = string.Format("buff_{0}_{1}", app.name, info.uniqueName);

            AttachToAvatar(app);
            AffectAvatar(mInfo.affectType);
        }

        private void AffectAvatar(VisualBuffInfo.AffectBehaviourType type)
        {
            if (type == VisualBuffInfo.AffectBehaviourType.None)
                return;
            else if (type == VisualBuffInfo.AffectBehaviourType.Freeze)
            {
            }
            else if (type == VisualBuffInfo.AffectBehaviourType.DizzyAnim)
            {
                // Plays the animation named after AvatarAnim.Dizzy.
                mHost.PlayConbinedAnimation(AvatarAnim.Dizzy.ToString());
            }
            else
            {
                LogWrapper.LogWarning(string.Format("unknown buff affect behaviour type : {0}", type));
            }
        }

        private void AttachToAvatar(AvatarAppearance avatar)
        {
            mGo.transform.parent = avatar.transform;

            Transform hp = avatar.GetHitPartTransform(mInfo.hitTarget);
            // The holder is parented first and then placed at the hit part in world space, so it
            // follows that point as the avatar moves.
            mGo.transform.position = hp.position;
        }

        public void Pause()
        {
            mEffectManager.Pause();
            mPause = true;
        }

        public void Resume()
        {
            mEffectManager.Resume();
            mPause = false;
        }

        public void Update(float dt)
        {
            if (mPause)
                return;

            // Effects update before the timeline, so effects spawned in this call start updating
            // on the next one.
            mEffectManager.Update(dt);
  
            UpdateTimeLine(dt);
        }

        private void UpdateTimeLine(float dt)
        {
            // withoutOnlyOnce is false, so once-only events are returned too.
            List<TimeLineEvent> list = mTimeLine.CheckTrigger(dt, false);
            if (list != null)
            {
                for (int i = 0; i < list.Count; ++i)
                {
                    // Only Effect events spawn anything; other due events are used up with no
                    // result.
                    if (list[i].Catagory == TimeLineEventCatagory.Effect)
                    {
                        var ef = TypeCaster.TypeCastWithCheck<EffectInfoBase>(list[i]);
                        mEffectManager.Add(EffectFactory.CreateEffect(ef, mGo.transform, null, 
                            mHost.mirrorEnabled));
                    }
                }
            }
        }

        /// <summary>
        /// Each call spawns every interval event again, attached to the holder and mirrored like
        /// the host.
        /// </summary>
        public void Trigger()
        {
            for (int i = 0; i < mInfo.intervalFx.RuntimeEventCount; ++i)
            {
                var ef = TypeCaster.TypeCastWithCheck<EffectInfoBase>(mInfo.intervalFx.GetRuntimeEvent(i));
                mEffectManager.Add(EffectFactory.CreateEffect(ef, mGo.transform, null,
                    mHost.mirrorEnabled));
            }
        }

        public void Dispose()
        {
            // Effects are disposed while the holder they are attached to still exists.
            mEffectManager.Dispose();
            mTimeLine = null;
            mEffectManager = null;
            UnityEngine.Object.Destroy(mGo);
            mGo = null;
        }
    }
}
