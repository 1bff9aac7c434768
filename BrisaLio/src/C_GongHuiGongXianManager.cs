/*
 * Drives the guild contribution panel: the player's guild level and experience, plus a
 * horizontally scrolled strip of five reward chests and one claim button. show fills the header,
 * rebuilds which chests are reachable through refreshbaoxiang, then springs the strip back to the
 * first chest. Update waits for each spring movement to finish and maps the scrollbar position to
 * a chest. CheckCanLing then restyles the claim button and the tip text for that chest. The
 * selected chest index in m_select and the reachable flags in m_canlings are shared by all of
 * these, so m_canlings must be rebuilt before a chest is checked.
 */
using System;
using UnityEngine;
public class C_GongHuiGongXianManager : MonoBehaviour
{
	public UISprite m_touxiang;

	public C_VipOne m_vip;

	public UISprite m_exp;

	public UILabel m_exp_value;

	public G_Number m_dengjinum;

	public C_GongHuiRenWuPack[] m_showpacks;

	public GameObject m_baoxiangpanel;

	public UISprite m_lingqu_bg;

	public UISprite m_lingqu_label;

	public BoxCollider m_lingqu_colider;

	public UIScrollBar m_scrollbar;

	public UILabel m_baoxiangtishi;

	public GameObject m_leftjiantou;

	public GameObject m_rightjiantou;

	private SpringPanel m_springpanel;

	private int m_select;

	private bool m_isstart;

	public string m_showlabel = string.Empty;

	/// <summary>
	/// One flag per chest, in strip order; index i is true once the member's contribution has
	/// reached chest i+1's threshold. Only refreshbaoxiang writes these flags.
	/// </summary>
	private bool[] m_canlings = new bool[5];

	/// <summary>
	/// m_isstart latches once the spring is seen running, so the chest check runs only on the frame
	/// it stops, not on every idle frame.
	/// </summary>
	private void Update()
	{
		if (null == this.m_springpanel)
		{
			this.m_springpanel = this.m_baoxiangpanel.GetComponent<SpringPanel>();
		}
		if (null != this.m_springpanel && this.m_springpanel.enabled)
		{
			this.m_isstart = true;
		}
		if (this.m_isstart && null != this.m_springpanel && !this.m_springpanel.enabled)
		{
			this.m_isstart = false;
			// The scrollbar range is cut into five equal bands, one per chest; for example, a
			// value of 0.45 falls under 0.6 but not under 0.4, so chest 3 is selected.
			if (0.2f > this.m_scrollbar.scrollValue)
			{
				this.CheckCanLing(1);
			}
			else
			{
				if (0.4f > this.m_scrollbar.scrollValue)
				{
					this.CheckCanLing(2);
				}
				else
				{
					if (0.6f > this.m_scrollbar.scrollValue)
					{
						this.CheckCanLing(3);
					}
					else
					{
						if (0.8f > this.m_scrollbar.scrollValue)
						{
							this.CheckCanLing(4);
						}
						else
						{
							this.CheckCanLing(5);
						}
					}
				}
			}
		}
	}

	public void refreshling()
	{
		this.CheckCanLing(this.m_select + 1);
	}

