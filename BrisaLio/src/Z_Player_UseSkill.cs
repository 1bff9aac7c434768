/*
 * Holds the player's skill bar: skill ids mapped to skill objects, plus per-frame cooldown
 * handling for them. GetData reads the ids from a SmartFox array and calls Init, which resolves
 * each id through the skill manager. UpdateAllUseSkillCD counts cooldowns down and writes the
 * cooldown and out-of-SP state of the first two slots into Const flags. When a cooldown runs out,
 * it calls SendSynSkillUse, which reports the ready skills to the battle zone in server mode.
 */
using System;
using UnityEngine;

public class Z_Player_UseSkill
{
    public Z_Skill_Manager skill_manager;

    /// <summary>
    ///  此时可使用的技能栏数量 
    /// </summary>
    public int current_can_use_skill_num =4;
    /// <summary>
    /// Slot ids and skill objects share indices. GetData replaces both arrays with ones of the
    /// received length.
    /// </summary>
    public int[] current_use_skill_ids = new int[12];
    public Z_Skill_Main[] use_skill_list = new Z_Skill_Main[12];

    public void Init(Z_Player_Manager player_manager)
    {
        skill_manager = player_manager.getSkillManager();
       
        // A zero id is an empty slot and stays null. An unknown id falls back to RENLETEC_Common and is
        // logged.
        for (int i = 0; i < current_use_skill_ids.Length; i++)
        {
            Z_Skill_Main skill_main = skill_manager.GetSkillMainByID(current_use_skill_ids[i]);
            if (current_use_skill_ids[i] != 0)
            {
                if (skill_main == null) 
                {
                    skill_main = RENLETEC_Common.getSkillMainByID(current_use_skill_ids[i]);
                    Debug.LogError("Exception: Z_Player_UseSkill skillMain == null!!!" + current_use_skill_ids[i]);
                    LogSender.getInstants().sendLogError("Exception: Z_Player_UseSkill Init   Z_Player_UseSkill skillMain == null!!!", " Z_Player_UseSkill skillMain == null!!!" + current_use_skill_ids[i]);
                }
                skill_main.Init(false);
            }
            use_skill_list[i] = skill_main;
        }

        
         
        
    }

    /// <summary>
    /// No bounds check, so the index must be within use_skill_list.
    /// </summary>
    public Z_Skill_Main GetCurrentSkillMainByIndex(int index) {
        return use_skill_list[index];
    }

    public void ClearAllUseSkillCD() {
        foreach (var item in this.use_skill_list)
        {
            if (item != null)
                item.ClearCD();
        }
    }

    /// <summary>
    /// Skipped entirely in skill scenes, so no cooldown runs down there.
    /// </summary>
    public void UpdateAllUseSkillCD(bool isSkillScene=false)
    {
        if (isSkillScene) {
            return;
        }
        for (int i = 0; i < use_skill_list.Length; i++)
        {
            Z_Skill_Main skill_main = use_skill_list[i];
            // Ready or empty slots. For slots 0 and 1 only, the CD flag is cleared, and the no-SP
            // flag is set when current SP is at or below the skill's cost after the cut
            // percentage.
            if (skill_main == null || skill_main.current_cd <= 0)
            {
                if (i == 0 && skill_main != null)
                {
                    Const.isNormalUpCD = false;
                    Const.isNormalUpNoLan = false;

                    int cost_type = (int)skill_main.Skill_cost_list[0];
                    int cost_count = (int)skill_main.Skill_cost_list[1];

                    int SP_cut_num = Tupo_Data_Control.getInstance().getCutSPNumByID(Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num());
                    if (SP_cut_num > 0)
                    {
                        // For example, cost 50 with a 20 percent cut gives 50 * 80 / 100 = 40, so
                        // 40 SP or less sets the flag.
                        cost_count = cost_count * (100-SP_cut_num)/100;
                        if (cost_count <= 0)
                            cost_count = 0;
                    }

                    if (Z_Player_Manager.getInstants().GetCurrentSp() <= cost_count)
                        Const.isNormalUpNoLan = true;
                }
                else if (i == 1 && skill_main != null)
                {
                    Const.isNormalDownCD = false;
                    Const.isNormalDownNoLan = false;

                    int cost_type = (int)skill_main.Skill_cost_list[0];
                    int cost_count = (int)skill_main.Skill_cost_list[1];

                    int SP_cut_num = Tupo_Data_Control.getInstance().getCutSPNumByID(Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num());
                    if (SP_cut_num > 0)
                    {
                        cost_count = cost_count * (100 - SP_cut_num) / 100;
                        if (cost_count <= 0)
                            cost_count = 0;
                    }

                    if (Z_Player_Manager.getInstants().GetCurrentSp() <= cost_count)
                        Const.isNormalDownNoLan = true;
                }
                continue;
            }
            else
            {
                // Cooling slots raise the CD flag of slot 0 or 1 and lose one frame of time. The
                // frame that takes a cooldown to 0 or below reports to the server.
                if (i == 0)
                {
                    Const.isNormalUpCD = true;
                }
                else if (i == 1)
                {
                    Const.isNormalDownCD = true;
                }

                skill_main.current_cd -= Time.deltaTime;
                if (skill_main.current_cd<=0){
                    this.SendSynSkillUse();
                }
                  
            }
        }
    }

    /// <summary>
    /// Sends only in battle-zone state 6 with server mode nonzero. It lists every ready skill, not
    /// only the one that just finished, each followed by a semicolon, as in "101;205;".
    /// </summary>
    public void SendSynSkillUse()
    { 
  
        if (BattleZoneManager.getInstants().state==6&&BattleZoneManager.getInstants().isServerMode!=0)
        {
          
          string cuuse_skill_id=string.Empty;
          for (int i = 0; i < use_skill_list.Length; i++)
          {
              Z_Skill_Main skill_main = use_skill_list[i];
              if (skill_main !=null && skill_main.current_cd<=0)
              {
                  cuuse_skill_id += skill_main.GetID()+";";
              }
          }
          
          BattleZoneManager.getInstants().playerSynSkill( Z_Player_Manager.getInstants().getU_id(), cuuse_skill_id);
             
          
        }
        
    }

    /// <summary>
    /// Reads count ints from sfsa starting at index and returns the index after them, so a caller
    /// can keep reading the same array. For example, index 3 with count 4 reads positions 3 to 6
    /// and returns 7.
    /// </summary>
    public int GetData(Sfs2X.Entities.Data.SFSArray sfsa, int index, Z_Player_Manager player_manager, int count) {
        this.current_use_skill_ids = new int[count];
        this.use_skill_list = new Z_Skill_Main[count];

        for (int i = 0; i < count; i++)
        {
            this.current_use_skill_ids[i]=sfsa.GetInt(index++);
        }


        this.Init(player_manager);
        return index;
    }
}
