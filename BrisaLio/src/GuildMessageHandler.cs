/*
 * Dispatches guild replies from the server using their "method" string. Five names are parsed
 * inline from their payload. Any other name is looked up by reflection as a public method on this
 * class and invoked with no arguments, so every reply-only handler below must stay public and
 * parameterless, with its name matching the server's string. Most handlers update the player's
 * stored guild state or refresh a panel, then close the waiting dialog. The one shared handler
 * comes from INSTANCE.
 */
using UnityEngine;
using System;
using System.Collections;
using Sfs2X.Entities.Data;

public class GuildMessageHandler  
{

	private static GuildMessageHandler instance;

	public GuildMessageHandler()
	{
		
	}
	
	/// <summary>
	/// Created on the first read of the property.
	/// </summary>
	public static GuildMessageHandler INSTANCE
	{
		get{
			if(instance == null)
			{
				instance = new GuildMessageHandler();
			}
			return instance;
        }
	}
	
  
	/// <summary>
	/// 消息处理
	/// </summary>
	/// <param name="rs">Rootsfs.</param>
	public void GuildTransition(ISFSObject rs)
	{
		// Messages without a "method" key are dropped silently.
		if(rs.ContainsKey("method"))
		{ 		
			string method = rs.GetUtfString("method");
			switch(method)
			{
				case "sendGuildInfo": //创建，加入，退出
					// When "guildInfo" is missing, r stays null and is stored as the player's
					// guild anyway.
					Guild r = null;
					if(rs.ContainsKey("guildInfo"))
					{
						r = new Guild();
						r.GetData(rs.GetSFSArray("guildInfo"),0);
					}
						bool isHaveGuild = rs.GetBool("isHaveGuild");
						int o = rs.GetInt("PN");
						GuildPnaelInfo(r,isHaveGuild,o);
					break;
				case "sendGuildErrorMessage": // 创建 ，退出, 踢出 ，失败， 编辑公告，提升
				// The waiting dialog is hidden only when "errorMessage" is present. Otherwise
				// nothing happens and the dialog stays up.
				string message = string.Empty;
				if(rs.ContainsKey("errorMessage"))
				{
					message = rs.GetUtfString("errorMessage");
					GuildErrorMessage(message);
					
				}
					break;
				case "sendGuildList":  //实现
					string requestEntryGuildId = string.Empty;
					// Sent as a short here, and 1 is turned into true below. The join-request
					// reply further down reads the same key as a bool.
					short isHaveRequest = rs.GetShort("isHaveRequest");
					if(rs.ContainsKey("requestEntryGuildId"))
					{
						requestEntryGuildId = rs.GetUtfString("requestEntryGuildId");
					}
					int pageSize = rs.GetInt("pageSize");
                	int c = 0;
					// Element 0 of this array is the guild count, and the rows follow it. c is
					// handed to each GuildEasyView.GetData call, and the value it returns becomes
					// the next read position.
					ISFSArray array = rs.GetSFSArray("guildList");
					ArrayList a = new ArrayList();
						int count = array.GetInt(c++); //长度
					for (int i = 0; i < count; i++) {
						GuildEasyView guild = new GuildEasyView();
						c = guild.GetData(array, c);
						a.Add(guild);
					}
					// The pageSize value is passed in as GuildListInfo's totalPage.
					GuildListInfo(a,pageSize,(isHaveRequest == (short)1),requestEntryGuildId);
					break;
				case "applyEntryReuqestSucc": //加入公会
						string targetGuildId = rs.GetUtfString("guildId");
						bool isHaveRequest1= rs.GetBool("isHaveRequest");
						applyEntryReuqestSucc(isHaveRequest1,targetGuildId);
					break;
				case "recommendMember": //推荐成员
						ISFSArray c1 = rs.GetSFSArray("cps");
						int totalSize = rs.GetInt("totalSize");
						C_Player_showInfo cps= new C_Player_showInfo();
						// Unlike most replies, this path never hides the waiting dialog.
						cps.getData(c1, 0); 
						recommendMember(cps,totalSize);
					break;
				default:
			#region	//反射method	
				    // Example: "quitGuildSucc" runs quitGuildSucc(). Names with no public match
				    // are ignored. A match that takes parameters makes Invoke throw, and
				    // overloaded names make GetMethod throw.
				    Type t = this.GetType();
					System.Reflection.MethodInfo mi = t.GetMethod(method);
					if(mi != null)
					{
						mi.Invoke(this,new object[]{});
					}
				#endregion
				break;
					
			}
						
		}
	}
	
	
	#region 反射方法集
	/// <summary>
	/// 信息面板
	/// </summary>
	/// <param name="guild">Guild.</param>
	public void GuildPnaelInfo(Guild guild, bool isHaveGuild, int pm)
	{
		
		//选择公会	
        Z_Player_Manager.getInstants().getplayerguild().SetIsHaveGuild(isHaveGuild);
        Z_Player_Manager.getInstants().getplayerguild().SetGuild(guild);
		Z_Player_Manager.getInstants().isUpdateGuild = true;
		// Only a PN of 1 opens the guild panel and closes the waiting dialog. For other values,
		// only the stored state is updated.
		if(pm == 1)
		{       
			C_GongHuiPanelManager.getInstance().show();
			C_WaiteControl.HideDialog();
		}
	}
	
	
	/// <summary>
	/// 公会列表
	/// </summary>
	/// <param name="guilds">Guilds.</param>
	public void GuildListInfo(ArrayList guilds, int totalPage, bool isHaveGuild, string targetGuildId)
	{
		Z_Player_Manager.getInstants().getplayerguild().SetApply(isHaveGuild,targetGuildId);
	    C_GongHuiPanelManager.getInstance().m_chuangjianmanager.refreshgonghui(guilds,totalPage);
		//资源加载完毕
		C_WaiteControl.HideDialog();
		
	}
	
