/*
 * Keeps the list of character attribute records in one shared instance. reciveFormServer reads a
 * count at index 0, replaces the list, and parses that many Z_ActorInfo_data records one after
 * another. GetDataByProfession returns the first record with a matching profession, or null.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

    /*
     * 角色属性数据管理器
     * */
    public class Z_ActorInfo_data_control
    {
        public System.Collections.ArrayList Data_List = new System.Collections.ArrayList();

        static public Z_ActorInfo_data_control Instants = null;

        static public Z_ActorInfo_data_control getInstants()
        {
            if (Instants == null)
            {
                Instants = new Z_ActorInfo_data_control();
            }
            return Instants;
        }

        public Z_ActorInfo_data GetDataByProfession(int Profession)
        {
            // foreach casts each untyped entry to Z_ActorInfo_data. The first match wins when
            // professions repeat.
            foreach (Z_ActorInfo_data actor in Data_List)
            {
                if (actor.getProfession() == Profession)
                {
                    return actor;
                }

            }
            return null;
        }
        /// <summary>
        /// 接受Sever发送过来的数据
        /// </summary>
        /// <param name="dt"></param>
        public void reciveFormServer(ISFSArray dt)
        {


            int index = 0;

            int count = 0;

            // A null array is logged and ignored, and the previous list stays in place.
            if (dt == null)
            {
                Z_Tools.DebugLog("not shou dao bao", null);
                return;
            }

            count = dt.GetInt(index++);

            // The new list replaces the old one before any record is parsed. A failure partway
            // leaves only the records read so far, and the earlier list is gone.
            Data_List = new System.Collections.ArrayList();

            for (int i = 0; i < count; i++)
            {
                Z_ActorInfo_data data = new Z_ActorInfo_data();
                index = data.init(dt,index);
                Data_List.Add(data);
            }
        }



    }
