/*
 * Keeps the shared list of production records loaded from the server, stored as a count followed
 * by nine slots per record. It derives several views from that list: lookup by Jobpro_id, the
 * distinct skill strings usable as forge sets, the records in one set, and the records the player
 * can currently afford in gold and materials. Set grouping relies on the skill string beginning
 * with the set id and a semicolon.
 */
using System;
using System.Linq;
using Sfs2X.Entities.Data;
using System.Collections;
public class SL_JobProduction_Data_Control
{
    public ArrayList m_listJobProduction = new ArrayList();
    public SL_JobProduction_Data_Control() { }
    static SL_JobProduction_Data_Control s_Instance = null;
    public static SL_JobProduction_Data_Control GetInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new SL_JobProduction_Data_Control();
        }


        return s_Instance;
    }

    public void reciveFormServer(ISFSArray dt)
    {
        int index = 0;
        int count = dt.GetInt(index++);
        // Clearing first makes each server load replace the list rather than grow it.
        m_listJobProduction.Clear();
        for (int i = 0; i < count; ++i)
        {
            SL_JobProduction_Data v_data = new SL_JobProduction_Data();
            index = v_data.GetData(dt, index);
            m_listJobProduction.Add(v_data);

        }
    }
    public SL_JobProduction_Data GetProductionByProductID(int proID)
    {
        
        // Matches on Jobpro_id, not on ID, and returns the first match or null.
        foreach (SL_JobProduction_Data v_JobInfoData in m_listJobProduction)
        {
            if (v_JobInfoData.getJobpro_id() == proID) {
                return v_JobInfoData;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取可锻造套id列表
    /// </summary>
    /// <returns></returns>
    public ArrayList getDuanZaoTaoStrList()
    {
        ArrayList v_callbcakList = new ArrayList();
        for (int i = 0; i < m_listJobProduction.Count; ++i) { 
            SL_JobProduction_Data v_JobInfoData = (SL_JobProduction_Data)m_listJobProduction[i];
            // Skips skill strings that start with "0" and collects each distinct whole string
            // once, in list order. The entries are full skill strings, not parsed ids.
            if (!v_JobInfoData.getJobpro_skill().StartsWith("0") && !v_callbcakList.Contains(v_JobInfoData.getJobpro_skill()))
            {
                v_callbcakList.Add(v_JobInfoData.getJobpro_skill());
            }
        }
        return v_callbcakList;
    }

    /// <summary>
    /// 根据套id获取套内所有可锻造物品
    /// </summary>
    /// <param name="tao_id"></param>
    /// <returns></returns>
    public ArrayList getDuanZaoDataByTaoId(int tao_id)
    {
        ArrayList v_callbcakList = new ArrayList();
        for( int i = 0 ; i< m_listJobProduction.Count ; ++i){
            SL_JobProduction_Data v_JobInfoData = (SL_JobProduction_Data)m_listJobProduction[i];
            // Appending ";" keeps one id from matching a longer one. For example, tao_id 3 matches
            // "3;5" but not "31;5".
            if (v_JobInfoData.getJobpro_skill().StartsWith(tao_id.ToString() + ";"))
            {
                v_callbcakList.Add(v_JobInfoData);
            }
        }
        return v_callbcakList;
    }
    /// <summary>
    /// 获取玩家当前金币和材料足够锻造的物品列表
    /// </summary>
    /// <returns></returns>
    public ArrayList GetCanDuanZaoList()
    {
        ArrayList v_callbcakList = new ArrayList();
        // Gold is read once before the loop, so the result reflects the player's gold at the
        // moment of the call.
        int playerGold = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
        for (int i = 0; i < m_listJobProduction.Count; ++i)
        {
            SL_JobProduction_Data v_JobInfoData = (SL_JobProduction_Data)m_listJobProduction[i];
            // The requirement string becomes a flat int array read as (item id, count) pairs. For
            // example, [101, 2, 205, 1] needs 2 of item 101 and 1 of item 205.
            int[] v_needdt = Z_Tools.SplitStringToIntArray(v_JobInfoData.getJobpro_level());
            int needdtGold = v_JobInfoData.getJobpro_price();
            // Records priced above the player's gold are dropped without checking materials.
            if (playerGold >= needdtGold)
            {
                bool canDuan = true;
                // If the requirement array is empty, canDuan stays true and gold alone decides.
                for (int j = 0; j < v_needdt.Length; j += 2)
                {

                    int needItem_id = v_needdt[j];
                    int needItem_count = v_needdt[j + 1];

                    int playerHaveNum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(needItem_id, Z_Player_Manager.getInstants());
                    // Any single shortfall marks the record unusable. The loop still visits the
                    // remaining pairs instead of stopping early.
                    if (playerHaveNum < needItem_count)
                    {
                        canDuan = false;
                    }
                }
                if (canDuan)
                {
                    v_callbcakList.Add(v_JobInfoData);
                }
            }
        }
        return v_callbcakList;
    }
}
