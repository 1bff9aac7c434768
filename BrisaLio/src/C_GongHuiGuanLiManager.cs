/*
 * Runs the guild management panel: a members tab and an applications tab, plus a switch for
 * whether the guild accepts join requests. show uses the member's guild position to decide whether
 * the approval tab and the switch are visible. It then sets the alert marker and the switch, and
 * opens the members tab. The switch is only changed after a confirmation dialog, which sends the
 * opposite of the guild's stored setting to the server.
 */
using System;
using UnityEngine;
public class C_GongHuiGuanLiManager : MonoBehaviour
{
	public UISprite[] m_menuebgs;

	public BoxCollider[] m_titlecoliders;

	public GameObject m_shenpiobj;

	public GameObject m_kaiguanobj;

	public C_GongHuiChengYuanManager m_chengyuanmanager;

	public C_GongHuiShenQingManager m_shenqingmanager;

	public UISlider m_slider;

	public UISprite m_sliderthumb;

	public UILabel m_jinzhilabel;

	public UILabel m_yunxulabel;

	public BoxCollider m_offcolider;

	public BoxCollider m_oncolider;

	public GameObject m_tanhao;

	private int m_select;

	public void show()
	{
		base.gameObject.SetActive(true);
		// Clearing the selection makes chengyuanbtn's guard pass, so the members tab is redrawn on
		// every show even if it was open before.
		this.m_select = 0;
		if (Gonghui_Quanxian_Data_Control.getInstance().CheckShenPi(Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition()))
		{
			this.m_shenpiobj.SetActive(true);
		}
		else
		{
			this.m_shenpiobj.SetActive(false);
		}
		if (Gonghui_Quanxian_Data_Control.getInstance().CheckShenQingKaiGuan(Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition()))
		{
			this.m_kaiguanobj.SetActive(true);
		}
		else
		{
			this.m_kaiguanobj.SetActive(false);
		}
		this.refreshtanhao();
		this.refreshkaiguan();
		this.chengyuanbtn();
	}

	public void hide()
	{
		base.gameObject.SetActive(false);
	}

	public void refreshtanhao()
	{
		// The alert marker needs both approval rights and at least one pending request.
		if (Gonghui_Quanxian_Data_Control.getInstance().CheckShenPi(Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition()) && Z_Player_Manager.getInstants().getplayerguild().GetGuild().getRequests().Count > 0)
		{
			this.m_tanhao.SetActive(true);
		}
		else
		{
			this.m_tanhao.SetActive(false);
		}
	}

	public void chengyuanbtn()
	{
		// Values 1 and 2 mark the members and applications tabs; clicking the tab that is already
		// open is ignored.
		if (this.m_select != 1)
		{
			this.m_select = 1;
			this.setbg(0);
			this.m_chengyuanmanager.show();
			this.m_shenqingmanager.hide();
		}
	}

	public void shenpibtn()
	{
		if (this.m_select != 2)
		{
			this.m_select = 2;
			this.setbg(1);
			this.m_chengyuanmanager.hide();
			this.m_shenqingmanager.show();
		}
	}

	public void setbg(int index)
	{
		// Every tab is first reset to its normal sprite and made clickable. The chosen one then
		// gets the highlighted sprite and loses its collider, so it cannot be pressed again. Both
		// arrays are indexed together.
		for (int i = 0; i < this.m_menuebgs.Length; i++)
		{
			this.m_menuebgs[i].spriteName = this.m_menuebgs[i].spriteName.Replace("2", "1");
			this.m_titlecoliders[i].enabled = true;
		}
		this.m_menuebgs[index].spriteName = this.m_menuebgs[index].spriteName.Replace("1", "2");
		this.m_titlecoliders[index].enabled = false;
	}

	public void changekaiguan()
	{
		// A slider value of 0 means requests are blocked: the blocked label shows, and only the
		// "on" collider stays clickable.
		if (this.m_slider.sliderValue == 0f)
		{
			this.m_sliderthumb.spriteName = "icon_off";
			this.m_jinzhilabel.enabled = true;
			this.m_yunxulabel.enabled = false;
			this.m_offcolider.enabled = false;
			this.m_oncolider.enabled = true;
		}
		else
		{
			this.m_sliderthumb.spriteName = "icon_on";
			this.m_jinzhilabel.enabled = false;
			this.m_yunxulabel.enabled = true;
			this.m_offcolider.enabled = true;
			this.m_oncolider.enabled = false;
		}
	}

	public void refreshkaiguan()
	{
		// A stored allow flag of 1 puts the slider at the "on" end; any other value puts it at
		// "off".
		if (Z_Player_Manager.getInstants().getplayerguild().GetGuild().getAloowApply() == 1)
		{
			this.m_slider.sliderValue = 1f;
		}
		else
		{
			this.m_slider.sliderValue = 0f;
		}
	}

	public void onBtn()
	{
		// Asks for confirmation only when the switch is not already on; the slider is not moved
		// here.
		if (this.m_slider.sliderValue != 1f)
		{
			string text = Z_Tools.ui_chars_get("quedingyunxushenqingjiarugonghui");
			C_AffirmManager.ShowAffirm(text, new Action(this.okchange), new Action(this.cancelchange), string.Empty, string.Empty, true);
		}
	}

	public void offBtn()
	{
		if (this.m_slider.sliderValue != 0f)
		{
			string text = Z_Tools.ui_chars_get("quedingjinzhishenqinggonghui");
			C_AffirmManager.ShowAffirm(text, new Action(this.okchange), new Action(this.cancelchange), string.Empty, string.Empty, true);
		}
	}

	public void okchange()
	{
		// Reads the guild's stored flag rather than the slider, so the request always asks for the
		// opposite of the current server state.
		if (Z_Player_Manager.getInstants().getplayerguild().GetGuild().getAloowApply() == 1)
		{
			GuildMessageSender.Instance().editApplySwitch(false);
		}
		else
		{
			GuildMessageSender.Instance().editApplySwitch(true);
		}
		C_WaiteControl.ShowDialog();
	}

	/// <summary>
	/// Declining needs no rollback, because the slider was never changed before the dialog.
	/// </summary>
	public void cancelchange()
	{
	}
}
