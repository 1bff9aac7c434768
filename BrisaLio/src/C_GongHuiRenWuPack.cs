/*
 * Draws one donation option from the Guild_item table, with its cost text, the contribution it
 * earns, the donations left today and the claim button's state. The button sprite swaps digit "1"
 * (active) and "3" (disabled), with a grey label and a collider toggle. show must run before
 * juanxian or icoclick, since both read the index and success text that show stores. juanxian
 * hands the success text to the contribution view, then sends the donation and waits for the
 * server.
 */
using System;
using UnityEngine;
/// <summary>
/// One donation option: index 0 coins, 1 gems, 2 and 3 specific items, each configured from the
/// Guild_item table.
/// </summary>
public class C_GongHuiRenWuPack : MonoBehaviour
{
	public UISprite m_ico;

	public UILabel m_juanxian;

	public UILabel m_huode;

	public UILabel m_cishu_label;

	public UISprite m_juanxian_bg;

	public UISprite m_juanxian_label;

	public BoxCollider m_juanxian_colider;

	/// <summary>
	/// -1 until show runs; show overwrites it before using it as an index into today's donation
	/// counts.
	/// </summary>
	private int m_index = -1;

	/// <summary>
	/// Success template with [XXX] replaced by the currency or item name and [XX] by the points
	/// earned.
	/// </summary>
	private string m_showlabel = string.Empty;

