/*
 * Runs a player interaction pop-up with rows for viewing details, friending, teaming, chatting,
 * sparring and dueling. show stores the target from a PlayerShowInfo, hangs a shared arrow prefab
 * above that target and fills in the name and level. It then sets each row's tint and collider
 * from team membership, friendship, arena mode and the sparring level limit, requests the target's
 * portrait through UpdateWeiBoIcon, and plays the slide-out animation. Update reacts to the static
 * HideTipInfo flag and, while a target uid is held, refreshes the team row about once a second.
 * The Button handlers pass the target's uid and name through static fields on C_TeamPanelManager
 * or C_ChatManager, or send a request, and most then call hide.
 */
using System.Collections.Generic;
using UnityEngine;

public class Z_Tip_InfoMonoManager : MonoBehaviour
{
    /// <summary>
    /// Any code can set this flag; the next Update calls hide and clears it.
    /// </summary>
    public static bool HideTipInfo = false;
    private Transform myTransform;

    public UILabel name_label;
    public UILabel lv_label;
    public UIGrid grid;

    public Transform[] table_childs;

    public UISprite[] childs_select_sp;
    public UISprite[] backgrounds_sp;
    public UISprite[] iconbg_sp;
    public UISprite[] wzs_sp;


    /// <summary>
    /// uid of the player currently shown; while it is empty, UpdateTeamBtn does nothing.
    /// </summary>
    public string g_usieid = string.Empty;
    public string g_username;

    Animation anim;

    Transform jiantou_Tran;
    C_TeamPanelManager team_manager;

    public MeshRenderer weibo_icon;
    Material weibo_icon_mat;
    Texture2D tex2d;

    bool isFriend, isInTeam;


    PlayerShowInfo pl_info;
    void Start()
    {

    }

    public void show(PlayerShowInfo m_pl_info, C_TeamPanelManager m_team_manager)
    {
        Z_Hall_MonoManager.isHideMiddleTip = true;
        // Starting above 1.0 makes the first Update after show refresh the team row at once.
        timePass = 1.1f;

        pl_info = m_pl_info;

        team_manager = m_team_manager;


        // The arrow is created once and reused; each call moves it under the new target, 220 units
        // above it.
        if (jiantou_Tran == null)
        {
            GameObject jiantou_go = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Tip/Tip_JIantou")) as GameObject;

            jiantou_Tran = jiantou_go.transform;
        }
        jiantou_Tran.gameObject.SetActive(true);
        jiantou_Tran.parent = pl_info.transform;
        jiantou_Tran.localScale = Vector3.one;
        jiantou_Tran.localPosition = new Vector3(0, 220f, 0);
        jiantou_Tran.localEulerAngles = Vector3.zero;





        myTransform = transform;
        // Showing the same player again while the panel is already out (x below -20) returns
        // early, after the arrow has been moved but before any rows change.
        if (g_usieid.Equals(pl_info.cPlayerShowInfo.getM_uid()))
        {
            if (myTransform.localPosition.x < -20)
            {
                return;
            }
        }
        HideTipInfo = false;
        Const.TouchTagStr = string.Empty;

        if (anim == null)
        {
            anim = animation;
        }
        gameObject.SetActive(true);

        // Every selection mark is cleared and every row hidden; rows 0 to 3 are then switched back
        // on one by one.
        foreach (UISprite el in childs_select_sp)
        {
            el.enabled = false;
        }


        foreach (Transform el in table_childs)
        {
            el.gameObject.SetActive(false);
        }



        name_label.text = pl_info.cPlayerShowInfo.m_username;
        lv_label.text = pl_info.cPlayerShowInfo.getM_actorlv() + "";


        g_usieid = pl_info.cPlayerShowInfo.getM_uid();
        g_username = pl_info.cPlayerShowInfo.getM_username(true);


        string _uid = pl_info.cPlayerShowInfo.getM_uid();

        table_childs[0].gameObject.SetActive(true);
        // Only when IsHeader() returns 2 is row 0 grayed out if the target is already in the
        // current team list.
        if (ChatManager.getInstance().IsHeader() == 2)
        {
            List<C_Player_showInfo> team_list = ChatManager.getInstance().m_teamCurrent.listTeamPlayer;
            bool isHaveInTeam = false;
            for (int k = 0; k < team_list.Count; k++)
            {
                if (_uid.Equals(team_list[k].getM_uid()))
                {
                    isHaveInTeam = true;
                    break;
                }
            }
            if (isHaveInTeam)
            {
                backgrounds_sp[0].color = Color.gray;
                iconbg_sp[0].color = Color.gray;
                wzs_sp[0].color = Color.gray;
                isInTeam = true;
            }
            else
            {
                backgrounds_sp[0].color = Color.white;
                iconbg_sp[0].color = Color.white;
                wzs_sp[0].color = Color.white;
                isInTeam = false;
            }
        }
      



        table_childs[1].gameObject.SetActive(true);
        // Row 1's sprite shows the friend state or the add-friend action, and isFriend decides
        // what Button1 does.
        if (!Z_Player_Manager.getInstants().getFriendManager().ismyfriend(g_usieid))
        {
            wzs_sp[1].spriteName = "tipinfo_jiaoyou";
            isFriend = false;
        }
        else
        {
            wzs_sp[1].spriteName = "tipinfo_wz_haoyou";
            isFriend = true;
        }

        table_childs[2].gameObject.SetActive(true);
        table_childs[3].gameObject.SetActive(true);


        int cop = 0;
        foreach (Transform el in table_childs)
        {
            if (el.gameObject.activeInHierarchy)
            {
                cop++;
            }
        }





        // The portrait loads asynchronously and arrives through UpdateWeiBoIcon; hide pauses any
        // load still running.
        G_HeadPortraitManager.instance.getOtherHeadTex(UpdateWeiBoIcon, g_usieid, string.Empty, 0, pl_info.cPlayerShowInfo.getM_profession());




        // In arena levels, rows 0, 3 and 4 are grayed and their colliders turned off; row 1 is
        // turned off only if the target is already a friend.
        if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_ARENA) //在打守卫奔溃页面时
        {
            backgrounds_sp[0].color = Color.gray;
            iconbg_sp[0].color = Color.gray;
            wzs_sp[0].color = Color.gray;
            if (isFriend)
            {
                backgrounds_sp[1].color = Color.gray;
                iconbg_sp[1].color = Color.gray;
                wzs_sp[1].color = Color.gray;
                table_childs[1].collider.enabled = false;
            }
            else
            {
                backgrounds_sp[1].color = Color.white;
                iconbg_sp[1].color = Color.white;
                wzs_sp[1].color = Color.white;
                table_childs[1].collider.enabled = true;
            }
            backgrounds_sp[3].color = Color.gray;
            iconbg_sp[3].color = Color.gray;
            wzs_sp[3].color = Color.gray;
            backgrounds_sp[4].color = Color.gray;
            iconbg_sp[4].color = Color.gray;
            wzs_sp[4].color = Color.gray;
            table_childs[0].collider.enabled = false;
            table_childs[3].collider.enabled = false;
            table_childs[4].collider.enabled = false;
        }

