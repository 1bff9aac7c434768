/*
 * Detail panel for one friend, opened by C_Friendpaks.userclick. show fills the name, shows the
 * chat and team buttons by status and clears the mood fields when the friend has no mood. It then
 * decides the team button from the current team. Update waits for the static g_reciveaddreply. On
 * failure it shows a localized network error tip; on success it hides the comment input and
 * rebuilds the comments.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class C_UserManager : MonoBehaviour
{
	private Friend m_friend;
	
	public static bool g_result;
	
	public GameObject m_AddComment;
	public GameObject m_pingobj;
	public GameObject m_siliaobtn;
	public GameObject m_temabtn;
	public GameObject m_deletebtn;
	
	public UIInput m_input;
	
	public UILabel m_namelabel;
	public UILabel m_timelabel;
	public UILabel m_signlabel;
	public GameObject m_commbtn;
	
	public GameObject m_parent;
	
	public UIDraggablePanel m_dragpanel;
	public UITable m_table;
	
	private bool m_iswaite = false;
	private float m_waitetime;
	
	public static bool g_reciveaddreply=false;
	
	private List<GameObject> m_comments = new List<GameObject>();
	
	void Awake()
	{
	}
	
	void Update()
	{
		if(g_reciveaddreply)
		{
			C_WaiteControl.HideDialog();
			m_iswaite = false;
			m_waitetime = 0;
			g_reciveaddreply=false;
			if(g_result == false)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"),0,false);
			}
			else
			{
				m_AddComment.SetActive(false);
				showreplay();
			}			
		}
	}
	
	public void show(Friend friend)
	{
		gameObject.SetActive(true);
		m_friend = friend;
		m_commbtn.SetActive(true);
		
		m_AddComment.SetActive(false);
		
		m_namelabel.text = m_friend.getName();
		
		m_deletebtn.SetActive(true);
		
		// Status 1 shows both the chat and team buttons; any other status hides them.
		if(m_friend.getStatus() == 1)
		{
			m_siliaobtn.SetActive(true);
			m_temabtn.SetActive(true);	
		}
		else 
		{
			m_siliaobtn.SetActive(false);
			m_temabtn.SetActive(false);
		}
		
		if(m_friend.ifHaveMood())
		{
		}
		else 
		{
			m_timelabel.text = string.Empty;
			m_signlabel.text = string.Empty;
			m_pingobj.SetActive(false);
		}
		
		// This overrides the team button set above: with no current team, or with the local player
		// as leader, it is shown, e.g. even for a friend whose status is not 1.
		if(ChatManager.getInstance().m_teamCurrent == null || ChatManager.getInstance().m_teamCurrent.TeamLeader.Equals(Z_Player_Manager.getInstants().getU_id()))
		{
			m_temabtn.SetActive(true);
		}
		else
		{
			m_temabtn.SetActive(false);
		}
		
	}
	
	public void hide()
	{
		gameObject.SetActive(false);	
	}
	
	public void ShowAddComment()
	{
		m_AddComment.SetActive(true);
	}
	
	public void CommentBtn()
	{
		// Opens the waiting dialog, which stays until Update sees g_reciveaddreply.
		string replay = m_input.text;
		
		C_WaiteControl.ShowDialog();
		m_waitetime = 0;
		m_iswaite = true;
	}

	public void showreplay()
	{
		// Old comment rows are destroyed before any are rebuilt.
		for(int i = 0; i < m_comments.Count; i++)
		{
			Destroy(m_comments[i]);
		}
		m_comments.Clear();
		
		if(m_friend.ifHaveMood())
		{
		}
	}
		
	public IEnumerator shuaxin()
	{
		yield return new WaitForSeconds(0.1f);
		m_table.repositionNow = true;
		yield return new WaitForSeconds(0.2f);
		m_dragpanel.repositionClipping = true;		
		// Fixed position and clip range, matching C_MyManagerPanel except for x -360.
		m_parent.transform.localPosition = new Vector3(-360, 80, m_parent.transform.localPosition.z);
		UIPanel paneltemp = m_parent.GetComponent("UIPanel") as UIPanel;
		paneltemp.clipRange = new Vector4(295,-135,600,280);
	}
	
	public void commentHideBtn()
	{
		m_AddComment.SetActive(false);
	}
}
