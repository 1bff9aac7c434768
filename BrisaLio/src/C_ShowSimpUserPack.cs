/*
 * One simple friend row: show sets the name and click callback, and shownull clears both so a
 * blank row ignores clicks. On a click it stores its friend in the static
 * C_ShowSimpUserPaks.g_clickdata and then invokes the callback.
 */
using UnityEngine;
using System;

public class C_ShowSimpUserPack : MonoBehaviour
{		
	public UILabel	m_namelabel;
	public UISprite m_bgsprite;
	private Friend m_showfriend;
	
	private Action m_mousedown;

	public void show(Friend showfriend,Action mousedown)
	{
		m_mousedown = mousedown;
		
		m_showfriend = showfriend;
		
		m_namelabel.text = m_showfriend.getName();
		
	}
		
	public void shownull()
	{
		m_mousedown = null;
		m_showfriend = null;
	}
	
	void OnClick()
	{
		if(null != m_mousedown)
		{
		    // Stored before the callback so the handler can read which friend was clicked.
		    C_ShowSimpUserPaks.g_clickdata = m_showfriend;
			m_mousedown();		
		}
	}
}