	/// <summary>
	/// 错误信息
	/// </summary>
	/// <param name="msg"></param>
	public void GuildErrorMessage(string msg)
	{
		Debug.LogError(msg);
		Z_Tip_Manager.getInstants().StartTipLabel(msg, 0f, false);
		C_WaiteControl.HideDialog();
	}
	
	/// <summary>
	/// 创建公会成功
	/// </summary>
	public void createGuildSucc()
	{
		C_WaiteControl.HideDialog();
	    C_GongHuiPanelManager.getInstance().wode();
		Z_Player_Manager.getInstants().isUpdateGuild = true;
	}
	
	/// <summary>
	/// 申请加入成功
	/// </summary>
	public void applyEntryReuqestSucc(bool isHaveGuild, string guildId)
	{
		Z_Player_Manager.getInstants().getplayerguild().SetApply(isHaveGuild,guildId);
		C_GongHuiPanelManager.getInstance().m_chuangjianmanager.refresh();
		C_WaiteControl.HideDialog();
		Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yitijiaoruhuishenqing"), 0f, false);
	}
	
	/// <summary>
	///  操作入会申请成功(删除列表中的数据)
	/// </summary>
	public void operateEntryRqSucc()
	{
		
		C_GongHuiPanelManager.getInstance().m_gonghuiguanlimanager.refreshtanhao();
		C_GongHuiPanelManager.getInstance().m_gonghuiguanlimanager.m_shenqingmanager.refreshpack();
		C_WaiteControl.HideDialog();

	}
	
	/// <summary>
	/// 提升成员成功
	/// </summary>
	public void promoteTargetMemberSucc()
	{
		C_GongHuiPanelManager.getInstance().m_gonghuiguanlimanager.m_chengyuanmanager.showchengyuans();
		C_WaiteControl.HideDialog();
	}
	
	/// <summary>
	/// 降低成员成功
	/// </summary>
	public void demotionTatgetMemberSucc()
	{
		C_GongHuiPanelManager.getInstance().m_gonghuiguanlimanager.m_chengyuanmanager.showchengyuans();
		C_WaiteControl.HideDialog();
	}
	
	/// <summary>
	/// 转让目标成员成功
	/// </summary>
	public void demiseToTargetMemberSucc()
	{
		C_GongHuiPanelManager.getInstance().m_gonghuiguanlimanager.m_chengyuanmanager.showchengyuans();
		C_WaiteControl.HideDialog();
	}
	
	/// <summary>
	/// 清空申请列表成功
	/// </summary>
	public void clearEntryRsListSucc()
	{

        Debug.LogError("清空列表");
				
		C_WaiteControl.HideDialog();		
		// This needs the stored guild to be set, because the local request list is emptied here to
		// mirror the server.
		Z_Player_Manager.getInstants().getplayerguild().GetGuild().getRequests().Clear();
		C_GongHuiPanelManager.getInstance().m_gonghuiguanlimanager.shenpibtn();
	}
	
