/*
 * Serializable buff data: a name, the hit part to attach to, main timeline effects, interval
 * effects for Trigger, and an affect type.
 */
using System;
using UnityEngine;

namespace ArtSharedDll
{
    [Serializable]
    public class VisualBuffInfo
    {
        public enum AffectBehaviourType
        {
            None,
            Freeze,
            DizzyAnim
        }

        [HideInInspector]
        public string uniqueName;
        public FxTarget hitTarget;
        public TimeLineEffectContainer mainFx;
        public TimeLineEffectContainer intervalFx;

        /// 冻结、眩晕
        public AffectBehaviourType affectType;
    }
}
