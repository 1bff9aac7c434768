/*
 * Drives the arena points panel: on show it reads the player's arena info, counting a ranking of
 * -1 as unranked, and redraws the countdown, the daily claim stars and the points-chest progress
 * bar. An m_starttime of -1 is the ended state, a positive value is a running countdown, and zero
 * or any other negative value means the challenge is open. Update redraws the countdown from
 * m_starttime while it is positive. Update also polls static flags set on C_JianGeMonomanager and
 * C_ArenaMonoManager, clearing each before it acts, so each signal is handled once per set. The
 * challenge and claim buttons only send arena requests; later flag polls bring the panel up to
 * date.
 */
using UnityEngine;
using System;

public class C_FSJiFenPanelManager : MonoBehaviour {

    public C_FindJiangePerson m_findmanager;
    public C_JianGe_RankManager m_jiangerankmanager;

    public UISprite m_tiaozhan_bg;
    public UISprite m_tiaozhan_label;

    public UILabel m_jifen;
    public UILabel m_paiming;
    public UILabel m_daojishi;

    public GameObject m_weikaiqi;
    public GameObject m_jinxingzhong;

    public GameObject[] m_xings;

    public UISprite m_lingqu_bg;
    public UISprite m_lingqu_label;
    public BoxCollider m_lingqu_colider;
    public UILabel m_xinglabel;
    public GameObject m_tiaozhanbtn;

    public UISprite m_changcibaoxiangico;
    public GameObject m_changcibaoxiangtexiao;
    public UILabel m_jieshulabel;


    public UISprite m_exp;
    public C_JiFen_BaoXiang_Pack[] m_baoxiangs;

    private bool m_isstart = false;

