/*
 * Drives the knockout bracket panel of the current holy battle. show opens the panel on the
 * battle's own group, or on group 0 when the battle's group id is 0, fills the bracket-size tabs,
 * and draws that group's matches into seven slot packs. refreshtime builds two text lines from the
 * player's arena info: m_xuanshoutishi is shown only when the player is a member of the battle,
 * and m_bisaitishi gives the general stage state. Which text is used depends on m_result, m_stage
 * and whether the member won or lost. refreshbtn shows the ready button only while the player's
 * own match is paired during result 2 or 3. Outside callers push single-match updates through
 * refreshduizhanpack, which redraws only if that match's group is the one selected.
 */
using UnityEngine;
using System;

public class C_FSJinJiePanelManage : MonoBehaviour {

    public C_FSDuiZhanPack[] m_fenzuduizhanpacks;
    public C_ZuPacks m_zupacks;
    public UILabel m_bisaitishi;
    public GameObject m_xuanshoutishiobj;
    public UILabel m_xuanshoutishi;
    public UILabel[] m_waibiaoqians;
    public UILabel[] m_neibiaoqians;


    public GameObject m_zhunbeibtn;
    public UISprite m_zhunbei_label;
    public BoxCollider m_zhunbeicolider;

    private int m_selectindex;

    /// <summary>
    /// Group ids are 1-based, so the selected index is the group id minus 1. A group id of 0 falls
    /// back to index 0. An index above 7 (group id 9 or more) sets m_ismoveend on the group strip,
    /// and the flag is reset first on every show. The title buttons are shown before titleselect
    /// marks one of them.
    /// </summary>
    public void show() {

        this.gameObject.SetActive(true);

        m_zupacks.m_ismoveend = false;

        int selectpos = 0;
        if (GL_HolyBattleManager.GetInstance().currentHolyBattle.GetGroupId() != 0)
        {
            selectpos = GL_HolyBattleManager.GetInstance().currentHolyBattle.GetGroupId() - 1;
            if (selectpos > 7)
            {
                m_zupacks.m_ismoveend = true;
            }
        }

        showbiaoqian();
        showtitlebtns();
        titleselect(selectpos);
        refreshbtn();

    }

