/*
 * Runs the add-friend panel. A typed name is checked first, then sent as a friend request. Blank
 * names are rejected with a tip. verifyUID can also reject the name locally; otherwise a wait
 * dialog is shown and the RefreshRecive coroutine polls static flags that are set from outside
 * this class. There are two phases, each marked by a status field set to 1: the user check reads
 * g_recivecheckuser and g_userexited, and the apply reads g_reciveadd and g_resultadd. Each flag
 * is reset as soon as it is consumed. A confirmed check leads to userexite, which sends the
 * request using g_exiteuserid.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class C_AddFriendMonoManager : MonoBehaviour {
	
	public UIInput	m_nameinput 			= 	null;
	
	//添加好友返回
	public static int	g_addstatus				= 0;
	/// <summary>
	/// Set to true when the add reply arrives; RefreshRecive clears it again after reading it
	/// together with g_resultadd.
	/// </summary>
	public static bool	g_reciveadd				= false;
	public static bool	g_resultadd				= false;
	public static string g_exiteuserid			= string.Empty;		//还存在好友id
	
	public static int	g_checkstatus			= 0;
	public static bool	g_recivecheckuser		= false;
	public static bool	g_userexited			= false;
	
	//用于判断能否添加
	private	string 		m_adduser				= string.Empty;

	//设置等待标记
	private bool	m_iswaite					= false;
	private float	m_waitetime					= 0.0f;

	public void		show()
	{
		gameObject.SetActive(true);
		m_nameinput.text = string.Empty;
	}

	public void		hide()
	{
		gameObject.SetActive(false);
	}
	
	public void	ApplyBtn()
	{
		m_adduser	=	m_nameinput.text;
		
		//输入判断
		if (m_adduser.Trim().Equals(string.Empty)) 
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingshuruyaotiaojiadehaoyoumingcheng"), 0.0f, false);
			return;
		}
		
		//验证名称
		checkuser();
	}

	//确认是否存在
	public void	checkuser () 
	{
		C_AddFriendMonoManager.g_checkstatus = 1;
		// Result 1 and 2 stop here with a tip (the tip texts speak of adding oneself and of an
		// existing friend); any other value goes on to the server check.
		int result_check = Z_Player_Manager.getInstants().getFriendManager().verifyUID(this.m_adduser);
		//修改为不判断本地信息
		if (result_check == 1)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("ninbunengzengjiazijiweizijidehaoyou"), 0.0f, false);
		} 
        else if (result_check == 2)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("ninsuozengjiadehaoyouyicunzaiyunindehaoyouliebiao"), 0.0f, false);
		}
        else
        {
			C_WaiteControl.ShowDialog();
			
			m_waitetime 			=  	0.0f;
			m_iswaite				= 	true;
			
			// Polls every 0.02 s until one of the reply flags clears m_iswaite.
			StartCoroutine("RefreshRecive");
		}
	}
	
	IEnumerator RefreshRecive()
	{
		while (m_iswaite) 
		{
			//验证用户
			if (C_AddFriendMonoManager.g_checkstatus == 1) 
			{
				if (C_AddFriendMonoManager.g_recivecheckuser) 
				{
					C_WaiteControl.HideDialog();
					m_iswaite				= 	false;
					m_waitetime 			= 	0.0f;
					
					C_AddFriendMonoManager.g_recivecheckuser = false;
					//参考服务器判断是否存在
					if (C_AddFriendMonoManager.g_userexited) 
					{
						// Cleared before moving on so a later check does not reuse this answer.
						C_AddFriendMonoManager.g_userexited = false;
						userexite();
					}
					else 
					{
						Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("ninsuoyaozengjiadehaoyoumingchengbucunzaiqingjianchashifoushuruzhengque"), 0.0f, false);
					}
				}
			}
			
			if(C_AddFriendMonoManager.g_addstatus == 1)
			{
				if (C_AddFriendMonoManager.g_reciveadd) 
				{
					C_WaiteControl.HideDialog();
					m_iswaite				= 	false;
					m_waitetime 			= 	0.0f;
					
					C_AddFriendMonoManager.g_reciveadd = false;
					//参考服务器判断是否存在
					if (C_AddFriendMonoManager.g_resultadd) 
					{
						C_AddFriendMonoManager.g_resultadd = false;
						hide();
					}
				}
			}
			//跳出条件
			yield return new WaitForSeconds(0.02f);
		}
	}
	
	public void	userexite()
	{
		C_AddFriendMonoManager.g_addstatus = 1;
		// The request uses the id held in g_exiteuserid, not the text typed into m_nameinput.
		Z_Player_Manager.getInstants().getFriendManager().sendFriendApplyMessage(C_AddFriendMonoManager.g_exiteuserid);
		
		C_WaiteControl.ShowDialog();
		m_waitetime 			=  	0.0f;
		m_iswaite				= 	true;
		
		// Runs from inside RefreshRecive; setting m_iswaite back to true keeps polling for the add
		// reply.
		StartCoroutine("RefreshRecive");
	}
	
}
