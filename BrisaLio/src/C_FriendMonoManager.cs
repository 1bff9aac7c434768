/*
 * Manages the friend list panel: sorting friends, selecting one to show in C_FriendInfoShow, and
 * deleting friends one at a time or in a batch mode. show() rebuilds at once from the friend
 * manager's cached list and asks the server for a fresh one. Replies come through static flags
 * that Update polls: g_refreshfriend for a new list, and g_recivedelete with g_result for a
 * delete. RefreshPack sorts friends, reuses pooled entries by index, selects the first friend and
 * then calls simpuserclick. simpuserclick behaves according to m_ispiliang: normally it highlights
 * the selection and fills the info panel, while in batch mode it toggles that friend in the delete
 * list. piliang enters batch mode and quxiao leaves it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

//类描述：朋友界面管理器
public class C_FriendMonoManager : MonoBehaviour {

    /// <summary>
    /// Read by simpuserclick, DeleteBtn, yaoqing and deletefriend, all of which dereference it
    /// without a null check.
    /// </summary>
    public static Friend g_clickfriend;                             //点击的好友
    public static GameObject g_clickobj;                            //选中的好友实体
    public static bool g_refreshfriend = false;                     //刷新好友数据
    /// <summary>
    /// Set elsewhere when a delete reply arrives. g_result says whether the delete succeeded.
    /// </summary>
    public static bool g_recivedelete;                              //是否接收到删除好友信息
    public static bool g_result;
    public GameObject m_packparent;                                 //玩家背包实体的父类
    public UIDraggablePanel m_dragpanel;                            //可拖动界面
    public UITable m_table;                                         //格子
    public GameObject m_friendlist;                                 //朋友列表的父类
    public C_FriendInfoShow m_friendinfo;                           //朋友信息
    public C_AddFriendMonoManager m_addfriendmanager;               //添加好友
    public GameObject m_shanquerenobj;                              //删除确认的父类
    public UISprite m_shanbg;                                       //设置背景图片
    public GameObject m_nofriend;                                   //没有朋友状态
    public UILabel m_num;                                           //朋友数量
    public GameObject m_addbtn;                                     //增加朋友按扭
    public GameObject m_tishilabel;                                 //朋友已满的提示

    private Vector3 m_oldposition;                                  //位置偏移值
    private Vector4 m_oldcliprange;                                 //切割范围
    private GameObject m_usersimppackprefab;                        //临时玩家实体

    private int m_buynum;                                           //有几个好友需要支付勇气值

    private bool m_iswaite;                                     //是否是我发送
    private float m_waitetime;                                  //我的发送时间
    private bool m_ispiliang;                                       //批量删除状态

    List<GameObject> m_userpacklist = new List<GameObject>();       //玩家背包实体实体列表
    List<C_SimpFriend> m_simps = new List<C_SimpFriend>();          //玩家背包实体组件列表
    /// <summary>
    /// Friends picked for batch deletion. It is filled only while m_ispiliang is true.
    /// </summary>
    List<Friend> m_piliangs = new List<Friend>();                   //删除名单

    void Awake()
    {
        m_oldposition = m_packparent.transform.localPosition;//记录下天邪的初始位置
        UIPanel tempui = m_packparent.GetComponent("UIPanel") as UIPanel;//记录下切割范围
        m_oldcliprange = tempui.clipRange;
    }

    void Update()
    {
        //删除完后刷新，那么现在列表为最新列表
        if (g_refreshfriend)
        {
            g_refreshfriend = false;
            RefreshPack();
        }

        if (g_recivedelete)
        {
            C_WaiteControl.HideDialog();
            m_iswaite = false;
            m_waitetime = 0f;

            g_recivedelete = false;
            if (g_result)
            {
                g_result = false;
                // Leaving batch mode clears the picks. Since quxiao also rebuilds, the list is
                // rebuilt twice on this path.
                if (m_ispiliang)
                {
                    quxiao();
                }
                RefreshPack();
            }
            else
            {
                // A failed delete keeps the current list and only shows a network error tip.
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"), 0f, false);
            }
        }
    }

    /// <summary>
    /// 刷新玩家背包
    /// </summary>
    public void RefreshPack()
    {
        g_clickfriend = null;
        g_clickobj = null;

        //存储好有记录
        ArrayList friendtemp = new ArrayList();
        //获得好友
        friendtemp = Z_Player_Manager.getInstants().getFriendManager().getFriends();

        // Updates the count label before sorting, using the same friend count.
        refreshonline();

        //按照上下线的时间对玩家进行排序
        Friend tempplayer = new Friend();
        // Bubble sort: online friends (status 1) move ahead of offline ones, and offline friends
        // are ordered by larger getOffLineTime first. Online pairs never swap, so they keep their
        // order. For example, [off 5, online, off 9] becomes [online, off 5, off 9] after the
        // first swap and [online, off 9, off 5] after the second.
        for (int i = 0; i < friendtemp.Count - 1; i++)
        {
            for (int j = 0; j < friendtemp.Count - 1 - i; j++)
            {
                //上线玩家多的话就排在上面
                if ((friendtemp[j + 1] as Friend).getStatus() == 1 && (friendtemp[j] as Friend).getStatus() != 1)
                {
                    tempplayer = (friendtemp[j + 1] as Friend);
                    friendtemp[j + 1] = friendtemp[j];
                    friendtemp[j] = tempplayer;
                }
                //下线玩家时间越近排越上面
                else if ((friendtemp[j + 1] as Friend).getStatus() != 1 && (friendtemp[j] as Friend).getStatus() != 1
                    && (friendtemp[j + 1] as Friend).getOffLineTime() > (friendtemp[j] as Friend).getOffLineTime())
                {
                    tempplayer = (friendtemp[j + 1] as Friend);
                    friendtemp[j + 1] = friendtemp[j];
                    friendtemp[j] = tempplayer;
                }
            }
        }
        
        //检查玩家列表是否为空
        if (friendtemp.Count > 0)
        {
            // The list and the no-friend hint are shown as opposites.
            m_friendlist.SetActive(true);
            m_nofriend.SetActive(false);
        }
        else
        {
            m_friendlist.SetActive(false);
            m_nofriend.SetActive(true);
        }
        //进行玩家背包实体的赋值
        for (int i = 0; i < friendtemp.Count; i++)
        {
            //玩家记录数据

            Friend table = (Friend)(friendtemp[i]);
            //玩家背包实体实体列表 和 玩家背包实体组件列表的数量同步
            if (i >= m_userpacklist.Count)
            {
                // The pool grows only when there are more friends than entries. The prefab is
                // loaded once and cached.
                if (null == m_usersimppackprefab)
                {
                    m_usersimppackprefab = Z_Tools.LoadResourcesPrefab("UI/Social/SimpFriend");
                }
                //实例化背包实体
                GameObject temppack = Instantiate(m_usersimppackprefab, Vector3.zero, Quaternion.identity) as GameObject;
                temppack.transform.name = "friend" + i;
                temppack.transform.parent = m_packparent.transform;
                // Parked off-screen until the table positions it.
                temppack.transform.localPosition = new Vector3(-10000f, -10000f, -2);
                temppack.transform.localScale = Vector3.one;
                m_userpacklist.Add(temppack);
                //获得背包实体组件
                C_SimpFriend simpfriend = temppack.GetComponent("C_SimpFriend") as C_SimpFriend;
                m_simps.Add(simpfriend);
            }
            else
            {
            }
            m_userpacklist[i].SetActive(true);
            //背包实体赋值
            m_simps[i].show(table, simpuserclick);
            //如果等于一个人显示第一个人
            if (i == 0)
            {
                // The top of the sorted list becomes the default selection.
                g_clickobj = m_userpacklist[i];
                g_clickfriend = table;
            }
        }

        // Extra pooled entries are hidden rather than destroyed, so later refreshes can reuse
        // them.
        for (int i = friendtemp.Count; i < m_userpacklist.Count; i++)
        {
            m_userpacklist[i].SetActive(false);
        }
        
        // Runs the same handling as an entry click, so outside batch mode the first friend is
        // highlighted and shown in the info panel.
        simpuserclick();
        //刷新格子
        StartCoroutine("gridrefresh");
    }
    /// <summary>
    /// 刷新好友数量和label
    /// </summary>
    public void refreshonline()
    {
        // The label starts as the online count, and one of the branches below appends "/" and the
        // total.
        m_num.text = Z_Player_Manager.getInstants().getFriendManager().Onlinecount + "";
        int tempcount1 = Z_Player_Manager.getInstants().getFriendManager().getFriends().Count;
        
        m_addbtn.SetActive(true);
        m_tishilabel.SetActive(false);
        //自己的上限
        if (Z_Player_Manager.getInstants().getFriendManager().m_maxcount ==
            tempcount1 )
        {
            // Uses NGUI color tags. At the limit the total turns red and the add button is swapped
            // for the full-list tip; for example, 3 online with limit 50 and 50 friends gives
            // "3/[ff0000]50[-]".
            m_num.text += "/[" + "ff0000" + "]" + tempcount1 + "[-]";
            m_addbtn.SetActive(false);
            m_tishilabel.SetActive(true);
        }
        else if (Z_Player_Manager.getInstants().getFriendManager().m_maxcount-5 <= tempcount1)
        {
            // Within five of the limit the total turns orange; for example, limit 50 with 47
            // friends gives "3/[ff5a00]47[-]". With 44 or fewer friends it shows plain "3/44".
            m_num.text += "/[" + "ff5a00" + "]" + tempcount1 + "[-]";
        }
        else 
        {
            m_num.text += "/" + tempcount1;
        }        
    }
    //调整其位置
    public IEnumerator gridrefresh()
    {
        // Waits 0.1 s before the table repositions, then 0.2 s more before restoring the scroll
        // offset and clip range captured in Awake.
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
        m_friendlist.SetActive(true);
        // Makes Update rebuild on the next frame, and the server is then asked for the current
        // list.
        g_refreshfriend = true;
        m_addfriendmanager.hide();
        // Leaves batch mode. quxiao also rebuilds at once from the cached data.
        quxiao();
        NetworkManager.getInstants().sendPlayerFriendInfo("getFriendList", "", 0);
    }
    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        m_addfriendmanager.hide();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击简单玩家
    /// </summary>
    public void simpuserclick()
    {
        if (m_ispiliang)
        {
            // In batch mode a click toggles the friend: one already picked (matched by u_id) is
            // removed, otherwise it is added.
            bool Isremove = false;
            for (int i = 0; i < m_piliangs.Count; i++)
            {
                if (m_piliangs[i].getU_id().Equals(g_clickfriend.getU_id()))
                {
                    Isremove = true;
                    m_piliangs.RemoveAt(i);
                    break;
                }
            }
            if (!Isremove)
            {
                m_piliangs.Add(g_clickfriend);
            }
            for (int i = 0; i < m_simps.Count; i++)
            {
                // Every entry receives the list so it can mark itself as picked or not.
                m_simps[i].piliang(m_piliangs);
            }
            if (m_piliangs.Count > 0)
            {
                // The delete-confirm controls appear only while at least one friend is picked.
                m_shanquerenobj.SetActive(true);
            }
            else
            {
                m_shanquerenobj.SetActive(false);
            }
        }
        else
        {
            //没有选中任何包
            if (g_clickfriend == null)
            {
                // With no selection, the info panel is cleared and hidden.
                m_friendinfo.show(null);
            }
            else
            {
                for (int i = 0; i < m_simps.Count; i++)
                {
                    //如果找到此包
                    if (g_clickfriend.getU_id().Equals(m_simps[i].m_friend.getU_id()))
                    {
                        // SetBg(1) marks the selected entry and SetBg(2) marks all others.
                        m_simps[i].SetBg(1);
                    }
                    else
                    {
                        m_simps[i].SetBg(2);
                    }
                }
                m_friendinfo.show(g_clickfriend);
            }
        }
    }
    /// <summary>
    /// 添加玩家
    /// </summary>
    public void AddUserBtn()
    {
        m_addfriendmanager.show();
    }
    /// <summary>
    /// 删除按扭
    /// </summary>
    public void DeleteBtn()
    {
        String deletecontent = Z_Tools.ui_chars_get("niquedinghehaoyoujiechuguanxi");
        // The [XXX] placeholder is replaced with the friend's name. deletefriend runs only if the
        // user confirms.
        deletecontent = deletecontent.Replace("[XXX]", g_clickfriend.getName());
        C_AffirmManager.ShowAffirm(deletecontent,
            deletefriend, null, "", "");
    }
    /// <summary>
    /// 组队
    /// </summary>
    public void TeamBtn()
    {
        // When GetXuning returns true, the user is first offered quxiaobaoming. Otherwise the
        // invite goes out at once.
        if (C_Player_ArenaInfo.GetXuning())
        {
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("ningyijingbaomingcanjiajingjiwufazudui"), quxiaobaoming, null,Z_Tools.ui_chars_get("quxiaobaoming"), Z_Tools.ui_chars_get("wozhidaole"), true);
        }
        else
        {
            yaoqing();
        }
    }
    //取消报名弹框确认
    public void quxiaobaoming()
    {
        // yaoqing is stored as the action to run once the cancel completes. The cancel request
        // itself goes through ChatManager.
        C_PiPeiManager.g_quxiaoaction = yaoqing;
        ChatManager.getInstance().playerAreanSystem("playerCancelBaoMing", "");
        C_WaiteControl.ShowDialog();
    }
    /// <summary>
    /// 组队邀请
    /// </summary>
    public void yaoqing()
    {
        // The team panel reads these fields. g_waibuapply flags that an invite is pending.
        C_TeamPanelManager.g_waibuuserid = g_clickfriend.getU_id();
        C_TeamPanelManager.g_waibuusername = g_clickfriend.getName();
        C_TeamPanelManager.g_waibuapply = true;
    }
    /// <summary>
    /// 删除确认
    /// </summary>
    public void deletefriend()
    {
        // Deletes one friend. The result comes back through g_recivedelete and g_result.
        NetworkManager.getInstants().sendPlayerFriendInfo("deleteFriend", g_clickfriend.getU_id(), 0);
        C_WaiteControl.ShowDialog();
        m_waitetime = 0f;
        m_iswaite = true;
    }
    /// <summary>
    /// 批量删除
    /// </summary>
    public void piliang()
    {
        // Batch mode cannot start when there are no friends.
        if (Z_Player_Manager.getInstants().getFriendManager().getFriends().Count == 0)
        {
            return;
        }
        //处于批量删除状态
        if (m_ispiliang)
        {
            quxiao();
        }
        else
        {
            m_piliangs.Clear();
            m_ispiliang = true;
            // Swaps 1 for 2 in the sprite name to show the batch state, and quxiao swaps it back.
            // String.Replace changes every occurrence in the name.
            m_shanbg.spriteName = m_shanbg.spriteName.Replace("1", "2");
            m_shanquerenobj.SetActive(false);
            // The info panel is hidden for the whole of batch mode.
            this.m_friendinfo.gameObject.SetActive(false);
            for (int i = 0; i < m_simps.Count; i++)
            {
                m_simps[i].piliang(m_piliangs);
            }
        }
    }
    /// <summary>
    /// 删除按扭
    /// </summary>
    public void shanchu()
    {
        // Collects the picked u_ids into one batch delete request.
        String[] playeridstr = new string[m_piliangs.Count];
        for (int i = 0; i < m_piliangs.Count; i++)
        {
            playeridstr[i] = m_piliangs[i].getU_id();
        }
        NetworkManager.getInstants().sendDeletePlayerFriends(playeridstr);
        C_WaiteControl.ShowDialog();
        m_waitetime = 0f;
        m_iswaite = true;
    }
    /// <summary>
    /// 取消按扭
    /// </summary>
    public void quxiao()
    {
        // m_ispiliang is set false before RefreshPack runs, so the rebuild selects and shows the
        // first friend normally.
        m_piliangs.Clear();
        m_ispiliang = false;
        m_shanquerenobj.SetActive(false);
        this.m_friendinfo.gameObject.SetActive(true);
        RefreshPack();
        m_shanbg.spriteName = m_shanbg.spriteName.Replace("2", "1");
    }
}
