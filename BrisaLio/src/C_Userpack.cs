/*
 * A friend row with name, level, signature and icon buttons. show sets the name, clears the
 * signature when there is no mood, and colours the background green for status 1 and red
 * otherwise. shownull blanks every label, hides the icons, turns the background white and drops
 * the callback. A click stores the friend in C_Friendpaks.g_clickfriend and clears
 * C_FriendManager.g_adduser before running the callback.
 */
using UnityEngine;
using System;

public class C_Userpack : MonoBehaviour {
	
	private Friend m_friend;
	
	private Action m_clickaction;
	
	public UISprite		m_bg;
	public UILabel		m_usernamelabel;
	public UILabel		m_levellabel;
	public UILabel		m_meililabel;
	public UILabel		m_haoganlabel;
	public UILabel		m_signlabel;
	
	public GameObject	m_jinbtn;
	public GameObject	m_mibtn;
	public GameObject	m_zengbtn;
	public GameObject	m_haoganbtn;
	public GameObject	m_meibtn;
		
	public void show(Friend showfriend,Action clickaction)
	{
		m_friend = showfriend;
		m_clickaction = clickaction;
		
		m_usernamelabel.text = m_friend.getName();
		if(m_friend.ifHaveMood())
		{
		}
		else 
		{
			m_signlabel.text = string.Empty;
		}
		
		if(m_friend.getStatus() == 1)
		{
			m_bg.color = Color.green;
		}
		else 
		{
			m_bg.color = Color.red;
		}
			
	}
	
	public void shownull()
	{
		m_friend = null;
		m_clickaction = null;
		
		m_usernamelabel.text = string.Empty;
		m_levellabel.text = string.Empty;
		m_meililabel.text = string.Empty;
		m_haoganlabel.text = string.Empty;
		m_signlabel.text = string.Empty;
		
		m_jinbtn.SetActive(false);
		m_mibtn.SetActive(false);
		m_zengbtn.SetActive(false);
		m_haoganbtn.SetActive(false);
		m_meibtn.SetActive(false);
		
		m_bg.color = Color.white;
	}
	
	void OnClick()
	{
		
		// Runs on every click, blank rows included, before the callback check.
		C_UITooltip.ShowText(null);
		
		if(null != m_clickaction)
		{
			C_Friendpaks.g_clickfriend = m_friend;
			C_FriendManager.g_adduser = string.Empty;
			m_clickaction();
		}
	}
	
	public void haoganduBtn()
	{
		// Tooltip text is looked up by key; the other icon buttons do the same with their own
		// keys.
		string text = Z_Tools.ui_chars_get("tongshizaixiandehaoyoujiangzengjiahaoganduyuhaoyouzuduijingxingyouxiyekezengjinhaogandutongguanfeibenjingyanhuiganjuzuduihaoyoujiandehaoganduewaizengjia");
		
		C_UITooltip.ShowText(text);		
	}
	
	public void miBtn()
	{
		string text = Z_Tools.ui_chars_get("xianshizhongdehaoyoutongguanjingyanewaihuode200zengjiahaoyoushangxian2ge");
		C_UITooltip.ShowText(text);		
	}
	
	public void jinBtn()
	{
		string text = Z_Tools.ui_chars_get("fujindehaoyoutongguanjingyanewaihuode100zengjiahaoyoushangxian1ge");
		C_UITooltip.ShowText(text);		
	}
	
	public void zengBtn()
	{
	}
}
