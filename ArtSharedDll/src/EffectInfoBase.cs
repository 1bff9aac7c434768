using System;
using UnityExtension;

namespace ArtSharedDll
{
    /// <summary>
    /// An effect event on a timeline (category Effect). It lasts maxDuration seconds from its triggerTime; TimeLine
    /// uses that for the last effect end time and the effect is removed when it has run that long.
    /// </summary>
    [Serializable]
    public class EffectInfoBase : TimeLineEvent
    {
        [MinMaxRange(0f, 10f, "持续时间")]
        public float maxDuration = 1f;

        public EffectInfoBase() : base(TimeLineEventCatagory.Effect)
        {
        }
    }

    /// <summary>
    /// Spawns a particle/model prefab (loaded from Resources by prefabPath) under the effect's parent node.
    /// </summary>
    [Serializable]
    public class EntityEffectInfo : EffectInfoBase
    {
        [LabelName("特效资源")]
        public string prefabPath;
    }

    /// <summary>
    /// Shakes the camera for maxDuration seconds.
    /// </summary>
    [Serializable]
    public class ShakeEffectInfo : EffectInfoBase
    {
    }

    /// <summary>
    /// Avatar state control: plays an animation on, shows or hides the avatar.
    /// </summary>
    [Serializable]
    public class AvatarCtrlEffectInfo : EffectInfoBase
    {
    }
}
