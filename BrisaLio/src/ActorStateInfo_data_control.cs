/*
 * Holds all action-state records in one shared instance, created on first use. getData clears and
 * refills Data_List from a count-prefixed ISFSArray and, unlike the activity managers, returns the
 * index after the last record so the caller can keep reading. One lookup filters by actor name
 * together with a shared owner that depends on the actor type. The other finds a single state by
 * exact name and owner.
 */
using System;
using Sfs2X.Entities.Data;

    /*动作状态数据管理器*/
    public class ActorStateInfo_data_control
    {
        /// <summary>
        /// An untyped ArrayList. The lookups cast every entry to ActorStateInfo_data, so only that
        /// type may be added.
        /// </summary>
        public System.Collections.ArrayList Data_List = new System.Collections.ArrayList();

        private static ActorStateInfo_data_control Instants = null;

        /// <summary>
        /// 动作状态管理器临时储备区
        /// </summary>
        /// <returns></returns>
        public static ActorStateInfo_data_control getInstants()
        {
            if (Instants == null)
            {
                Instants = new ActorStateInfo_data_control();
            }
            return Instants;
        }
        public System.Collections.ArrayList getData_List()
        {
            return this.Data_List;
        }
        /// <summary>
        /// 根据ActorName 得到相关的(动作状态)的列表
        /// </summary>
        /// <param name="actorName"></param>
        /// <returns></returns>
        public  System.Collections.ArrayList getActorStateListByActorName(String actorName,int actorType)
        {
            // Builds a new list on each call. The caller can change the returned list without
            // affecting Data_List, although the records inside are the same objects.
            System.Collections.ArrayList retAL = new System.Collections.ArrayList();
            for (int i = 0; i < Data_List.Count; i++)
            {
                ActorStateInfo_data asid = (ActorStateInfo_data)Data_List[i];

                // For actor types 0, 3 and 5, entries owned by the actor or by "Common" match;
                // type 1 uses "mCommon" instead. Any other type returns an empty list. For
                // example, with actorType 1 and actorName "X", entries whose who is "X" or
                // "mCommon" are kept and "Common" ones are skipped.
                if (actorType == 0 || actorType == 3 || actorType == 5)
                {
                    if (asid.who.Equals(actorName) || asid.who.Equals("Common"))
                    {

                        retAL.Add(asid);
                    }
                }else if (actorType == 1)
                {
                    if (asid.who.Equals(actorName) || asid.who.Equals("mCommon"))
                    {

                        retAL.Add(asid);
                    }
                }

                

             
            }
            return retAL;
        }

        /// <summary>
        /// Both the state name and the owner must match exactly, as case-sensitive string equality.
        /// There is no fallback to the shared owners. Returns the first match, or null.
        /// </summary>
        public ActorStateInfo_data getActorStateInfo(String name, String actorName)
        {
            for (int i = 0; i < Data_List.Count; i++)
            {
                ActorStateInfo_data asid = (ActorStateInfo_data)Data_List[i];

                if (asid.Name.Equals(name) &&asid.who.Equals(actorName))
                {

                    return asid;
                }

            }
            return null;
        }
        /// <summary>
        /// 解析动作状态
        /// </summary>
        /// <param name="sfsa"></param>
        /// <returns>返回数据解析的位置</returns>
        public int getData(ISFSArray sfsa, int index)
        {
            // Clears the list before reading, so if parsing fails partway the list holds only the
            // records read so far.
            Data_List.Clear();
            int Data_List_count = sfsa.GetInt(index++);
            for (int i = 0; i < Data_List_count; i++)
            {
                ActorStateInfo_data asid = new ActorStateInfo_data();
                index =  asid.getData(sfsa, index);
                Data_List.Add(asid);
            }

            // Points past the last record. For example, a count at index 5 followed by two records
            // returns 5 + 1 + 2 × 8 = 22.
            return index;
        }



    }
