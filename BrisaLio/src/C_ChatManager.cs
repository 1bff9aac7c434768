/*
 * 聊天管理类;
*/

using UnityEngine;

/// <summary>
/// Chat flags set from elsewhere are picked up here: Update checks them every frame, clears each
/// one it finds set and calls the matching opener, so a request takes effect on this component's
/// next Update.
/// </summary>
public class C_ChatManager : MonoBehaviour {
	// Tabs of g_selectqieye (show() opens 2 team, 3 private, 4 arena, 5 guild, 6 system).
	public const int CHAT_TYPE_TEAM = 2;
	public const int CHAT_TYPE_PRIVATE = 3;
	public const int CHAT_TYPE_ARENA = 4;
	public const int CHAT_TYPE_GUILD = 5;
	public const int CHAT_TYPE_SYSTEM = 6;
	
	public static bool g_endlevel = false;
	public static bool g_endvoice = false;
	public static bool g_showitem = false;
	public static itemObject g_showitemobj = null;
	public static bool g_showcom = false;
	public static bool g_showprivate = false;
	public static bool g_showgonghui = false;
	/// <summary>
	/// Read only when g_endvoice is raised; an empty name clears the request without sending
	/// anything, and the name itself is not reset here.
	/// </summary>
	public static string g_voicename = string.Empty;
	/// <summary>
	/// Consumed by show(): 4 in the city level becomes 1, 1 is set to -1 before the common tab
	/// opens, and every value other than 1, 2, 3, 5 and 6 reaches the arena branch.
	/// </summary>
	public static int g_selectqieye = 1;
	public static string g_userid = string.Empty;
	public static string g_username = string.Empty;
	
	//聊天panel;
	public GameObject m_chatdialog;
	//发送信息管理器;
	public C_SendMessageManager m_sendmessmanager;
	//接收信息管理器;
	public C_MessagelistManager m_messagelistmanager;
	
	private bool m_isendlevel = false;
	
	protected void Start()
	{
		
	}
	
	protected void Update()
	{
		// The checks run in a fixed order, so if several flags are raised in one frame the panel
		// is hidden first and the later openers decide which tab ends up selected; g_showprivate
		// and g_showcom together leave show()'s tab choice in place.
		if(g_endlevel)
		{
			g_endlevel = false;
			m_isendlevel = true;
			hide();
		}
		
		if(g_endvoice)
		{
			g_endvoice = false;
			
			if(!g_voicename.Equals(string.Empty))
			{
				m_sendmessmanager.SendYuyin(g_voicename);
			}
		}
		if(g_showprivate)
		{
			g_showprivate = false;
			// g_userid and g_username must already hold the target before g_showprivate is raised,
			// because they are read at this point.
			showuser(g_userid, g_username);
		}
		
		if(g_showitem)
		{
			g_showitem = false;
			showitem(g_showitemobj);
		}
		
		if(g_showcom)
		{
			g_showcom = false;
			show();
		}
		if(g_showgonghui)
		{
			g_showgonghui = false;
			showgonghui ();
		}
	}
	
	/*
	 * function: show():显示聊天panel;
	 * */
	public void show()
	{
		// Outside fight levels show() turns actor control off and only hide() turns it back on, so
		// a second show() before hide() returns here without doing anything.
		if(!Const.GameActorControl){
			return;
		}
		
		Z_Tip_InfoMonoManager.HideTipInfo = true;
			
		if(G_GameDataCentre.currentLevelType != Const.LEVEL_TYPE_FIGHT)
		{
			Const.setGameActorControl(false);			//显示聊天窗口时，屏蔽副本下切换玩家与敌人;
		}
		
		// Only show() passes true here; the other openers pass false and skip the actor-control
		// check.
		C_CommMainbgManager.SetShow(0, true);
		m_chatdialog.SetActive(true);
		LogSender.getInstants().sendLog("click;chatButton");
		
		// The arena tab is not opened in the city level; the request falls back to the common tab.
		if(g_selectqieye == 4 && G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY)
		{
			g_selectqieye = 1;
		}
		
		if(g_selectqieye == 1)
		{
			g_selectqieye = -1;
			m_sendmessmanager.CommonSelectBtn();
		}
		else if(g_selectqieye == 2)
		{
			m_sendmessmanager.teamSelectBtn();
		}
		else if(g_selectqieye == 3) // 私聊 ;
		{
			m_sendmessmanager.PrivateSelectBtn();
		}
		else if(g_selectqieye == 5) // 联盟朋友 ;
		{
			m_sendmessmanager.GongHuiSelectBtn();
		}
		else if(g_selectqieye == 6)  //系统聊天;
		{
			m_sendmessmanager.XiTongSelectBtn();
		}
		else
		{
			m_sendmessmanager.arenaSelectBtn();
		}
		
		if(null != Z_Hall_MonoManager.Instance)
		{
			// Registers hide so the hall can close the panel; each opener except showarena adds it
			// again on every call.
			Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
		}
	}
	
