/*
 * Mail window with an inbox tab and a send tab. show opens the inbox when the player has any mail
 * and the send panel otherwise. Tab switches hide one sub-panel, show the other and restyle the
 * tab headers through setbg. The send panel receives show as its callback, and hide also takes the
 * list out of multi-delete mode without a rebuild.
 */
using UnityEngine;
using System;

public class C_MailManager : MonoBehaviour {

	public UISprite[] m_menuebgs;
	public UISprite[] m_menuetitles;
	public Vector3[] m_titlesize;
	public C_ShowMailManager m_showmailmanager;
	public C_SendMailManager m_sendmailmanager;

	public void show(){
        G_MusicManager.playEffectMusic("sys16", true, false, 0, 0);
        gameObject.SetActive(true);
		if(Z_Player_Manager.getInstants().getPlayer_mail_manager().getPlayerMailList().Count > 0)
		{
            ReciveBox();
		}
		else
		{
            Sendbox();
		}
	}
	
	public void hide(){
		gameObject.SetActive(false);
		m_showmailmanager.m_maillistmanager.chongzhi ();
	}

	public void ReciveBox()
	{
		setbg(0);
		m_sendmailmanager.hide();
		m_showmailmanager.show ();
	}

	public void Sendbox()
	{
		setbg(1);
		m_showmailmanager.hide();
		m_sendmailmanager.show (new Action(show));
	}

	public void showSend(string name)
	{
		gameObject.SetActive (true);
		setbg(1);
		m_showmailmanager.hide();
		m_sendmailmanager.showreply(new Action(show),name,string.Empty);
	}

	public void ReplyButton()
	{
		setbg(1);
		m_showmailmanager.hide();
		// Needs C_ShowMailManager.g_clickdata to hold a mail; its sender and title fill in the
		// reply.
		m_sendmailmanager.showreply(new Action(show),C_ShowMailManager.g_clickdata.getFromName(),C_ShowMailManager.g_clickdata.getTitle());
	}

	public void setbg(int index)
	{
		// Resets every tab to unselected by replacing 1 with 2 in its sprite name, then marks the
		// chosen index the other way. m_menuetitles and m_titlesize need at least as many entries
		// as m_menuebgs.
		for (int i = 0; i < m_menuebgs.Length; i++) 
		{
			m_menuebgs[i].spriteName = m_menuebgs[i].spriteName.Replace("1","2");
			m_menuetitles[i].transform.localPosition = new Vector3(-2,0,-4);
			m_menuetitles[i].transform.localScale = new Vector3(m_titlesize[i].x*Const.btn_noselect_suo,m_titlesize[i].y*Const.btn_noselect_suo,m_titlesize[i].z);
		}
		
		m_menuebgs [index].spriteName = m_menuebgs [index].spriteName.Replace ("2", "1");
		m_menuetitles[index].transform.localPosition = new Vector3(0,0,-4);
		m_menuetitles[index].transform.localScale = new Vector3(m_titlesize[index].x*Const.btn_select_suo,m_titlesize[index].y*Const.btn_select_suo,m_titlesize[index].z);
	}
}
