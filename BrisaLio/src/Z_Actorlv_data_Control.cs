/*
 * Keeps the level rows in one shared instance. reciveFormServer reads a count at index 0 and
 * rebuilds the list from that many Z_Actorlv_data records. getUpLvExp and getActorlvDataByLv each
 * scan for the first row with the requested level. getMaxLv returns a value from ClientConst and
 * does not look at the loaded rows.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

    /// <summary>
    /// 角色等级的 属性类定义 对应的数据库表 Actorlv_data 
    /// </summary>
   public class Z_Actorlv_data_Control
    {
        public int max ; //角色最大等级
        public System.Collections.ArrayList actorlv_data_list = new System.Collections.ArrayList();
        static  public Z_Actorlv_data_Control Instants = null;
        
        static public Z_Actorlv_data_Control getInstants()
        {
            if (Instants == null)
            {
                Instants = new Z_Actorlv_data_Control();
            }
            return Instants;
       }

       public void init()
       {
            
        }

       public System.Collections.ArrayList getActorlvDataList()
       {
           return actorlv_data_list;
       }

       /// <summary>
       /// The value comes from ClientConst, not from the rows loaded here or from the max field.
       /// </summary>
       public int getMaxLv()
       {
           return ClientConst.getInstants().getMaxLv();
       }
       /// <summary>
       /// 根据等级id 遍历 actor 得到角色升级所需经验值
       /// </summary>
       /// <param name="lv">等级id</param>
       /// <returns>升级所需经验值</returns>
       public int getUpLvExp(int lv)
       {
           // Returns the exp of the first row whose level matches. With no match, for example
           // level 5 when no row has actorlv 5, it returns 0, which looks the same as a row whose
           // exp really is 0.
           foreach (Z_Actorlv_data actorlv in actorlv_data_list)
           {
               if (actorlv.actorlv == lv)
               {
                   return actorlv.exp;
               }
           }
           return 0;
       }
       /// <summary>
       /// 根据等级得到等级信息
       /// </summary>
       /// <param name="lv">要得到的等级</param>
       /// <returns>等级信息</returns>
       public Z_Actorlv_data getActorlvDataByLv(int lv)
       {
           // Returns the first row with the given level, or null when none exists.
           foreach (Z_Actorlv_data actorlv in actorlv_data_list)
           {
               if (actorlv.actorlv == lv)
               {
                   return actorlv;
               }
           }
           return null;
       }
        /// <summary>
       /// 接收Sever发送过来的数据
        /// </summary>
        /// <param name="dt">数据</param>
        public void reciveFormServer(ISFSArray dt)
        {
          

            int index = 0;

            int count = 0;

            // The array must not be null here. The count is read at index 0, and the records
            // follow from index 1.
            count = dt.GetInt(index++);

            // The new list is assigned before parsing, so a failure partway leaves only the rows
            // read so far.
            actorlv_data_list = new System.Collections.ArrayList();

            for (int i = 0; i < count; i++)
            {
                Z_Actorlv_data data = new Z_Actorlv_data();
                index = data.init(dt, index);
                actorlv_data_list.Add(data);
            }
        }



    }