	/*
	 * function: showuser():显示私聊界面;
	 * */
	public void showuser(string userid, string username)
	{
		C_CommMainbgManager.SetShow(0, false);
		
		m_chatdialog.SetActive(true);
		LogSender.getInstants().sendLog("click,chatButton");
		m_sendmessmanager.PrivateSelectBtn();
		
		m_sendmessmanager.SetUser(userid, username);		
		
		if(null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
		}
	}
	
	/*
	 * function: showgonghui():跳转到联盟界面;
	 * */
	public void showgonghui()
	{
		C_CommMainbgManager.SetShow(0, false);
		
		m_chatdialog.SetActive(true);
		LogSender.getInstants().sendLog("click,chatButton");
		m_sendmessmanager.GongHuiSelectBtn();
		
		if(null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
		}
	}
	
	/*
	 * function: showitem():在聊天中显示物品;
	 * */
	public void showitem(itemObject item_temp)
	{
		// Checks the static g_showitemobj, which is the value Update passes in as item_temp.
		if (g_showitemobj == null) return;
		C_CommMainbgManager.SetShow(0, false);
		
		m_chatdialog.SetActive(true);
		LogSender.getInstants().sendLog("click;chatButton");
		g_selectqieye = -1;
		m_sendmessmanager.CommonSelectBtn();
		
		if(null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
		}
		
		string name = string.Empty;
		int color = -1;
		
		// Type 2 and any unmatched type read Z_Item_data and link by basicID; types 1 and 3 link
		// by propID. Equipment named Sword with EnhancedLevel 3 becomes the link name [Sword+3].
		if(item_temp.type == 2)
		{
			Z_Item_data data_item = (Z_Item_data)item_temp.Data;
			color = data_item.getRank();
			name = data_item.getName(false);
			C_SendMessageManager.g_pid = item_temp.basicID.ToString();
		}
		else if(item_temp.type == 1)
		{
			Z_Equip_data data_item = (Z_Equip_data)item_temp.Data;
			color = data_item.getRank();
			name = data_item.getName(false);
			Z_Equip e_item = item_temp.Item as Z_Equip;
			if (e_item.EnhancedLevel > 0) 
			{
				name = name + "+" + e_item.EnhancedLevel;
			}
			C_SendMessageManager.g_pid = item_temp.propID;
		}
		else if(item_temp.type == 3)
		{
			hunshuxing_Data data_item = (hunshuxing_Data)item_temp.Data;
			color = data_item.getRank();
			name = data_item.getName(false);
			C_SendMessageManager.g_pid = item_temp.propID;
		}
		else
		{
			Z_Item_data data_item = (Z_Item_data)item_temp.Data;
			color = data_item.getRank();
			name = data_item.getName(false);
			C_SendMessageManager.g_pid = item_temp.basicID.ToString();
		}
		
		// The link statics are filled before AddItem is called.
		C_SendMessageManager.g_color = color;
		C_SendMessageManager.g_name = "[" + name + "]";
		
		m_sendmessmanager.AddItem();
	}
	
	/*
	 * function: showarena():显示竞技界面;
	 * */
	public void showarena()
	{
		C_CommMainbgManager.SetShow(0, false);
		
		m_chatdialog.SetActive(true);
		LogSender.getInstants().sendLog("click;chatButton");
		// Calls m_sendmessmanager.show() first and, unlike the other openers, does not register
		// hide with the hall.
		m_sendmessmanager.show();
		m_sendmessmanager.arenaSelectBtn();
	}
	
	/*
     * function: hide():隐藏聊天panel;
     * */
	public void hide()
	{
		C_CommMainbgManager.SetHide();
		
		// Restores actor control unconditionally, which lets the next show() pass its first check
		// again.
		Const.setGameActorControl(true);
		m_chatdialog.SetActive(false);
		if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT)
		{
			G_GameDataCentre.showUI();
		}
		
		// Unregisters only when both the level manager and the hall manager exist.
		if(null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
		}
	}
}