        // If either player is below the sparring level, row 3 is only grayed and its collider is
        // left as it was, so Button4 checks the level again. Outside the arena, row 3 is restored
        // and its collider turned on.
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < ClientConst.getInstants().getQiecuo_lv() ||
            pl_info.cPlayerShowInfo.getM_actorlv() < ClientConst.getInstants().getQiecuo_lv())
        {
            backgrounds_sp[3].color = Color.gray;
            iconbg_sp[3].color = Color.gray;
            wzs_sp[3].color = Color.gray;
        }
        else if (G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_ARENA)
        {
            backgrounds_sp[3].color = Color.white;
            iconbg_sp[3].color = Color.white;
            wzs_sp[3].color = Color.white;
            table_childs[3].collider.enabled = true;
        }






        // The grid is laid out again after rows were switched on or off.
        grid.Reposition();


        // Integer height-to-width ratio in percent: a 1080 by 1920 screen gives 56, and 768 by
        // 1024 gives 75. It is kept for hide.
        shw = (Screen.height * 100) / Screen.width;
        if (shw > 70 && shw <= 75)
        {
            anim.Play("TipInfo_out169");
        }
        else if (shw > 58 && shw <= 66)
        {
            anim.Play("TipInfo_out169");
        }
        else
        {
            anim.Play("TipInfo_out169");
        }



    }
    int shw;
    /// <summary>
    /// The slide-in animation runs, the arrow is hidden and the uid cleared only when the panel is
    /// out (x below -20). Portrait loading is paused and the middle tip re-enabled on every call.
    /// </summary>
    public void hide()
    {
        if (myTransform.localPosition.x < -20f)
        {
            if (shw > 70 && shw <= 75)
            {
                anim.Play("TipInfo_in169");
            }
            else if (shw > 60 && shw <= 66)
            {
                anim.Play("TipInfo_in169");
            }
            else
            {
                anim.Play("TipInfo_in169");
            }

            if (jiantou_Tran)
            {
                jiantou_Tran.gameObject.SetActive(false);
            }
            g_usieid = string.Empty;
        }

        G_HeadPortraitManager.instance.pauseLoadTex();

        Z_Hall_MonoManager.isHideMiddleTip = false;
    }

    /// <summary>
    /// A new unlit transparent material is built for each texture that arrives; the id argument is
    /// not used.
    /// </summary>
    public void UpdateWeiBoIcon(string id, Texture2D tex2D)
    {
        weibo_icon_mat = new Material(Shader.Find("Unlit/Transparent Colored"));
        weibo_icon_mat.mainTexture = tex2D;
        weibo_icon.material = weibo_icon_mat;
    }

    public float timePass = 1.0f;
    void Update()
    {
        if (HideTipInfo)
        {
            hide();
            HideTipInfo = false;
        }



        UpdateTeamBtn();
    }

    /// <summary>
    /// Time.deltaTime is added up, and after more than one second the counter resets and team
    /// membership is asked for again; false grays row 0 and true restores it to white.
    /// </summary>
    public void UpdateTeamBtn()
    {
        if (string.IsNullOrEmpty(g_usieid))
            return;

        timePass += Time.deltaTime;
        if (timePass > 1.0f)
        {

            timePass = 0;

            if (g_usieid != null)
            {
                bool isHaveInTeam = ChatManager.getInstance().isInTeamOrPlayerInTeam(g_usieid);
                if (!isHaveInTeam)
                {
                    backgrounds_sp[0].color = Color.gray;
                    iconbg_sp[0].color = Color.gray;
                    wzs_sp[0].color = Color.gray;
                    isInTeam = true;
                }
                else
                {
                    backgrounds_sp[0].color = Color.white;
                    iconbg_sp[0].color = Color.white;
                    wzs_sp[0].color = Color.white;
                    isInTeam = false;
                }
            }
        }
    }

    //查看资料
    void Button0()
    {

        // The target is handed to C_TeamPanelManager's static fields and the detail-view flag is
        // set.
        C_TeamPanelManager.g_waibuuserid = g_usieid;
        C_TeamPanelManager.g_waibuusername = g_username;
        C_TeamPanelManager.g_waibudeatiluser = true;

        SL_MyRoleManager.s_bRefresh = false;
        C_TeamPanelManager.MyRole_no_ActorControl = false;
        hide();
    }

    //好友
    void Button1()
    {
        // For an existing friend, hall function 17 is opened, but only when a hall instance exists
        // and the level is not an arena; otherwise a friend request is sent. The panel hides in
        // both cases.
        if (isFriend)
        {
            if (Z_Hall_MonoManager.Instance != null)
                if(G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_ARENA)
                    Z_Hall_MonoManager.Instance.Hall_Func_Btn17();
        }
        else
        {
            //邀请好友
            foreach (UISprite el in childs_select_sp)
            {
                el.enabled = false;
            }
            childs_select_sp[1].enabled = true;
            Z_Player_Manager.getInstants().getFriendManager().sendFriendApplyMessage(g_usieid);
        }

        hide();
    }
    //组队
    void Button2()
    {
        //请求加入我的队伍
        if(!ChatManager.getInstance().isInTeamOrPlayerInTeam(g_usieid))
        {                     
            // If the check fails, the handler returns without hiding the panel.
            return;
        }
        foreach (UISprite el in childs_select_sp)
        {
            el.enabled = false;
        }
        childs_select_sp[0].enabled = true;

        // The target is handed to C_TeamPanelManager with the apply flag set.
        C_TeamPanelManager.g_waibuuserid = g_usieid;
        C_TeamPanelManager.g_waibuusername = g_username;
        C_TeamPanelManager.g_waibuapply = true;
        hide();

    }
    //聊天
    void Button3()
    {
        foreach (UISprite el in childs_select_sp)
        {
            el.enabled = false;
        }
        childs_select_sp[2].enabled = true;

        // The target is handed to C_ChatManager with the private-chat flag set.
        C_ChatManager.g_userid = g_usieid;
        C_ChatManager.g_username = g_username;
        C_ChatManager.g_showprivate = true;


        hide();

    }
    //切磋
    void Button4()
    {
        // The level limit is checked again here because the row's collider may still be on; the
        // tip replaces "X" with the limit, for example 30, and the panel stays open.
        int pklv = ClientConst.getInstants().getQiecuo_lv();
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < pklv ||
            pl_info.cPlayerShowInfo.getM_actorlv() < pklv)
        {
            string tipstr = Z_Tools.ui_chars_get("qiecuobuliaotishi").Replace("X", pklv + "");

            Z_Tip_Manager.getInstants().StartTipLabel(tipstr, 0, false);
            return;
        }







        // Sends a "normalpk" request to the target, then hides the panel.
        ChatManager.getInstance().pvpSystem("normalpk", "request", g_usieid, 0);

        hide();

    }
    void Button5()
    {
        hide();
    }
    //对决
    void Button6()
    {
        // Sends a "duelpk" request to the target, then hides the panel.
        ChatManager.getInstance().pvpSystem("duelpk", "request", g_usieid, 0);
        hide();
    }
    void Button7()
    {
        hide();
    }
    void Button8()
    {
        hide();
    }
    void Button9()
    {
        hide();
    }
    void Button10()
    {
        hide();
    }
    //返回
    void Back()
    {
        hide();
    }



}
