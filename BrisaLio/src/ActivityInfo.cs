/*
 * Holds one activity decoded from a flat SmartFox array: its condition list, then id, type,
 * classify, a temp value and the seconds until it ends. GetData reads in order from a shared
 * position and returns the next one. That lets several activities be read one after another from
 * one array, as the message handler does.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

    public class ActivityInfo
    {
       

        private int activityId;

        private int activityType;

        private int activityClassify;

        private long toActivityEndTimeSec;

        private int tempVal;

        /// <summary>
        /// GetData fills this list with Add, so calling GetData twice on one instance appends to
        /// the existing conditions instead of replacing them.
        /// </summary>
        private List<ActivityConditionInfo> infoList = new List<ActivityConditionInfo>();

        public ActivityInfo()
        {

        }

        /// <summary>
        /// The layout at index is a count n, then n condition sub-arrays, then five scalars. For
        /// example, with n = 2 starting at 0, the conditions sit at 1 and 2, id at 3, type at 4,
        /// classify at 5, tempVal at 6 and the end time at 7, and 8 is returned.
        /// </summary>
        public int GetData(ISFSArray sfsa, int index)
        {
            int cou = sfsa.GetInt(index++);
            for (int i = 0; i < cou; i++)
            {
                ActivityConditionInfo info = new ActivityConditionInfo();
                index = info.GetData(sfsa, index);
                infoList.Add(info);
            }

            activityId = sfsa.GetInt(index++);
            activityType = sfsa.GetInt(index++);
            activityClassify = sfsa.GetInt(index++);
            tempVal = sfsa.GetInt(index++);
            toActivityEndTimeSec = sfsa.GetLong(index++);

            return index;
        }

        public int getActivityId()
        {
            return activityId;
        }

        public void setActivityId(int activityId)
        {
            this.activityId = activityId;
        }

        public int getActivityType()
        {
            return activityType;
        }

        public void setActivityType(int activityType)
        {
            this.activityType = activityType;
        }

        public int getActivityClassify()
        {
            return activityClassify;
        }

        public void setActivityClassify(int activityClassify)
        {
            this.activityClassify = activityClassify;
        }

        public List<ActivityConditionInfo> getInfoList()
        {
            return infoList;
        }

        public void setInfoList(List<ActivityConditionInfo> infoList)
        {
            this.infoList = infoList;
        }

        public int getTempVal()
        {
            return tempVal;
        }

        public void setTempVal(int tempVal)
        {
            this.tempVal = tempVal;
        }

        public long getToActivityEndTimeSec()
        {
            return toActivityEndTimeSec;
        }

        public void setToActivityEndTimeSec(long toActivityEndTimeSec)
        {
            this.toActivityEndTimeSec = toActivityEndTimeSec;
        }
    }
