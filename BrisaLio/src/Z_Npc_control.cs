/*
 * Keeps one shared NPC list loaded from the server, and answers queries against it by NPC ID, by
 * level and scene, or by function. reciveFormServer reads a count at element 0 and then that many
 * Z_Npc_data records, each reading from the position the previous one returned, and replaces the
 * list with the result. The lookups scan the list in order, returning the first match, or -1 or 0
 * when nothing is found.
 */
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;

public class Z_Npc_control
{

    private ArrayList Npc_data_list = new ArrayList();

    public static Z_Npc_control Instants = null;

    public static Z_Npc_control getInstants()
    {
        if (Instants == null)
        {
            Instants = new Z_Npc_control();
        }
        return Instants;
    }

    /// <summary>
    /// NPC管理器：提供数据，供2D与圣斗士NPC查询
    /// </summary>
    public Z_Npc_control()
    {
    }

    /// <summary>
    /// 加载NPC数据，设置NPC初始状态
    /// </summary>
    public void init()
    {
    }

    /// <summary>
    /// Npc数据解析
    /// </summary>
    /// <param name="dt">服务器数据</param>
    public void reciveFormServer(ISFSArray dt)
    {
        int index = 0;
        int num = dt.GetInt(index++);
        // A new list replaces the old one instead of clearing it, so lists returned earlier keep
        // the old NPCs.
        Npc_data_list = new ArrayList();
        for (int i = 0; i < num; i++)
        {
            Z_Npc_data npcdata = new Z_Npc_data();
            index = npcdata.init(dt, index);
            Npc_data_list.Add(npcdata);
        }
    }

    /// <summary>
    /// 返回全部npc列表
    /// </summary>
    /// <param name="type">0:对话，2:商店，3:训练，4:任务，6，强化
    /// </param>
    /// <param name="index">查询条件，副本，场景</param>
    /// <returns></returns>
    public ArrayList getNpcListInScene(int type, int index)
    {
        return Npc_data_list;
    }

    public Z_Npc_data getNpcDataForID(int id)
    {
        Z_Npc_data npcData = null;
        int count = Npc_data_list.Count;
        for (int i = 0; i < count; i++)
        {
            npcData = Npc_data_list[i] as Z_Npc_data;
            // npcData is reset to null after each miss, so the method returns null when no ID
            // matches. When one does match, break leaves that entry in npcData.
            if (id == npcData.NpcID)
            {
                break;
            }
            npcData = null;
        }
        return npcData;
    }

    /// <summary>
    /// Returns the scene of the first NPC with this ID, or -1 when there is none.
    /// </summary>
    public int GetNpcScenes(int npcid)
    {
        for (int i = 0; i < Npc_data_list.Count; i++)
        {
            Z_Npc_data npcData = Npc_data_list[i] as Z_Npc_data;
            if (npcData.NpcID == npcid)
            {
                return npcData.Npc_scenes;
            }
        }

        return -1;
    }
    public int GetNpcLevel(int npcid)
    {
        for (int i = 0; i < Npc_data_list.Count; i++)
        {
            Z_Npc_data npcData = Npc_data_list[i] as Z_Npc_data;
            if (npcData.NpcID == npcid)
            {
                return npcData.Npc_level;
            }
        }

        return -1;
    }
    /**
         * 返回符合等级与场景的 npc列表
         * 
         */
    public ArrayList getNPCListForID(int levelID, int districtID)
    {
        ArrayList retArray = new ArrayList();
        int count = Npc_data_list.Count;
        for (int i = 0; i < count; i++)
        {
            Z_Npc_data npcData = Npc_data_list[i] as Z_Npc_data;
            // Both level and scene must match; the result is a new list, possibly empty.
            if (levelID == npcData.Npc_level && districtID == npcData.Npc_scenes)
            {
                retArray.Add(npcData);
            }
        }

        return retArray;
    }

    public int getNPCIDByFunction(int function)      
    { 
        int count = Npc_data_list.Count;
        for (int i = 0; i < count; i++)
        {
            Z_Npc_data npcData = Npc_data_list[i] as Z_Npc_data;

            // Entries whose function string splits into fewer than two parts are skipped. The
            // second part is parsed as an int, so if the split gives x and 6 and function is 6,
            // that NPC's ID is returned. int.Parse throws on a non-numeric second part.
            string[] npcfun = Z_Tools.SplitStringToArray(npcData.Npc_function);

            if (npcfun.Length >= 2)
            {
                int functions = int.Parse(npcfun[1]);
                if (function == functions)
                {
                    return npcData.NpcID;
                }
            }
           
        }
        // 0 is returned when no NPC's function matches.
        return 0;
    } 
}
