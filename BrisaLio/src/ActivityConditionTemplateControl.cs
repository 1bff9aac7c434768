/*
 * Keeps the client's list of activity-condition templates in one shared instance, created on first
 * use. getData rebuilds the list from an array that holds a count followed by that many records,
 * each parsed by ActivityConditionTemplate.getData. GetDataByID then searches the list.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

    /**活动条件模板管理器*/
    public class ActivityConditionTemplateControl
    {
        public List<ActivityConditionTemplate> activity_condition_list = new List<ActivityConditionTemplate>();

        public List<ActivityConditionTemplate> getActivity_condition_list()
        {
            return activity_condition_list;
        }

        public void setActivity_condition_list(List<ActivityConditionTemplate> activity_condition_list)
        {
            this.activity_condition_list = activity_condition_list;
        }
        /// <summary>
        /// Public and static, so any code can read or replace the shared instance directly;
        /// getInstants creates it only when it is still null.
        /// </summary>
        static public ActivityConditionTemplateControl Instants = null;
        static public ActivityConditionTemplateControl getInstants()
        {
            if (Instants == null)
            {
                Instants = new ActivityConditionTemplateControl();
            }
            return Instants;
        }
        /// <summary>
        /// 根据ID 得到活动数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActivityConditionTemplate GetDataByID(int id)
        {
            // Linear scan that returns the first template with a matching condition id. With
            // duplicate ids, later entries are never returned. An empty list or no match gives
            // null.
            for (int i = 0; i < activity_condition_list.Count; i++)
            {
                ActivityConditionTemplate tData = activity_condition_list[i];
                if (tData.getConditionId() == id)
                {
                    return tData;
                }
            }
            return null;
        }

        /// <summary>
        /// Parses into a new list and swaps it in only after every record is read, so a failure
        /// partway leaves the previous list untouched. The end index is not returned, so this
        /// method gives the caller no way to locate data that follows the block.
        /// </summary>
        public void getData(ISFSArray dt,int index)
        {
            // The count sits at the given index and records begin right after it. A count of 0
            // replaces the old list with an empty one.
            int al = dt.GetInt(index++);
            List<ActivityConditionTemplate> activity_list_temp = new List<ActivityConditionTemplate>();
            for (int i = 0; i < al; i++)
            { 
                ActivityConditionTemplate at = new ActivityConditionTemplate();
                index = at.getData(dt, index);
                activity_list_temp.Add(at);
            }
            activity_condition_list = activity_list_temp;
       }
    }
