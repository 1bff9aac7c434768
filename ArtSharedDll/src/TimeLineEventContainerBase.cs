using System;
using System.Collections.Generic;

namespace ArtSharedDll
{ 
    public abstract class TimeLineEventContainerBase
    {
        /// <summary>
        /// TimeLine reads this list by index. It is not serialized: BuildRuntimeEventList fills it from the
        /// serialized lists.
        /// </summary>
        [NonSerialized]
        protected List<TimeLineEvent> mEventList = new List<TimeLineEvent>();

        protected TimeLineEventContainerBase() { }


        public int RuntimeEventCount { get { return mEventList.Count; } }

        /// <summary>
        /// An out-of-range id logs an error and returns null instead of throwing.
        /// </summary>
        public TimeLineEvent GetRuntimeEvent(int id)
        {
            if (id < 0 || id >= mEventList.Count)
            {
                LogWrapper.LogError("runtime time line event id invalid : " + id);
                return null;
            }

            return mEventList[id];
        }

        /// <summary>
        /// Refills the runtime list from the subclass's serialized lists, sorted by trigger time.
        /// </summary>
        public abstract void BuildRuntimeEventList();


        /// <summary>
        /// TimeLine.CheckTrigger depends on this ascending order. List.Sort is not stable, so
        /// events with equal times may end up in any order.
        /// </summary>
        protected void SortByTriggerTime()
        {
            mEventList.Sort((left, right) =>
            {
                if (left.triggerTime < right.triggerTime)
                    return -1;
                else if (left.triggerTime > right.triggerTime)
                    return 1;
                else
                    return 0;
            });
        }
    }

}
