/*
 * Follows the same pattern as the condition manager. One shared, lazily created instance holds the
 * ActivityTemplate list, getData rebuilds it from a count-prefixed array, and GetDataByID looks
 * entries up by activity id.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

    /**活动模板管理器*/
    public class ActivityTemplateControl
    {
        public List<ActivityTemplate> activity_template_list = new List<ActivityTemplate>();
        public List<ActivityTemplate> getActivity_template_list()
        {
            return activity_template_list;
        }

        public void setActivity_template_list(List<ActivityTemplate> activity_template_list)
        {
            this.activity_template_list = activity_template_list;
        }
        static public ActivityTemplateControl Instants = null;
        static public ActivityTemplateControl getInstants()
        {
            if (Instants == null) Instants = new ActivityTemplateControl();
            return Instants;
        }
        /// <summary>
        /// 根据ID 得到活动数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActivityTemplate GetDataByID(int id)
        {
            // Returns the first template whose activity id matches. A duplicate id hides later
            // entries, and null means no match.
            for (int i = 0; i < activity_template_list.Count; i++)
            {
                ActivityTemplate tData = activity_template_list[i];
                if (tData.getActivityId() == id)
                {
                    return tData;
                }
            }
            return null;
        }

        /// <summary>
        /// Fills a temporary list and assigns it only after the loop finishes, so a failed read
        /// keeps the old list. The index past the last record is discarded.
        /// </summary>
        public  void getData(ISFSArray dt, int index)
        {
            // The count is read from the given index, and the first record starts at the next
            // position.
            int al = dt.GetInt(index++);
            List<ActivityTemplate> activity_list_temp = new List<ActivityTemplate>();
            for (int i = 0; i < al; i++)
            {
                ActivityTemplate at = new ActivityTemplate();
                index = at.getData(dt, index);
                activity_list_temp.Add(at);
            }
            activity_template_list = activity_list_temp;
        }

    }
