/*
 * Keeps the player's mailbox as a lazily created singleton list of PlayerMail, serialized into an
 * SFSArray as a count followed by one slot per mail. Changes set C_MailListManager.g_refresh, and
 * new or reloaded mail also sets Const.g_refresh_mailBtn, so views know to redraw. Mails are found
 * by a linear search on mail ID where the first match wins. Claiming attachments credits the
 * player, reports the rewards and then empties the mail.
 */
using System;
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;

public class PlayerMailManager
{
	public static PlayerMailManager instance;

	private ArrayList playerMailList = new ArrayList();

	public int m_maxcount = 10;

	public int HasNotReadCount;

	public static PlayerMailManager getInstance()
	{
		if (PlayerMailManager.instance == null)
		{
			PlayerMailManager.instance = new PlayerMailManager();
		}
		return PlayerMailManager.instance;
	}

	public void init(string u_id)
	{
	}

	/// <summary>
	/// Count first, then one slot per mail, the layout getData reads back.
	/// </summary>
	public void saveData(ISFSArray sfsa)
	{
		sfsa.AddInt(this.playerMailList.Count);
		for (int i = 0; i < this.playerMailList.Count; i++)
		{
			(this.playerMailList[i] as PlayerMail).saveData(sfsa);
		}
	}

	/// <summary>
	/// Replaces the whole list: a count of 2 at index 5 reads mails from slots 6 and 7 and returns
	/// 8.
	/// </summary>
	public int getData(ISFSArray sfsa, int index)
	{
		this.playerMailList.Clear();
		int num = sfsa.GetInt(index++);
		for (int i = 0; i < num; i++)
		{
			PlayerMail playerMail = new PlayerMail();
			index = playerMail.getData(sfsa, index);
			this.playerMailList.Add(playerMail);
		}
		Const.g_refresh_mailBtn = true;
		return index;
	}

	public bool addPlayerMail(PlayerMail playerMail)
	{
		return true;
	}

	public bool removePlayerMail(string mailID)
	{
		PlayerMail playerMail = null;
		foreach (PlayerMail playerMail2 in this.getPlayerMailList())
		{
			if (playerMail2.getMailID().Equals(mailID))
			{
				playerMail = playerMail2;
				break;
			}
		}
		if (playerMail == null)
		{
			return false;
		}
		this.getPlayerMailList().Remove(playerMail);
		C_MailListManager.g_refresh = true;
		return true;
	}

	/// <summary>
	/// Stores the number of mails with read flag 0 in HasNotReadCount instead of returning it.
	/// </summary>
	public void GetHasNotReadCount()
	{
		int num = 0;
		foreach (PlayerMail playerMail in this.playerMailList)
		{
			if (playerMail.getReadFlag() == 0)
			{
				num++;
			}
		}
		this.HasNotReadCount = num;
	}

	/// <summary>
	/// Counts mails that are unread or still hold items or money, so a read mail with unclaimed
	/// attachments still counts.
	/// </summary>
	public int GetHasNotReadAndNoLing()
	{
		int num = 0;
		foreach (PlayerMail playerMail in this.playerMailList)
		{
			if (playerMail.getReadFlag() == 0 || playerMail.getItemList().Count > 0 || playerMail.getMoney() > 0)
			{
				num++;
			}
		}
		return num;
	}

	public ArrayList getPlayerMailList()
	{
		return this.playerMailList;
	}

	public void setPlayerMailList(ArrayList playerMailList)
	{
		this.playerMailList = playerMailList;
	}

	/// <summary>
	/// Removes each attached item's propID and count from the player's package; returns true
	/// whatever happens.
	/// </summary>
	public bool addItemsToMail(PlayerMail pm, Z_Player_Manager player)
	{
		foreach (itemObject itemObject in pm.getItemList())
		{
			player.getPlayer_PackageInfo().RemoveItemFromPackage(itemObject.propID, itemObject.num, player);
		}
		return true;
	}

	/// <summary>
	/// A known ID is updated in place through copyForm and returns false with no sound or button
	/// flag. Only a new mail is appended and returns true; null returns false.
	/// </summary>
	public bool addMail(PlayerMail pm)
	{
		if (pm != null)
		{
			for (int i = 0; i < this.getPlayerMailList().Count; i++)
			{
				PlayerMail playerMail = this.getPlayerMailList()[i] as PlayerMail;
				if (playerMail.getMailID().Equals(pm.getMailID()))
				{
					playerMail.copyForm(pm);
					C_MailListManager.g_refresh = true;
					return false;
				}
			}
			G_MusicManager.playEffectMusic("sys03", true, false, 0, 0);
			this.getPlayerMailList().Add(pm);
			C_MailListManager.g_refresh = true;
			Const.g_refresh_mailBtn = true;
			return true;
		}
		return false;
	}