	/// <summary>
	/// 编辑公告成功
	/// </summary>
	public void editDescSucc()
	{
	    // The reply carries no text, so the notice the panel is already showing is copied into the
	    // guild model.
	    string desc = C_GongHuiPanelManager.getInstance().m_wodegonghuimanager.m_gonggaomanager.m_showgonggao;
	    Z_Player_Manager.getInstants().getplayerguild().GetGuild().setDesc(desc);
		C_GongHuiPanelManager.getInstance().m_wodegonghuimanager.refreshgonggao();
		C_WaiteControl.HideDialog();
        
	}
	
	/// <summary>
	/// 编辑申请开关成功
	/// </summary>
	public void editEtRqAuthoritySucc()
	{
	    //切换状态
		if(Z_Player_Manager.getInstants().getplayerguild().GetGuild().getAloowApply() == 1)
		{
		   // The reply carries no new value, so the flag is toggled locally: 1 becomes 0, and any
		   // other value becomes 1.
		   Z_Player_Manager.getInstants().getplayerguild().GetGuild().setAloowApply(0);
			
		}else{
		   Z_Player_Manager.getInstants().getplayerguild().GetGuild().setAloowApply(1);
		}
		C_GongHuiPanelManager.getInstance().m_gonghuiguanlimanager.refreshkaiguan();
		C_WaiteControl.HideDialog();
		
	}
	
	/// <summary>
	/// 增加申请人数上限成功
	/// </summary>
	public void appendPeopleMnSucc()
	{
		C_GongHuiPanelManager.getInstance().wode();
	    C_WaiteControl.HideDialog();
		
	}
	
	/// <summary>
	/// 退出公会成功
	/// </summary>
	public void quitGuildSucc()
	{
		C_GongHuiPanelManager.getInstance().chuangjian();
		Z_Player_Manager.getInstants().isUpdateGuild = true;
		C_WaiteControl.HideDialog();
	}
	
	/// <summary>
	/// 踢出公会成功
	/// </summary>
	public void kickGuildMember()
	{
		C_GongHuiPanelManager.getInstance().m_gonghuiguanlimanager.m_chengyuanmanager.showchengyuans();
		C_WaiteControl.HideDialog();
		
	}
	
	/// <summary>
	/// 膜拜成功
	/// </summary>
	public void guildWorshipSucc()
	{
		// Only the button on the panel that is currently active gets refreshed.
		if(C_GongHuiPanelManager.getInstance().m_wodegonghuimanager.gameObject.activeSelf)
		{
			C_GongHuiPanelManager.getInstance().m_wodegonghuimanager.refreshmobaibtn();
		}else{
			C_GongHuiPanelManager.getInstance().m_gonghuiguanlimanager.m_chengyuanmanager.btnhide();
		}
		
		Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("mobaichenggong"),0f,false);
		C_WaiteControl.HideDialog();
	}
	
	/// <summary>
	/// 推荐成功
	/// </summary>
	public void recommendMember(C_Player_showInfo cps,int totalSize)
	{
       Z_Player_Manager.getInstants().getplayerguild().SetShowPlayer(cps,totalSize);
	}
	
	/// <summary>
	/// 撤销申请成功
	/// </summary>
	public void cancelApplySucc()
	{
		// Clears the pending application by storing false and an empty guild id.
		Z_Player_Manager.getInstants().getplayerguild().SetApply(false,string.Empty);
		C_GongHuiPanelManager.getInstance().m_chuangjianmanager.refresh();
		C_WaiteControl.HideDialog();
	}
	
	/// <summary>
	/// 捐献成功
	/// </summary>
	public void giveContributionSucc()
	{
	   C_GongHuiPanelManager.getInstance().m_gongxianmanager.refreshbaoxiang();
	   C_GongHuiPanelManager.getInstance().m_gongxianmanager.refreshling();
	   // The tip text comes from the contribution panel's own label, not from the reply.
	   Z_Tip_Manager.getInstants().StartTipLabel(C_GongHuiPanelManager.getInstance().m_gongxianmanager.m_showlabel,0f,false);
	   
	   C_WaiteControl.HideDialog();
	}
	
	/// <summary>
	/// 领取成功
	/// </summary>
	public void giveRewardSucc()
	{

		C_GongHuiPanelManager.getInstance().m_gongxianmanager.refreshbaoxiang();
		C_GongHuiPanelManager.getInstance().m_gongxianmanager.refreshling();
		// Unlike the donation reply, this one also advances the panel after refreshing.
		C_GongHuiPanelManager.getInstance().m_gongxianmanager.movenext();
		C_WaiteControl.HideDialog();
	}
	#endregion
	
}
