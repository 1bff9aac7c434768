/*
 * A notice list button. show binds one ServerNotice and a selection callback, shows the notice
 * tag, and picks the marker and background by priority. Clicking a notice other than the current
 * one stores it in the shared Z_GongGao_UIManager.g_selectnotice and fires the callback. setselect
 * then turns the highlight on or off by comparing notice ids.
 */
using System;
using UnityEngine;

public class C_GongGaoBtn : MonoBehaviour
{
	public UILabel m_showlabel;
	public GameObject m_xinobj;
	public GameObject m_select;
	public UISprite m_bg;
	private ServerNotice m_servernotice;
	private Action m_setselect;
	
	public void show(ServerNotice shownotice,Action setselect){
		gameObject.SetActive(true);
		m_servernotice = shownotice;
		m_setselect = setselect;
		m_showlabel.text = m_servernotice.getTag();
		if(m_servernotice.getPriority()==1){
			m_xinobj.SetActive(true);
			// Priority 1 replaces every "2" in the sprite name with "1"; any other priority swaps
			// the other way.
			m_bg.spriteName =m_bg.spriteName.Replace("2","1");
		}else{
			m_xinobj.SetActive(false);
			m_bg.spriteName =m_bg.spriteName.Replace("1","2");
		}
	}
	
	
	public void hide(){
		gameObject.SetActive(false);
		m_servernotice = null;
		m_setselect = null;
	}
	
	private void OnClick(){
		if( Z_GongGao_UIManager.g_selectnotice==null|| Z_GongGao_UIManager.g_selectnotice.getNotice_id()!=m_servernotice.getNotice_id())
		{
			Z_GongGao_UIManager.g_selectnotice = m_servernotice;
			if(m_setselect!=null){
				m_setselect();
			}
		}
	}
	
	public void setselect(){
		if(m_servernotice!=null && Z_GongGao_UIManager.g_selectnotice != null){
			if(m_servernotice.getNotice_id()==Z_GongGao_UIManager.g_selectnotice.getNotice_id()){
				m_select.SetActive(true);
			}else{
				m_select.SetActive(false);
			}
		}
	}
}
