/*
 * Holds one activity-condition record received as an Sfs2X ISFSArray. getData fills it from
 * consecutive array elements and returns the position after them, so a caller can read many
 * records one after another from one flat array.
 */
using System;
using Sfs2X.Entities.Data;

    /// <summary>
    /// 活动条件模板
    /// </summary>
    public class ActivityConditionTemplate
    {
        private int conditionId;

        private int activityId;

        private String condition;

        private String bonus;

        private String desc;//描述

        public ActivityConditionTemplate() { }

        public String getDesc()
        {
            return desc;
        }

        public void setDesc(String desc)
        {
            this.desc = desc;
        }

        public int getConditionId()
        {
            return conditionId;
        }

        public void setConditionId(int conditionId)
        {
            this.conditionId = conditionId;
        }

        public int getActivityId()
        {
            return activityId;
        }

        public void setActivityId(int activityId)
        {
            this.activityId = activityId;
        }

        public String getCondition()
        {
            return condition;
        }

        public void setCondition(String condition)
        {
            this.condition = condition;
        }

        public String getBonus()
        {
            return bonus;
        }

        public void setBonus(String bonus)
        {
            this.bonus = bonus;
        }


        /// <summary>
        /// Reads five elements by position: two ints (condition id, then activity id), then three
        /// UTF strings (condition, bonus, description). Starting at index 1 returns 6. The sender's
        /// element order and types must match exactly, since every field is located only by
        /// position.
        /// </summary>
        public int getData(ISFSArray sfsa, int index)
        {
            setConditionId(sfsa.GetInt(index++));
            setActivityId(sfsa.GetInt(index++));
            setCondition(sfsa.GetUtfString(index++));
            setBonus(sfsa.GetUtfString(index++));
            setDesc(sfsa.GetUtfString(index++));
            return index;
        }
    }