    public void hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The remaining time is split into hours, minutes and seconds. The float is cast to int before
    /// division, so fractions are dropped. These h, m, s values feed the countdown texts below
    /// unless they are overwritten in the winner branch.
    /// </summary>
    public void refreshtime()
    {
        int h = (int)Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_shengyutime / 3600;
        int m = (int)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_shengyutime - h * 3600) / 60;
        int s = (int)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_shengyutime - h * 3600) % 60;

        int inrecount=0;
        int outrecount=0;

        // Stage n gives a field of 256 >> n players and half that moving on. For example, stage 3
        // gives 32 and 16, and stage 7 gives 2 and 1. Stage 8 and any other value leave both
        // counts at 0; stage 8 is only tested as the finished final.
        switch (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_stage) {
            case 1:
                inrecount=128;
                outrecount=64;
                break;
            case 2:
                inrecount=64;
                outrecount=32;
                break;
            case 3:
                inrecount=32;
                outrecount=16;
                break;
            case 4:
                inrecount=16;
                outrecount=8;
                break;
            case 5:
                inrecount=8;
                outrecount=4;
                break;
            case 6:
                inrecount=4;
                outrecount=2;
                break;
            case 7:
                inrecount=2;
                outrecount=1;
                break;
        }
        string temp=string.Empty;

        // The player's own membership in the current battle decides whether the personal tip line
        // is shown at all.
        GL_HolyBattleMember currentmember= GL_HolyBattleManager.GetInstance().currentHolyBattle.FindHolyBattleMemberByUID(Z_Player_Manager.getInstants().getU_id());
        if(currentmember!=null)
        {
            m_xuanshoutishiobj.SetActive(true);
            // Result -1 uses the member's win or lose state. A winner at stage 8 gets the champion
            // text, and a winner at any other stage gets the advanced text with the current field
            // size. A member with any other state hides the tip.
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == -1)
            {
                if (currentmember.GetMemberType() == GL_HolyBattleMember.MemberType.WIN)
                {
                    if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_stage == 8)
                    {
                        temp = Z_Tools.ui_chars_get("gongxinichengweixinshengwang");
                        m_xuanshoutishi.text = temp;
                    }
                    else
                    {
                        temp = Z_Tools.ui_chars_get("gongxininiyijinji").Replace("[XXX]", inrecount.ToString());
                        m_xuanshoutishi.text = temp;
                    }
                }
                else if (currentmember.GetMemberType() == GL_HolyBattleMember.MemberType.LOSE)
                {
                    temp = Z_Tools.ui_chars_get("nidesaichengyijieshu");
                    m_xuanshoutishi.text = temp;
                }
                else
                {
                    m_xuanshoutishiobj.SetActive(false);
                }
            }
            else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == 0)
            {
                temp = Z_Tools.ui_chars_get("xxxqiangbisaidiyilunjiangzaixxmiaohoukaiqi");
                temp=temp.Replace("[XXX]", inrecount.ToString());

                string ss = "[00ff00]" + h.ToString("d2") + ":" + m.ToString("d2") + ":" + s.ToString("d2") + "[-]";
                temp =temp.Replace("[XX]", ss);
                m_xuanshoutishi.text = temp;
            }
            else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == 1)
            {
                temp = Z_Tools.ui_chars_get("xxxqiangbisaidiyilunjiangzaixxmiaohoukaiqi");
                temp = temp.Replace("[XXX]", inrecount.ToString());

                string ss = "[00ff00]" + h.ToString("d2") + ":" + m.ToString("d2") + ":" + s.ToString("d2") + "[-]";
                temp = temp.Replace("[XX]", ss);
                m_xuanshoutishi.text = temp;
            }
            else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == 2)
            {
                if (currentmember.GetMemberType() == GL_HolyBattleMember.MemberType.WIN)
                {
                    temp = Z_Tools.ui_chars_get("gongxininiyijinji").Replace("[XXX]", outrecount.ToString());
                    m_xuanshoutishi.text = temp;
                }
                else if (currentmember.GetMemberType() == GL_HolyBattleMember.MemberType.LOSE)
                {
                    temp = Z_Tools.ui_chars_get("nidesaichengyijieshu");
                    m_xuanshoutishi.text = temp;
                }
                else { 
                    temp = Z_Tools.ui_chars_get("dixxxlunbisaiyikaishishengyuzhunbeishijian");

                    int time = (int)Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_shengyutime;
                    string timestring = Z_Tools.NumGetStr(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_changci);
                    temp = temp.Replace("[XXX]", timestring);
                    temp = temp.Replace("[XX]", "[00ff00]" + time + "[-]");
                    m_xuanshoutishi.text = temp;

                }
            }
            else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == 3)
            {
                if (currentmember.GetMemberType() == GL_HolyBattleMember.MemberType.WIN)
                {
                    temp = Z_Tools.ui_chars_get("gongxininiyijinji").Replace("[XXX]", outrecount.ToString());
                    m_xuanshoutishi.text = temp;
                }
                else if (currentmember.GetMemberType() == GL_HolyBattleMember.MemberType.LOSE)
                {
                    temp = Z_Tools.ui_chars_get("nidesaichengyijieshu");
                    m_xuanshoutishi.text = temp;
                }
                else { 
                
                    temp = Z_Tools.ui_chars_get("dierlunbisaijiangzaixxmiaohoukaishi");
                    int time = (int)Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_shengyutime;
                    string timestring = Z_Tools.NumGetStr(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_changci+1);
                    temp = temp.Replace("[XXX]", timestring);
                    temp = temp.Replace("[XX]", "[00ff00]" + time + "[-]");
                    m_xuanshoutishi.text = temp;
                }
            }
            else
            {
                m_xuanshoutishiobj.SetActive(false);
            }

        }
        else
        {
            m_xuanshoutishiobj.SetActive(false);
        }

        // The general line has two paths. A winning member gets the own-name champion text or
        // next-round timing. Everyone else, including non-members, gets the battle-wide state.
        if (currentmember != null && currentmember.GetMemberType() == GL_HolyBattleMember.MemberType.WIN)
        {
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == -1)
            {
                if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_stage == 8)
                {
                    temp = Z_Tools.ui_chars_get("benlunfengshengxinshengwang").Replace("[XXX]", Z_Player_Manager.getInstants().getPlayeInfo().getName(true));
                    m_bisaitishi.text=temp;
                }
                else
                {
                    temp = Z_Tools.ui_chars_get("jinrifengshengyijieshu");
                    m_bisaitishi.text = temp;
                }
            }
            else
            {
                // An m_zongtime of -1 means no further round today. Otherwise m_zongtime is split
                // the same way as the remaining time, overwriting h, m and s, and counts down to
                // the round of outrecount players.
                if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_zongtime == -1f)
                {
                    temp = Z_Tools.ui_chars_get("jintianbisaiyijieshuqingmingtianlaicanjia");
                    temp=temp.Replace("[XXX]", outrecount.ToString());
                    m_bisaitishi.text = temp;
                }
                else
                {
                    h = (int)Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_zongtime / 3600;
                    m = (int)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_zongtime - h * 3600) / 60;
                    s = (int)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_zongtime - h * 3600) % 60;

                    temp = Z_Tools.ui_chars_get("xxqiangbisaijiangzaixxxmiaohoukaishi");
                    temp = temp.Replace("[XXX]", outrecount.ToString());

                    string ss = "[00ff00]" + h.ToString("d2") + ":" + m.ToString("d2") + ":" + s.ToString("d2") + "[-]";
                    temp = temp.Replace("[XX]", ss);
                    m_bisaitishi.text = temp;

                }
            }
        }
        else
        {
            // For non-winners, the stage-8 champion name comes from the battle, not from the
            // player's profile. Results 0 and 1 reuse the h, m, s taken from m_shengyutime, and
            // results 2 and 3 show the current field as in progress.
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == -1)
            {
                if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_stage == 8)
                {
                    string xinshengname = GL_HolyBattleManager.GetInstance().currentHolyBattle.GetWinName();
                    temp = Z_Tools.ui_chars_get("benlunfengshengxinshengwang").Replace("[XXX]", xinshengname);
                }
                else
                {
                    temp = Z_Tools.ui_chars_get("jinrifengshengyijieshu");
                }
            }
            else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == 0)
            {
                temp = Z_Tools.ui_chars_get("xxqiangbisaijiangzaixxxmiaohoukaishi");
                temp = temp.Replace("[XXX]", inrecount.ToString());

                string ss = "[00ff00]" + h.ToString("d2") + ":" + m.ToString("d2") + ":" + s.ToString("d2") + "[-]";
                temp = temp.Replace("[XX]", ss);
            }
            else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == 1)
            {
                temp = Z_Tools.ui_chars_get("xxqiangbisaijiangzaixxxmiaohoukaishi");
                temp = temp.Replace("[XXX]", inrecount.ToString());

                string ss = "[00ff00]" + h.ToString("d2") + ":" + m.ToString("d2") + ":" + s.ToString("d2") + "[-]";
                temp = temp.Replace("[XX]", ss);
            }
            else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == 2)
            {
                temp = Z_Tools.ui_chars_get("xxxqiangbisaijinxingzhong");
                temp = temp.Replace("[XXX]", inrecount.ToString());
            }
            else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == 3)
            {
                temp = Z_Tools.ui_chars_get("xxxqiangbisaijinxingzhong");
                temp = temp.Replace("[XXX]", inrecount.ToString());
            }
            // Any m_result value not handled above leaves temp empty, which clears the label.
            m_bisaitishi.text = temp;
        }
    }

    /// <summary>
    /// The ready button shows only if all of these hold: the player is a member, the battle's group
    /// id is non-zero, m_result is 2 or 3, and the member's own match is found and MATCHED. The
    /// match is looked up by the member's group and match position.
    /// </summary>
    public void refreshbtn()
    {
        GL_HolyBattleMember member = GL_HolyBattleManager.GetInstance().currentHolyBattle.FindHolyBattleMemberByUID(Z_Player_Manager.getInstants().getU_id());
        if (member == null)
        {
            m_zhunbeibtn.SetActive(false);
            return;
        }
        else
        {
            GL_HolyBattleMatch currentmatch=null;
            if (member.getGrouid() != 0)
            {
                currentmatch = GL_HolyBattleManager.GetInstance().currentHolyBattle.FindHolyBattleMatcByID(member.getGrouid(), member.getmatchPosition());
            }
            if (GL_HolyBattleManager.GetInstance().currentHolyBattle.GetGroupId() != 0)
            {
                if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == 2 || Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result == 3)
                {

                    // If the member's group id is zero, currentmatch stays null and the
                    // button is hidden.
                    if (currentmatch != null && currentmatch.GetMatchStutes() == GL_HolyBattleMatch.HolyBattleMatchStutes.MATCHED)
                    {
                        m_zhunbeibtn.SetActive(true);
                        // A user status of 0 shows the 74-wide ready sprite with a clickable
                        // collider. Any other status shows the 95-wide already-ready sprite and
                        // turns the collider off, so the request cannot be sent twice.
                        if (GL_HolyBattleManager.GetInstance().currentHolyBattle.GetUserStatus(Z_Player_Manager.getInstants().getU_id()) == 0)
                        {
                            m_zhunbei_label.spriteName = "wz_zhunbei";
                            m_zhunbei_label.transform.localScale = new Vector3(74, 37, 1);
                            m_zhunbeicolider.enabled = true;
                        }
                        else
                        {
                            m_zhunbei_label.spriteName = "wz_btn_yizhunbei";
                            m_zhunbei_label.transform.localScale = new Vector3(95, 37, 1);
                            m_zhunbeicolider.enabled = false;
                        }
                    
                    }
                    else
                    {
                        m_zhunbeibtn.SetActive(false);
                    }
                }
                else
                {
                    m_zhunbeibtn.SetActive(false);
                }
            }
            else
            {
                m_zhunbeibtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The tab labels use the arena type rather than the stage. Types 1, 2 and 3 give 128/64, 32/16
    /// and 8/4, and type 0 or any unknown value leaves both at 0. Outer tabs show the entry field
    /// and inner tabs show the field that moves on, each followed by the localized "qiang" text.
    /// </summary>
    public void showbiaoqian() {

        int inrecount = 0;
        int outrecount = 0;

        switch (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_arenatype)
        {
            case 0:
                break;
            case 1:
                inrecount = 128;
                outrecount = 64;
                break;
            case 2:
                inrecount = 32;
                outrecount = 16;
                break;
            case 3:
                inrecount = 8;
                outrecount = 4;
                break;
        }


        for (int i = 0; i < m_waibiaoqians.Length; i++)
        {
            m_waibiaoqians[i].text = inrecount + Z_Tools.ui_chars_get("qiang");
        }

        for (int i = 0; i < m_neibiaoqians.Length; i++)
        {
            m_neibiaoqians[i].text = outrecount + Z_Tools.ui_chars_get("qiang");
        }

    }


    public void showtitlebtns() {
        m_zupacks.show();
    }

    /// <summary>
    /// m_selectindex is 0-based and also indexes the battle's group list, so it must be within that
    /// list's range.
    /// </summary>
    public void titleselect(int index) {
        m_selectindex = index;

        m_zupacks.setselect(m_selectindex);
        showselect();

    }

    /// <summary>
    /// Each match in the selected group is drawn into the slot pack chosen by its bracket position.
    /// </summary>
    public void showselect()
    {
        GL_HolyBattleGroup group=GL_HolyBattleManager.GetInstance().currentHolyBattle.GetGrops()[m_selectindex];
        System.Collections.Generic.List<GL_HolyBattleMatch> matchs=group.GetHolyBattleMatchs();
        for (int i = 0; i < matchs.Count; i++)
        {
            m_fenzuduizhanpacks[getindex(matchs[i].GetMatchPosition())].show(matchs[i]);
        }
        
    }

    /// <summary>
    /// There are seven slots: four TOP matches at 0–3, two MID matches at 4–5 and FINAL at 6. Any
    /// other position falls back to slot 0.
    /// </summary>
    public int getindex(GL_HolyBattleMatch.HolyBattleMatchPosition showpos)
    {
        int showpack_index = 0;
        switch (showpos)
        {
            case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_A:
                showpack_index = 0;
                break;
            case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_B:
                showpack_index = 1;
                break;
            case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_C:
                showpack_index = 2;
                break;
            case GL_HolyBattleMatch.HolyBattleMatchPosition.TOP_D:
                showpack_index = 3;
                break;
            case GL_HolyBattleMatch.HolyBattleMatchPosition.MID_A:
                showpack_index = 4;
                break;
            case GL_HolyBattleMatch.HolyBattleMatchPosition.MID_B:
                showpack_index = 5;
                break;
            case GL_HolyBattleMatch.HolyBattleMatchPosition.FINAL:
                showpack_index = 6;
                break;
        }
        return showpack_index;
    }

    /// <summary>
    /// Only sends the ready request and opens a wait dialog. The button itself changes later,
    /// through refreshbtn.
    /// </summary>
    public void zhunbeibtn()
    {
        ChatManager.getInstance().fengshengArena(262153);
        C_WaiteControl.ShowDialog();
    }

    /// <summary>
    /// groupid is 1-based, so it is compared to the 0-based selected index. Updates for other
    /// groups are ignored. pos is cast directly to the match-position enum.
    /// </summary>
    public void refreshduizhanpack(int groupid, int pos, GL_HolyBattleMatch showmatch)
    {

        if (m_selectindex == groupid - 1)
        {
            GL_HolyBattleMatch.HolyBattleMatchPosition posshow = (GL_HolyBattleMatch.HolyBattleMatchPosition)pos;
            m_fenzuduizhanpacks[getindex(posshow)].show(showmatch);
        }


    }


}
