/*
 * Builds the guild panel from a prefab on first request and switches between its four views:
 * create, my guild, management and contribution. show opens my guild when the player already
 * belongs to one and the create view otherwise. Each view method activates its own view, hides the
 * other three and points the shared close button at the method it should call. hide restores the
 * common background and unregisters the hall's hide callback.
 */
using System;
using UnityEngine;
/// <summary>
/// Lazily created singleton root for all guild views; OnDestroy clears the static so the next call
/// recreates it.
/// </summary>
public class C_GongHuiPanelManager : MonoBehaviour
{
	/// <summary>
	/// Set only by getInstance; OnDestroy clears it only when the destroyed object is this same
	/// instance, so destroying another copy leaves the live one in place.
	/// </summary>
	private static C_GongHuiPanelManager instance;

	public GameObject m_title;

	public C_ChuangJianGongHuiManager m_chuangjianmanager;

	public C_WoDeGongHuiManager m_wodegonghuimanager;

	public C_GongHuiGuanLiManager m_gonghuiguanlimanager;

	public C_GongHuiGongXianManager m_gongxianmanager;

	public UIButtonMessage m_hidemessage;

	public static C_GongHuiPanelManager getInstance()
	{
		if (null == C_GongHuiPanelManager.instance)
		{
			GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/UI/GongHuiPanel")) as GameObject;
			if (Z_Hall_MonoManager.Instance != null)
			{
				// Without a hall manager the panel keeps no parent, so the scale and position
				// below are then relative to the scene root.
				gameObject.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
			}
			gameObject.name = "GongHuiPanel";
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = new Vector3(0f, 0f, -15f);
			C_GongHuiPanelManager.instance = gameObject.GetComponent<C_GongHuiPanelManager>();
		}
		return C_GongHuiPanelManager.instance;
	}

	private void OnDestroy()
	{
		if (this == C_GongHuiPanelManager.instance)
		{
			C_GongHuiPanelManager.instance = null;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void show()
	{
		// The hide callback is registered with the hall only when both level and hall managers
		// exist, and removed under the same check in hide.
		if (null != G_LevelManager.instance && Z_Hall_MonoManager.Instance != null)
		{
			Z_Hall_MonoManager.Instance.AddHideActionToList(new Action(this.hide));
		}
		// The common background and actor control are switched before the panel activates, so the
		// view method below runs with the panel already visible.
		C_CommMainbgManager.SetShow(0, false);
		Const.setGameActorControl(false);
		base.gameObject.SetActive(true);
		bool isHaveGuild = Z_Player_Manager.getInstants().getplayerguild().GetIsHaveGuild();
		if (isHaveGuild)
		{
			this.wode();
		}
		else
		{
			this.chuangjian();
		}
	}

	public void hide()
	{
		C_CommMainbgManager.SetHide();
		base.gameObject.SetActive(false);
		if (null != G_LevelManager.instance && Z_Hall_MonoManager.Instance != null)
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(new Action(this.hide));
		}
	}

	public void chuangjian()
	{
		this.m_title.SetActive(true);
		this.m_wodegonghuimanager.hide();
		this.m_chuangjianmanager.show();
		this.m_gonghuiguanlimanager.hide();
		this.m_gongxianmanager.hide();
		// UIButtonMessage calls a method on this object by this name, so the string must match a
		// method here; "hide" closes the whole panel.
		this.m_hidemessage.functionName = "hide";
	}

	public void wode()
	{
		this.m_title.SetActive(false);
		this.m_wodegonghuimanager.show();
		this.m_chuangjianmanager.hide();
		this.m_gonghuiguanlimanager.hide();
		this.m_gongxianmanager.hide();
		this.m_hidemessage.functionName = "hide";
	}

	public void gongxianbtn()
	{
		this.m_title.SetActive(true);
		this.m_wodegonghuimanager.hide();
		this.m_chuangjianmanager.hide();
		this.m_gonghuiguanlimanager.hide();
		this.m_gongxianmanager.show();
		// From contribution or management, the close button returns to the guild home instead of
		// closing the panel.
		this.m_hidemessage.functionName = "backwode";
	}

	public void guanlibtn()
	{
		this.m_title.SetActive(true);
		this.m_wodegonghuimanager.hide();
		this.m_chuangjianmanager.hide();
		this.m_gonghuiguanlimanager.show();
		this.m_gongxianmanager.hide();
		this.m_hidemessage.functionName = "backwode";
	}

	public void liaotianbtn()
	{
		this.hide();
		// The panel is closed first, then the flag is set for the chat view to pick up.
		C_ChatManager.g_showgonghui = true;
	}

	public void backwode()
	{
		this.wode();
	}

	public void GotoPaiHang()
	{
		this.hide();
		// The panel is closed before the ranking view opens its guild list.
		G_RankListPanelManager.getInstance().showGongHui();
	}
}
