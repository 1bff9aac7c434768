/*
 * 选取好友信息的集合;
*/

using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_ChatUserPanelManager : MonoBehaviour {
	
	public C_ShowSimpUserPaks m_showsimpuserpaks;
	
	/// <summary>
	/// Acts as a toggle; only opening reads the friend list, copying every entry with an as-cast so
	/// entries that are not Friend are added as null, then passes the list and click callback to
	/// m_showsimpuserpaks.
	/// </summary>
	public void showuser(System.Action mouseclick)
	{
		if(gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
			
			ArrayList list_allfriend = Z_Player_Manager.getInstants().getFriendManager().getFriends();
			List<Friend> list_show = new List<Friend>();
			
			for(int i=0; i<list_allfriend.Count; i++)
			{
				Friend friend = list_allfriend[i] as Friend;
				list_show.Add(friend);
			}
			
			m_showsimpuserpaks.show(list_show, mouseclick);
		}
	}
	
	public void hide()
	{
		gameObject.SetActive(false);
	}

    public void showlianmeng()
    {

    }
}
