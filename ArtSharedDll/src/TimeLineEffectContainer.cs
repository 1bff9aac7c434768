/*
 * Serializable holder for entity, shake and avatar-control effects. These are merged into one
 * runtime list sorted by trigger time for TimeLine.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace ArtSharedDll
{
    [Serializable]
    public class TimeLineEffectContainer : TimeLineEventContainerBase
    {
        [SerializeField]
        private List<EntityEffectInfo> entityFxList = new List<EntityEffectInfo>();

        [SerializeField]
        private List<ShakeEffectInfo> shakeFxList = new List<ShakeEffectInfo>();

        /// <summary>
        /// avatar 状态控制，比如播放动作、显示、隐藏
        /// </summary>
        [SerializeField]
        private List<AvatarCtrlEffectInfo> avatarCtrlFxList = new List<AvatarCtrlEffectInfo>();

        public override void BuildRuntimeEventList()
        {
            // Clearing first keeps repeated builds from duplicating events.
            mEventList.Clear();
            mEventList.AddRange(entityFxList);
            mEventList.AddRange(shakeFxList);
            mEventList.AddRange(avatarCtrlFxList);
            // List.Sort is not stable, so events with equal trigger times may not keep their list
            // order.
            SortByTriggerTime();
        }
    }

}
