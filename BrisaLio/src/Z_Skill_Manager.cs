/*
 * Keeps a character's skills in two lists: skill_main_list for regular skills, and
 * normal_attack_list for rows whose id modulo 100000 is below 10. InitEnemy fills both lists from
 * the table. Init fills only normal attacks, and the player's skill list comes through getData or
 * SetNewSkill. Many methods write the equipped slot arrays on the player manager singleton,
 * placing a skill by the type from GetTypeByID: type 1 in slot 0, type 2 in slot 1, 99 in slot 10,
 * 98 in slot 11 on the unlock and OpenAllSkill paths, and other types in a free or matching slot.
 * Static helpers test unlock and upgrade conditions against the player's level, breakthrough
 * count, tasks and skill points. OpenAllSkill and RecoverSkill raise every skill to its top level
 * and later restore the saved slots.
 */
using System;
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;
//this is for player
public class Z_Skill_Manager
{
    public ArrayList skill_main_list = new ArrayList();
    private ArrayList normal_attack_list = new ArrayList();
    public int m_currentpoint = 0;//技能点
    int actor_id = 0;

    public Z_Skill_Manager() {

    }

    /// <summary>
    /// Every table row of the actor goes into skill_main_list, and normal attacks go into both
    /// lists, so both kinds of lookup reach them. Example: id 1200003 gives 3, which is below 10,
    /// so it is a normal attack; 1200301 gives 301, so it is not.
    /// </summary>
    public void InitEnemy(int m_actor_id) {

        actor_id = m_actor_id;

        ArrayList info = Z_Skill_main_data_control.getInstants().GetDataByActorID(actor_id);

        foreach (Z_Skill_main_data_Info item in info)
        {
            Z_Skill_Main new_skill = new Z_Skill_Main();
            new_skill.Init(item);
            if (item.getID() % 100000 < 10)
            {
                normal_attack_list.Add(new_skill);
            }
            skill_main_list.Add(new_skill);
        }
    }

    /// <summary>
    /// The first OpenAllSkill clears this, so the slot snapshot in tempskill is taken only once.
    /// Nothing in this class sets it back to true.
    /// </summary>
    public static bool g_first = true;


    /// <summary>
    /// Player setup keeps only normal attacks here and leaves skill_main_list for getData or
    /// SetNewSkill to fill.
    /// </summary>
    public void Init(int m_actor_id)
    {
        actor_id = m_actor_id;
        ArrayList info = Z_Skill_main_data_control.getInstants().GetDataByActorID(actor_id);

        foreach (Z_Skill_main_data_Info item in info)
        {
            Z_Skill_Main new_skill = new Z_Skill_Main();
            new_skill.Init(item);
            if (item.getID() % 100000 < 10)
            {
                normal_attack_list.Add(new_skill);
            }
        }
    }


    /// <summary>
    /// Preloads bullet prefabs for normal attacks first, then for regular skills. After InitEnemy
    /// the normal attacks are in both lists, so they are visited twice.
    /// </summary>
    public void InitPlayerSkillRes()
    {

        foreach (Z_Skill_Main normal_main in normal_attack_list)
        {
            createSkillRes(normal_main);
        }
        foreach (Z_Skill_Main skillmain in skill_main_list)
        {
            createSkillRes(skillmain);
        }
    }

    public void InitEnemySkillRes()
    {

        foreach (Z_Skill_Main normal_main in normal_attack_list)
        {
            createSkillRes(normal_main);
        }
        foreach (Z_Skill_Main skillmain in skill_main_list)
        {
            createSkillRes(skillmain);
        }
    }


