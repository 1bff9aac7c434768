/*
 * Button for one expression icon: show sets the sprite, id and callback, and a click writes the id
 * into both C_SendMessageManager.g_name and g_pid before running the callback; without a callback
 * nothing happens.
 */
using System;
using UnityEngine;

public class C_ExpressPack : MonoBehaviour {
	
	public UISprite m_icosprite;
	private string m_expressid;
	
	private System.Action m_mousedown;
			
	public void show(string iconame, string expressid, System.Action mousedown)
	{
		m_expressid = expressid;
		m_mousedown = mousedown;
		m_icosprite.spriteName = iconame;
	}
	
	private void OnClick()
	{
		if(m_mousedown != null)
		{
			C_SendMessageManager.g_name = m_expressid;
			C_SendMessageManager.g_pid = m_expressid;
			m_mousedown();
		}
	}
}
