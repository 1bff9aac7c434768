/*
 * Plays a list of events, sorted by trigger time, against an advancing clock. The constructor
 * builds the container's runtime list, rewinds, and records the latest end time of any effect
 * event. Each CheckTrigger call moves the clock by dt times speed. It returns the events that
 * became due since the last call, in list order, or null when paused or when nothing is due. Reset
 * rewinds the clock so events can fire again.
 */
using UnityEngine;
using System.Collections.Generic;
using ArtSharedDll;


namespace ArtSharedDll
{
    /// <summary>
    /// 运行时时间轴
    /// </summary>
    public class TimeLine
    {
        /// <summary>
        /// 时间轴结构,只读
        /// </summary>
        private TimeLineEventContainerBase mEvents;

        private float mTime = 0;

        private float mSpeed;

        /// <summary>
        /// The largest triggerTime + maxDuration over the effect events, found once in the
        /// constructor.
        /// </summary>
        private float mLastEffectEndTime = 0;

        /// <summary>
        /// Index of the last due event handled. Scanning resumes one past it, so each event is
        /// returned at most once per Reset.
        /// </summary>
        private int mLastTriggerdEventId = -1;

        private bool mPause = false;

        /// <summary>
        /// Captured when the object is created, so it gates the clock in CheckTrigger.
        /// </summary>
        private int mStartFrameCount = Time.frameCount;

        public TimeLine(TimeLineEventContainerBase c, float speed = 1f)
        {
            mEvents = c;
            mEvents.BuildRuntimeEventList();
            Reset(0);
            mSpeed = speed;

            mLastEffectEndTime = 0;
            for (int i = mLastTriggerdEventId + 1; i < mEvents.RuntimeEventCount; ++i)
            {
                TimeLineEvent e = mEvents.GetRuntimeEvent(i);
                if (e.Catagory == TimeLineEventCatagory.Effect)
                {
                    var ef = TypeCaster.TypeCastWithCheck<EffectInfoBase>(e);
                    if (ef.triggerTime + ef.maxDuration > mLastEffectEndTime)
                        mLastEffectEndTime = ef.triggerTime + ef.maxDuration;
                }
            }
        }

        /// <summary>
        /// 重置多次播放时间轴
        /// </summary>
        public void Reset(float startTime)
        {
            mLastTriggerdEventId = -1;
            mTime = startTime;
        }

        public List<TimeLineEvent> CheckTrigger(float dt, bool withoutOnlyOnce)
        {
            // While paused the clock does not advance and null is returned.
            if (mPause) return null;

            // The clock stays still until two frames after creation. If it was built in frame 100,
            // calls in frames 100 and 101 add nothing, and frame 102 adds dt.
            if (Time.frameCount - mStartFrameCount > 1)
                mTime += dt * mSpeed;

            List<TimeLineEvent> list = null;
            int startId = mLastTriggerdEventId + 1;
            for (int i = startId; i < mEvents.RuntimeEventCount; ++i)
            {
                TimeLineEvent e = mEvents.GetRuntimeEvent(i);
                // The list is sorted by trigger time, so the first event not yet due ends the
                // scan.
                if (e.triggerTime <= mTime)
                {
                    if (list == null)
                        list = new List<TimeLineEvent>();

                    // The event is marked handled even when it is skipped below, so it is not
                    // returned until Reset.
                    mLastTriggerdEventId = i;
                    if (withoutOnlyOnce && e.onlyTriggerOnce)
                        continue;

                    list.Add(e);
                }
                else { break; }
            }

            return list;
        }

        public void Pause()
        {
            mPause = true;
        }

        public void Resume()
        {
            mPause = false;
        }

        public float GetTime()
        {
            return mTime;
        }
    }
}
