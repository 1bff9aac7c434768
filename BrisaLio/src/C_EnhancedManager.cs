/*
 * Runs the equipment enhancement panel. The pack list reports drags through packdown and packup,
 * and the drop slots and a collider report placements through dropother and dropremove. These
 * handlers fill three slots: the main equipment at index 1, an item matching its getStep value at
 * index 0, and an optional item accepted by CheckQiangHuaji at index 2. Static fields carry the
 * dragged item, the main item and g_disequiplist between these handlers. EnhancedBtn locks the
 * buttons, Update waits for g_isreciveitem, ReturnEnhanced plays the C_yidong animation, and
 * FinishEnhanced applies g_resulttype, removes spent items and unlocks the buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class C_EnhancedManager : MonoBehaviour
{
	/// <summary>
	/// EnhancedBtn clears this and FinishEnhanced sets it again, so AutoAddBtn and EnhancedBtn do
	/// nothing while a request is pending.
	/// </summary>
	public static bool g_allenable = true;

	public static GameObject g_clickpack;

	public static C_PackData g_clickdata;

	/// <summary>
	/// Entries are matched by m_PID. dropother and FinishEnhanced prune the list, so after an
	/// attempt only entries with the main item's m_PID remain.
	/// </summary>
	public static List<C_PackData> g_disequiplist;

	public static UIAtlas g_clickatlas;

	public static C_PackData g_maindata;

	/// <summary>
	/// Set once a type 1 item has been dropped; dropother and dropremove choose their branch by it.
	/// </summary>
	public static bool g_ismain;

	public static int g_qianghuajinumber;

	/// <summary>
	/// Update polls this flag; when it is set, g_result goes to ReturnEnhanced, and g_resulttype is
	/// read later in FinishEnhanced.
	/// </summary>
	public static bool g_isreciveitem;

	public static bool g_result;

	public static int g_cailiaonumber = 1;

	/// <summary>
	/// FinishEnhanced reads this value: 0 raises the main item's EnhancedLevel, 1 leaves it, 2
	/// lowers it, 3 resets it to 0, and 4 removes the main item from the package.
	/// </summary>
	public static int g_resulttype = -1;

	/// <summary>
	/// Index 0 holds the item matching the main item's getStep, 1 holds the main item, and 2 holds
	/// the optional item checked by CheckQiangHuaji. Indexes 0 to 2 are used directly, so the array
	/// needs at least three entries.
	/// </summary>
	public C_EnhancedDrop[] m_droppacks;

	public C_ColliderBtn m_collider;

	public C_PacksManager m_packmanager;

	public C_yidong m_yidong;

	public C_TiSheng m_tisheng;

	public UILabel m_goldlabel;

	public UILabel m_bondslabel;

	public UILabel m_diamondlabel;

	public UISprite[] m_menuebgs;

	public UILabel[] m_menuetitles;

	public GameObject m_enhaneleft;

	public GameObject m_fenjieleft;

	private bool m_isstartenhaced;

	private float m_waitetime;

	/// <summary>
	/// dropother sets this so the delayed check in waitsecond knows the drag ended on a slot and
	/// must leave g_disequiplist alone.
	/// </summary>
	private bool m_dropother;

	/// <summary>
	/// Each slot reports drops to dropother and removals to dropremove; the collider reports drops
	/// only. The list is created once here and is only cleared afterwards.
	/// </summary>
	private void Awake()
	{
		C_EnhancedManager.g_clickpack = null;
		C_EnhancedManager.g_clickpack = null;
		C_EnhancedManager.g_disequiplist = new List<C_PackData>();
		int i = 0;
		while (i < this.m_droppacks.Length)
		{
			this.m_droppacks[i].Init(new Action(this.dropother), new Action(this.dropremove));
			i++;
		}
		this.m_collider.Init(new Action(this.dropother));
	}

	public void show()
	{
		Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(0xa, 6, 1, 0);
		C_CommMainbgManager.SetShow(0, false);
		// Brings the panel back on screen. HideBtn parks it at 10000, 10000 instead of
		// deactivating it, and both keep the current z.
		base.transform.localPosition = new Vector3(0f, 0f, base.transform.localPosition.z);
		this.m_tisheng.Init();
		// Every slot and all shared selection state are reset before the pack list is rebuilt, so
		// a reopened panel starts empty.
		int i = 0;
		while (i < this.m_droppacks.Length)
		{
			this.m_droppacks[i].Clear();
			i++;
		}
		C_EnhancedManager.g_disequiplist.Clear();
		C_EnhancedManager.g_ismain = false;
		C_EnhancedManager.g_maindata = null;
		C_EnhancedManager.g_clickdata = null;
		C_EnhancedManager.g_clickpack = null;
		// The pack list calls packdown on press and packup on release.
		this.m_packmanager.SetMousefunction(new Action(this.packdown), new Action(this.packup));
		this.m_packmanager.Init();
		this.RefreshGold();
	}

	/// <summary>
	/// Turns the polled flag into the return animation. The flag is cleared before ReturnEnhanced
	/// is called so it runs only once per reply.
	/// </summary>
	private void Update()
	{
		if (C_EnhancedManager.g_isreciveitem)
		{
			C_WaiteControl.HideDialog();
			C_EnhancedManager.g_isreciveitem = false;
			// ReturnEnhanced returns void, so it is called directly.
			this.ReturnEnhanced(C_EnhancedManager.g_result);
		}
	}

	/// <summary>
	/// Requires g_clickdata to be set before the call. Type 3 items are dragged without a cursor
	/// icon.
	/// </summary>
	public void packdown()
	{
		this.m_packmanager.EnableSpringPanel();
		if (C_EnhancedManager.g_clickdata.m_Type != 3)
		{
			C_UICursor.Set(C_EnhancedManager.g_clickatlas, C_EnhancedManager.g_clickdata.m_IcoName);
		}
		C_PacksManager.g_change = true;
	}

	public void packup()
	{
		C_UICursor.Clear(1);
		// The coroutine is started by name, so this string must match the method name.
		base.StartCoroutine("waitsecond");
	}

	/// <summary>
	/// The 0.2 second delay gives a slot or the collider time to call dropother first. If none did,
	/// the dragged item is taken back out of g_disequiplist and the drag state is cleared. If one
	/// did, only the flag is reset, because dropother has already cleared g_clickdata.
	/// </summary>
	private IEnumerator waitsecond()
	{
		yield return new WaitForSeconds(0.2f);
		if (this.m_dropother)
		{
			this.m_dropother = false;
		}
		else
		{
			for (int i = 0; i < C_EnhancedManager.g_disequiplist.Count; i++)
			{
				if (C_EnhancedManager.g_clickdata.m_PID.Equals(C_EnhancedManager.g_disequiplist[i].m_PID))
				{
					C_EnhancedManager.g_disequiplist.RemoveAt(i);
					break;
				}
			}
			C_PacksManager.g_change = true;
			C_EnhancedManager.g_clickpack = null;
			C_EnhancedManager.g_clickdata = null;
		}
	}

	/// <summary>
	/// Sorts the dragged item by m_Type. Type 1 becomes the main item in slot 1. Type 2 goes to
	/// slot 0 when its basicID equals the main item's getStep, otherwise to slot 2 when
	/// CheckQiangHuaji accepts it. Anything else shows a tip and leaves the list. Example: with the
	/// main item at EnhancedLevel 2, a matching item makes slot 0 need getCailiaoNum(data, 2).
	/// </summary>
	public void dropother()
	{
		this.m_dropother = true;
		if (C_EnhancedManager.g_clickdata.m_Type == 1)
		{
			// Replacing a main item empties every slot and drops all other list entries, since the
			// counts for slots 0 and 2 depend on the old main item.
			if (C_EnhancedManager.g_ismain)
			{
				for (int i = 0; i < this.m_droppacks.Length; i++)
				{
					this.m_droppacks[i].Clear();
				}
				for (int i = 0; i < C_EnhancedManager.g_disequiplist.Count; i++)
				{
					if (!C_EnhancedManager.g_clickdata.m_PID.Equals(C_EnhancedManager.g_disequiplist[i].m_PID))
					{
						C_EnhancedManager.g_disequiplist.RemoveAt(i);
						i--;
					}
				}
			}
			C_EnhancedManager.g_ismain = true;
			C_EnhancedManager.g_maindata = C_EnhancedManager.g_clickdata;
			// Also runs when there was no main item before, leaving only entries with the new main
			// item's m_PID.
			for (int i = 0; i < C_EnhancedManager.g_disequiplist.Count; i++)
			{
				if (!C_EnhancedManager.g_clickdata.m_PID.Equals(C_EnhancedManager.g_disequiplist[i].m_PID))
				{
					C_EnhancedManager.g_disequiplist.RemoveAt(i);
					i--;
				}
			}
			this.m_droppacks[1].SetNeedCount(1);
			this.m_droppacks[1].SetData(C_EnhancedManager.g_clickdata);
		}
		else if (C_EnhancedManager.g_clickdata.m_Type == 2)
		{
			if (C_EnhancedManager.g_ismain)
			{
				Z_Equip mainEquip = (Z_Equip)C_EnhancedManager.g_maindata.m_itemobj.Item;
				Z_Equip_data mainEquipData = (Z_Equip_data)C_EnhancedManager.g_maindata.m_itemobj.Data;
				if (C_EnhancedManager.g_clickdata.m_itemobj.basicID == mainEquipData.getStep())
				{
					this.m_droppacks[0].SetNeedCount(this.getCailiaoNum(mainEquipData, mainEquip.EnhancedLevel));
					this.m_droppacks[0].SetData(C_EnhancedManager.g_clickdata);
				}
				else if (this.CheckQiangHuaji(mainEquip.EnhancedLevel, C_EnhancedManager.g_clickdata.m_itemobj.basicID))
				{
					this.m_droppacks[2].SetNeedCount(1);
					this.m_droppacks[2].SetData(C_EnhancedManager.g_clickdata);
				}
				else
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qiangfangruzhengqueleixingdewupin"), 0f, false);
					for (int i = 0; i < C_EnhancedManager.g_disequiplist.Count; i++)
					{
						if (C_EnhancedManager.g_clickdata.m_PID.Equals(C_EnhancedManager.g_disequiplist[i].m_PID))
						{
							C_EnhancedManager.g_disequiplist.RemoveAt(i);
							break;
						}
					}
				}
			}
			else
			{
				// Without a main item, no type 2 item can be placed, so the whole list is cleared.
				C_EnhancedManager.g_disequiplist.Clear();
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qiangfangruzhengqueleixingdewupin"), 0f, false);
			}
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qiangfangruzhengqueleixingdewupin"), 0f, false);
			for (int i = 0; i < C_EnhancedManager.g_disequiplist.Count; i++)
			{
				if (C_EnhancedManager.g_clickdata.m_PID.Equals(C_EnhancedManager.g_disequiplist[i].m_PID))
				{
					C_EnhancedManager.g_disequiplist.RemoveAt(i);
					break;
				}
			}
		}
		// Every path rechecks slot 2's count, flags the pack list for refresh and ends the drag.
		this.m_droppacks[2].CheckNumber();
		C_PacksManager.g_change = true;
		C_EnhancedManager.g_clickpack = null;
		C_EnhancedManager.g_clickdata = null;
	}

	/// <summary>
	/// With a main item, the removed item leaves the list and slot 0's required count is recomputed
	/// from the main item's current EnhancedLevel; that branch needs g_clickdata set. Without a
	/// main item, both counts drop to 0 and every slot and the list are emptied.
	/// </summary>
	public void dropremove()
	{
		if (C_EnhancedManager.g_ismain)
		{
			for (int i = 0; i < C_EnhancedManager.g_disequiplist.Count; i++)
			{
				if (C_EnhancedManager.g_clickdata.m_PID.Equals(C_EnhancedManager.g_disequiplist[i].m_PID))
				{
					C_EnhancedManager.g_disequiplist.RemoveAt(i);
					break;
				}
			}
			Z_Equip mainEquip = C_EnhancedManager.g_maindata.m_itemobj.Item as Z_Equip;
			Z_Equip_data zed = (Z_Equip_data)C_EnhancedManager.g_maindata.m_itemobj.Data;
			int cailiaoNum = this.getCailiaoNum(zed, mainEquip.EnhancedLevel);
			this.m_droppacks[0].SetNeedCount(cailiaoNum);
			this.m_droppacks[0].CheckNumber();
			this.m_droppacks[2].CheckNumber();
			C_EnhancedManager.g_clickdata = null;
		}
		else
		{
			this.m_droppacks[0].SetNeedCount(0);
			this.m_droppacks[0].CheckNumber();
			this.m_droppacks[2].SetNeedCount(0);
			this.m_droppacks[2].CheckNumber();
			C_EnhancedManager.g_disequiplist.Clear();
			for (int i = 0; i < this.m_droppacks.Length; i++)
			{
				this.m_droppacks[i].Clear();
			}
		}
		this.m_droppacks[2].CheckNumber();
		C_PacksManager.g_change = true;
	}

	/// <summary>
	/// Fills slot 0 from the package when CheckNumber reports it short. It looks up the item whose
	/// basicID is the main item's getStep. If the package holds at least getCailiaoNum of it, a
	/// PackageBox for its propID becomes pack data, which is placed in slot 0 and added to the
	/// list. Example: needing 4 while holding 3 only shows the shortage tip.
	/// </summary>
	public void AutoAddBtn()
	{
		if (!C_EnhancedManager.g_allenable)
		{
			return;
		}
		if (C_EnhancedManager.g_ismain)
		{
			if (!this.m_droppacks[0].CheckNumber())
			{
				Z_Equip mainEquip = C_EnhancedManager.g_maindata.m_itemobj.Item as Z_Equip;
				Z_Equip_data mainEquipData = (Z_Equip_data)C_EnhancedManager.g_maindata.m_itemobj.Data;
				int basicID = mainEquipData.getStep();
				int itemNum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(basicID, Z_Player_Manager.getInstants());
				int cailiaoNum = this.getCailiaoNum(mainEquipData, mainEquip.EnhancedLevel);
				if (cailiaoNum > itemNum)
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("cailiaobuzuqinghuodezugouwupinzhihouzaijinxingqianghua"), 0f, false);
				}
				else
				{
					itemObject itemObjectByBasicID = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(basicID);
					PackageBox pb = new PackageBox();
					pb.propID = itemObjectByBasicID.propID;
					pb.boxState = 1;
					this.m_droppacks[0].SetNeedCount(cailiaoNum);
					C_PackData packData = C_PacksManager.GetPackData(pb, Z_Player_Manager.getInstants());
					this.m_droppacks[0].SetData(packData);
					C_EnhancedManager.g_disequiplist.Add(packData);
				}
			}
			C_PacksManager.g_change = true;
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("qingxianfangruzhuangbei"), 0f, false);
		}
	}

	/// <summary>
	/// Proceeds only when slot 0 holds enough. It shows the wait dialog, clears g_isreciveitem so
	/// Update waits for a new reply, and clears g_allenable to block both buttons until
	/// FinishEnhanced runs. qianghuajiPID stays "0" when slot 2 is empty.
	/// </summary>
	public void EnhancedBtn()
	{
		if (!C_EnhancedManager.g_allenable)
		{
			return;
		}
		if (this.m_droppacks[0].CheckNumber())
		{
			C_WaiteControl.ShowDialog();
			this.m_waitetime = 0f;
			this.m_isstartenhaced = true;
			C_EnhancedManager.g_isreciveitem = false;
			C_EnhancedManager.g_allenable = false;
			string mainPID = C_EnhancedManager.g_maindata.m_PID;
			string materialPID = this.m_droppacks[0].GetData().m_PID;
			string qianghuajiPID = "0";
			if (this.m_droppacks[2].GetData() != null)
			{
				qianghuajiPID = this.m_droppacks[2].GetData().m_PID;
			}
		}
		else
		{
			this.m_droppacks[0].CheckNumber();
			this.m_droppacks[2].CheckNumber();
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("cailiaobuzuqinghuodezugouwupinzhihouzaijinxingqianghua"), 0f, false);
		}
	}

	/// <summary>
	/// Runs as the C_yidong callback, one second after its huifu starts. Every list entry whose
	/// m_PID differs from the main item's is removed and sorted by basicID: a getStep match becomes
	/// stepItem, anything else becomes qianghuajiItem. With several such entries, the last of each
	/// kind wins.
	/// </summary>
	public void FinishEnhanced()
	{
		C_EnhancedManager.g_allenable = true;
		this.m_isstartenhaced = false;
		this.m_waitetime = 0f;
		if (C_EnhancedManager.g_result)
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongxiniqianghuachenggongzhuangbeiyoudedaolezengqiang"), 0f, false);
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("henyihanqianghuashibaiqingjixunuli"), 0f, false);
		}
		itemObject stepItem = null;
		itemObject qianghuajiItem = null;
		Z_Equip mainEquip = C_EnhancedManager.g_maindata.m_itemobj.Item as Z_Equip;
		Z_Equip_data mainEquipData = (Z_Equip_data)C_EnhancedManager.g_maindata.m_itemobj.Data;
		for (int i = 0; i < C_EnhancedManager.g_disequiplist.Count; i++)
		{
			if (!C_EnhancedManager.g_maindata.m_PID.Equals(C_EnhancedManager.g_disequiplist[i].m_PID))
			{
				itemObject itemObjectByPropID = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(C_EnhancedManager.g_disequiplist[i].m_PID);
				if (C_EnhancedManager.g_disequiplist[i].m_itemobj.basicID == mainEquipData.getStep())
				{
					stepItem = C_EnhancedManager.g_disequiplist[i].m_itemobj;
				}
				else
				{
					qianghuajiItem = C_EnhancedManager.g_disequiplist[i].m_itemobj;
				}
				C_EnhancedManager.g_disequiplist.RemoveAt(i);
				i--;
			}
		}
		int cailiaoNum = this.getCailiaoNum(mainEquipData, mainEquip.EnhancedLevel);
		// The level changes on the main item's own Z_Equip object; type 1 leaves it unchanged.
		if (C_EnhancedManager.g_resulttype == 0)
		{
			mainEquip.EnhancedLevel++;
		}
		else if (C_EnhancedManager.g_resulttype != 1)
		{
			if (C_EnhancedManager.g_resulttype == 2)
			{
				mainEquip.EnhancedLevel--;
			}
			else if (C_EnhancedManager.g_resulttype == 3)
			{
				mainEquip.EnhancedLevel = 0;
			}
			else if (C_EnhancedManager.g_resulttype == 4)
			{
				Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(C_EnhancedManager.g_maindata.m_PID, 1, Z_Player_Manager.getInstants());
			}
		}
		// The count is taken before the level change above, so it uses the level used for the
		// attempt.
		Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(stepItem.propID, cailiaoNum, Z_Player_Manager.getInstants());
		if (qianghuajiItem != null)
		{
			Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemoveItemFromPackage(qianghuajiItem.propID, 1, Z_Player_Manager.getInstants());
		}
		// These flags make the pack list rebuild its data and form from the changed package.
		this.RefreshGold();
		C_PacksManager.g_isRefreshData = true;
		C_PacksManager.g_isRefreshForm = true;
	}

	/// <summary>
	/// Slots 0 and 2 are handed to C_yidong, which clears them when its animation returns.
	/// </summary>
	public void ReturnEnhanced(bool reciveresult)
	{
		this.m_isstartenhaced = false;
		this.m_waitetime = 0f;
		this.m_yidong.yidong(new Action(this.FinishEnhanced), this.m_droppacks[0], this.m_droppacks[2]);
	}

	public void HideBtn()
	{
		C_CommMainbgManager.SetHide();
		base.transform.localPosition = new Vector3(10000f, 10000f, base.transform.localPosition.z);
	}

	public void RefreshGold()
	{
		this.m_goldlabel.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold().ToString();
		this.m_bondslabel.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorBonds().ToString();
		this.m_diamondlabel.text = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond().ToString();
	}

	public void EnhanceBtn()
	{
		this.m_enhaneleft.SetActive(true);
		this.m_fenjieleft.SetActive(false);
		this.setbg(0);
	}

	public void FenjieBtn()
	{
		this.m_enhaneleft.SetActive(false);
		this.m_fenjieleft.SetActive(true);
		this.setbg(1);
	}

	/// <summary>
	/// Resets every tab to its unselected look, then marks the tab at index. m_menuetitles must be
	/// at least as long as m_menuebgs. Replace swaps every '1' or '2' in a sprite name, so any
	/// other such digit in the name changes too.
	/// </summary>
	public void setbg(int index)
	{
		for (int i = 0; i < this.m_menuebgs.Length; i++)
		{
			this.m_menuebgs[i].spriteName = this.m_menuebgs[i].spriteName.Replace("1", "2");
			this.m_menuetitles[i].color = Const.btn_white_label_color;
			this.m_menuetitles[i].transform.localPosition = Const.btn_hui_label_position;
			this.m_menuetitles[i].transform.localScale = Const.btn_hui_label_scal;
		}
		this.m_menuebgs[index].spriteName = this.m_menuebgs[index].spriteName.Replace("2", "1");
		this.m_menuetitles[index].color = Const.btn_yellow_label_color;
		this.m_menuetitles[index].transform.localPosition = Const.btn_select_label_position;
		this.m_menuetitles[index].transform.localScale = Const.btn_select_label_scal;
	}

	/// <summary>
	/// The count is ceil(rankFactor × (1 + 0.04 × (Level − 5)) × (1 + 0.5 × level)). Ranks 0 to 4
	/// map to 1, 1.6, 2.3, 3 and 4, and any other rank gives 0. Example: rank 1, Level 10 and level
	/// 2 give 1.6 × 1.2 × 2 = 3.84, rounded up to 4.
	/// </summary>
	public int getCailiaoNum(Z_Equip_data zed, int level)
	{
		float baseCount = 1f;
		float rankFactor = 0f;
		if (zed.getRank() == 0)
		{
			rankFactor = 1f;
		}
		else if (zed.getRank() == 1)
		{
			rankFactor = 1.6f;
		}
		else if (zed.getRank() == 2)
		{
			rankFactor = 2.3f;
		}
		else if (zed.getRank() == 3)
		{
			rankFactor = 3f;
		}
		else if (zed.getRank() == 4)
		{
			rankFactor = 4f;
		}
		float levelFactor = 0.04f;
		float enhanceFactor = 0.5f;
		return (int)Mathf.Ceil(baseCount * (1f + (float)(zed.Level - 5) * levelFactor) * rankFactor * (1f + enhanceFactor * (float)level));
	}

	/// <summary>
	/// Each string listed for the level is parsed into floats, and only its first value, rounded
	/// through Convert.ToInt32, is compared with basid. The first match returns true; an empty list
	/// returns false.
	/// </summary>
	public bool CheckQiangHuaji(int level, int basid)
	{
		ArrayList qiangHuaJi = StrenthEn_Data_Control.getInstants().GetQiangHuaJi(level);
		for (int i = 0; i < qiangHuaJi.Count; i++)
		{
			string entry = qiangHuaJi[i] as string;
			ArrayList values = Z_Tools.createFloatListFromString(entry);
			float id = (float)values[0];
			if (basid == Convert.ToInt32(id))
			{
				return true;
			}
		}
		return false;
	}
}
