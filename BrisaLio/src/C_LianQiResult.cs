/*
 * Shows a popup with three totals, created from its prefab under the prompt root on first use.
 * show puts each number in place of "[XXX]" in its localized template before activating the
 * object. resulthide forwards to the player's own view reached through C_JingMaiManager.
 */
using System;
using UnityEngine;


public class C_LianQiResult:MonoBehaviour {
	public static C_LianQiResult instance;
	public UILabel m_zonglabel;
	public UILabel m_diushilabel;
	public UILabel m_huodelabel;
	public static C_LianQiResult getInstance()
	{
		if (null == instance) 
		{
			var obj = UnityEngine.Object.Instantiate (Resources.Load ("Prefabs/UI/LianQiGe/lianqigeresult")) as GameObject;
			obj.transform.parent = G_PanelRoot.instance.promptRoot;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = new Vector3 (0f, 0f, -15);
			instance = obj.GetComponent<C_LianQiResult> ();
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

	public void show(int zong,int diushi,int huode)
	{
		m_zonglabel.text = Z_Tools.ui_chars_get ("leijihuodezhenqi").Replace ("[XXX]", zong.ToString ());
		m_diushilabel.text = Z_Tools.ui_chars_get ("beiduozhenqi").Replace ("[XXX]", diushi.ToString ());
		m_huodelabel.text = Z_Tools.ui_chars_get ("huodezhenqi").Replace ("[XXX]", huode.ToString ());
		gameObject.SetActive (true);
	}

	public void hide()
	{
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Does not hide this popup itself; it leaves closing to the own view's resulthide.
	/// </summary>
	public void resulthide()
	{
		C_JingMaiManager.getInstance ().m_lianqigemanager.m_mylianqige.resulthide ();
	}
}
