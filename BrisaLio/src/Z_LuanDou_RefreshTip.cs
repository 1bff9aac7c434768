/*
 * Shows a popup with a text and a diamond cost and runs the OK or cancel callback it was given.
 * ShowLuanDouRefresh finds the popup under the prompt root by the name LuanDouRefresh,
 * instantiates it only on first use, and then calls show, so one instance is reused.
 */
using System;
using UnityEngine;

public class Z_LuanDou_RefreshTip : MonoBehaviour {

	public UILabel des_label;
	public UILabel num_label;

	Action m_okbtn = null;
	Action m_cancelbtn = null;

	// Use this for initialization
	void Start () {
	
	}
	public void show(Action okbtn,Action cancelbtn,string title,int diamond_num)
	{
		m_okbtn = okbtn;
		m_cancelbtn = cancelbtn;

		des_label.text = title;
		num_label.text  = diamond_num + string.Empty;
		this.gameObject.SetActive(true);
	}
	public void hide()
	{
		this.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The callback runs before hiding, and the popup hides even when no callback was given.
	/// </summary>
	void OkBtn()
	{
		if(m_okbtn != null)
		{
			m_okbtn();
		}
		hide();
	}
	
	void CancelBtn()
	{
		if(m_cancelbtn != null)
		{
			m_cancelbtn();
		}
		hide();
	}

	public static void ShowLuanDouRefresh(Action okbtn,Action cancelbtn,string des,int diamond_num)
	{
		Transform parent_t = null;
		
		if(null == parent_t)
		{
			if(BattleZoneManager.getInstants().state != 6)
			{
				parent_t = G_PanelRoot.instance.promptRoot;
			}
			else
			{
				parent_t = G_PanelRoot.instance.promptRoot;
			}
		}
		Transform LuanDouRefresh_t = parent_t.FindChild("LuanDouRefresh");
		if(LuanDouRefresh_t == null)
		{
			GameObject LuanDouRefresh_go = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/LuanDouRefresh")) as GameObject;
			LuanDouRefresh_t = LuanDouRefresh_go.transform;
			// This name must match the FindChild lookup above, or each call would create another
			// popup.
			LuanDouRefresh_t.name = "LuanDouRefresh";
			LuanDouRefresh_t.parent = parent_t;
			LuanDouRefresh_t.localScale = Vector3.one;
			LuanDouRefresh_t.localPosition = new Vector3(0,0,-1500);
		}
		
		Z_LuanDou_RefreshTip refreshtip =  LuanDouRefresh_t.GetComponent<Z_LuanDou_RefreshTip>();
		refreshtip.show(okbtn,cancelbtn,des,diamond_num);
	}



}