	public void CheckCanLing(int index)
	{
		// index is 1-based (1 to 5), while m_select and the reward arrays are 0-based.
		this.m_select = index - 1;
		// Active state: the chest is reachable and its entry in the member's reward record is
		// still false. Only this state enables the collider, so lingqu can be clicked.
		if (this.m_canlings[this.m_select] && !Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getrewardRecord()[this.m_select])
		{
			this.m_lingqu_bg.spriteName = this.m_lingqu_bg.spriteName.Replace("3", "1");
			this.m_lingqu_label.spriteName = "wz_lingqu";
			this.m_lingqu_label.transform.localScale = new Vector3(52.2f, 24f, 1f);
			this.m_lingqu_label.color = Color.white;
			this.m_lingqu_colider.enabled = true;
		}
		else
		{
			// Reachable but already claimed: the label switches to the "already claimed" sprite
			// and is widened to fit it.
			if (this.m_canlings[this.m_select] && Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getrewardRecord()[this.m_select])
			{
				this.m_lingqu_bg.spriteName = this.m_lingqu_bg.spriteName.Replace("1", "3");
				this.m_lingqu_label.spriteName = "wz_yilingqu";
				this.m_lingqu_label.transform.localScale = new Vector3(71.4f, 24f, 1f);
				this.m_lingqu_label.color = Color.gray;
				this.m_lingqu_colider.enabled = false;
			}
			else
			{
				// Not reachable yet: the button keeps the claim label but is greyed out and cannot
				// be clicked.
				this.m_lingqu_bg.spriteName = this.m_lingqu_bg.spriteName.Replace("1", "3");
				this.m_lingqu_label.spriteName = "wz_lingqu";
				this.m_lingqu_label.transform.localScale = new Vector3(52.2f, 24f, 1f);
				this.m_lingqu_label.color = Color.gray;
				this.m_lingqu_colider.enabled = false;
			}
		}
		Gonghui_Data gongHuiDataByLevel = Gonghui_Data_Control.getInstance().GetGongHuiDataByLevel(Z_Player_Manager.getInstants().getplayerguild().GetGuild().getLevel());
		// The donate award list is read as triples, so chest k uses element 3k-2 as its
		// contribution threshold and element 3k-1 as its chest type. Element 3k-3 is not read
		// here.
		int[] donateAward = Z_Tools.SplitStringToIntArray(gongHuiDataByLevel.getDonate_award());
		int curContribution = Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getCurContribution();
		string text = Z_Tools.ui_chars_get("haixuxxxdiangerengongxianzhikaiqixx");
		// The left arrow is hidden on the first chest and the right arrow on the last. Each branch
		// fills the tip with the contribution still missing, clamped at zero; for example, a
		// threshold of 500 with a contribution of 320 gives 180.
		if (index == 1)
		{
			this.m_leftjiantou.SetActive(false);
			this.m_rightjiantou.SetActive(true);
			int missing = donateAward[1] - curContribution;
			if (missing < 0)
			{
				missing = 0;
			}
			int chestType = donateAward[2];
			text = text.Replace("[XXX]", missing.ToString());
			text = text.Replace("[XX]", Z_Tools.ui_chars_get("baoxiang_" + chestType));
		}
		else
		{
			if (index == 2)
			{
				this.m_leftjiantou.SetActive(true);
				this.m_rightjiantou.SetActive(true);
				int missing = donateAward[4] - curContribution;
				if (missing < 0)
				{
					missing = 0;
				}
				int chestType = donateAward[5];
				text = text.Replace("[XXX]", missing.ToString());
				text = text.Replace("[XX]", Z_Tools.ui_chars_get("baoxiang_" + chestType));
			}
			else
			{
				if (index == 3)
				{
					this.m_leftjiantou.SetActive(true);
					this.m_rightjiantou.SetActive(true);
					int missing = donateAward[7] - curContribution;
					if (missing < 0)
					{
						missing = 0;
					}
					int chestType = donateAward[8];
					text = text.Replace("[XXX]", missing.ToString());
					text = text.Replace("[XX]", Z_Tools.ui_chars_get("baoxiang_" + chestType));
				}
				else
				{
					if (index == 4)
					{
						this.m_leftjiantou.SetActive(true);
						this.m_rightjiantou.SetActive(true);
						int missing = donateAward[10] - curContribution;
						if (missing < 0)
						{
							missing = 0;
						}
						int chestType = donateAward[11];
						text = text.Replace("[XXX]", missing.ToString());
						text = text.Replace("[XX]", Z_Tools.ui_chars_get("baoxiang_" + chestType));
					}
					else
					{
						this.m_leftjiantou.SetActive(true);
						this.m_rightjiantou.SetActive(false);
						int missing = donateAward[13] - curContribution;
						if (missing < 0)
						{
							missing = 0;
						}
						int chestType = donateAward[14];
						text = text.Replace("[XXX]", missing.ToString());
						text = text.Replace("[XX]", Z_Tools.ui_chars_get("baoxiang_" + chestType));
					}
				}
			}
		}
		this.m_baoxiangtishi.text = text;
	}

	public void show()
	{
		base.gameObject.SetActive(true);
		// The profession number is appended to a fixed prefix to pick the portrait sprite.
		this.m_touxiang.spriteName = "icon_0" + Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
		this.m_vip.show(Z_Player_Manager.getInstants().GetVIPManager().GetVipNum());
		// Two-digit VIP numbers are wider, so the badge is shifted 5 units further left.
		if (Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() > 9)
		{
			this.m_vip.transform.localPosition = new Vector3(-23f, -22.5f, -2f);
		}
		else
		{
			this.m_vip.transform.localPosition = new Vector3(-18f, -22.5f, -2f);
		}
		// Resets the selection to the first chest. refreshbaoxiang must run before CheckCanLing,
		// because CheckCanLing reads the reachable flags it rebuilds.
		this.m_select = 0;
		this.refreshbaoxiang();
		// Starting the spring also arms Update, which re-checks the chest under the scrollbar once
		// this motion ends.
		SpringPanel.Begin(this.m_baoxiangpanel, new Vector3(-2.38f, -34.9f, 0f), 8f);
		this.CheckCanLing(this.m_select + 1);
	}