    /// <summary>
    /// Hides the opponent-search view and shows the rank list before refreshing, so the points
    /// panel is the visible one. It is also called again from Update whenever an arena start or end
    /// flag arrives.
    /// </summary>
    public void show() {
        this.gameObject.SetActive(true);
        
        m_findmanager.hide();
        m_jiangerankmanager.show();
        refreshlingqu();
        refreshtime();
        refreshbaoxiang();

        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_ranking == -1)
        {
            m_paiming.text = Z_Tools.ui_chars_get("zanwupaiming");
        }
        else
        {
            m_paiming.text = Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_ranking.ToString();
        }
        m_jifen.text = Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_integrals.ToString();
    }

	public void hide()
	{
        this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Sets the panel state and m_isstart, which turns the Update countdown on or off. Only the
	/// positive branch leaves m_tiaozhanbtn untouched.
	/// </summary>
	public void refreshtime () {

        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime == -1f)
        {
            m_weikaiqi.SetActive(false);
            m_jinxingzhong.SetActive(true);
            m_tiaozhanbtn.SetActive(false);
            m_isstart = false;
        }
        else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime > 0)
        {
            m_weikaiqi.SetActive(true);
            m_jinxingzhong.SetActive(false);
            m_isstart = true;
        }
        else
        {
            m_weikaiqi.SetActive(false);
            m_jinxingzhong.SetActive(true);
            m_tiaozhanbtn.SetActive(true);
            m_isstart = false;
        }

	}

    /// <summary>
    /// Runs every frame. The countdown block re-reads m_starttime each time and does not change it
    /// itself.
    /// </summary>
    void Update() {

        if (m_isstart) { 
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime == -1f)
            {
                m_weikaiqi.SetActive(false);
                m_jinxingzhong.SetActive(true);
                m_tiaozhanbtn.SetActive(false);
                m_isstart = false;
            }
            else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime > 0)
            {
                // The float is cast to int before dividing, so fractional seconds are dropped. For
                // example, 3725 gives m = 1, n = 125 / 60 = 2 and o = 125 % 60 = 5, shown as
                // "01:02:05".
                int m = (int)Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime / 3600;
                int n = (int)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime - m * 3600) / 60;
                int o = (int)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime - m * 3600) % 60;
                m_daojishi.text = m.ToString("d2") + ":" + n.ToString("d2") + ":" + o.ToString("d2");

            }
            else
            {
                m_weikaiqi.SetActive(false);
                m_jinxingzhong.SetActive(true);
                m_tiaozhanbtn.SetActive(true);
                m_isstart = false;
            }
        }

        if (C_JianGeMonomanager.g_xunzhao)
        {
            // The flag is cleared before the result is read, so one search reply is handled on one
            // frame only.
            C_JianGeMonomanager.g_xunzhao = false;
            if (C_JianGeMonomanager.g_result)
            {
                m_findmanager.showother(C_JianGeMonomanager.g_arenainfo);
            }
            else
            {
                // A failed search shows the tip only if the search view is still open. If the
                // player has already closed it, nothing is shown.
                if (m_findmanager.gameObject.activeSelf)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("meiyousouxundaoduishou"), 0, false);
                    m_findmanager.hide();
                }
            }
        }

        if (C_ArenaMonoManager.g_reciveend)
        {
            C_ArenaMonoManager.g_reciveend = false;
            show();
        }

        if (C_ArenaMonoManager.g_recivestart)
        {
            C_ArenaMonoManager.g_recivestart = false;
            show();
        }

    }

    public void tiaozhanbtn()
    {
        // Searching is allowed only when the countdown has reached zero or below and the arena
        // has not ended. A pending sign-up is cancelled before the search starts.
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime <= 0f && Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime != -1f)
        {
            if (C_Player_ArenaInfo.GetXuning())
            {
                ChatManager.getInstance().playerAreanSystem("playerCancelBaoMing", string.Empty);
            }
            m_findmanager.show();
            ChatManager.getInstance().newplayerarena(65539);
            LogSender.getInstants().sendLog("jiange;xunzhao");
        }

    }

    /// <summary>
    /// Only sends the claim request and opens a wait dialog. The star and button state is not
    /// changed here.
    /// </summary>
    public void lingqubtn()
    {
        ChatManager.getInstance().newplayerarena(65551);
        C_WaiteControl.ShowDialog();
    }



    /// <summary>
    /// A failcount of -1 counts as zero stars, and any value above 3 is capped at 3. The number of
    /// matches still needed is 3 minus the stars. For example, a failcount of 1 lights one star and
    /// puts 2 into the [XXX] text, while a failcount of 5 is capped to 3, which enables the claim.
    /// </summary>
    public void refreshlingqu()
    {
        int ss = Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_failcount;
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_failcount == -1)
        {
            ss = 0;
        }
        if (ss > 3)
        {
            ss = 3;
        }
        for (int i = 0; i < ss; i++)
        {
            m_xings[i].SetActive(true);
        }
        for (int i = ss; i < m_xings.Length; i++)
        {
            m_xings[i].SetActive(false);
        }
        int changciicount = 3 - ss;

        // A failcount of -1 takes priority over the star count and locks the claim button, even
        // though it lights no stars.
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_failcount == -1)
        {
            m_xinglabel.text = Z_Tools.ui_chars_get("jinribaoxianglingquyidashangxian");
            // The locked and unlocked looks are chosen by swapping the digits 1 and 2 in the
            // current sprite name. Every matching digit in the name is replaced.
            m_lingqu_bg.spriteName = m_lingqu_bg.spriteName.Replace("1", "2");
            m_lingqu_label.color = Color.gray;
            m_lingqu_colider.enabled = false;
            m_changcibaoxiangtexiao.SetActive(false);
        }
        else if (changciicount == 0)
        {
            m_xinglabel.text = Z_Tools.ui_chars_get("kelingqujiangli");
            m_lingqu_bg.spriteName = m_lingqu_bg.spriteName.Replace("2", "1");
            m_lingqu_label.color = Color.white;
            m_lingqu_colider.enabled = true;
            m_changcibaoxiangtexiao.SetActive(true);
        }
        else
        {
            m_xinglabel.text = Z_Tools.ui_chars_get("kezaicanjiaxxxchangbisaijikelingqu").Replace("[XXX]", changciicount.ToString());
            m_lingqu_bg.spriteName = m_lingqu_bg.spriteName.Replace("1", "2");
            m_lingqu_label.color = Color.gray;
            m_lingqu_colider.enabled = false;
            m_changcibaoxiangtexiao.SetActive(false);
        }

        // The ended label is shown only in the ended state, when m_starttime is -1.
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime == -1f)
        {
            this.m_jieshulabel.enabled = true;
        }
        else
        {
            this.m_jieshulabel.enabled = false;
        }
    }


    /// <summary>
    /// Each chest entry of type 1 is drawn with the state at the same index of m_baoxiangState. The
    /// first number of each entry's reward string is that chest's points threshold, and the bar
    /// code below reads thresholds 0 to 4.
    /// </summary>
    public void refreshbaoxiang()
    {
        int[] showarry = Z_Tools.SplitStringToIntArray(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_baoxiangState);
        System.Collections.Generic.List<Fengsheng_Data> m_list = Fengsheng_Data_Control.getInstance().GetFengShengDatasByType(1);
        System.Collections.Generic.List<int> jifenlist=new System.Collections.Generic.List<int>();


        for (int i = 0; i < m_list.Count; i++)
        {
            m_baoxiangs[i].show(i, m_list[i], showarry[i]);
            int[] jiangliarry = Z_Tools.SplitStringToIntArray(m_list[i].getJiangli());
            jifenlist.Add(jiangliarry[0]);
        }

        // The bar is split into five linear segments that hit fixed fills at each threshold:
        // 0.142, 0.29, 0.477, 0.705 and 1.0. The tests use a strict >, so points equal to a
        // threshold fall into the lower segment, which ends at the same fill. For example, with
        // thresholds 100 and 200 and 150 points, the fill is 0.142 + 50 × 0.148 / 100 = 0.216.
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_integrals > jifenlist[3])
        {
            m_exp.fillAmount = 0.705F + ((((float)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_integrals) * 1f) - ((float)(jifenlist[3]) * 1f)) * (0.29500002F / ((float)(jifenlist[4]) * 1f - (float)(jifenlist[3]) * 1f))) * 1f;
        }
        else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_integrals > jifenlist[2])
        {
            m_exp.fillAmount = 0.477F + ((((float)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_integrals) * 1f) - ((float)(jifenlist[2]) * 1f)) * (0.22799999F / ((float)(jifenlist[3]) * 1f - (float)(jifenlist[2]) * 1f))) * 1f;
        }
        else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_integrals > jifenlist[1])
        {
            m_exp.fillAmount = 0.29F + ((((float)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_integrals) * 1f) - ((float)(jifenlist[1]) * 1f)) * (0.187F / ((float)(jifenlist[2]) * 1f - (float)(jifenlist[1]) * 1f)))*1f;
        }
        else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_integrals > jifenlist[0]) {
            m_exp.fillAmount = 0.142F + ((((float)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_integrals) * 1f) - ((float)(jifenlist[0]) * 1f)) * (0.14799999F / ((float)(jifenlist[1]) * 1f - (float)(jifenlist[0]) * 1f))) * 1f;
        }
        else
        {
            // At or below the first threshold, the fill rises linearly from 0 at zero points to
            // 0.142 at that threshold.
            m_exp.fillAmount = ((float)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_integrals) * 1f) * (0.142F / ((float)(jifenlist[0]) * 1f)) * 1f;
        }

    }
    






}
