/*
 * Shows incoming friend-apply messages and handles accepting or refusing them. show opens the
 * panel, blocks actor control and gives the rows agree and disagree as callbacks. Those send
 * addFriend with an accept flag for the static g_clickmessage and open a waiting dialog. Once
 * g_recived is set, Update closes the dialog, then hides the panel or rebuilds it from the
 * remaining unhandled messages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_MessageListManager : MonoBehaviour
{
	private	List<FriendApplyMessage>	m_applaymes;
	public 	C_ShowMessPaks				m_showpaks;
	
	/// <summary>
	/// Set only by agree/disagree, so hide closes the waiting dialog only when this panel opened
	/// it.
	/// </summary>
	private bool m_iswaite = false;
	private float m_waitetime;
	
	public static bool g_result;
	
	public static FriendApplyMessage g_clickmessage;
	
	public GameObject pos_go;
	
	public static bool isShowM = false;
	
	public static bool g_recived=false;
	
	void Update () {
		// Polls every 10th frame, so a reply can be handled up to 9 frames after it arrives.
		if(Time.frameCount % 10 != 0)
			return;
		if(g_recived)
		{
			C_WaiteControl.HideDialog();
			m_iswaite = false;
			m_waitetime = 0;
			g_recived = false;
			
			// Nothing left to handle, so the panel closes.
			if(Z_Player_Manager.getInstants().getFriendManager().getNoHandleMessage().Count == 0)
			{
				hide();
			}
			else 
			{
				// Rebuilds only while the panel is visible, copying the ArrayList into a typed
				// list; an entry of another type becomes null through the as cast.
				if(pos_go.activeSelf)
				{
				ArrayList list = Z_Player_Manager.getInstants().getFriendManager().getNoHandleMessage();
				List<FriendApplyMessage> newfriends = new List<FriendApplyMessage>();
				for(int i = 0; i < list.Count; i++)
				{
					FriendApplyMessage m_message = list[i] as FriendApplyMessage;
					newfriends.Add(m_message);
				}
				Refresh(newfriends);
				}
			}

		}
	}
	
	public void show(List<FriendApplyMessage> applaymes)
	{
		isShowM = true;
		m_applaymes = applaymes;
		
		pos_go.SetActive(true);
		
		Const.setGameActorControl(false);
		
		m_showpaks.show(applaymes,agree,disagree);
	}
	
	public void Refresh(List<FriendApplyMessage> applaymes)
	{		
		m_showpaks.show(applaymes,agree,disagree);
	}
	
	public void checkstatus()
	{
		// Hides first, then marks each message whose isHandle is 3 or 4 with 5; with no prior show
		// it stops after hiding.
		hide();
		
		if(null == m_applaymes)
		{
			return;
		}
		
		ArrayList list = new ArrayList();
		
		for(int i = 0; i < m_applaymes.Count; i++)
		{
			if(m_applaymes[i].isHandle == 3 || 
			   m_applaymes[i].isHandle == 4)
			{
				list.Add(m_applaymes[i]);
			}
		}
		
		Z_Player_Manager.getInstants().getFriendManager().setFriendMessagesHandle(list, 5);
		
	}
	
	public void hide()
	{
		if(m_iswaite == true)
		{
			C_WaiteControl.HideDialog();
			m_iswaite = false;
			m_waitetime = 0;
		}
		Const.setGameActorControl(true);
		pos_go.SetActive(false);
		Const.setGameActorControl(true);
		
		isShowM = false;
	}
	
	public void agree()
	{
		// Needs g_clickmessage to be set before a row calls this; the waiting dialog stays until
		// Update sees g_recived.
		Z_Player_Manager.getInstants().getFriendManager().addFriend(g_clickmessage.getU_id(),true,0,g_clickmessage.getName());
		m_waitetime = 0;
		C_WaiteControl.ShowDialog();
		m_iswaite = true;
	}
	
	public void disagree()
	{
		Z_Player_Manager.getInstants().getFriendManager().addFriend(g_clickmessage.getU_id(),false,0,g_clickmessage.getName());
		m_waitetime = 0;
		C_WaiteControl.ShowDialog();
		m_iswaite = true;
	}
}
