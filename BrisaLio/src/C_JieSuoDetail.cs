/*
 * Fills a detail panel with the requirements a locked skill still lacks. The name and level line
 * are tinted red or green against the player's actor level. At most one more line may then name a
 * missing zhuanzhi count or an unfinished task.
 */
using System;
using UnityEngine;


/// <summary>
/// 技能解锁界面,查看技能不满足条件细节
/// </summary>
public class C_JieSuoDetail : MonoBehaviour {
    public UILabel m_skillname;
    public UILabel m_jiesuodetail;

    private Z_Skill_Main m_skilldata;

    public void show(Z_Skill_Main showskill)
    {
        this.gameObject.SetActive(true);
        m_skilldata = showskill;
        Z_Skill_main_data_Info skillinfodata = m_skilldata.data;
        // The getRidneed1 string is read as integers: a non-zero element 0 means a task is
        // required, and element 1 is that task's ID.
        int[] zhuanzhirenwu = Z_Tools.SplitStringToIntArray(skillinfodata.getRidneed1());

        //等级+转职
        String showtitlestr = Z_Tools.ui_chars_get("dengji") + Z_Tools.ui_chars_get(":");
        if (skillinfodata.getSkill() > Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
        {
            // The [ff0000] and [00ff00] prefixes are NGUI colour tags. The name and level line
            // turn red when the skill's required level is above the player's, and green otherwise.
            m_skillname.text = "[ff0000]" + m_skilldata.data.getSkillname();
            showtitlestr = "[ff0000]" + showtitlestr + skillinfodata.getSkill() + Z_Tools.ui_chars_get("ji")
                + "\n";
        }
        else
        {
            m_skillname.text = "[00ff00]" + m_skilldata.data.getSkillname();
            showtitlestr = "[00ff00]" + showtitlestr + skillinfodata.getSkill()
                + Z_Tools.ui_chars_get("ji") + "\n";
        }

        // The zhuanzhi check takes priority over the task check, so at most one of these lines is
        // appended. The task line appears only when the zhuanzhi count is met.
        if (skillinfodata.getZhuanzhi() > Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num())
        {
            showtitlestr = showtitlestr + Z_Tools.ui_chars_get("mubiaowanchengtuporenwu").Replace(
                "[XXX]", skillinfodata.getZhuanzhi().ToString());
        }
        else if (zhuanzhirenwu[0] != 0)
        {
            if (!Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(zhuanzhirenwu[1]))
            {
                Z_Task_Data NeedTask = Z_Task_Control.getInstants().getTaskDataByID(zhuanzhirenwu[1]);
                String NeedTaskName = Z_Tools.dialog_text_get(NeedTask.getQuest_name());
                showtitlestr = showtitlestr + Z_Tools.ui_chars_get("mubiaowanchengshijierenwu").Replace(
                    "[XXX]", NeedTaskName);
            }

        }

        m_jiesuodetail.text = showtitlestr;
    }

    public void hide()
    {
        this.gameObject.SetActive(false);
    }
}
