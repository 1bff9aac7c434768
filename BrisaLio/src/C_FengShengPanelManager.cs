/*
 * Hosts the arena tournament panel and switches between its sign-up, points-round and advancement
 * sub-panels. The switch uses the player's arena info: m_arenatype and m_isbaoming. The panel is a
 * lazily built singleton parented beside the hall UI, and it is scaled to the screen aspect ratio
 * when created. Update counts down the shared arena timers every frame and asks the visible
 * sub-panel to redraw its time. show() takes player control away and registers hide() with the
 * hall so the hall can close it. okhide() sends the exit message and undoes both of these steps.
 */
using UnityEngine;

public class C_FengShengPanelManager : MonoBehaviour {

    private static C_FengShengPanelManager instance;
    public static  bool g_isfengsheng = false;
    /// <summary>
    /// 快捷位置
    /// </summary>
    public Transform m_pos;
    public Transform m_bg;
    /// <summary>
    /// 报名面板 
    /// </summary>
    public C_FSBaoMingPanelManager m_fsbaomingmanager;
    /// <summary>
    /// 积分赛面板
    /// </summary>
    public C_FSJiFenPanelManager m_fsjifenmanager;
    /// <summary>
    /// 晋级赛面板
    /// </summary>
    public C_FSJinJiePanelManage m_fsjinjiemanager;
    /// <summary>
    /// 标题
    /// </summary>
    public GameObject m_titleobj;

    /// <summary>
    /// Indexed by m_arenatype, so that type must be a valid index here when show() runs.
    /// </summary>
    public GameObject[] m_selectobjs;

    public static  C_FengShengPanelManager getInstance()
    {
        if (null == instance)
        {

            GameObject s;

            s = Instantiate(Resources.Load("Prefabs/UI/FengShengPanel")) as GameObject;
            // The panel is parented next to the hall manager only when that manager exists;
            // otherwise it keeps its default parent.
            if (Z_Hall_MonoManager.Instance != null)
            {
                s.transform.parent = Z_Hall_MonoManager.Instance.transform.parent;
            }
            s.name = "FengShengPanel";
            s.transform.localScale = Vector3.one;
            s.transform.localPosition = new Vector3(0, 0, -450);
             instance= s.GetComponent<C_FengShengPanelManager>();

             // Screen height as a whole percentage of width. For example, 1080/1920 truncates to
             // 56 and picks the first branch, and 1536/2048 gives 75 and picks the third. Values
             // in the gaps, such as 58 or 65, fall to the final else.
             int aspectPercent = (int)(((float)Screen.height/(float)Screen.width )* 100f);

             if (aspectPercent < 57)
             {
                 instance.m_pos.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                 instance.m_bg.transform.localScale = new Vector3(1100,605, 1);
             }
             else if (aspectPercent > 60 && aspectPercent <= 63)
             {
                 instance.m_pos.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                 instance.m_bg.transform.localScale = new Vector3(1100, 670, 1);
             }
             else if (aspectPercent > 70 && aspectPercent <= 75)
             {
                 instance.m_pos.transform.localScale = Vector3.one ;
                 instance.m_bg.transform.localScale = new Vector3(805, 605, 1);
             }
             else {
                 instance.m_pos.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                 instance.m_bg.transform.localScale = new Vector3(1100, 670, 1);
             }

        }
        return instance;
    }



    /// <summary>
    /// Clearing the static reference lets the next getInstance build a fresh panel after this one
    /// is destroyed.
    /// </summary>
    void OnDestroy()
    {
        if (this == instance)
        {
            instance = null;
        }
    }

