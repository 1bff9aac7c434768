/*
 * Defines the event categories and the serializable base event, which has a trigger time and a
 * fire-once flag.
 */
using System;
using UnityExtension;
namespace ArtSharedDll
{

    public enum TimeLineEventCatagory
    {
        /// <summary>
        /// 多种类型（粒子特效、闪烁、Moving）
        /// levelId
        /// </summary>
        Effect = 0,

        /// <summary>
        /// 召唤子物体
        /// subObjectType
        /// </summary>
        SubObject = 2,

        /// <summary>
        /// 播放配音
        /// soundName
        /// </summary>
        SoundVedio = 3,

        /// <summary>
        /// 镜头特效
        /// levelId
        /// </summary>
        CameraEffect = 4,


        /// <summary>
        /// Count is one past the last value, giving 5, because value 1 is unused.
        /// </summary>
        Count
    }

    [Serializable]
    public class TimeLineEvent
    {
        [UnityEngine.SerializeField][UnityEngine.HideInInspector]
        protected TimeLineEventCatagory mCatagory;

        [MinMaxRange(0f, 10f, "触发时间")]
        public float triggerTime;

        [LabelName("唯一触发")]
        public bool onlyTriggerOnce;

        public TimeLineEvent(TimeLineEventCatagory t)
        {
            mCatagory = t;
        }

        public TimeLineEventCatagory Catagory { get { return mCatagory; } }
    }
}
