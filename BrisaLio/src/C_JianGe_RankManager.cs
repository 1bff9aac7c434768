/// <summary>
/// Runs the pavilion ranking panel: the paged leaderboard, the recent battle history and a popup
/// for the selected player. Requests go out through ChatManager with a wait dialog, and the replies
/// arrive as static flags. Update consumes those flags, closing the dialog and redrawing either the
/// history or the current page. Rows are drawn by m_jiangepacks, which is handed select as its
/// callback. Selecting a row stores it in g_select_rankinfo and g_selecty, and showPromt then
/// places a popup offering player info or a friend request.
/// </summary>
public class C_JianGe_RankManager : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Static reply flags and page counters, written from outside and consumed by Update; the page
    /// numbers are 1-based once a page arrives.
    /// </summary>
    public static bool g_recivepagelist = false;
    public static int g_currentpage = 0;
    public static int g_totalpage = 0;
    public static bool g_reciverank = false;
    public static bool g_result = false;
    
    public static UnityEngine.Color32 BUTTON_ENABLE_COLOR = new UnityEngine.Color32(255, 255, 255, 255);
    public static UnityEngine.Color32 BUTTON_DISABLE_COLOR = new UnityEngine.Color32(128, 128, 128, 255);

    public static UnityEngine.Color32 APPLY_FRIEND_ENABLE_COLOR = new UnityEngine.Color32(255, 202, 59, 255);
    
    private void Update()
    {
        if (g_reciverank)
        {
            g_reciverank = false;
            C_WaiteControl.HideDialog();
            // g_result is reset before the redraw, so one reply triggers one history refresh.
            if (g_result)
            {
                g_result = false;
                showhistory();
            }
        }
        if (g_recivepagelist)
        {
            g_recivepagelist = false;
            C_WaiteControl.HideDialog();
            refreshInfoForCurrentPage();
        }
        // Every frame while the panel is active, actor control is forced off again if anything
        // turned it back on.
        if (Const.GameActorControl)
        {
            Const.setGameActorControl(false);
        }
    }

    public void show()
    {
        // The counters stay at 0/0 until a page reply sets them; with both at 0, the next and last
        // handlers return at once.
        g_currentpage = 0;
        g_totalpage = 0;
        m_currentpagelabel.text = "0/0";
        //请求历史记录
        ChatManager.getInstance().newplayerarena(65544);
        //请求现在排名
        ChatManager.getInstance().getjiangerank(1);
        C_WaiteControl.ShowDialog();
        // History is drawn straight away from the cached data and drawn again when the rank reply
        // sets g_reciverank.
        showhistory();
    }

    public void showhistory()
    {
        // An empty history hides every row; the four row arrays are indexed together, so each
        // needs at least m_touxiang.Length entries.
        if (string.Empty == Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_history)
        {
            for (int i = 0; i < m_touxiang.Length; i++)
            {
                m_touxiang[i].enabled = false;
                m_jifen[i].enabled = false;
                m_detail[i].enabled = false;
                m_wuzhandou[i].enabled = false;
            }
        }
        else
        {
            Fengsheng_Data data = Fengsheng_Data_Control.getInstance().GetFengShengDataByIndex(0);
            // The first Fengsheng entry's parameter string gives the points won (index 0) and lost
            // (index 1).
            int[] jifen = Z_Tools.SplitStringToIntArray(data.getCanshu());
            string[] historys = Z_Tools.SplitStringToArray(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_history);
            for (int i = 0; i < historys.Length && i < m_touxiang.Length; i++)
            {
                // Each history entry is comma-separated: field 1 is the opponent name, field 2 the
                // profession icon number and field 3 is "1" for a win. For example, "a,b,3,1"
                // shows icon_03 as a win against b.
                string[] fields = historys[i].Split(',');
                m_touxiang[i].enabled = true;
                m_jifen[i].enabled = true;
                m_detail[i].enabled = true;
                m_wuzhandou[i].enabled = false;
                m_touxiang[i].spriteName = "icon_0" + fields[2];
                if ("1" == fields[3])
                {
                    m_jifen[i].text = Z_Tools.ui_chars_get("jifen") + ":[45fe45]+1";
                    string str = Z_Tools.ui_chars_get("nizhanshenglixxx").Replace("[XXX]", fields[1]) + "\n" + Z_Tools.ui_chars_get("jifen") + ":[45fe45]+" + jifen[0];
                    m_detail[i].text = str;
                }
                else
                {
                    // A loss shows +0 in grey on the row label, and the detail text shows the
                    // deducted points in red.
                    m_jifen[i].text = Z_Tools.ui_chars_get("jifen") + ":[bdbdbd]+0";
                    string str = Z_Tools.ui_chars_get("nibaigeilexxx").Replace("[XXX]", fields[1]) + "\n" + Z_Tools.ui_chars_get("jifen") + ":[ff0000]-" + jifen[1];
                    m_detail[i].text = str;
                }
            }
            // Hides the rows left over after the history; if the history is longer than the rows,
            // the start index is already past the end and nothing is hidden.
            for (int i = historys.Length; i < m_touxiang.Length; i++)
            {
                m_touxiang[i].enabled = false;
                m_jifen[i].enabled = false;
                m_detail[i].enabled = false;
                m_wuzhandou[i].enabled = false;
            }
        }
    }

    /// <summary>
    /// Called by m_jiangepacks.show at the end of every page draw. Because that method clears
    /// g_select_rankinfo first, those calls never open the popup.
    /// </summary>
    public void select()
    {
        m_jiangepacks.showselect();
        if (null == g_select_rankinfo)
        {
            return;
        }
        showPromt();
    }
    
    //根据当前页码刷新当前页的信息
    public void refreshInfoForCurrentPage()
    {
        m_currentpagelabel.text = g_currentpage + "/" + g_totalpage;
        System.Collections.Generic.List<C_Jiange_RankInfo> showlist = new System.Collections.Generic.List<C_Jiange_RankInfo>();
        // Copies the cached list so the pack view gets its own list object.
        for (int i = 0; i < Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_jiangelist.Count; i++)
        {
            showlist.Add(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_jiangelist[i]);
        }
        // The onepage flag is true only for page 1.
        if (g_currentpage == 1)
        {
            m_jiangepacks.show(showlist, select, true);
        }
        else
        {
            m_jiangepacks.show(showlist, select, false);
        }
    }

    //上一页按钮按下
    public void onClickPrevPageBtn()
    {
        // Page 1 is the lower bound; the counter moves before the request, and the wait dialog
        // closes when g_recivepagelist arrives.
        if (g_currentpage == 1)
        {
            return;
        }
        g_currentpage--;
        ChatManager.getInstance().getjiangerank(g_currentpage);
        C_WaiteControl.ShowDialog();
    }

    //下一页按钮按下
    public void onClickNextPageBtn()
    {
        // Stops at the last page; the counter is then advanced and that page requested.
        if (g_totalpage == g_currentpage)
        {
            return;
        }
        g_currentpage++;
        ChatManager.getInstance().getjiangerank(g_currentpage);
        C_WaiteControl.ShowDialog();
    }

    //首页按钮按下
    public void onClickFirstPageBtn()
    {
        if (g_currentpage == 1)
        {
            return;
        }
        // Unlike the previous and next handlers, this one requests page 1 without changing
        // g_currentpage here.
        ChatManager.getInstance().getjiangerank(1);
        C_WaiteControl.ShowDialog();
    }

    //末页按钮按下
    public void onClickLastPageBtn()
    {
        if (g_totalpage == g_currentpage)
        {
            return;
        }
        // Requests the last page without changing g_currentpage here.
        ChatManager.getInstance().getjiangerank(g_totalpage);
        C_WaiteControl.ShowDialog();
    }

    /// <summary>
    /// The selected row and its y position, used to place the popup.
    /// </summary>
    public static C_Jiange_RankInfo g_select_rankinfo;
    public static float g_selecty;

    public C_Jiange_packs m_jiangepacks;

    public UILabel m_currentpagelabel;

    public UnityEngine.GameObject promptPanel;
    public UnityEngine.GameObject promptPanelBody;
    public UISprite applyFriendBtnBg;
    public UISprite applyFriendBtnLabel;

    public UISprite[] m_touxiang;
    public UILabel[] m_detail;
    public UILabel[] m_jifen;
    public UILabel[] m_wuzhandou;


    public void showPromt()
    {
        promptPanel.SetActive(true);

        // The player's own entry counts like a friend, so the apply button is greyed.
        // String.Replace swaps every "1" for "3" in the sprite name, for example "btn_1" becomes
        // "btn_3", and the else branch reverses it.
        if (Z_Player_Manager.getInstants().getFriendManager().ismyfriend(g_select_rankinfo.m_uid) || Z_Player_Manager.getInstants().getU_id().Equals(g_select_rankinfo.m_uid))
        {
            applyFriendBtnBg.spriteName = applyFriendBtnBg.spriteName.Replace("1", "3");
            applyFriendBtnLabel.color = UnityEngine.Color.gray;
        }
        else
        {
            applyFriendBtnBg.spriteName = applyFriendBtnBg.spriteName.Replace("3", "1");
            applyFriendBtnLabel.color = UnityEngine.Color.white;
        }

        UnityEngine.Vector3 temppos = promptPanel.transform.localPosition;
        // Keeps x and z, places the popup 20 units above the selected row's y and scales it from
        // zero to full size over 0.5 seconds.
        promptPanel.transform.localPosition = new UnityEngine.Vector3(temppos.x, g_selecty + 20, temppos.z);
        Z_Tools.playScaleAnim(promptPanel, 0.5f, UnityEngine.Vector3.zero, UnityEngine.Vector3.one, 0);
    }

    public void onClickShowInfoBtn()
    {
        promptPanel.SetActive(false);
        // Hands the selected uid and name to the team panel's static fields; the flag is set last,
        // after both values.
        C_TeamPanelManager.g_waibuuserid = g_select_rankinfo.m_uid;
        C_TeamPanelManager.g_waibuusername = g_select_rankinfo.m_name;
        C_TeamPanelManager.g_waibudeatiluser = true;
    }

    public void onClickApplyFriendBtn()
    {
        // Repeats the showPromt check, so a greyed button sends nothing and leaves the popup open.
        if (!Z_Player_Manager.getInstants().getFriendManager().ismyfriend(g_select_rankinfo.m_uid) && !Z_Player_Manager.getInstants().getU_id().Equals(g_select_rankinfo.m_uid))
        {
            promptPanel.SetActive(false);
            Z_Player_Manager.getInstants().getFriendManager().sendFriendApplyMessage(g_select_rankinfo.m_uid);
        }
    }

    public void onClickPromptBtn() //点击其他地方
    {
        promptPanel.SetActive(false);
    }
}