	public void movenext()
	{
		// Chest k sits 360 units left of chest k-1, so the panel is sprung to the offset of the
		// next chest. m_select itself is only updated later, by Update, once the spring stops. The
		// last chest has no next position.
		if (this.m_select != 4)
		{
			SpringPanel.Begin(this.m_baoxiangpanel, new Vector3(-2.38f - (float)((this.m_select + 1) * 360), -34.9f, 0f), 8f);
		}
	}

	public void refreshbaoxiang()
	{
		this.m_dengjinum.refreshShow(Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getMemberLevel());
		// The bar fills by current over maximum level experience; for example, 30 of 120 gives
		// 0.25.
		this.m_exp.fillAmount = (float)Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getCurrentExp() * 1f / ((float)Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getLevelMaxExp() * 1f);
		this.m_exp_value.text = Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getCurrentExp() + "/" + Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getLevelMaxExp();
		for (int i = 0; i < this.m_canlings.Length; i++)
		{
			this.m_canlings[i] = false;
		}
		Gonghui_Data gongHuiDataByLevel = Gonghui_Data_Control.getInstance().GetGongHuiDataByLevel(Z_Player_Manager.getInstants().getplayerguild().GetGuild().getLevel());
		int[] donateAward = Z_Tools.SplitStringToIntArray(gongHuiDataByLevel.getDonate_award());
		int curContribution = Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getCurContribution();
		string text = Z_Tools.ui_chars_get("haixuxxxdiangerengongxianzhikaiqixx");
		// The first threshold not yet reached decides the outcome: every earlier chest is flagged
		// reachable and the tip names that threshold. With thresholds 100, 300, 600, 1000 and 1500
		// and a contribution of 650, chests 1 to 3 are flagged and 350 is reported missing.
		if (curContribution < donateAward[1])
		{
			int missing = donateAward[1] - curContribution;
			int chestType = donateAward[2];
			text = text.Replace("[XXX]", missing.ToString());
			text = text.Replace("[XX]", Z_Tools.ui_chars_get("baoxiang_" + chestType));
		}
		else
		{
			if (curContribution < donateAward[4])
			{
				this.m_canlings[0] = true;
				int missing = donateAward[4] - curContribution;
				int chestType = donateAward[5];
				text = text.Replace("[XXX]", missing.ToString());
				text = text.Replace("[XX]", Z_Tools.ui_chars_get("baoxiang_" + chestType));
			}
			else
			{
				if (curContribution < donateAward[7])
				{
					this.m_canlings[0] = true;
					this.m_canlings[1] = true;
					int missing = donateAward[7] - curContribution;
					int chestType = donateAward[8];
					text = text.Replace("[XXX]", missing.ToString());
					text = text.Replace("[XX]", Z_Tools.ui_chars_get("baoxiang_" + chestType));
				}
				else
				{
					if (curContribution < donateAward[10])
					{
						this.m_canlings[0] = true;
						this.m_canlings[1] = true;
						this.m_canlings[2] = true;
						int missing = donateAward[10] - curContribution;
						int chestType = donateAward[11];
						text = text.Replace("[XXX]", missing.ToString());
						text = text.Replace("[XX]", Z_Tools.ui_chars_get("baoxiang_" + chestType));
					}
					else
					{
						if (curContribution < donateAward[13])
						{
							this.m_canlings[0] = true;
							this.m_canlings[1] = true;
							this.m_canlings[2] = true;
							this.m_canlings[3] = true;
							int missing = donateAward[13] - curContribution;
							int chestType = donateAward[14];
							text = text.Replace("[XXX]", missing.ToString());
							text = text.Replace("[XX]", Z_Tools.ui_chars_get("baoxiang_" + chestType));
						}
						else
						{
							this.m_canlings[0] = true;
							this.m_canlings[1] = true;
							this.m_canlings[2] = true;
							this.m_canlings[3] = true;
							this.m_canlings[4] = true;
						}
					}
				}
			}
		}
		this.m_baoxiangtishi.text = text;
		// Each chest view is told its own 0-based position so it can draw itself.
		for (int j = 0; j < this.m_showpacks.Length; j++)
		{
			this.m_showpacks[j].show(j);
		}
	}

	public void hide()
	{
		base.gameObject.SetActive(false);
	}

	public void lingqu()
	{
		// Uses the same test that enables the claim button, so a stale click does nothing. The
		// wait dialog stays up while the reward request is pending.
		if (this.m_canlings[this.m_select] && !Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getrewardRecord()[this.m_select])
		{
			GuildMessageSender.Instance().gvieReward(this.m_select);
			C_WaiteControl.ShowDialog();
		}
	}
}
