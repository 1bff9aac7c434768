/*
 * Settings panel with four checkboxes that choose which chat channels are shown, saved as a
 * semicolon string through G_PlayerPrefsHandler. show reads the saved string and ticks each box
 * whose digit appears in it, with an empty string ticking all four. Each toggle button flips its
 * box and calls set(), which saves at once.
 */
using System;
using UnityEngine;

public class C_ComShowSet : MonoBehaviour {
	
	public C_MessagelistManager m_messagelistmanager;
	public UICheckbox m_xitongcheckbox;
	public UICheckbox m_duiwucheckbox;
	public UICheckbox m_siliaocheckbox;
	public UICheckbox m_gonghuicheckbox;
	
	public void show()
	{
		gameObject.SetActive(true);
		
		string str = G_PlayerPrefsHandler.getInstance().getliaotian();
		
		if(str.Equals(string.Empty))
		{
			m_xitongcheckbox.isChecked = true;
			m_duiwucheckbox.isChecked = true;
			m_siliaocheckbox.isChecked = true;
			m_gonghuicheckbox.isChecked = true;
			return;
		}
		
		// Contains finds the digit anywhere in the string; the fixed "2;3" prefix holds none of 1,
		// 5, 4 or 8, so it never ticks a box.
		if(str.Contains("1"))
		{
			m_xitongcheckbox.isChecked = true;
		}
		else
		{
			m_xitongcheckbox.isChecked = false;
		}
		
		if(str.Contains("5"))
		{
			m_duiwucheckbox.isChecked = true;
		}
		else
		{
			m_duiwucheckbox.isChecked = false;
		}
		
		if(str.Contains("4"))
		{
			m_siliaocheckbox.isChecked = true;
		}
		else
		{
			m_siliaocheckbox.isChecked = false;
		}
		if(str.Contains("8"))
		{
			m_gonghuicheckbox.isChecked = true;
		}
		else
		{
			m_gonghuicheckbox.isChecked = false;
		}
	}
	
	public void hide()
	{
		gameObject.SetActive(false);
	}
	
	public void set()
	{
		// "2;3" is always saved, followed by one entry per ticked box: with only the first and
		// last boxes ticked the result is "2;3;1;8".
		string str = "2;3";

		if(m_xitongcheckbox.isChecked)
		{
			str += ";1";
		}
		if(m_duiwucheckbox.isChecked)
		{
			str += ";5";
		}
		if(m_siliaocheckbox.isChecked)
		{
			str += ";4";
		}
		if(m_gonghuicheckbox.isChecked)
		{
			str += ";8";
		}
		
		G_PlayerPrefsHandler.getInstance().updateliaotian(str);
        // When tab 1 is selected the message list is refreshed immediately through CommButton.
        if (C_ChatManager.g_selectqieye == 1)
        {
            m_messagelistmanager.CommButton();
        }
	}
	
	public void xitongbtn()
	{
		if(m_xitongcheckbox.isChecked)
		{
			m_xitongcheckbox.isChecked = false;
		}
		else
		{
			m_xitongcheckbox.isChecked = true;
		}
		set();
	}
	
	public void duiwubtn()
	{
		if(m_duiwucheckbox.isChecked)
		{
			m_duiwucheckbox.isChecked = false;
		}
		else
		{
			m_duiwucheckbox.isChecked = true;
		}
		set();
	}
	
	public void siliaobtn()
	{
		if(m_siliaocheckbox.isChecked)
		{
			m_siliaocheckbox.isChecked = false;
		}
		else
		{
			m_siliaocheckbox.isChecked = true;
		}
		set();
	}
	/*
	 * function: gonghuibtn():公会信息
	 * */
	public void gonghuibtn()
	{
		if(m_gonghuicheckbox.isChecked)
		{
			m_gonghuicheckbox.isChecked = false;
		}
		else
		{
			m_gonghuicheckbox.isChecked = true;
		}
		set();
	}
}