	public void show(int index)
	{
		this.m_index = index;
		// Guild_item is read in groups of four per option: offset 1 contribution gained, 2 daily
		// count limit, 3 cost; option n uses entries 4n+1..4n+3.
		int[] guildItem = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getGuild_item());
		// The template is fetched again on every show because the earlier copy has its
		// placeholders already replaced.
		this.m_showlabel = Z_Tools.ui_chars_get("juanxianchenggong");
		// Stays 0 for any index outside 0..3, so remaining ends at zero or below and the button is
		// disabled.
		int dailyLimit = 0;
		if (this.m_index == 0)
		{
			// Coin option: cost is entry 3, earned points entry 1, daily limit entry 2.
			if (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < guildItem[3])
			{
				this.m_juanxian_bg.spriteName = this.m_juanxian_bg.spriteName.Replace("1", "3");
				this.m_juanxian_label.color = Color.gray;
				this.m_juanxian_colider.enabled = false;
			}
			else
			{
				this.m_juanxian_bg.spriteName = this.m_juanxian_bg.spriteName.Replace("3", "1");
				this.m_juanxian_label.color = Color.white;
				this.m_juanxian_colider.enabled = true;
			}
			dailyLimit = guildItem[2];
			this.m_juanxian.text = guildItem[3] + Z_Tools.ui_chars_get("tongqian");
			this.m_huode.text = Z_Tools.ui_chars_get("xxxdiangongxianzhi").Replace("[XXX]", guildItem[1].ToString());
			this.m_showlabel = this.m_showlabel.Replace("[XXX]", Z_Tools.ui_chars_get("tongqian"));
			this.m_showlabel = this.m_showlabel.Replace("[XX]", guildItem[1].ToString());
		}
		else
		{
			if (this.m_index == 1)
			{
				// Unlike the other options the gem button stays clickable when short, so juanxian
				// can show the tip and open the gem shop.
				if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < guildItem[7])
				{
					this.m_juanxian_bg.spriteName = this.m_juanxian_bg.spriteName.Replace("1", "3");
					this.m_juanxian_label.color = Color.gray;
					this.m_juanxian_colider.enabled = true;
				}
				else
				{
					this.m_juanxian_bg.spriteName = this.m_juanxian_bg.spriteName.Replace("3", "1");
					this.m_juanxian_label.color = Color.white;
					this.m_juanxian_colider.enabled = true;
				}
				// Gem option reads entries 5, 6 and 7 (option n = 1, so 4n+1..4n+3).
				dailyLimit = guildItem[6];
				this.m_juanxian.text = guildItem[7] + Z_Tools.ui_chars_get("xuanshi");
				this.m_huode.text = Z_Tools.ui_chars_get("xxxdiangongxianzhi").Replace("[XXX]", guildItem[5].ToString());
				this.m_showlabel = this.m_showlabel.Replace("[XXX]", Z_Tools.ui_chars_get("xuanshi"));
				this.m_showlabel = this.m_showlabel.Replace("[XX]", guildItem[5].ToString());
			}
			else
			{
				if (this.m_index == 2)
				{
					// The goods resource string is split into an atlas name at part 0 and a sprite
					// name at part 1.
					int itemId = 210030;
					string spriteName = string.Empty;
					UIAtlas atlas = null;
					string goodsResourceByID = Z_Tools.GetGoodsResourceByID(itemId);
					string[] resourceParts = Z_Tools.SplitStringToArray(goodsResourceByID);
					atlas = Z_Tools.GetUIAtlasByName(resourceParts[0]);
					spriteName = resourceParts[1];
					this.m_ico.atlas = atlas;
					this.m_ico.spriteName = spriteName;
					// Held count of this item is compared with the cost at entry 11; the collider
					// goes off when short, so juanxian cannot be reached.
					if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(itemId, Z_Player_Manager.getInstants()) < guildItem[11])
					{
						this.m_juanxian_bg.spriteName = this.m_juanxian_bg.spriteName.Replace("1", "3");
						this.m_juanxian_label.color = Color.gray;
						this.m_juanxian_colider.enabled = false;
					}
					else
					{
						this.m_juanxian_bg.spriteName = this.m_juanxian_bg.spriteName.Replace("3", "1");
						this.m_juanxian_label.color = Color.white;
						this.m_juanxian_colider.enabled = true;
					}
					dailyLimit = guildItem[10];
					// The template's [XXX] becomes the number of items this donation costs.
					this.m_juanxian.text = Z_Tools.ui_chars_get("banghuidiaoxiangxxxge").Replace("[XXX]", guildItem[11].ToString());
					this.m_huode.text = Z_Tools.ui_chars_get("xxxdiangongxianzhi").Replace("[XXX]", guildItem[9].ToString());
					this.m_showlabel = this.m_showlabel.Replace("[XXX]", Z_Tools.GetGoodsNameByID(itemId, true));
					this.m_showlabel = this.m_showlabel.Replace("[XX]", guildItem[9].ToString());
				}
				else
				{
					if (this.m_index == 3)
					{
						int itemId = 210031;
						string spriteName = string.Empty;
						UIAtlas atlas = null;
						string goodsResourceByID = Z_Tools.GetGoodsResourceByID(itemId);
						string[] resourceParts = Z_Tools.SplitStringToArray(goodsResourceByID);
						atlas = Z_Tools.GetUIAtlasByName(resourceParts[0]);
						spriteName = resourceParts[1];
						this.m_ico.atlas = atlas;
						this.m_ico.spriteName = spriteName;
						// Second item option reads entries 13, 14 and 15, the same pattern as the
						// first item one.
						if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(itemId, Z_Player_Manager.getInstants()) < guildItem[15])
						{
							this.m_juanxian_bg.spriteName = this.m_juanxian_bg.spriteName.Replace("1", "3");
							this.m_juanxian_label.color = Color.gray;
							this.m_juanxian_colider.enabled = false;
						}
						else
						{
							this.m_juanxian_bg.spriteName = this.m_juanxian_bg.spriteName.Replace("3", "1");
							this.m_juanxian_label.color = Color.white;
							this.m_juanxian_colider.enabled = true;
						}
						dailyLimit = guildItem[14];
						this.m_juanxian.text = Z_Tools.ui_chars_get("banghuigongxianwanxxxge").Replace("[XXX]", guildItem[15].ToString());
						this.m_huode.text = Z_Tools.ui_chars_get("xxxdiangongxianzhi").Replace("[XXX]", guildItem[13].ToString());
						this.m_showlabel = this.m_showlabel.Replace("[XXX]", Z_Tools.GetGoodsNameByID(itemId, true));
						this.m_showlabel = this.m_showlabel.Replace("[XX]", guildItem[13].ToString());
					}
				}
			}
		}
		// Remaining donations = limit minus today's count; at zero or below the button is disabled
		// whatever the player holds.
		int remaining = dailyLimit - Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getDonateAmounts()[this.m_index];
		// This runs after the affordability checks, so it overrides an enabled button; e.g. limit
		// 5 with 6 already donated gives -1, shown as 0.
		if (remaining <= 0)
		{
			remaining = 0;
			this.m_juanxian_bg.spriteName = this.m_juanxian_bg.spriteName.Replace("1", "3");
			this.m_juanxian_label.color = Color.gray;
			this.m_juanxian_colider.enabled = false;
		}
		this.m_cishu_label.text = Z_Tools.ui_chars_get("shengyuxxxci").Replace("[XXX]", remaining.ToString());
	}

	private void Update()
	{
		// Redraws the gem option once when another screen flags a gem count change, clearing the
		// flag so it runs only once.
		if (C_RebornQueRen.isUpdateRebornDiamondNum && this.m_index == 1)
		{
			C_RebornQueRen.isUpdateRebornDiamondNum = false;
			this.show(this.m_index);
		}
	}

	public void juanxian()
	{
		// Only the gem option re-checks cost at click time, because its collider stays on when the
		// player is short.
		if (this.m_index == 1)
		{
			int[] guildItem = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getGuild_item());
			if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < guildItem[7])
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0f, false);
				// Opens the gem purchase view under the prompt root and returns without sending
				// anything.
				G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);
				return;
			}
		}
		// The success text is handed to the contribution view before sending so it is ready when
		// the server answers.
		C_GongHuiPanelManager.getInstance().m_gongxianmanager.m_showlabel = this.m_showlabel;
		// The server is told only the option index; the wait dialog stays until the reply arrives.
		GuildMessageSender.Instance().giveContribution(this.m_index);
		C_WaiteControl.ShowDialog();
	}

	public void icoclick()
	{
		// Coin and gem icons do nothing; only the two item options pop up their item info, by id
		// string.
		if (this.m_index == 2)
		{
			int itemId = 210030;
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, itemId.ToString(), (itemObject)null, null);
		}
		else
		{
			if (this.m_index == 3)
			{
				int itemId = 210031;
				Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, itemId.ToString(), (itemObject)null, null);
			}
		}
	}
}
