/*
 * Holds the current Activity_Data records in one shared instance. getData refills the list from a
 * count-prefixed ISFSArray. The lookups by activity id or by kind each return the first matching
 * record, or null.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

    public class Activity_Control
    {
        public List<Activity_Data> activity_data_list = new List<Activity_Data>();
        static public Activity_Control Instants = null;

        static public Activity_Control getInstants()
        {
            if (Instants == null)
            {
                Instants = new Activity_Control();
            }
            return Instants;
        }
    
        public  void getData(ISFSArray dt,int index)
        {  
            // Clears the same list object rather than replacing it. Anyone holding the list from
            // getActivityDataList sees the refill, and if parsing fails partway the list holds
            // only the records read so far.
            activity_data_list.Clear();
            int al = dt.GetInt(index++);
            for (int i = 0; i < al; i++)
            {
                Activity_Data actorstateInfo_data = new Activity_Data();
                index = actorstateInfo_data.getData(dt, index);
                activity_data_list.Add(actorstateInfo_data);
            }
            
        }

        /**得到活动数据根据活动ID*/
        public Activity_Data getActivityDataById(int activityid)
        {
            for (int i = 0; i < activity_data_list.Count; i++)
            {
                Activity_Data temp = activity_data_list[i];
                if (temp.getActivityid() == activityid)
                {

                    return temp;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns only the first activity of the given kind, even when several share it.
        /// </summary>
        public Activity_Data getActivityDataByKind(int activitykind)
        {
            for (int i = 0; i < activity_data_list.Count; i++)
            {
                Activity_Data temp = activity_data_list[i];
                if (temp.getActivitkind()==activitykind)
                {

                    return temp;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the live list, not a copy, so changes by the caller affect every later lookup.
        /// </summary>
        public  List<Activity_Data> getActivityDataList()
        {
            return activity_data_list;
        }
    }
