/*
 * Runs the chat send bar: it tracks the selected channel, checks whether the player may post
 * there, and hands finished messages to ChatManager. Items and expressions picked from their
 * panels are appended to the input and recorded in lists. SendBtn later splits the typed text
 * around those names into type-tagged pieces, and FaSong puts a seven-field header in front of
 * them before calling the channel's send method. SendYuyin builds voice messages with the same
 * header layout. FaSong and SendYuyin store a send timestamp for each channel; Update reads it to
 * grey the send button and show a countdown, and CheckTime reads it to refuse early sends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_SendMessageManager : MonoBehaviour
{

    /// <summary>
    /// Can stay null until EquipBtn first creates the pack panel, so every use of it is
    /// null-checked.
    /// </summary>
    public C_ChatPacks m_paks;
    public C_ExpressPacks m_expresspaks;

    public UIInput m_input;
    public UIInput m_privateinput;

    public GameObject m_userbtn;
    public UILabel m_usernamelabel;

    /// <summary>
    /// Current private-chat target id. CommonSelectBtn and XiTongSelectBtn set it to the player's
    /// own id, PrivateSelectBtn clears it, and FinishCreate sets it from the staged values.
    /// SendBtn, ExpressBtn, EquipBtn and FaSong refuse private sends while it is empty.
    /// </summary>
    private string m_userid = string.Empty;

    private string m_username = string.Empty;

    public C_SelectPanelManager m_selectpanelmanager;

    public GameObject m_sendselectobj;

    public UISprite m_showlabel;


    public GameObject m_nouserpanel;

    public GameObject m_yuyinbtn;

    public C_VoiceBtn m_yuyinvoice;


    public C_MessagelistManager m_messagelistmanager;

    /// <summary>
    /// Selects which cooldown, input field and ChatManager send method apply. OnSelectionChange,
    /// FinishCreate and the tab buttons all overwrite it.
    /// </summary>
    private int m_sendtype = C_SendTypeManager.COMMON;

    public C_DefaultMessageManager m_defaultmanager;

    public UISprite m_sendlabel;

    public UILabel m_refreshtimelabel;

    public UISprite m_refreshbg;

    public C_ComShowSet m_comshowset;

    /// <summary>
    /// Static, so a target chosen through SetUser survives tab switches and other instances.
    /// PrivateSelectBtn re-applies it whenever it is non-empty.
    /// </summary>
    public static string g_autouserid=string.Empty;

    public static string g_autousername=string.Empty;

	/// <summary>
	/// Holds one "pid,color" string per entry in m_itemnamelist at the same index. AddItem appends
	/// to both lists together, and only a full SendBtn clears them.
	/// </summary>
	private List<string> m_itempidlist = new List<string>();

	private List<string> m_itemnamelist = new List<string>();
		
	/// <summary>
	/// Names of expressions appended to the input since the last send. SendBtn uses them to cut
	/// those names out as separate tag-"2" pieces.
	/// </summary>
	private List<string> m_expresslist = new List<string>();
		
	/// <summary>
	/// Staging values that SetUser fills and FinishCreate copies into m_userid and m_username.
	/// </summary>
	private string m_tempuserid = string.Empty;
	private string m_tempuser = string.Empty;
	
	private bool m_iswaite = false;
	private float m_waitetime = 0;

	/// <summary>
	/// Cooldowns in seconds of Time.time. Guild and arena sends share commonLimitTime through
	/// prveCommonTime.
	/// </summary>
	private float privateLimitTime = 3;
	private float teamLimitTime = 3;
	private float commonLimitTime = 5;
	/// <summary>
	/// Time.time of the last send on each channel. A value of 0 means nothing has been sent yet,
	/// which CheckTime treats as not cooling down.
	/// </summary>
	private float prvePrivateTime = 0;
	private float prveTeamTime = 0;	
	private float prveCommonTime = 0;
	
    /// <summary>
    /// Static flag that SendYuyin reads to route a clip straight to team or world chat instead of
    /// through FaSong. It is reset to false on every exit except the base64-free FaSong branch.
    /// </summary>
    public static bool g_isteam = false;

    public static bool g_recivecreate = false;

    public static bool g_result = false;

    /// <summary>
    /// Static item or expression data that must be set before AddItem or AddExpress runs as the
    /// pack panel's callback.
    /// </summary>
    public static int g_color;
    public static string g_name;
    public static string g_pid;

    /// <summary>
    /// Resets the send bar each time the chat window opens. It hides both pack panels, clears both
    /// inputs, and returns to the common tab.
    /// </summary>
    public void show()
    {
	    if (null != m_paks)
	    {
	        m_paks.hide();
	    }
		
        m_expresspaks.hide();

        m_input.text = string.Empty;
	    m_privateinput.text = string.Empty;
	    m_sendlabel.spriteName = "wz_fasong";
	    // Forcing the tab index to -1 makes CommonSelectBtn do its full setup. Without it, an
	    // index already equal to 1 would only toggle the com-show-set panel.
	    C_ChatManager.g_selectqieye =-1;
        CommonSelectBtn();
	}
	
    public void UserSelectBtn()
    {
        m_selectpanelmanager.show();
    }
	

    /// <summary>
    /// Refreshes the send button once per frame from the current channel's last-send time. The
    /// button shows normally once the limit has passed; otherwise it turns grey and displays the
    /// remaining whole seconds.
    /// </summary>
    void Update()
    {
	    float nowtime = 0;
	    switch (m_sendtype)
		{
		    case  C_SendTypeManager.COMMON :
			case  C_SendTypeManager.ARENA :
			    nowtime = (Time.time - prveCommonTime);
		        if (commonLimitTime < nowtime)
				{
		            if (m_sendlabel.enabled == false)
					{
				        m_refreshtimelabel.enabled = false;
					    m_sendlabel.enabled = true;
					    m_refreshbg.color = Color.white;
					}
				}
				else
				{
		           if (m_sendlabel.enabled == true)
				   {
				        m_refreshtimelabel.enabled = true;
					    m_sendlabel.enabled = false;
					    m_refreshbg.color = Color.gray;
					}
					// The cast truncates toward zero. For example, with a 5 s limit, a send at
					// 10.0 and a current time of 12.3, nowtime is 2.3 and the label reads "(2)".
					// The clamp only matters if the difference ever exceeds the limit inside this
					// branch.
					int lasttime = (int)(commonLimitTime - nowtime);
	                if (lasttime <0 )
					{
					    lasttime = 0;
					}

					m_refreshtimelabel.text = "(" + lasttime.ToString() + ")";
				}
			    break;
			case  C_SendTypeManager.TEAM  :
			    nowtime = (Time.time - prveTeamTime);
		        if (teamLimitTime < nowtime)
				{
		            if (m_sendlabel.enabled == false)
					{
				        m_refreshtimelabel.enabled = false;
					    m_sendlabel.enabled = true;
					    m_refreshbg.color = Color.white;
					}
				}
				else
				{
		            if (m_sendlabel.enabled == true)
					{
				        m_refreshtimelabel.enabled = true;
					    m_sendlabel.enabled = false;
					    m_refreshbg.color = Color.gray;
					}
					int lasttime = (int)(teamLimitTime - nowtime);
	                if (lasttime <0 )
					{
					    lasttime = 0;
					}
					
					m_refreshtimelabel.text = "(" + lasttime.ToString() + ")";
				}
			    break;
			case  C_SendTypeManager.PRIVATE :
			    nowtime = (Time.time - prvePrivateTime);
		        if (privateLimitTime < nowtime)
				{
		            if (m_sendlabel.enabled == false)
					{
				        m_refreshtimelabel.enabled = false;
					    m_sendlabel.enabled = true;
					    m_refreshbg.color = Color.white;
					}
				}
				else
				{
		            if (m_sendlabel.enabled == true)
					{
				        m_refreshtimelabel.enabled = true;
					    m_sendlabel.enabled = false;
					    m_refreshbg.color = Color.gray;
					}
					int lasttime = (int)(privateLimitTime - nowtime);
	                if (lasttime <0 )
					{
					    lasttime = 0;
					}
					
					m_refreshtimelabel.text = "(" + lasttime.ToString() + ")";
				}
			    break;
			default :
				// Covers GUILD and any other type, using the common timer. While cooling down it
				// only updates the countdown text; the grey look comes from FaSong, which applies
				// it at send time.
				nowtime = (Time.time - prveCommonTime);
		        if (commonLimitTime < nowtime)
				{
		            if (m_sendlabel.enabled == false)
					{
				        m_refreshtimelabel.enabled = false;
					    m_sendlabel.enabled = true;
					    m_refreshbg.color = Color.white;
					}
				}
				else
				{
		            int lasttime = (int)(commonLimitTime - nowtime);
	                if (lasttime <0 )
					{
					    lasttime = 0;
					}
					
					m_refreshtimelabel.text = "(" + lasttime.ToString() + ")";
				}
			    break;
		}	
	}

    /// <summary>
    /// Handles the send button. Each gate returns before anything is sent, so their order decides
    /// which tip the player sees: charge requirement, mute, team membership, guild membership,
    /// private target, cooldown, then empty text.
    /// </summary>
    public void SendBtn()
    {
        if (m_sendtype == C_SendTypeManager.COMMON || m_sendtype == C_SendTypeManager.ARENA)
        {
            // Common and arena chat require at least 6 in total charge unless the actor type is
            // type_equal_god.
            if (Z_Player_Manager.getInstants().getPlayeInfo().getActor_type() != (int)Actor_type.type_equal_god &&
                Z_Player_Manager.getInstants().getPlayeInfo().getTotalChargeRMB() < 6)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shouchongjihuoliaotian"), 0, false);
                return;
            }
        }

	    if (GmManager.getInstance().CheckJinYan())
	    {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("niyibeijinyan"), 0, false);
		   return;
	    }
	    if (m_sendtype == C_SendTypeManager.TEAM)
	    {
	        if (!ChatManager.getInstance().isInTeam())
	        {
		       Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqianwuduiwuqingxianyuqitawanjianzuduizaikaishiliaotian"), 0, false);
		       m_input.text = string.Empty;
		       return;
	        }
	    }

		if (m_sendtype == C_SendTypeManager.GUILD)
	    {
	        if (!Z_Player_Manager.getInstants().getplayerguild().GetIsHaveGuild())
	        {
		       Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqianwugonghuiqingxianjiaru"), 0, false);
		       m_input.text = string.Empty;
		       return;
	        }
	    }

	    if (m_sendtype == C_SendTypeManager.PRIVATE)
	    {
	        if (m_userid.Equals(string.Empty))
	        {
		       Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wusiliaoduixiang"), 0, false);
		       return;
	        }
	    }
		
		// CheckTime returns true while the channel is still cooling down, so true blocks the send.
		if (CheckTime() == true)
		{
		     Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("nincaozuoguoyupinfanqingshaohouzaishi"), 0, false);			
			 return;
		}

        string sendmes = m_input.text;
        if (m_sendtype == C_SendTypeManager.PRIVATE)
        {
            sendmes = m_privateinput.text;
        }
		
        // Empty text does not send anything. It opens the default-message picker, and SendDefault
        // later fills the input.
        if (sendmes.Equals(string.Empty))
        {
		    if (m_sendtype == C_SendTypeManager.PRIVATE)
		    {
	            if (m_userid.Equals(string.Empty))
	            {
		            return;
	            }
		    }

            m_defaultmanager.show(SendDefault);
			
			
            return;
        }

		// Sensitive words, URLs and colour markup are replaced for everyone except type_equal_god,
		// before the text is split. This means item and expression names are matched against the
		// already-replaced text.
		if (Z_Player_Manager.getInstants().getPlayeInfo().getActor_type() != (int)Actor_type.type_equal_god)
		{
		    sendmes = Z_Tools.replaceSensitiveWord(sendmes);
		
		    sendmes = Z_Tools.ReplaceURL(sendmes);

		    sendmes = Z_Tools.ReplaceColor(sendmes);
		}
		
        m_selectpanelmanager.hide();

        if (null != m_paks)
        {
            m_paks.hide();
        }

        m_expresspaks.hide();


        //1表示为文本  2表示为特殊表情 3表示为物品
        List<string> typelist = new List<string>();
        // itemlist and typelist stay index-aligned: typelist[k] is the tag for itemlist[k].
        // Splitting starts from one tag-"1" piece holding the whole message.
        List<string> itemlist = new List<string>();
		itemlist.Add(sendmes);
		typelist.Add("1");
        // Each recorded item name is applied to every current piece, and the pieces that come back
        // replace the original in place. After an insert, j steps onto the pieces just produced.
        // Those come back unchanged, because a piece equal to "pid,name" or lacking the name is
        // returned as a single piece.
        for (int i = 0; i < m_itemnamelist.Count; i++)
        {
            for (int j = 0; j < itemlist.Count; j++)
            {
                List<string> tempsplitis = new List<string>();
                List<string> temlist = chaifenitem(itemlist[j], m_itemnamelist[i], m_itempidlist[i], typelist[j], out tempsplitis);
                itemlist.RemoveAt(j);
                typelist.RemoveAt(j);
                itemlist.InsertRange(j, temlist);
                typelist.InsertRange(j, tempsplitis);
            }
        }
		
        // The same pass runs for expressions after the items. Pieces that are not matched keep
        // their existing tag.
        for (int i = 0; i < m_expresslist.Count; i++)
        {
            for (int j = 0; j < itemlist.Count; j++)
            {
                List<string> tempsplitis = new List<string>();
                List<string> temlist = chaifenexpress(itemlist[j], m_expresslist[i], typelist[j], out tempsplitis);
                itemlist.RemoveAt(j);
                typelist.RemoveAt(j);
                itemlist.InsertRange(j, temlist);
                typelist.InsertRange(j, tempsplitis);
            }
        }
		
        // The tag is glued onto the front of each piece. For example, "hi[S]!" with item "[S]" and
        // pid "7,2" becomes "1hi", "37,2,[S]", "1!".
        for (int i = 0; i < itemlist.Count; i++)
        {
            itemlist[i] = typelist[i] + itemlist[i];
        }

        FaSong(itemlist);

        // The lists are cleared only after a completed send. Early returns leave earlier picks in
        // place, and they simply match nothing if their names were deleted from the text.
        m_itempidlist.Clear();
        m_itemnamelist.Clear();
        m_expresslist.Clear();

        m_input.text = string.Empty;
        m_privateinput.text = string.Empty;
    }

    /// <summary>
    /// Callback for the default-message picker. It only copies the chosen text into the active
    /// input; the player still has to press send.
    /// </summary>
    public void SendDefault()
    {
        m_defaultmanager.hide();
        if (m_sendtype == C_SendTypeManager.PRIVATE)
        {
            m_privateinput.text = C_DefaultMessageManager.g_selectmess;
        }
        else
        {
            m_input.text = C_DefaultMessageManager.g_selectmess;
        }
	    m_sendlabel.spriteName = "wz_fasong";
    }


    /// <summary>
    /// Takes a JSON payload with a "soundlength" field in seconds and accepts only clips between 1
    /// and 30 seconds inclusive.
    /// </summary>
    public void SendYuyin(string sendyuyin)
    {
        Hashtable messagehash = MiniJSON.jsonDecode(sendyuyin) as Hashtable;
        string tyime = messagehash["soundlength"].ToString();

        float soundtime = float.Parse(tyime);
        if (soundtime < 1)
        {
            g_isteam = false;
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shijiantaiduan"), 0, false);
            return;
        }
        if (soundtime > 30)
        {
            g_isteam = false;
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shijiantaichang"), 0, false);
            return;
        }

        List<string> itemlist = new List<string>();
        // The raw JSON is sent with a "4" prefix, followed by the length to two decimals, so 3.456
        // becomes "3.46".
        itemlist.Add("4" + sendyuyin);
        itemlist.Add(soundtime.ToString("f2"));
        // The g_isteam path skips FaSong's send-button greying. It goes to team chat only when the
        // team tab is active and the player is in a team; otherwise it goes to world chat.
        if (g_isteam)
        {
            if (m_sendtype == C_SendTypeManager.TEAM && ChatManager.getInstance().isInTeam())
            {
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, Z_Player_Manager.getInstants().getU_id());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getName());
                itemlist.Insert(0, GetList2());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getProfession().ToString());
                itemlist.Insert(0, m_sendtype.ToString());

                ChatManager.getInstance().sendTeamMsg(itemlist);

                //成就
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent((int)Xin_Manager.T_XinType.type_chat_speak, 1, 1);
				prveTeamTime = Time.time;
            }
            else
            {
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, Z_Player_Manager.getInstants().getU_id());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getName());
                itemlist.Insert(0, GetList2());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getProfession().ToString());

                // Arena selection 1 or 2 labels the clip ARENA, anything else labels it COMMON.
                // SendWorldMsg is used either way.
                if (C_Player_ArenaInfo.m_selectarena == 1 ||C_Player_ArenaInfo.m_selectarena ==2)
                {
                    itemlist.Insert(0, C_SendTypeManager.ARENA.ToString());
                }
                else
                {
                    itemlist.Insert(0, C_SendTypeManager.COMMON.ToString());
                }
                ChatManager.getInstance().SendWorldMsg(itemlist);
                //成就
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent((int)Xin_Manager.T_XinType.type_chat_speak, 1, 1);
				prveCommonTime = Time.time;
            }
            g_isteam = false;
        }
        else
        {
            FaSong(itemlist);
        }
        // The log entry is written after either route, including a FaSong call that returned early
        // for a private send with no target.
        LogSender.getInstants().sendLog("yuyin;sendyuyin");
    }

    /// <summary>
    /// Prepends the header by inserting at index 0 in reverse order. The final layout is: send
    /// type, profession, GetList2, own name, own uid, target name, target id, then the content
    /// pieces. The target fields are empty except for private sends.
    /// </summary>
    public void FaSong(List<string> itemlist)
    {

        switch (m_sendtype)
        {
            case C_SendTypeManager.COMMON:
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, Z_Player_Manager.getInstants().getU_id());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getName());
                itemlist.Insert(0, GetList2());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getProfession().ToString());
                itemlist.Insert(0, m_sendtype.ToString());

                ChatManager.getInstance().SendWorldMsg(itemlist);
                //成就
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent((int)Xin_Manager.T_XinType.type_chat_speak, 1, 1);
			    prveCommonTime = Time.time;
                break;
            case C_SendTypeManager.TEAM:
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, Z_Player_Manager.getInstants().getU_id());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getName());
                itemlist.Insert(0, GetList2());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getProfession().ToString());
                itemlist.Insert(0, m_sendtype.ToString());

                ChatManager.getInstance().sendTeamMsg(itemlist);
                //成就
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent((int)Xin_Manager.T_XinType.type_chat_speak, 1, 1);
			    prveTeamTime = Time.time;
                break;
            case C_SendTypeManager.PRIVATE:
                // A private send without a target leaves the list unsent and the button state
                // untouched.
                if (m_userid.Equals(string.Empty))
                {
                    return;
                }
                itemlist.Insert(0, m_userid);
                itemlist.Insert(0, m_username);
                itemlist.Insert(0, Z_Player_Manager.getInstants().getU_id());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getName());
                itemlist.Insert(0, GetList2());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getProfession().ToString());
                itemlist.Insert(0, m_sendtype.ToString());

                ChatManager.getInstance().SendPrivateMsg(m_userid, itemlist);
                //成就
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent((int)Xin_Manager.T_XinType.type_chat_speak, 1, 1);
			    prvePrivateTime = Time.time;
                break;
            case C_SendTypeManager.ARENA:
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, Z_Player_Manager.getInstants().getU_id());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getName());
                itemlist.Insert(0, GetList2());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getProfession().ToString());
                itemlist.Insert(0, m_sendtype.ToString());

                ChatManager.getInstance().SendWorldMsg(itemlist);
                //成就
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent((int)Xin_Manager.T_XinType.type_chat_speak, 1, 1);
			    prveCommonTime  = Time.time;
                break;
		    case C_SendTypeManager.GUILD:
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, Z_Player_Manager.getInstants().getU_id());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getName());
                itemlist.Insert(0, GetList2());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getProfession().ToString());
                itemlist.Insert(0, m_sendtype.ToString());
					
                // Guild messages go out with the player's guild id but start the common cooldown,
                // which matches CheckTime and Update using the common timer for GUILD.
                ChatManager.getInstance().sendGuildMsg (itemlist,Z_Player_Manager.getInstants().getplayerguild().GetGuild().getGuildId());
                //成就
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent((int)Xin_Manager.T_XinType.type_chat_speak, 1, 1);
			    prveCommonTime  = Time.time;			
			    break;
            default:
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, string.Empty);
                itemlist.Insert(0, Z_Player_Manager.getInstants().getU_id());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getName());
                itemlist.Insert(0, GetList2());
                itemlist.Insert(0, Z_Player_Manager.getInstants().getPlayeInfo().getProfession().ToString());
                itemlist.Insert(0, m_sendtype.ToString());

                ChatManager.getInstance().SendWorldMsg(itemlist);
                //成就
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent((int)Xin_Manager.T_XinType.type_chat_speak, 1, 1);
			    prveCommonTime = Time.time;
                break;
        }
        // The button is greyed immediately after sending, without waiting for Update, so it cannot
        // be pressed again in the same frame.
        m_sendlabel.spriteName = "wz_fasong";
        m_refreshtimelabel.enabled = true;
        m_sendlabel.enabled = false;
        m_refreshbg.color = Color.gray;
    }

    /// <summary>
    /// Joins the VIP number and actor type with a semicolon; VIP 5 and type 2 give "5;2".
    /// </summary>
    public string GetList2()
    {
        return Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() + ";" + Z_Player_Manager.getInstants().getPlayeInfo().getActor_type();
    }
	
	/// <summary>
	/// Picks a private target and remembers it in the static fields so PrivateSelectBtn can restore
	/// it later.
	/// </summary>
	public void SetUser(string userid, string username)
	{
        m_tempuser = username;
        m_tempuserid = userid;
        g_autouserid = m_tempuserid;
        g_autousername = username;
		
		// FinishCreate runs at the end and reverses these visibility and voice-action changes, so
		// the state it leaves is what the player sees.
		m_input.gameObject.SetActive(false);
		m_privateinput.gameObject.SetActive(false);
		m_nouserpanel.SetActive(true);
		
		if (null != m_yuyinvoice)
		{
		    m_yuyinvoice.setaction(UserSelectBtn);
		}
		
	    m_userbtn.SetActive(false);
		
		FinishCreate();	
	}

    /// <summary>
    /// Commits the staged target and switches to private mode. It shows the private input and the
    /// target's name, and clears the voice button's action.
    /// </summary>
    public void FinishCreate()
    {
        m_userid = m_tempuserid;
        m_username = m_tempuser;
		
		m_input.gameObject.SetActive(false);
		m_privateinput.gameObject.SetActive(true);
		m_nouserpanel.SetActive(false);
		
		if (null != m_yuyinvoice)
		{
		    m_yuyinvoice.setaction(null);
		}
		
        m_usernamelabel.text = m_username;
		
	    m_userbtn.SetActive(true);
     
        m_selectpanelmanager.hide();
		
        m_sendtype = C_SendTypeManager.PRIVATE;
    }


    //特殊文字的聊天
    public void ExpressBtn()
    {
	    // Opens the expression panel with AddExpress as its pick callback, after checking that a
	    // private target exists when one is needed.
	    if (m_sendtype == C_SendTypeManager.PRIVATE)
	    {
	        if (m_userid.Equals(string.Empty))
	        {
		       Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wusiliaoduixiang"), 0, false);
		       return;
	        }
	    }
	    if (null != m_paks)
	    {
	        m_paks.hide();
	    }

        m_expresspaks.show(AddExpress);
    }

    public void EquipBtn()
    {
	    if (m_sendtype == C_SendTypeManager.PRIVATE)
	    {
	        if (m_userid.Equals(string.Empty))
	        {
		       Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wusiliaoduixiang"), 0, false);
		       return;
	        }
	    }
        m_expresspaks.hide();

        // The panel is created once as a child named "ChatPackPanel". Later calls find it by that
        // name and reuse m_paks, which was assigned at creation.
        Transform oldcom = transform.FindChild("ChatPackPanel");
        
        if (!oldcom)
        {
            GameObject instob;
            instob = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Chat/ChatPackPanel")) as GameObject;
            instob.transform.parent = transform;
            instob.transform.name = "ChatPackPanel";
            // A z of -2 places the panel in front of the bar. It starts inactive and is only shown
            // by the show call below.
            instob.transform.localPosition = new Vector3(8, 11, 1 - 3);
            instob.transform.localScale = Vector3.one;
            m_paks = instob.GetComponent<C_ChatPacks>();
            instob.SetActive(false);
        }

        m_paks.show(AddItem);

    }



    /// <summary>
    /// Callback for an expression pick that appends g_name to the active input. The pick is
    /// rejected silently if the result would exceed 70 characters; for example, 66 characters plus
    /// a 5-character name gives 71 and is rejected.
    /// </summary>
    public void AddExpress()
    {
        string sendmes = m_input.text;
        if (m_sendtype == C_SendTypeManager.PRIVATE)
        {
            sendmes = m_privateinput.text;
        }
        sendmes += g_name;
        if (sendmes.Length > 70)
        {
            return;
        }
        // Recording the name lets SendBtn find it again in the text and send it as a tag-"2"
        // piece.
        m_expresslist.Add(g_name);

        // ARENA, GUILD and other types fall to default and use the common input.
        switch (m_sendtype)
        {
            case C_SendTypeManager.COMMON:
                m_input.text = m_input.text + g_name;
                break;
            case C_SendTypeManager.TEAM:
                m_input.text = m_input.text + g_name;
                break;
            case C_SendTypeManager.PRIVATE:
                m_privateinput.text = m_privateinput.text + g_name;
                break;
            default:
                m_input.text = m_input.text + g_name;
                break;
        }

        m_sendlabel.spriteName = "wz_fasong";
    }
    /// <summary>
    /// Callback for an item pick, using the same 70-character limit as AddExpress. It records the
    /// name and "pid,color" at matching indexes for SendBtn's split.
    /// </summary>
    public void AddItem()
    {
        string sendmes = m_input.text;
        if (m_sendtype == C_SendTypeManager.PRIVATE)
        {
            sendmes = m_privateinput.text;
        }
        sendmes += g_name;
        if (sendmes.Length > 70)
        {
            return;
        }
        m_itemnamelist.Add(g_name);
        m_itempidlist.Add(g_pid + "," + g_color);

        switch (m_sendtype)
        {
            case C_SendTypeManager.COMMON:
                m_input.text = m_input.text + g_name;
                break;
            case C_SendTypeManager.TEAM:
                m_input.text = m_input.text + g_name;
                break;
            case C_SendTypeManager.PRIVATE:
                m_privateinput.text = m_privateinput.text + g_name;
                break;
            default:
                m_input.text = m_input.text + g_name;
                break;
        }

        m_sendlabel.spriteName = "wz_fasong";
    }

    /// <summary>
    /// Splits chaistr around every occurrence of fenstr. Each match becomes "pid,name" with tag
    /// "3", and the text between matches keeps the incoming type. Empty gaps are dropped. For
    /// example, "a[X]b[X]" gives "a", "pid,[X]", "b", "pid,[X]".
    /// </summary>
    public List<string> chaifenitem(string chaistr, string fenstr, string pid, string type, out List<string> typelist)
    {
        typelist = new List<string>();
        List<string> templist = new List<string>();
        while (true)
        {
            // A piece that is already exactly the item, in raw or "pid,name" form, comes back as a
            // single tag-"3" piece. This makes repeated splitting leave it unchanged.
            if (chaistr.Equals(pid + "," + fenstr) || chaistr.Equals(fenstr))
            {
                templist.Add(pid + "," + fenstr);
                typelist.Add("3");
                return templist;
            }
            int index = chaistr.IndexOf(fenstr);
            if (index == -1)
            {
                if (!chaistr.Equals(string.Empty))
                {
                    templist.Add(chaistr);
                    typelist.Add(type);
                }
				
                return templist;
            }
            string tempstr = chaistr.Substring(0, index);
            if (!tempstr.Equals(string.Empty))
            {
                templist.Add(tempstr);
                typelist.Add(type);
            }
            templist.Add(pid + "," + fenstr);
            typelist.Add("3");
            // The rest after the match is kept for the next loop pass. For example, index 1 with a
            // 3-character name in "a[X]b" leaves "b".
            int temp = index + fenstr.Length;
            chaistr = chaistr.Substring(temp, chaistr.Length - temp);

        }
    }
	/// <summary>
	/// Works like chaifenitem, but a match keeps the bare name and gets tag "2".
	/// </summary>
	public List<string> chaifenexpress(string chaistr, string fenstr, string type, out List<string> typelist)
    {
        typelist = new List<string>();
        List<string> templist = new List<string>();
        while (true)
        {
            if (chaistr.Equals(fenstr) || chaistr.Equals(fenstr))
            {
                templist.Add(fenstr);
				typelist.Add("2");
                return templist;
            }
            int index = chaistr.IndexOf(fenstr);
            if (index == -1)
            {
                if (!chaistr.Equals(string.Empty))
                {
                    templist.Add(chaistr);
                    typelist.Add(type);
                }
				
                return templist;
            }
			
            string tempstr = chaistr.Substring(0, index);
            if (!tempstr.Equals(string.Empty))
            {
                templist.Add(tempstr);
                typelist.Add(type);
            }
			
            templist.Add(fenstr);
            typelist.Add("2");
            int temp = index + fenstr.Length;
            chaistr = chaistr.Substring(temp, chaistr.Length - temp);
        }
    }

    /// <summary>
    /// Maps a localized channel label to a send type. Any unrecognised label falls back to COMMON,
    /// and the user button is shown only for private chat.
    /// </summary>
    public void OnSelectionChange(string name)
    {
        if (name == Z_Tools.ui_chars_get("siliao"))
        {
            m_userbtn.SetActive(true);
            m_sendtype = C_SendTypeManager.PRIVATE;
        }
        else if (name == Z_Tools.ui_chars_get("duiwu"))
        {
            m_userbtn.SetActive(false);
            m_sendtype = C_SendTypeManager.TEAM;
        }
        else if (name == Z_Tools.ui_chars_get("gonggong"))
        {
            m_userbtn.SetActive(false);
            m_sendtype = C_SendTypeManager.COMMON;
        }
        else
        {
            m_userbtn.SetActive(false);
            m_sendtype = C_SendTypeManager.COMMON;
        }
    }

    public void hidesendselect()
    {
        m_sendselectobj.SetActive(false);
    }

    /// <summary>
    /// Toggles the channel selector. It is blocked while arena selection is 1 or 2, which keeps the
    /// player on the current channel.
    /// </summary>
    public void LiaoSelectBtn()
    {
        if ((C_Player_ArenaInfo.m_selectarena == 1 || C_Player_ArenaInfo.m_selectarena ==2))
        {
            return;
        }

        if (m_sendselectobj.activeSelf)
        {
            m_sendselectobj.SetActive(false);
        }
        else
        {
            m_sendselectobj.SetActive(true);
        }
    }
    /// <summary>
    /// Pressing the common tab a second time toggles the com-show-set panel instead of repeating
    /// the setup.
    /// </summary>
    public void CommonSelectBtn()
    {
        if (C_ChatManager.g_selectqieye == 1)
        {
            showcomset();
            return;
        }
		
        C_ChatManager.g_selectqieye = 1;
        m_messagelistmanager.CommButton();

        // Setting the target to the player's own id keeps it non-empty outside private mode.
        m_userid = Z_Player_Manager.getInstants().getU_id();
        m_username = Z_Player_Manager.getInstants().getPlayeInfo().getName();
        m_sendselectobj.SetActive(false);
        m_selectpanelmanager.hide();
		
		m_input.gameObject.SetActive(true);
		m_privateinput.gameObject.SetActive(false);
		m_nouserpanel.SetActive(false);
		
		if (null != m_yuyinvoice)
		{
		    m_yuyinvoice.setaction(null);
		}
		
        m_userbtn.SetActive(false);
        m_sendtype = C_SendTypeManager.COMMON;
        m_showlabel.spriteName = ("wz_gonggong");
        m_showlabel.transform.localScale = new Vector3(52.2f, 24, 1);
    }
	
    /// <summary>
    /// Switches to team chat. Membership is not checked here; SendBtn checks it at send time.
    /// </summary>
    public void teamSelectBtn()
    {
        C_ChatManager.g_selectqieye = C_ChatManager.CHAT_TYPE_TEAM;
        m_messagelistmanager.teamButton();
        m_sendselectobj.SetActive(false);
        m_selectpanelmanager.hide();
		
		m_input.gameObject.SetActive(true);
		m_privateinput.gameObject.SetActive(false);
		m_nouserpanel.SetActive(false);
		
		
		if (null != m_yuyinvoice)
		{
		    m_yuyinvoice.setaction(null);
		}
		
        m_userbtn.SetActive(false);
        m_sendtype = C_SendTypeManager.TEAM;
        m_showlabel.spriteName = ("wz_duiwu");
        m_showlabel.transform.localScale = new Vector3(52.2f, 24, 1);
    }
    /// <summary>
    /// Enters private mode with no target. The no-user panel replaces both inputs, and the voice
    /// button opens the user picker until a target is set.
    /// </summary>
    public void PrivateSelectBtn()
    {
        C_ChatManager.g_selectqieye = C_ChatManager.CHAT_TYPE_PRIVATE;
        m_messagelistmanager.PrivateButton();
        m_sendselectobj.SetActive(false);
        m_selectpanelmanager.hide();
		
		m_input.gameObject.SetActive(false);
		m_privateinput.gameObject.SetActive(false);
		m_nouserpanel.SetActive(true);
		
		
		if (null != m_yuyinvoice)
		{
		    m_yuyinvoice.setaction(UserSelectBtn);
		}
		
        m_userbtn.SetActive(false);
        m_sendtype = C_SendTypeManager.PRIVATE;
        m_userid = string.Empty;
        m_username = string.Empty;
        m_usernamelabel.text = Z_Tools.ui_chars_get("siliao");
        m_showlabel.spriteName = ("wz_siliao");
        m_showlabel.transform.localScale = new Vector3(52.2f, 24, 1);
		
        // A remembered target from an earlier SetUser is restored at once, which leads through
        // FinishCreate to the private input.
        if (!g_autouserid.Equals(string.Empty))
        {
            SetUser(g_autouserid, g_autousername);
        }
    }


    public void arenaSelectBtn()
    {
        C_ChatManager.g_selectqieye = C_ChatManager.CHAT_TYPE_ARENA;
        m_messagelistmanager.ArenaButton();
        m_sendselectobj.SetActive(false);
        m_selectpanelmanager.hide();
		
		m_input.gameObject.SetActive(true);
		m_privateinput.gameObject.SetActive(false);
		m_nouserpanel.SetActive(false);
		
		if (null != m_yuyinvoice)
		{
		    m_yuyinvoice.setaction(null);
		}
		
        m_userbtn.SetActive(false);
        m_sendtype = C_SendTypeManager.ARENA;
        m_showlabel.spriteName = ("wz_lj_jingjichanga");
        // The arena label sprite is wider, so its scale is larger than the other tabs' 52.2.
        m_showlabel.transform.localScale = new Vector3(71.4f, 24, 1);
    }


    public void GongHuiSelectBtn()
    {
        C_ChatManager.g_selectqieye = C_ChatManager.CHAT_TYPE_GUILD;
        m_messagelistmanager.GongHuiButton();
        m_sendselectobj.SetActive(false);
        m_selectpanelmanager.hide();

        m_input.gameObject.SetActive(true);
        m_privateinput.gameObject.SetActive(false);
        m_nouserpanel.SetActive(false);

        if (null != m_yuyinvoice)
        {
            m_yuyinvoice.setaction(null);
        }

        m_userbtn.SetActive(false);
        m_sendtype = C_SendTypeManager.GUILD;
        m_showlabel.spriteName = ("wz_gonghui");
        m_showlabel.transform.localScale = new Vector3(52.2f, 24, 1);
    }
    
    /// <summary>
    /// Shows the message list for this tab while sending as COMMON with the player's own id.
    /// </summary>
    public void XiTongSelectBtn()
    {
        C_ChatManager.g_selectqieye = C_ChatManager.CHAT_TYPE_SYSTEM;
        m_messagelistmanager.XiTongButton();

        m_userid = Z_Player_Manager.getInstants().getU_id();
        m_username = Z_Player_Manager.getInstants().getPlayeInfo().getName();
        m_sendselectobj.SetActive(false);
        m_selectpanelmanager.hide();
		
		m_input.gameObject.SetActive(true);
		m_privateinput.gameObject.SetActive(false);
		m_nouserpanel.SetActive(false);
		
		if (null != m_yuyinvoice)
		{
		    m_yuyinvoice.setaction(null);
		}
		
        m_userbtn.SetActive(false);
        m_sendtype = C_SendTypeManager.COMMON;
        m_showlabel.spriteName = ("wz_gonggong");
        m_showlabel.transform.localScale = new Vector3(52.2f, 24, 1);
    }

    /// <summary>
    /// Chooses the active input the same way SendBtn does before setting the send label sprite.
    /// </summary>
    public void OnSubmit(string inputtext)
    {
        string sendmes = m_input.text;
        if (m_sendtype == C_SendTypeManager.PRIVATE)
        {
            sendmes = m_privateinput.text;
        }
		
        if (sendmes.Equals(string.Empty))
        {
            m_sendlabel.spriteName = ("wz_fasong");
        }
        else
        {
            m_sendlabel.spriteName = "wz_fasong";
        }
    }

	/// <summary>
	/// Returns true while the current channel is still cooling down. For example, with a 3 s team
	/// limit, a send at 20.0 and a current time of 22.5, the gap of 2.5 is not over 3, so the send
	/// is blocked. An exact match with the limit also blocks.
	/// </summary>
	public bool CheckTime()
	{
		bool tempsign = true;
		switch (m_sendtype)
		{
		    case C_SendTypeManager.COMMON :
			    if (prveCommonTime == 0 || (Time.time - prveCommonTime) > commonLimitTime)
				{
			        tempsign = false;
				}
			    break;
			case C_SendTypeManager.TEAM :
			    if (prveTeamTime == 0 || (Time.time - prveTeamTime) > teamLimitTime)
				{
			        tempsign = false;
				}
			    break;
			case C_SendTypeManager.PRIVATE :
			    if (prvePrivateTime == 0 || (Time.time - prvePrivateTime) > privateLimitTime)
				{
			        tempsign = false;
				}
			    break;
			case C_SendTypeManager.ARENA :
			    if (prveCommonTime == 0 || (Time.time - prveCommonTime) > commonLimitTime)
				{
			        tempsign = false;
				}
			    break;
			default:
			    if (prveCommonTime == 0 || (Time.time - prveCommonTime) > commonLimitTime)
				{
			       tempsign = false;
				}
			    break;
		}	
		
		return tempsign;
    }

    /// <summary>
    /// Shows the com-show-set panel if it is hidden and hides it if it is visible, based on whether
    /// its GameObject is active.
    /// </summary>
    public void showcomset()
    {
        if (m_comshowset.gameObject.activeSelf)
        {
            m_comshowset.hide();
        }
        else
        {
            m_comshowset.show();
        }
    }
}
