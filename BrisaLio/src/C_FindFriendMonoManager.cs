/*
 * Manages the panel of non-friend players the user can add. show() and ShowMore() send requests
 * through the friend manager and open the wait dialog. Replies arrive as static flags
 * (g_showrecive, g_yjadd with g_result, and C_AddFriendMonoManager's add flags), and Update checks
 * them every frame, closing the dialog and acting on each. RefreshPack filters the shown
 * candidates against the current friend list, reuses pooled entries by index, selects the first
 * player and lays out the grid. The refresh and one-click-add buttons run cooldowns held in
 * C_MyRunData: pressing one starts it, Update prints the remaining seconds, and the button comes
 * back once the cooldown flag is cleared.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

//类描述：临时玩家界面管理器
public class C_FindFriendMonoManager : MonoBehaviour {

    /// <summary>
    /// Set true elsewhere when the one-click add reply arrives. g_result then carries whether it
    /// succeeded.
    /// </summary>
    public static bool g_yjadd;             //批量添加
    public static bool g_result;
    /// <summary>
    /// The current selection. C_EnemyPack also writes it, just before invoking this panel's
    /// callbacks.
    /// </summary>
    public static Friend g_clickfriend;     //点击的临时好友
    /// <summary>
    /// Set elsewhere when candidate data arrives. Update clears it and rebuilds the list.
    /// </summary>
    public static bool g_showrecive = false;    //是否刷新临时玩家数据
    public GameObject m_packparent;             //玩家背包实体的父类
    public UIDraggablePanel m_dragpanel;        //可拖动界面
    public UITable m_table;                     //格子
    public GameObject m_nofriend;               //没有最近玩家状态
    public UISprite m_shuaxin;                  //刷新按钮
    public UILabel m_refreshtimelabel;          //刷新的CD
    public UISprite m_refreshbg;
    public UISprite m_yjadd;                    //批量添加
    public UILabel m_yjaddrefreshtimelabel;     //批量添加的CD
    public UISprite m_yjaddrefreshbg;

    private Vector3 m_oldposition;                              //位置偏移值
    private Vector4 m_oldcliprange;                             //切割范围
    private GameObject m_usersimppackprefab;                    //临时玩家实体

    private bool m_iswaite;                                     //是否是我发送
    private float m_waitetime;                                  //我的发送时间

    /// <summary>
    /// Pooled entries. Both lists always grow together, so index i refers to the same entry in
    /// each.
    /// </summary>
    List<GameObject> m_userpacklist = new List<GameObject>();       //玩家背包实体实体列表
    List<C_TempUserpack> m_temppacks = new List<C_TempUserpack>();  //玩家背包实体组件列表

    void Awake()
    {
        m_oldposition = m_packparent.transform.localPosition;       //记录下天邪的初始位置
        UIPanel tempui = m_packparent.GetComponent("UIPanel") as UIPanel;
        m_oldcliprange = tempui.clipRange;                          //记录下切割范围
    }
    /// <summary>
    /// 帧听同意好友事件
    /// </summary>
    public void OnEnable()
    {
        // Paired with the unsubscribe in OnDisable, so a hidden panel is not rebuilt by
        // agree-friend events.
        ServerSendList.getInstants().onAgreeFriend += RemoveAgreedFriend;
    }
    public void OnDisable()
    {
        ServerSendList.getInstants().onAgreeFriend -= RemoveAgreedFriend;
    }
    /// <summary>
    /// 同意好友事件触发函数
    /// </summary>
    void RemoveAgreedFriend()
    {
        // Rebuilding reruns the isFriend filter, so a player who has just become a friend drops
        // out of the list.
        RefreshPack();
    }
    void Update()
    {
        if (g_showrecive)
        {
            g_showrecive = false;
            C_WaiteControl.HideDialog();
            m_iswaite = false;
            m_waitetime = 0f;
            RefreshPack();
        }
        //如果是点击添加好友
        if (C_AddFriendMonoManager.g_addstatus == 2)
        {
            //接受到添加回应
            if (C_AddFriendMonoManager.g_reciveadd)
            {
                // g_addstatus is 2 only after addfriendclic, so only add requests sent from this
                // panel are closed here. The flags are cleared so each reply is handled once.
                C_WaiteControl.HideDialog();
                m_iswaite = false;
                m_waitetime = 0f;
                C_AddFriendMonoManager.g_reciveadd = false;
                //如果添加成功
                if (C_AddFriendMonoManager.g_resultadd)
                {
                    C_AddFriendMonoManager.g_resultadd = false;
                }
                else//不成功
                {
                }
            }
        }

        // Handles the one-click add reply once and shows a success or failure tip depending on
        // g_result.
        if (g_yjadd)
        {
            C_WaiteControl.HideDialog();
            m_iswaite = false;
            m_waitetime = 0f;
            g_yjadd = false;
            if (g_result)
            {
                g_result = false;
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("haoyouyaoqingyifasongchenggong"), 0f, false);
            }
            else
            {
                 Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("ninsuoyaozengjiadehaoyoumingchengbucunzaiqingjianchashifoushuruzhengque"), 0f, false);
            }
        }
        //设置刷新列表时间
        if (C_MyRunData.getInstance().m_findfriendrefresh_iscool)
        {
            // Remaining seconds are the wait time minus the elapsed cooldown, both truncated to
            // int. For example, wait 30 and cool 12.7 give 30 − 12 = 18, shown as "(18)". A
            // negative result is clamped to 0.
            Int32 temptime = (int)C_MyRunData.getInstance().m_findfriendrefresh_waite_time - (int)C_MyRunData.getInstance().m_findfriendrefresh_cool_time;
            if (temptime < 0)
            {
                temptime = 0;
            }
            this.m_refreshtimelabel.text = "(" + temptime.ToString() + ")";
        }
        // Restores the button once the cooldown flag has been cleared elsewhere. The enabled check
        // keeps this from repeating every frame.
        if (!C_MyRunData.getInstance().m_findfriendrefresh_iscool && m_shuaxin.enabled == false)
        {
            this.m_refreshtimelabel.enabled = false;
            this.m_shuaxin.enabled = true;
            this.m_refreshbg.color = Color.white;
        }
        //批量添加按钮
        if (C_MyRunData.getInstance().m_findfriendyjadd_iscool)
        {
            // Same countdown as above, applied to the one-click add button.
            Int32 temptime = (int)C_MyRunData.getInstance().m_findfriendyjadd_waite_time - (int)C_MyRunData.getInstance().m_findfriendyjadd_cool_time;
            if (temptime < 0)
            {
                temptime = 0;
            }
            this.m_yjaddrefreshtimelabel.text = "(" + temptime.ToString() + ")";
        }
        if (!C_MyRunData.getInstance().m_findfriendyjadd_iscool && m_yjadd.enabled == false)
        {
            this.m_yjaddrefreshtimelabel.enabled = false;
            this.m_yjadd.enabled = true;
            this.m_yjaddrefreshbg.color = Color.white;
        }
    }
    /// <summary>
    /// 刷新临时玩家背包
    /// </summary>
    public void RefreshPack()
    {
        // Cleared first, so that with no candidates nothing stays selected.
        g_clickfriend = null;

        //存储临时玩家记录
        List<Friend> friendtemp = new List<Friend>();
        //获得非好友的玩家
        List<Friend> tempuser = Z_Player_Manager.getInstants().getFriendManager().tmpShowFriends;

        for (int i = 0; i < tempuser.Count; i++)
        {
            // Only players who are not already friends are listed.
            if (Z_Player_Manager.getInstants().getFriendManager().isFriend(tempuser[i].getU_id()) == false)
            {
                friendtemp.Add(tempuser[i]);
            }
        }
        //检查临时列表是否为空
        if (friendtemp.Count > 0)
        {
            m_nofriend.SetActive(false);
        }
        else
        {
            m_nofriend.SetActive(true);
        }
        //进行玩家背包实体的赋值
        for (int i = 0; i < friendtemp.Count; i++)
        {
            //临时记录数据
            Friend table = friendtemp[i];
            // The first candidate becomes the default selection.
            if (i == 0)
            {
                g_clickfriend = table;
            }
            //玩家背包实体实体列表 和 玩家背包实体组件列表的数量同步
            if (i >= m_userpacklist.Count)
            {
                // New entries are created only when the pool is too small. For example, with 5
                // pooled entries and 3 candidates, entries 0–2 are reused and 3–4 are hidden by
                // the loop below.
                if (null == m_usersimppackprefab)
                {
                    m_usersimppackprefab = Z_Tools.LoadResourcesPrefab("UI/Social/tempuserpack_prefab");
                }
                //实例化背包实体
                GameObject temppack = Instantiate(m_usersimppackprefab, Vector3.zero, Quaternion.identity) as GameObject;
                temppack.transform.name = "friend" + i;
                temppack.transform.parent = m_packparent.transform;
                // Parked off-screen until the table positions it.
                temppack.transform.localPosition = new Vector3(-10000f, -10000f, 0);
                temppack.transform.localScale = Vector3.one;
                m_userpacklist.Add(temppack);
                //获得背包实体组件
                C_TempUserpack tempuserpack = temppack.GetComponent("C_TempUserpack") as C_TempUserpack;
                m_temppacks.Add(tempuserpack);
            }
            else
            {
            }
            m_userpacklist[i].SetActive(true);
            //背包实体赋值
            m_temppacks[i].show(table, simpuserclick, addfriendclic);
        }

        // Extra pooled entries are hidden rather than destroyed, so later refreshes can reuse
        // them.
        for (int i = friendtemp.Count; i < m_userpacklist.Count; i++)
        {
            m_userpacklist[i].SetActive(false);
        }
        
        // Applies the highlight for the default selection.
        simpuserclick();
        //刷新格子
        StartCoroutine("gridrefresh");
    }
    //调整其位置
    public IEnumerator gridrefresh()
    {
        // Waits 0.1 s so the activated entries settle, then repositions the table. After another
        // 0.2 s it restores the scroll offset and clip range from Awake.
        yield return new WaitForSeconds(0.1f);
        m_table.repositionNow = true;
        yield return new WaitForSeconds(0.2f);
        m_dragpanel.repositionClipping = true;
        m_packparent.transform.localPosition = m_oldposition;
        UIPanel paneltemp = m_packparent.GetComponent("UIPanel") as UIPanel;
        paneltemp.clipRange = m_oldcliprange;
    }
    /// <summary>
    /// 显示
    /// </summary>
    public void show()
    {
        gameObject.SetActive(true);
        // Only requests data. The list is rebuilt when g_showrecive is set.
        Z_Player_Manager.getInstants().getFriendManager().clickShowTmpFriend();

        C_WaiteControl.ShowDialog();
        m_waitetime = 0f;
        m_iswaite = true;
    }
    //刷新
    public void ShowMore()
    {
        // Ignored while the refresh cooldown is running.
        if (C_MyRunData.getInstance().m_findfriendrefresh_iscool)
        {
            return;
        }
        Z_Player_Manager.getInstants().getFriendManager().clickShowMoreTmpFriend();

        C_WaiteControl.ShowDialog();
        m_waitetime = 0f;
        m_iswaite = true;
        // Restarts the cooldown from zero and greys the button. Update then counts down and
        // restores it.
        C_MyRunData.getInstance().m_findfriendrefresh_cool_time = 0;
        C_MyRunData.getInstance().m_findfriendrefresh_iscool = true;
        this.m_refreshtimelabel.enabled = true;
        this.m_shuaxin.enabled = false;
        this.m_refreshbg.color = Color.gray;
    }
    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击临时背包
    /// </summary>
    public void simpuserclick()
    {
        //没有选中任何包
        if (g_clickfriend == null)
        {
        }
        else
        {
            // Every pooled entry is compared, including hidden ones, which still hold the friend
            // they last showed.
            for (int i = 0; i < m_temppacks.Count; i++)
            {
                //如果找到此包
                if (g_clickfriend.getU_id().Equals(m_temppacks[i].m_friend.getU_id()))
                {
                    // SetBg(1) marks the matching entry and SetBg(2) marks all others.
                    m_temppacks[i].SetBg(1);
                }
                else
                {
                    m_temppacks[i].SetBg(2);
                }
            }
        }
    }
    public void yjadd()
    {
        // Ignored while the cooldown runs or when no candidates are shown.
        if (C_MyRunData.getInstance().m_findfriendyjadd_iscool || 
            Z_Player_Manager.getInstants().getFriendManager().tmpShowFriends.Count == 0)
        {
            return;
        }
        //自己的好友已达上限
        if (Z_Player_Manager.getInstants().getFriendManager().m_maxcount ==
            Z_Player_Manager.getInstants().getFriendManager().getFriends().Count)
        {
            // When the friend count equals m_maxcount, only a tip is shown. No request is sent and
            // no cooldown starts.
            String tipcontent = Z_Tools.ui_chars_get("zijihaoyouyidashangxian");
            Z_Tip_Manager.getInstants().StartTipLabel(tipcontent, 0f, false);
        }
        else
        {
            // Sends every temporary friend in one request. The reply comes back through g_yjadd
            // and g_result.
            NetworkManager.getInstants().sendPlayerFriendInfo("addAllTmpOnce", null, 0, Z_Player_Manager.getInstants().getFriendManager().tmpFriends);
            C_WaiteControl.ShowDialog();
            m_waitetime = 0f;
            m_iswaite = true;
            // Starts the one-click add cooldown from zero and greys the button until Update
            // restores it.
            C_MyRunData.getInstance().m_findfriendyjadd_cool_time = 0;
            C_MyRunData.getInstance().m_findfriendyjadd_iscool = true;
            this.m_yjaddrefreshtimelabel.enabled = true;
            this.m_yjadd.enabled = false;
            this.m_yjaddrefreshbg.color = Color.gray;
        }
    }
    //添加好友
    public void addfriendclic()
    {
        // Needs a selection, which RefreshPack or an entry click sets.
        if (g_clickfriend == null)
        {
            return;
        }

        // Marks the request as sent from this panel, so Update handles the add reply here.
        C_AddFriendMonoManager.g_addstatus = 2;
        //发送添加好友
        Z_Player_Manager.getInstants().getFriendManager().sendFriendApplyMessage(g_clickfriend.getU_id());
        C_WaiteControl.ShowDialog();
        m_waitetime = 0f;
        m_iswaite = true;
    }
}