	/// <summary>
	/// ilist holds the rewards to grant; if no mail matches, the method returns false before
	/// crediting anything.
	/// </summary>
	public bool receiveItemFromMail(string mailID, Z_Player_Manager player, System.Collections.Generic.List<itemObject> ilist)
	{
		PlayerMail playerMail = null;
		foreach (PlayerMail playerMail2 in this.getPlayerMailList())
		{
			if (playerMail2.getMailID().Equals(mailID))
			{
				playerMail = playerMail2;
				break;
			}
		}
		if (playerMail == null)
		{
			return false;
		}
		int gold = 0;
		int diamond = 0;
		int exp = 0;
		foreach (itemObject itemObject in ilist)
		{
			// Entries without a basic ID are currencies by type: 10 diamonds, 8 gold, 7
			// experience. Each is credited, but the message keeps only the last entry of each
			// type.
			if (itemObject.basicID <= 0)
			{
				if (itemObject.type == 10)
				{
					player.getPlayeInfo().AddActorDiamond(itemObject.num);
					diamond = itemObject.num;
				}
				else if (itemObject.type == 8)
				{
					player.getPlayeInfo().AddActorGold(itemObject.num);
					gold = itemObject.num;
				}
				else if (itemObject.type == 7)
				{
					player.getPlayeInfo().AddExp(itemObject.num);
					exp = itemObject.num;
				}
			}
			else
			{
				player.getPlayer_PackageInfo().getGoods(itemObject, player, true);
			}
		}
		// Mail money is added to gold only for the message and tip; it is credited separately
		// further down.
		gold += playerMail.getMoney();
		if (playerMail.getTotalCharge() > 0)
		{
			Z_Player_Manager.getInstants().GetVIPManager().UpdateVip(playerMail.getTotalCharge(), Z_Player_Manager.getInstants().getPlayeInfo().getTotalChargeRMB(), Z_Player_Manager.getInstants().getPlayeInfo().getVipExp());
			Z_Player_Manager.getInstants().getPlayeInfo().addVipExp(playerMail.getTotalCharge());
		}
		string text = string.Empty;
		// Each later nonzero currency replaces the text, so with both gold and diamonds only the
		// diamond part remains before item names are appended.
		if (0 < gold)
		{
			text = Z_Tools.ui_chars_get("jinbi") + "x" + gold;
		}
		if (0 < diamond)
		{
			text = Z_Tools.ui_chars_get("xuanshi") + "x" + diamond;
		}
		if (0 < exp)
		{
			text = Z_Tools.ui_chars_get("jingyan") + "x" + exp;
		}
		ISFSObject iSFSObject = new SFSObject();
		ArrayList goods = new ArrayList();
		// Item names come from the mail's own list, and each one is keyed in iSFSObject by its
		// basic ID as a string.
		for (int i = 0; i < playerMail.getItemList().Count; i++)
		{
			itemObject item = playerMail.getItemList()[i] as itemObject;
			if (item.basicID > 0)
			{
				text = string.Concat(new object[]
				{
					text,
					Z_Tools.GetGoodsNameByID(item.basicID, true),
					"x",
					item.num
				});
				iSFSObject.PutInt(string.Empty + item.basicID, item.num);
				goods.Add(item);
			}
		}
		text = Z_Tools.ui_chars_get("youjianhuodexxx") + "  " + text;
		MessageManager.getInstants().AddSystemMessage(text, 1);
		Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), goods, iSFSObject, gold, 0, diamond, exp, 0, 0, true);
		// Credits the mail money, then zeroes it, marks the mail read and empties its items.
		player.getPlayeInfo().AddActorGold(playerMail.getMoney());
		playerMail.setMoney(0);
		playerMail.setReadFlag(1);
		playerMail.setItemList(new ArrayList());
		C_MailListManager.g_refresh = true;
		return true;
	}

	/// <summary>
	/// Empties the matching mail's money and items without touching the read flag or any refresh
	/// flag; unknown IDs are ignored.
	/// </summary>
	public void SetMailRevived(string mailID)
	{
		PlayerMail playerMail = null;
		foreach (PlayerMail playerMail2 in this.getPlayerMailList())
		{
			if (playerMail2.getMailID().Equals(mailID))
			{
				playerMail = playerMail2;
				break;
			}
		}
		if (playerMail != null)
		{
			playerMail.setMoney(0);
			playerMail.setItemList(new ArrayList());
		}
	}

	/// <summary>
	/// Returns false when no mail has this ID.
	/// </summary>
	public bool setMailHasRead(string mailID)
	{
		PlayerMail playerMail = null;
		foreach (PlayerMail playerMail2 in this.getPlayerMailList())
		{
			if (playerMail2.getMailID().Equals(mailID))
			{
				playerMail = playerMail2;
				break;
			}
		}
		if (playerMail == null)
		{
			return false;
		}
		playerMail.setReadFlag(1);
		return true;
	}
}