    /// <summary>
    /// Only acts whose first frame action is a bullet are handled, with the bullet id taken from
    /// the first frame parameter. The prefab is fetched from the player skill cache under
    /// Effect/Bullet/ plus "bullet" and the effect value, then deactivated, so it is loaded but
    /// hidden. A missing prefab only logs an error.
    /// </summary>
    public void createSkillRes(Z_Skill_Main skill_main)
    {
        foreach (Z_Skill_Act act in skill_main.GetSkillActList())
        {
            if ((int)act.frame_action_list[0] == (int)FrameActionType.Action_Bullet)//8 表示创建子弹
            {
                int bulletid = (int)act.frame_params_list[0];
                Z_Skill_bullet_data_Info bullet_info = Z_Skill_bullet_data_control.getInstants().GetDataByID(bulletid);
                string bullet_res_name = "bullet" + bullet_info.getBulleteffect();//获取bullet0为前缀带有碰撞的预设体的资源名称
                string res_path = bullet_info.getParent_res();
                GameObject new_bullet = null;
                new_bullet = T_ResCache.getPlayerSkillResInstants().getRes("Effect/Bullet/" + bullet_res_name);
                if (new_bullet == null)
                {
                    Debug.LogError("bullet === null!!!! bulletid:" + bullet_res_name);
                }
                else
                    new_bullet.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Matches on the act editor value of the row, not on the skill id.
    /// </summary>
    public Z_Skill_Main GetPlayerNormalAttByID(int id)
    {
        foreach (Z_Skill_Main item in normal_attack_list)
        {
            if (item.data.getActeditor() == id)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches the id's remainder by 100000, the same part that Init and InitEnemy test to pick
    /// normal attacks. Example: substate 3 finds id 1200003.
    /// </summary>
    public Z_Skill_Main GetPlayerNormalAttBySubState(int substate)
    {
        foreach (Z_Skill_Main item in normal_attack_list)
        {
            if ( item.data.getID() % 100000 == substate)
            {
                return item;
            }
        }
        return null;
    }

    public void ResetAllSkillMain()
    {
        foreach (Z_Skill_Main skillmain in skill_main_list)
        {
            skillmain.ResetAllSkillAct();
        }
    }
    public void ResetAllNormalMain()
    {
        foreach (Z_Skill_Main normalmain in normal_attack_list)
        {
            normalmain.ResetAllSkillAct();
        }
    }

    public Z_Skill_Main GetSkillMainByID(int skill_id)
    {
        foreach (Z_Skill_Main skillmain in skill_main_list)
        {
            if (skillmain.data.getID() == skill_id)
            {
                return skillmain;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches any skill whose id differs only in the last two digits, using the rule in
    /// CheckIDEquil.
    /// </summary>
    public Z_Skill_Main GetSkillMainByCommID(int skill_id)
    {
        foreach (Z_Skill_Main skillmain in skill_main_list)
        {
            if (CheckIDEquil(skillmain.data.getID(), skill_id))
            {
                return skillmain;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the last three digits of the act editor value, or -1 when the id is not in
    /// skill_main_list. Example: act editor 12005 gives 5.
    /// </summary>
    public int PlayerGetStateBySkillID(int skill_id)
    {

        Z_Skill_Main skillmain = GetSkillMainByID(skill_id);
        if (skillmain == null)
        {
            return -1;
        }
        int skillstate = skillmain.data.getActeditor() % 1000;
        return skillstate;
    }

    /// <summary>
    /// Returns the first equipped slot whose skill has the given state, or -1. An id that is not
    /// found yields -1, so a state of -1 matches the first slot holding such an id.
    /// </summary>
    public int PlayerGetSkillIndexByState(int state , Z_Player_Manager player_manager)
    {
        int[] ids = player_manager.getUseSkill().current_use_skill_ids;
        for (int i =0; i < ids.Length; i++)
        {
            int id = ids[i];
            if ( PlayerGetStateBySkillID( id) == state)
            {
                return i;
            }
        }
        return -1;
    }

    public Z_Skill_Main PlayerGetSkillIDByID(int skill_id)
    {
        foreach (Z_Skill_Main skill in skill_main_list)
        {
            if (skill_id == skill.data.getActeditor())
            {
                return skill;
            }
        }
        return null;
    }

    /// <summary>
    /// Matches when the act editor and the state agree in their last three digits. Example: 12005
    /// and 5 give 12000 % 1000 == 0.
    /// </summary>
    public Z_Skill_Main PlayerGetSkillIDByState(int state)
    {
        foreach (Z_Skill_Main skill in skill_main_list)
        {
            if ((skill.data.getActeditor() - state) % 1000 == 0)
            {
                return skill;
            }
        }
        return null;
    }

    public void ClearAllSkillCD()
    {
        foreach (Z_Skill_Main skill in skill_main_list)
        {
            skill.ClearCD();
        }
    }

    /// <summary>
    /// Every id is looked up before anything changes, so one unknown id returns false and leaves
    /// the list and the points as they were. lvs is read by the same index and needs at least as
    /// many entries as ids.
    /// </summary>
    public bool SetNewSkill(ArrayList ids,ArrayList lvs,int reciveskillpoint)
    {
        ArrayList newskillmainlist = new ArrayList();
        for (int i = 0; i < ids.Count; i++)
        {
            Z_Skill_main_data_Info newdata = Z_Skill_main_data_control.getInstants().GetDataByID((int)ids[i]);
            if (newdata == null)
            {
                return false;
            }
            Z_Skill_Main newskillmain = new Z_Skill_Main();
            newskillmain.Init(newdata);
            newskillmain.SetCurrentLv((int)lvs[i]);
            newskillmainlist.Add(newskillmain);
        }
        // Clear empties the old ArrayList object itself, so any other holder of that reference
        // sees an empty list before the new one replaces it.
        skill_main_list.Clear();
        skill_main_list = newskillmainlist;
        m_currentpoint = reciveskillpoint;
        return true;
    }


    public void SaveSkill()
    {
    }

    /// <summary>
    /// Empties every equipped slot, then steps each learned skill down to lower rows and re-equips
    /// only those that end with no requirements. RefreshUseSkill then sorts the slots.
    /// </summary>
    public bool ResetWuXueSkill()
    {
        for(int i = 0; i < Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids.Length; i++)
        {
            Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i] = 0;
            Z_Player_Manager.getInstants().getUseSkill().use_skill_list[i] = null;
        }
        for (int i = 0; i < skill_main_list.Count; i++)
        {
            Z_Skill_Main skillmain = skill_main_list[i] as Z_Skill_Main;
            if (skillmain.GetCurrentLV() != 0)
            {
                int lvnow = skillmain.GetCurrentLV();
                // Each pass loads the row one id below the current skill. Example: id 1200503 at
                // level 3 steps to 1200502, 1200501 and 1200500. A missing row skips that pass and
                // the skill stays where it is.
                for (int j = lvnow; j > 0; j--)
                {
                    Z_Skill_main_data_Info skillinfo = Z_Skill_main_data_control.getInstants().GetDataByID(skillmain.data.getID() - 1);
                    if (skillinfo == null)
                    {
                        continue;
                    }
                    // The new object takes its level from the lower row through Init.
                    skillmain = new Z_Skill_Main();
                    skillmain.Init(skillinfo);
                }
            }
            // A row with getSkill, getLvupcost2 and getZhuanzhi all zero goes back into slot i, so
            // the slot array must be at least as long as skill_main_list. Any other row gets level
            // 0.
            if (skillmain.data.getSkill() == 0 && skillmain.data.getLvupcost2() == 0 && skillmain.data.getZhuanzhi() == 0)
            {
                Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i] = skillmain.GetID();
           }
            else
                skillmain.SetCurrentLv(0);
            
            skill_main_list[i] = skillmain;
        }
        RefreshUseSkill();
        return true;
    }

    /// <summary>
    /// For each slot, finds the owned skill of the same family with a level above 0 and writes that
    /// skill's current id and object, so the slots follow upgrades. No match clears the slot. Types
    /// 1, 2 and 99 go to slots 0, 1 and 10 whatever slot they were found in; other types stay in
    /// slot i.
    /// </summary>
    public void RefreshUseSkill()
    {
        for (int i = 0; i < Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids.Length; i++)
        {
            Z_Skill_Main skillmain = GetUseSkillByid(Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i]);
        
            if (skillmain == null)
            {
                Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i] = 0;
                Z_Player_Manager.getInstants().getUseSkill().use_skill_list[i] = null;
                continue;
            }
            if (GetTypeByID(skillmain.GetID()) == 1)
            {
                Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[0] = skillmain.GetID();
                Z_Player_Manager.getInstants().getUseSkill().use_skill_list[0] = skillmain;
                continue;
            }
            if (GetTypeByID(skillmain.GetID()) == 2)
            {
                Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[1] = skillmain.GetID();
                Z_Player_Manager.getInstants().getUseSkill().use_skill_list[1] = skillmain;
                continue;
            }

            if (GetTypeByID(skillmain.GetID()) == 99)
            {
                Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[10] = skillmain.GetID();
                Z_Player_Manager.getInstants().getUseSkill().use_skill_list[10] = skillmain;
                continue;
            }

            Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i] = skillmain.GetID();
            Z_Player_Manager.getInstants().getUseSkill().use_skill_list[i] = skillmain;
        }
    }

    /// <summary>
    /// Returns the first skill with a level above 0 whose id gives the same value after dividing by
    /// 100. Example: 1200105 matches a learned 1200103.
    /// </summary>
    public Z_Skill_Main GetUseSkillByid(int skillid)
    {
        for (int i = 0; i < skill_main_list.Count; i++)
        {
            Z_Skill_Main skillmain = skill_main_list[i] as Z_Skill_Main;
            if (skillmain.GetCurrentLV() > 0 && (skillid / 100 == skillmain.GetID() / 100))
            {
                return skillmain;
            }
        }
        return null;
    }
    /// <summary>
    /// Snapshot of the equipped slot ids and objects. The first OpenAllSkill fills it and
    /// RecoverSkill writes it back.
    /// </summary>
    public static int[] tempskill;
    public static Z_Skill_Main[] tempskillmain;
    /// <summary>
    /// Reads, in order, a skill count, an id and level pair for each skill, the skill points, and
    /// the use-skill block. It returns the index after the last value read, so this order must
    /// match the writer. The use-skill reader gets the new skill count, and its result replaces the
    /// player's use-skill object.
    /// </summary>
    public int getData(SFSArray sfsa,int index,Z_Player_Manager player_manager)
    {

        skill_main_list.Clear();//清空之前的技能列表，这样保证对于一件装备来说，只能携带4个技能
        int skill_count = sfsa.GetInt(index++);
        for (int i = 0; i < skill_count; i++)
        {

            Z_Skill_Main new_skillmain = new Z_Skill_Main();
            index = new_skillmain.GetData(sfsa, index);
            skill_main_list.Add(new_skillmain);

        }
        m_currentpoint = sfsa.GetInt(index++);
        Z_Player_UseSkill use_skill = null;
        use_skill = new Z_Player_UseSkill();
        index = use_skill.GetData(sfsa, index, player_manager, skill_main_list.Count);
        player_manager.setUseSkill(use_skill);
        return index;
    }

    /// <summary>
    /// Sends the reset request with the player's u_id and changes no local state.
    /// </summary>
    public void sendResetWuXue()
    {
        SFSObject data = new SFSObject();
        data.PutUtfString("method", "resetWuXue");
        data.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
        NetworkManager.getInstants().sendPlayerSkillInfo(data);
    }
    /// <summary>
    /// Sends ids, lvs, useids and skillpoint under those keys and changes no local state.
    /// </summary>
    public void sendSaveWuXueSkill(int[] ids, int[] lvs, int[]useids,int skillpoint)
    {
        SFSObject data = new SFSObject();
        data.PutUtfString("method", "saveWuXueSkill");
        data.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
        data.PutIntArray("ids", ids);
        data.PutIntArray("lvs", lvs);
        data.PutIntArray("useids", useids);
        data.PutInt("skillpoint", skillpoint);
        NetworkManager.getInstants().sendPlayerSkillInfo(data);
    }


    /// <summary>
    /// Sends the open request, then sets every skill to level 1 locally and equips skill i in slot
    /// i. The slot arrays must therefore be at least as long as skill_main_list.
    /// </summary>
    public void OpenSkill()
    {

        SFSObject data = new SFSObject();
        data.PutUtfString("method", "openSkill");
        data.PutUtfString("u_id", Z_Player_Manager.getInstants().getU_id());
        NetworkManager.getInstants().sendPlayerSkillInfo(data);
        for (int i = 0; i < skill_main_list.Count; i++)
        {
            Z_Skill_Main skillmain = skill_main_list[i] as Z_Skill_Main;
            skillmain.SetCurrentLv(1);
            Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i] = skillmain.GetID();
            Z_Player_Manager.getInstants().getUseSkill().use_skill_list[i] = skillmain;
        }
    }

    

    /// <summary>
    /// Queues an unlock notice for each skill that CheckShowAdd accepts. The first loop always
    /// reads indices 0 and 1, so at least two skills are needed. The second loop checks the rest
    /// except the last skill.
    /// </summary>
    public void CheckShowSkillGuide()
    {

        ///群攻
        for(int i = 0; i < 2; i++)
        {
            Z_Skill_Main skillmain = skill_main_list[i] as Z_Skill_Main;
            int itemid = 1;
            if (skillmain.GetCurrentLV() == 0)
            {
                itemid = skillmain.GetID();
            }
            else
                itemid = skillmain.GetID() + 1;
            // A locked skill is tested by its own id and sends 0. A learned one is tested by the
            // next id and sends level + 1. Example: id 1200102 at level 2 tests 1200103 and sends
            // 3.
            if (CheckShowAdd(itemid,  skillmain.GetCurrentLV()))
            {
                JieSuo_Data new_Data = new JieSuo_Data();
                new_Data.m_type = 0;
                new_Data.m_id = skillmain.GetID();
                if(skillmain.GetCurrentLV()==0)
                {
                    new_Data.m_value = skillmain.GetCurrentLV();
                }
                else
                {
                    new_Data.m_value = skillmain.GetCurrentLV() + 1;
                }
              
                Player_JieSuoInfo.getInstants().AddJisSuo(new_Data);
            }
        }
        for(int i = 2;i < skill_main_list.Count - 1; i++)//去掉必杀技检测
        {
            Z_Skill_Main skillmain = skill_main_list[i] as Z_Skill_Main;
            int itemid = 1;
            if (skillmain.GetCurrentLV() == 0)
            {
                itemid = skillmain.GetID();
            }
            else
                itemid = skillmain.GetID() + 1;

           
            if (CheckShowAdd(itemid, skillmain.GetCurrentLV()))
            {
                JieSuo_Data new_Data = new JieSuo_Data();
                new_Data.m_type = 0;
                new_Data.m_id = skillmain.GetID();
                if (skillmain.GetCurrentLV() == 0)
                {
                    new_Data.m_value = skillmain.GetCurrentLV() ;
                }
                else
                {
                    new_Data.m_value = skillmain.GetCurrentLV() + 1;
                }
                Player_JieSuoInfo.getInstants().AddJisSuo(new_Data);
            }
        }
    }

    /// <summary>
    /// Handles each locked skill whose getRidneed1 has a nonzero first number and a second number
    /// equal to taskid, and which CheckJieSuo allows. With a zero point cost, the skill is unlocked
    /// at level 1, equipped, and a notice with value 999 is queued. Otherwise, if there are enough
    /// skill points, only a notice is queued. Both paths set the hall skill update flag.
    /// </summary>
    public void CheckTaskSkill(int taskid)
    {
        for (int i = 0; i < skill_main_list.Count; i++)
        {
            Z_Skill_Main skillmain = skill_main_list[i] as Z_Skill_Main;
            Z_Skill_main_data_Info skillmaindata = skillmain.data;
            
            if (skillmain.GetCurrentLV() == 0)
            {
                // Index 1 is read only when the first number is nonzero, and then the string must
                // hold at least two numbers.
                int[] tempint = Z_Tools.SplitStringToIntArray(skillmaindata.getRidneed1());
                if (tempint[0] != 0 && taskid == tempint[1] && CheckJieSuo(skillmain.GetID()))
                {
                    if(skillmaindata.getLvupcost2() == 0)
                    {
                        //直接设置状态
                        skillmain.SetCurrentLv(1);
                        // Types 1, 2, 98 and 99 have fixed slots 0, 1, 11 and 10. Any other type
                        // takes the first slot holding id 0, and it is not equipped if no slot is
                        // free.
                        int type = GetTypeByID(skillmain.data.getID());
                        if (type == 1)
                        {

                            Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[0] = skillmain.GetID();
                            // The object is looked up by exact id through the player singleton's
                            // skill manager.
                            Z_Player_Manager.getInstants().getUseSkill().use_skill_list[0] = Z_Player_Manager.getInstants().getSkillManager().GetSkillMainByID(skillmain.GetID());
                           
                        }
                        else if (type == 2)
                        {
                            Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[1] = skillmain.GetID();
                            Z_Player_Manager.getInstants().getUseSkill().use_skill_list[1] = Z_Player_Manager.getInstants().getSkillManager().GetSkillMainByID(skillmain.GetID());
                        }
                        else if (type == 98)
                        {
                            Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[11] = skillmain.GetID();
                            Z_Player_Manager.getInstants().getUseSkill().use_skill_list[11] = Z_Player_Manager.getInstants().getSkillManager().GetSkillMainByID(skillmain.GetID());
                        }
                        else if (type == 99)
                        {
                            Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[10] = skillmain.GetID();
                            Z_Player_Manager.getInstants().getUseSkill().use_skill_list[10] = Z_Player_Manager.getInstants().getSkillManager().GetSkillMainByID(skillmain.GetID());
                        }
                        else
                        {
                            for (int j = 0; j < Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids.Length; j++)
                            {
                                if (Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[j] == 0)
                                {
                                    Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[j] = skillmain.GetID();
                                    Z_Player_Manager.getInstants().getUseSkill().use_skill_list[j] = Z_Player_Manager.getInstants().getSkillManager().GetSkillMainByID(skillmain.GetID());
                                    break;
                                }
                            }
                        }
                        JieSuo_Data new_Data = new JieSuo_Data();
                        new_Data.m_type = 0;
                        new_Data.m_id = skillmain.GetID();
                        // A skill unlocked at once sends 999, where the point-cost branch sends a
                        // level.
                        new_Data.m_value = 999 ;
                        Player_JieSuoInfo.getInstants().AddJisSuo(new_Data);
                        Const.setUpdateHallUpInfo(true, (int)HallExtraType.Skill);//通知更新检查动作需要
                    }
                    else if (m_currentpoint >= skillmaindata.getLvupcost2())
                    {
                        JieSuo_Data new_Data = new JieSuo_Data();
                        new_Data.m_type = 0;
                        new_Data.m_id = skillmain.GetID();
                        if (skillmain.GetCurrentLV() == 0)
                        {
                            new_Data.m_value = skillmain.GetCurrentLV();
                        }
                        else
                        {
                            new_Data.m_value = skillmain.GetCurrentLV() + 1;
                        }
                        Player_JieSuoInfo.getInstants().AddJisSuo(new_Data);
                        Const.setUpdateHallUpInfo(true, (int)HallExtraType.Skill);//通知更新检查动作需要
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same unlock flow as CheckTaskSkill, but it triggers when tupo equals the row's getZhuanzhi
    /// instead of on a task id.
    /// </summary>
    public void CheckTuPoSkill(int tupo)
    {
        for (int i = 0; i < skill_main_list.Count; i++)
        {
            Z_Skill_Main skillmain = skill_main_list[i] as Z_Skill_Main;
            Z_Skill_main_data_Info skillmaindata = skillmain.data;
            if (skillmain.GetCurrentLV() == 0 && tupo == skillmaindata.getZhuanzhi() && CheckJieSuo(skillmain.GetID()))
            {
                if (skillmaindata.getLvupcost2() == 0)
                {
                    //直接设置状态
                    skillmain.SetCurrentLv(1);
                    int type = GetTypeByID(skillmain.data.getID());
                    if (type == 1)
                    {

                        Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[0] = skillmain.GetID();
                        Z_Player_Manager.getInstants().getUseSkill().use_skill_list[0] = GetSkillMainByID(skillmain.GetID());

                    }
                    else if (type == 2)
                    {
                        Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[1] = skillmain.GetID();
                        Z_Player_Manager.getInstants().getUseSkill().use_skill_list[1] = GetSkillMainByID(skillmain.GetID());


                    }
                    else if (type == 98)
                    {
                        Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[11] = skillmain.GetID();
                        Z_Player_Manager.getInstants().getUseSkill().use_skill_list[11] = GetSkillMainByID(skillmain.GetID());
                    }
                    else if (type == 99)
                    {
                        Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[10] = skillmain.GetID();
                        Z_Player_Manager.getInstants().getUseSkill().use_skill_list[10] = GetSkillMainByID(skillmain.GetID());
                    }
                    else
                    {
                        for (int j = 0; j < Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids.Length; j++)
                        {
                            if (Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[j] == 0)
                            {
                                Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[j] = skillmain.GetID();
                                Z_Player_Manager.getInstants().getUseSkill().use_skill_list[j] = GetSkillMainByID(skillmain.GetID());
                                break;
                            }
                        }
                    }
                    JieSuo_Data new_Data = new JieSuo_Data();
                    new_Data.m_type = 0;
                    new_Data.m_id = skillmain.GetID();
                    new_Data.m_value = 999;
                    Player_JieSuoInfo.getInstants().AddJisSuo(new_Data);
                    Const.setUpdateHallUpInfo(true, (int)HallExtraType.Skill);//通知更新检查动作需要
                }
                else if (m_currentpoint >= skillmaindata.getLvupcost2())
                {
                    JieSuo_Data new_Data = new JieSuo_Data();
                    new_Data.m_type = 0;
                    new_Data.m_id = skillmain.GetID();
                    if (skillmain.GetCurrentLV() == 0)
                    {
                        new_Data.m_value = skillmain.GetCurrentLV();
                    }
                    else
                    {
                        new_Data.m_value = skillmain.GetCurrentLV() + 1;
                    }
                    Player_JieSuoInfo.getInstants().AddJisSuo(new_Data);
                    Const.setUpdateHallUpInfo(true, (int)HallExtraType.Skill);//通知更新检查动作需要
                }
            }
        }
    }
    /// <summary>
    /// For a locked skill (lv 0), nextid must first pass CheckJieSuo. Then the nextid row must
    /// exist and must not have getSkillkind 99. Its getSkill must not exceed the actor level, and
    /// its getLvupcost2 must not exceed the points held by the player singleton's skill manager.
    /// Example: cost 2 with 3 points passes.
    /// </summary>
    public static bool CheckShowAdd(int nextid, int lv)
    {
        if (lv == 0 && CheckJieSuo(nextid) == false)
        {
            return false;
        }
        Z_Skill_main_data_Info next_skill_data = Z_Skill_main_data_control.getInstants().GetDataByID(nextid);
        if (next_skill_data == null || next_skill_data.getSkillkind() == 99)
        {
            return false;
        }
        if (next_skill_data.getSkill() <= Z_Player_Manager.getInstants().getPlayeInfo().getActorlv()
            && next_skill_data.getLvupcost2() <= Z_Player_Manager.getInstants().getSkillManager().m_currentpoint)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts the skills in the player singleton's manager, including the last one, that
    /// CheckShowAdd accepts. It tests the skill's own id when locked and id + 1 when learned.
    /// </summary>
    public int GetNowAddCount()
    {
        int nowaddcount = 0;
        for (int i = 0; i < Z_Player_Manager.getInstants().getSkillManager().skill_main_list.Count; i++)
        {
            Z_Skill_Main skillmaintemp = Z_Player_Manager.getInstants().getSkillManager().skill_main_list[i] as Z_Skill_Main;
            int itemid = skillmaintemp.GetID();
            if (skillmaintemp.GetCurrentLV() != 0)
            {
                itemid = itemid + 1;
            }
            if (CheckShowAdd(itemid, skillmaintemp.GetCurrentLV()))
            {
                nowaddcount += 1;
            }
        }
        return nowaddcount;
    }

    /// <summary>
    /// An unknown id is locked. Otherwise the row's getSkill must not exceed the actor level and
    /// its getZhuanzhi must not exceed the player's zhuanzhi count. When the first getRidneed1
    /// number is nonzero, the task named by the second must also be finished.
    /// </summary>
    public static bool CheckJieSuo(int skillid)
    {
        Z_Skill_main_data_Info maindata = Z_Skill_main_data_control.getInstants().GetDataByID(skillid);
        if (maindata == null)
        {
            return false;
        }
        int[] tempint = Z_Tools.SplitStringToIntArray(maindata.getRidneed1());
        if (maindata.getSkill() <= Z_Player_Manager.getInstants().getPlayeInfo().getActorlv()
            && maindata.getZhuanzhi() <= Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num())
        {
            ///任务id 0表示没有需要任务解锁的部分
            if (tempint[0] == 0 || Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(tempint[1]))
            {
                return true;
            }
            else
                return false;
        }

        return false;
    }

    /// <summary>
    /// Example: 1209905 / 100 = 12099, and 12099 % 100 = 99, the type that goes in slot 10.
    /// </summary>
    public static int GetTypeByID(int id)
    {
        return (id / 100) % 100;  //803/100=8 8%100=8
    }

    /// <summary>
    /// Two ids are equal when only their last two digits differ. Example: 1200101 and 1200105 both
    /// give 12001.
    /// </summary>
    public static bool CheckIDEquil(int oneid, int otherid)
    {
        if (oneid / 100 == otherid / 100)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Only the first call copies the equipped slots into tempskill and tempskillmain; later calls
    /// keep that first copy. Each skill in the player's list is then replaced by a new object at
    /// its highest level and equipped by type, with other types in slot i. RecoverSkill restores
    /// only the slots, so the replaced list entries stay at their top level.
    /// </summary>
    public static void OpenAllSkill()
    {
        if (g_first)
        {
            tempskill = new int[Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids.Length];
            tempskillmain = new Z_Skill_Main[Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids.Length];
            for (int i = 0; i < Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids.Length; i++)
            {
                tempskill[i] = Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i];
                tempskillmain[i] = Z_Player_Manager.getInstants().getUseSkill().use_skill_list[i];
            }
            g_first = false;
        }
        for (int i = 0; i < Z_Player_Manager.getInstants().getSkillManager().skill_main_list.Count; i++)
        {
            Z_Skill_Main skillmaintemp = Z_Player_Manager.getInstants().getSkillManager().skill_main_list[i] as Z_Skill_Main;
            // GetMaxSkill returns null for an id with no row, so each list entry's id must exist
            // in the table.
            skillmaintemp = GetMaxSkill(skillmaintemp.GetID());
            int type = GetTypeByID(skillmaintemp.data.getID());
            if (type == 1)
            {
                Z_Player_Manager.getInstants().getSkillManager().skill_main_list[i] = skillmaintemp;
                Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[0] = skillmaintemp.GetID();
                Z_Player_Manager.getInstants().getUseSkill().use_skill_list[0] = skillmaintemp;
            }
            else if (type == 2)
            {
                Z_Player_Manager.getInstants().getSkillManager().skill_main_list[i] = skillmaintemp;
                Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[1] = skillmaintemp.GetID();
                Z_Player_Manager.getInstants().getUseSkill().use_skill_list[1] = skillmaintemp;
            }
            else if (type == 98)
            {
                Z_Player_Manager.getInstants().getSkillManager().skill_main_list[i] = skillmaintemp;
                Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[11] = skillmaintemp.GetID();
                Z_Player_Manager.getInstants().getUseSkill().use_skill_list[11] = skillmaintemp;
            }
            else if (type == 99)
            {
                Z_Player_Manager.getInstants().getSkillManager().skill_main_list[i] = skillmaintemp;
                Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[10] = skillmaintemp.GetID();
                Z_Player_Manager.getInstants().getUseSkill().use_skill_list[10] = skillmaintemp;
            }
            else
            {
                Z_Player_Manager.getInstants().getSkillManager().skill_main_list[i] = skillmaintemp;
                Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i] = skillmaintemp.GetID();
                Z_Player_Manager.getInstants().getUseSkill().use_skill_list[i] = skillmaintemp;
            }
        }
    }

    /// <summary>
    /// Needs an earlier OpenAllSkill, because tempskill is created only there, and the slot arrays
    /// must be the same length as when the snapshot was taken.
    /// </summary>
    public static void RecoverSkill()
    {
        for (int i = 0; i < Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids.Length; i++)
        {
            Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[i] = tempskill[i];
            Z_Player_Manager.getInstants().getUseSkill().use_skill_list[i] = tempskillmain[i];
        }
    }

    /// <summary>
    /// Scans ids upward from skillid and keeps the row with the highest getSkilllv. It stops at the
    /// first missing id or at a row with getSkillkind 99. Example: rows 1200101 at level 1, 1200102
    /// at level 2 and 1200103 at level 3, with no 1200104, return a new skill for 1200103. An id
    /// with no row returns null.
    /// </summary>
    public static Z_Skill_Main GetMaxSkill(int skillid)
    {
        Z_Skill_main_data_Info temp_data = Z_Skill_main_data_control.getInstants().GetDataByID(skillid);

        bool isbreak = false;

        if (temp_data == null)
        {
            isbreak = true;
        }
        int id = temp_data == null ? skillid : temp_data.getID();
        while (isbreak == false)
        {
            Z_Skill_main_data_Info next_data = Z_Skill_main_data_control.getInstants().GetDataByID(id);
            if (next_data == null || next_data.getSkillkind() == 99)
            {
                isbreak = true;
            }
            else if (next_data.getSkilllv() > temp_data.getSkilllv())
            {
                temp_data = next_data;
            }
            // The id grows by one each pass, so higher levels are reached only while their rows
            // are numbered consecutively.
            id += 1;
        }
        if (temp_data == null)
        {
            return null;
        }
        Z_Skill_Main skillmain = new Z_Skill_Main();
        skillmain.Init(temp_data);
        return skillmain;
    }

    /// <summary>
    /// True when skillid has no row or is already the row that GetMaxSkill finds. Example: in the
    /// chain above, 1200103 is at the maximum and 1200101 is not.
    /// </summary>
    public static bool CheckMaxLevel(int skillid)
    {
        Z_Skill_Main maxskillmain = GetMaxSkill(skillid);
        if (maxskillmain == null || skillid == maxskillmain.GetID())
        {
            return true;
        }
        else
            return false;
    }
}
