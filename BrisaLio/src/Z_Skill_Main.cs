/*
 * Holds one skill's table row with its saved id and level, cooldown, the act objects built from
 * the act table, its cost list and force values. Init copies id and level from the row and
 * rebuilds the acts. SaveData and GetData write and read id then level as two ints.
 * GetSkillMainUpLv swaps in another row of the same act editor and keeps the saved id and level.
 */
using System.Collections;
using UnityEngine;
using Sfs2X.Entities.Data;
public class Z_Skill_Main
{
    public Z_Skill_main_data_Info data;//技能表里的一行
    private int m_id;
    private int current_lv = 0; //当前等级
    public float current_cd = 0;
    private ArrayList skill_act_list = new ArrayList();//除去了普通攻击
    public ArrayList Skill_cost_list = new ArrayList();//消除
    public int force01 = 0;
    public int force02 = 0;
    public int forced = 0;
    /// <summary>
    /// Base level of the first row given to Init. It is set once, so GetSkillMainUpLv adds to this
    /// level and not to earlier upgrades.
    /// </summary>
    private int skill_lv = -1;

    public Z_Skill_Main() {

    }


    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddInt(m_id);
        sfsa.AddInt(current_lv);
    }
    /// <summary>
    /// Reads the two ints in the order SaveData wrote them and returns the index just after them.
    /// </summary>
    public int GetData(ISFSArray sfsa,int index)
    {
        m_id = sfsa.GetInt(index++);
        data = Z_Skill_main_data_control.getInstants().GetDataByID(m_id);

        Init(false);
        // Read after Init, because Init(false) sets the level from the table row and this line
        // overwrites it with the saved level.
        current_lv = sfsa.GetInt(index++);
        return index;
    }
    public void Init(Z_Skill_main_data_Info m_data) {
        data = m_data;
        Init(false);
    }
    public void Init(bool isTempUpLv = false)
    {
        if (skill_lv < 0) {
            skill_lv = data.getSkilllv();
        }

        // A temporary upgrade keeps the current id and level and only rebuilds the acts, costs and
        // force values.
        if (isTempUpLv == false) {
            SetID(data.getID());
            SetCurrentLv(data.getSkilllv());
        }
        skill_act_list.Clear();
        ArrayList act_datas = Z_Skill_act_data_control.getInstants().GetDataByActid(data.getActeditor());
        foreach (Z_Skill_act_data_Info item in act_datas)
        { 
            Z_Skill_Act new_act = new Z_Skill_Act();
            new_act.Init(item);
            skill_act_list.Add(new_act);
        }
        Skill_cost_list = Z_Tools.createIntListFromString(data.getSkillcost());
        ArrayList force = Z_Tools.createIntListFromString(data.getForce());
        // The force string needs at least two numbers, and getForced must parse as an int or
        // int.Parse throws.
        force01 = (int)force[0];
        force02 = (int)force[1];
        forced = int.Parse(data.getForced());
    }

    public bool GetSkillMainUpLv(int add_lv)
    {
        if (data != null)
        {
            int current_id = data.getActeditor();
            // Example: base level 2 with add_lv 1 looks up level 3 of the same act editor. A
            // missing row returns false and leaves data unchanged.
            int current_Lv = skill_lv + add_lv;

            Z_Skill_main_data_Info new_data = Z_Skill_main_data_control.getInstants().GetDataByActeditor_lv(current_id, current_Lv);
            if (new_data == null)
                return false;
            data = new_data;
            Init(true);
            return true;
        }
        return false;
    }

    public void SetCurrentCD(int zhuanzhi_num = 0)
    {
         current_cd = data.getSkillcd(zhuanzhi_num);
    }
    public float GetCurrentCD()
    {
        return current_cd;
    }

    public void ClearCD()
    {
        current_cd = 0;
    }

    public void ResetAllSkillAct()
    {
        foreach (Z_Skill_Act act in skill_act_list)
        {
            act.ResetAct();
        }
    }
    public ArrayList GetSkillActList()
    {
        return skill_act_list;
    }

    public void SetID(int id)
    {
        m_id = id;
    }
    public int GetID()
    {
        return m_id;
    }

    public void SetCurrentLv(int lv)
    {
        current_lv = lv;

    }
    public int GetCurrentLV()
    {
        return current_lv;
    }
}
