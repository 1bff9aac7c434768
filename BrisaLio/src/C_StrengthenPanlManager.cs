/*
 * Singleton host for the enhancement panel, created on the first getInstance call from a Resources
 * prefab, with two tabs backed by C_StrengthenManager and C_QiangHuaJiChengManager. show and the
 * tab buttons activate one manager, hide the other and call setbg to highlight the matching tab.
 * hide gives actor control back and clears the registered hide action.
 */
using UnityEngine;
using System;

public class C_StrengthenPanlManager : MonoBehaviour
{
	private static C_StrengthenPanlManager instance;
	
	public UISprite[] m_menuebgs = null;
	public UISprite[] m_menuetitles = null;
	public Vector3[] m_titlesize = null;
	public BoxCollider[] m_titlecoliders;

	public C_StrengthenManager m_strengthenmanager = null;
	public C_QiangHuaJiChengManager m_jichengmanager = null;

	/// <summary>
	/// Instantiates the prefab and parents it under ComMainBg_tran the first time. OnDestroy clears
	/// the static field, so a destroyed panel is rebuilt on the next call.
	/// </summary>
	public static C_StrengthenPanlManager getInstance()
	{
		if (null == instance) 
		{
			GameObject go = GameObject.Instantiate(Resources.Load ("Prefabs/UI/StrengthPanel")) as GameObject;
			go.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = new Vector3(0,0,-15);
			go.name = "StrengthPanel";
			instance = go.GetComponent<C_StrengthenPanlManager>();	
		}
		return instance;
	}

	void OnDestroy()
	{
		if (this == instance)
		{
			instance = null;
		}
	}

	public void show(itemObject equipitem)
	{
		Const.setGameActorControl (false);
		C_CommMainbgManager.SetShow (0,true);
		gameObject.SetActive (true);
		m_strengthenmanager.show (equipitem);
		m_jichengmanager.hide ();
		setbg (0);

	
	}

	public void hide()
	{
		gameObject.SetActive (false);
		Const.setGameActorControl (true);
		C_CommMainbgManager.SetHide ();

		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "qianghuaclosed");


		if(null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(this.hide);	
		}
		Z_Hall_MonoManager.Instance.isOpenPackage=true;
	}

	/// <summary>
	/// Opens the enhancement tab with no item selected.
	/// </summary>
	public void QiangHuaBtn()
	{
		m_strengthenmanager.show (null);
		m_jichengmanager.hide ();
		setbg (0);

		
	}
	
	public void JiChengBtn()
	{
		m_strengthenmanager.hide ();
		m_jichengmanager.show ();
		setbg (1);
	
	}

	/// <summary>
	/// First marks every tab unselected: sprite '1' becomes '2', the title is lowered and scaled by
	/// btn_noselect_suo, and the tab is clickable. Then the index tab is marked selected, with its
	/// collider disabled so it cannot be clicked again. The arrays must be the same length and
	/// index must be in range.
	/// </summary>
	public void setbg(int index)
	{
		for (int i = 0; i < m_menuebgs.Length; i++) 
		{
			m_menuebgs[i].spriteName = m_menuebgs[i].spriteName.Replace("1","2");

			m_menuetitles[i].transform.localPosition = new Vector3(0f,-2,-4);
			m_menuetitles[i].transform.localScale = new Vector3(m_titlesize[i].x * Const.btn_noselect_suo,m_titlesize[i].y * Const.btn_noselect_suo,m_titlesize[i].z);
			m_titlecoliders[i].enabled = true;
		}

		m_menuebgs [index].spriteName = m_menuebgs [index].spriteName.Replace ("2", "1");
		m_menuetitles[index].transform.localPosition = new Vector3(0f,0f,-4f);
		m_menuetitles[index].transform.localScale = new Vector3(m_titlesize[index].x * Const.btn_select_suo,m_titlesize[index].y * Const.btn_select_suo,m_titlesize[index].z);
		m_titlecoliders[index].enabled = false;
	}
}
