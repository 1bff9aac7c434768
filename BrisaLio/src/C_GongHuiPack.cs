/*
 * Shows one guild in the join list: level, leader, member count against capacity, name and power.
 * Exactly one of four action markers is shown: applications blocked, apply, cancel, or
 * unavailable. The chosen marker depends on the guild's allow flag and on the player's single
 * pending application. The guild passed to show is kept so the apply and cancel requests target
 * it.
 */
using System;
using UnityEngine;
public class C_GongHuiPack : MonoBehaviour
{
	public UISprite m_ico;

	public G_Number m_dengji;

	public UILabel m_huizhang_name;

	public UILabel m_renshu;

	public UILabel m_gonghui_name;

	public G_Number m_zhanli;

	public GameObject m_shenqingobj;

	public GameObject m_quxiaoobj;

	public GameObject m_jinzhiobj;

	public GameObject m_bukeobj;

	private GuildEasyView m_showguild;

	public void show(GuildEasyView showguild)
	{
		this.m_showguild = showguild;
		this.m_dengji.refreshShow(this.m_showguild.getLevel());
		this.m_huizhang_name.text = this.m_showguild.getPresidentName();
		this.m_renshu.text = this.m_showguild.getCurrentPeopleNum() + "/" + this.m_showguild.getMaxNumber();
		this.m_gonghui_name.text = this.m_showguild.getGuildName();
		this.m_zhanli.refreshShow(this.m_showguild.getBattlePower());
		// An allow flag of 0 overrides everything else and shows only the blocked marker.
		if (this.m_showguild.getAloowApply() == 0)
		{
			this.m_shenqingobj.SetActive(false);
			this.m_quxiaoobj.SetActive(false);
			this.m_jinzhiobj.SetActive(true);
			this.m_bukeobj.SetActive(false);
		}
		else
		{
			bool isApply = Z_Player_Manager.getInstants().getplayerguild().GetIsApply();
			if (isApply)
			{
				// A pending application to this guild offers cancelling; one pending elsewhere
				// leaves this guild unavailable.
				if (Z_Player_Manager.getInstants().getplayerguild().GetApplyid().Equals(this.m_showguild.getGuildId()))
				{
					this.m_shenqingobj.SetActive(false);
					this.m_quxiaoobj.SetActive(true);
					this.m_jinzhiobj.SetActive(false);
					this.m_bukeobj.SetActive(false);
				}
				else
				{
					this.m_shenqingobj.SetActive(false);
					this.m_quxiaoobj.SetActive(false);
					this.m_jinzhiobj.SetActive(false);
					this.m_bukeobj.SetActive(true);
				}
			}
			else
			{
				this.m_shenqingobj.SetActive(true);
				this.m_quxiaoobj.SetActive(false);
				this.m_jinzhiobj.SetActive(false);
				this.m_bukeobj.SetActive(false);
			}
		}
	}

	public void shenqing()
	{
		GuildMessageSender.Instance().applyEntryGuild(this.m_showguild.getGuildId());
		C_WaiteControl.ShowDialog();
	}

	public void quxiao()
	{
		// Cancelling goes through a confirmation dialog; declining it does nothing.
		C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("shifouquxiaoruhuishenqing"), new Action(this.okquxiao), new Action(this.cancelquxiao), string.Empty, string.Empty, true);
	}

	public void okquxiao()
	{
		GuildMessageSender.Instance().cancelApply(this.m_showguild.getGuildId());
		C_WaiteControl.ShowDialog();
	}

	public void cancelquxiao()
	{
	}
}