    /// <summary>
    /// The total and start timers simply count down while positive. m_shengyutime is left alone at
    /// -1. While it is positive it ticks down and the visible sub-panel is refreshed. Any other
    /// negative value, such as an overshoot of -0.01 after the last tick, is clamped to 0, so
    /// refreshes stop at zero.
    /// </summary>
    void Update()
    {
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_zongtime > 0)
        {
            Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_zongtime -= Time.deltaTime;
        }

        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_shengyutime == -1)
        {

        }
        else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_shengyutime > 0)
        {
            Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_shengyutime -= Time.deltaTime;
            refreshtime();
        }
        else if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_shengyutime < 0)
        {
            Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_shengyutime = 0;
        }

        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime > 0)
        {
            Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime -= Time.deltaTime;
        }
    }


    /// <summary>
    /// The hall hide-action list is only used when both the level manager and the hall manager
    /// exist, matching the removal in okhide().
    /// </summary>
    public void show()
    {
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
        }
        Const.setGameActorControl(false);
        this.gameObject.SetActive(true);
        CheckShow();
        // Every selection marker is turned off first, so only the one for the current arena type
        // stays visible.
        for (int i = 0; i < m_selectobjs.Length; ++i)
        {
            m_selectobjs[i].SetActive(false);
        }
        m_selectobjs[Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_arenatype].SetActive(true);
    }

    /// <summary>
    /// In an advancement round (arena type above 0) with a group id other than 0, closing the panel
    /// also shows a withdrawal notice. This happens when a result is set (not -1) and the player is
    /// not yet marked as a winner or loser. The notice puts the player's name in the localized text
    /// and appends the advancement panel's match and player tips.
    /// </summary>
    public void hide()
    {
        okhide();

        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_arenatype > 0 && GL_HolyBattleManager.GetInstance().currentHolyBattle.GetGroupId() != 0)
        {
            GL_HolyBattleMember myself = GL_HolyBattleManager.GetInstance().currentHolyBattle.FindHolyBattleMemberByUID(Z_Player_Manager.getInstants().getU_id());
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_result != -1 && !(myself != null && (myself.GetMemberType() == GL_HolyBattleMember.MemberType.LOSE || myself.GetMemberType() == GL_HolyBattleMember.MemberType.WIN)))
            {
                //退出
                string tip = Z_Tools.ui_chars_get("xuanshouzaibisaizhongtuifangqicansai");
                tip = tip.Replace("[XXX]", Z_Player_Manager.getInstants().getPlayeInfo().getName(true));
                tip = tip + m_fsjinjiemanager.m_bisaitishi.text + "\n" + m_fsjinjiemanager.m_xuanshoutishi.text;
                C_AffirmManager.ShowAffirm(tip, null, null,"","",true);
            }
        }
    
    }

    /// <summary>
    /// Also used directly as the close path that skips the withdrawal notice.
    /// </summary>
    public void okhide() {
        ChatManager.getInstance().newplayerarena(65546);//退出协议
        Const.setGameActorControl(true);
        this.gameObject.SetActive(false);
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
    }


    /// <summary>
    /// Arena type 0 or below means the points stage. In that stage m_isbaoming 0 shows the sign-up
    /// panel without the title, and any other value shows the points panel. A value of 2 also pops
    /// up the missed-event notice. Arena type 1 or above shows the advancement panel.
    /// </summary>
    public void CheckShow()
    {
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_arenatype < 1)
        {
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_isbaoming != 0)
            {
                m_fsbaomingmanager.hide();
                m_fsjifenmanager.show();
                m_fsjinjiemanager.hide();
                m_titleobj.SetActive(true);
                if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_isbaoming == 2)
                {
                    C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("niyicuoguofengshengzhizhan") , null, null,"","",true);
                }
            }
            else {
                m_fsbaomingmanager.show();
                m_fsjifenmanager.hide();
                m_fsjinjiemanager.hide();
                m_titleobj.SetActive(false);
            }
        }
        else {
            m_fsbaomingmanager.hide();
            m_fsjifenmanager.hide();
            m_fsjinjiemanager.show();
            m_titleobj.SetActive(true);
        }
    }



    /// <summary>
    /// Uses the same branching as CheckShow, so only the sub-panel that is on screen gets its time
    /// refreshed. The advancement panel also refreshes its buttons.
    /// </summary>
    public void refreshtime()
    {
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_arenatype < 1)
        {
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_isbaoming != 0)
            {
                m_fsjifenmanager.refreshtime();
            }
            else {
                m_fsbaomingmanager.refreshstate();
            }
        }
        else {
            m_fsjinjiemanager.refreshtime();
            m_fsjinjiemanager.refreshbtn();
        }
    }
}
