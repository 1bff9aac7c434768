/*
 * Picks the next VIP level to promote to the player and drives a panel that previews what it
 * grants. A static selector chooses the target Vip and leaves next_vip_num, isTempVIP2 and ch_data
 * in static fields; Init classifies that Vip into ui_type 0, 1 or 2, and the Update* methods
 * branch on that type and read those statics. show calls ResetAll, which runs Init and then builds
 * and configures a preview role model; setting the static isUpdate makes the next Update run
 * ResetAll again. Battle-score gains come from briefly swapping the player's VIP number or an
 * equipment slot, recalculating, and restoring. Clothes changes are queued in flags and applied in
 * Update.
 */
using System;
using System.Collections;
using UnityEngine;

public class Z_VIPTuiGuangUI_Manager : MonoBehaviour
{
	/// <summary>
	/// Returns null when no level qualifies, and sets the statics as side effects. In the scan
	/// branch ch_data is only written when a level reaches the PID lookup, so a level chosen by the
	/// "3" or "4" test leaves ch_data as an earlier iteration or call set it.
	/// </summary>
	public static Vip getVipTuiGuangData()
	{
		Vip result = null;
		int vipNum = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
		// Cleared on every call so a true value from an earlier call does not carry over.
		Z_VIPTuiGuangUI_Manager.isTempVIP2 = false;
		// Example: temp_vip_2_isuse 0 with VIP number 0 or 1 selects level 2 directly and skips
		// the scan.
		if (Z_Player_Manager.getInstants().getPlayeInfo().temp_vip_2_isuse == 0 && vipNum <= 1)
		{
			Z_VIPTuiGuangUI_Manager.isTempVIP2 = true;
		}
		if (Z_VIPTuiGuangUI_Manager.isTempVIP2)
		{
			Z_VIPTuiGuangUI_Manager.next_vip_num = 2;
			result = VipControl.getInstance().getVipByVipNum(Z_VIPTuiGuangUI_Manager.next_vip_num);
			Z_VIPTuiGuangUI_Manager.ch_data = ((result == null) ? null : ChenghaoDataControl.getInstance().getChengHaoByPID("18;" + result.getViplv()));
		}
		else
		{
			int maxVipLv = VipControl.getInstance().getMaxVipLv();
			// Scans the levels above the current one up to the maximum, inclusive, and the first
			// that qualifies wins. With VIP 3 and maximum 10 it checks 4 through 10; if none
			// qualifies, result stays null and next_vip_num keeps its previous value.
			for (int i = vipNum + 1; i <= maxVipLv; i++)
			{
				Vip vipByVipNum = VipControl.getInstance().getVipByVipNum(i);
				// Assumes getVipchenghao() splits into at least one element, since chenghaoFields[0] is
				// read without a length check.
				string[] chenghaoFields = Z_Tools.SplitStringToArray(vipByVipNum.getVipchenghao());
				// The "3" and "4" tests come before the title lookup, in the same order
				// GetUITypeByVip uses, so the chosen level and the panel type agree.
				if (chenghaoFields[0].Equals("3"))
				{
					Z_VIPTuiGuangUI_Manager.next_vip_num = i;
					result = VipControl.getInstance().getVipByVipNum(Z_VIPTuiGuangUI_Manager.next_vip_num);
					break;
				}
				if (chenghaoFields[0].Equals("4"))
				{
					Z_VIPTuiGuangUI_Manager.next_vip_num = i;
					result = VipControl.getInstance().getVipByVipNum(Z_VIPTuiGuangUI_Manager.next_vip_num);
					break;
				}
				// Any other level qualifies only if a ChenghaoData exists for this PID.
				string pID = "18;" + vipByVipNum.getViplv();
				Z_VIPTuiGuangUI_Manager.ch_data = ChenghaoDataControl.getInstance().getChengHaoByPID(pID);
				if (Z_VIPTuiGuangUI_Manager.ch_data != null)
				{
					Z_VIPTuiGuangUI_Manager.next_vip_num = i;
					result = VipControl.getInstance().getVipByVipNum(Z_VIPTuiGuangUI_Manager.next_vip_num);
					break;
				}
			}
		}
		return result;
	}

	private void Start()
	{
	}

	/// <summary>
	/// Hides the common background and disables actor control for as long as the panel is open;
	/// hide undoes both.
	/// </summary>
	public void show()
	{
		C_CommMainbgManager.SetShow(0, false);
		base.gameObject.SetActive(true);
		Const.setGameActorControl(false);
		this.ResetAll();
	}

	/// <summary>
	/// Init may already have hidden the panel, so the null check here keeps the model from being
	/// built for an empty panel.
	/// </summary>
	public void ResetAll()
	{
		this.Init();
		if (this.next_vip_data == null)
		{
			this.hide();
			return;
		}
		this.CreatPlayer();
		this.UpdatePlayer();
	}

	/// <summary>
	/// ui_type must be set before the Update* calls because each branches on it. UpdateInfo must
	/// run before UpdateZhanDouLi: for type 1 it stores set_clothes_id, which UpdateZhanDouLi
	/// reads.
	/// </summary>
	public void Init()
	{
		this.next_vip_data = Z_VIPTuiGuangUI_Manager.getVipTuiGuangData();
		if (this.next_vip_data == null)
		{
			this.hide();
			return;
		}
		this.ui_type = this.GetUITypeByVip(this.next_vip_data);
		this.UpdateTempVipEnd();
		this.UpdateTitle();
		this.UpdateInfo();
		this.UpdateZhanDouLi();
		// Uses the static next_vip_num that getVipTuiGuangData just set.
		int neednum = Z_Player_Manager.getInstants().GetVIPManager().GetNeedRMBNum(Z_VIPTuiGuangUI_Manager.next_vip_num);
		this.UpdateNeedRMB(neednum);
		this.UpdateButton();
	}

	/// <summary>
	/// isShowTempVipEnd is one-shot and is cleared once the notice is shown. The gain is VIP 2's
	/// score minus the current score: calculate, set vip_num to 2, recalculate, restore, and
	/// recalculate so the cached battle value matches the real state again. Example: 1000 then 1150
	/// passes 150 to SetDownScore; a zero or negative gain shows nothing.
	/// </summary>
	public void UpdateTempVipEnd()
	{
		this.temp_vip_end_go.SetActive(false);
		if (this.isShowTempVipEnd)
		{
			this.temp_vip_end_go.SetActive(true);
			this.isShowTempVipEnd = false;
			Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
			int total_score = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score;
			int vipNum = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
			int trialVipNum = 2;
			Z_Player_Manager.getInstants().GetVIPManager().vip_num = trialVipNum;
			Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
			int total_score2 = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score;
			Z_Player_Manager.getInstants().GetVIPManager().vip_num = vipNum;
			Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
			int scoreGain = total_score2 - total_score;
			if (scoreGain > 0)
			{
				Z_Hall_MonoManager.SetDownScore(scoreGain);
			}
		}
	}

	/// <summary>
	/// The two button groups are mutually exclusive and follow isTempVIP2 from the last selection.
	/// </summary>
	public void UpdateButton()
	{
		if (Z_VIPTuiGuangUI_Manager.isTempVIP2)
		{
			this.mianfei_tran.gameObject.SetActive(true);
			this.btn_vip_num_tran.gameObject.SetActive(false);
		}
		else
		{
			this.mianfei_tran.gameObject.SetActive(false);
			this.btn_vip_num_tran.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Computes the displayed score gain for the current ui_type, clamps it at zero, and shifts the
	/// plus sprite by the digit count.
	/// </summary>
	public void UpdateZhanDouLi()
	{
		int scoreGain = 0;
		if (Z_Player_Manager.getInstants().press_controller != null)
		{
			Z_Player_Manager.getInstants().press_controller.isSkillScene = false;
		}
		// Same swap-and-restore approach as UpdateTempVipEnd, but with the target level's viplv.
		if (this.ui_type == 0)
		{
			Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
			int total_score = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score;
			int vipNum = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
			int viplv = this.next_vip_data.getViplv();
			Z_Player_Manager.getInstants().GetVIPManager().vip_num = viplv;
			Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
			int total_score2 = Z_Player_Manager.getInstants().getPlayer_fight_battleValue().total_score;
			Z_Player_Manager.getInstants().GetVIPManager().vip_num = vipNum;
			Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
			scoreGain = total_score2 - total_score;
		}
		else if (this.ui_type == 1)
		{
			// Type 1 builds an item for set_clothes_id at its rank and puts its propID into that
			// equipment slot. It scores that state into the separate temp battle-value manager,
			// then restores the slot and rescores the fight manager. The gain is the temp total
			// minus the fight total.
			Z_Equip_data equipDataByID = Z_Equip_data_Control.getInstants().getEquipDataByID(this.set_clothes_id);
			itemObject obj = Z_Tools.createItemObject(this.set_clothes_id, 1, equipDataByID.getRank());
			Z_Equip z_Equip = (Z_Equip)obj.Item;
			z_Equip.InitBasicInfo();
			Player_BattleValue_Manager player_fight_battleValue = Z_Player_Manager.getInstants().getPlayer_fight_battleValue();
			player_fight_battleValue.CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
			string savedEquipId = Z_Player_Manager.getInstants().getPlayeInfo().equip[equipDataByID.getPart()];
			Z_Player_Manager.getInstants().getPlayeInfo().equip[equipDataByID.getPart()] = obj.propID;
			Player_BattleValue_Manager player_temp_battleValue = Z_Player_Manager.getInstants().getPlayer_temp_battleValue();
			player_temp_battleValue.CalculateBattleValue(Z_Player_Manager.getInstants(), 0, obj);
			Z_Player_Manager.getInstants().getPlayeInfo().equip[equipDataByID.getPart()] = savedEquipId;
			Z_Player_Manager.getInstants().getPlayer_fight_battleValue().CalculateBattleValue(Z_Player_Manager.getInstants(), 0, null);
			scoreGain = player_temp_battleValue.total_score - player_fight_battleValue.total_score;
		}
		else if (this.ui_type == 2)
		{
			// Type 2 takes the gain for ch_data's ID from the ChengHao manager.
			scoreGain = Z_Player_Manager.getInstants().GetChengHaoManager().GetUpScore(Z_VIPTuiGuangUI_Manager.ch_data.getID(), Z_Player_Manager.getInstants());
		}
		if (scoreGain <= 0)
		{
			scoreGain = 0;
		}
		string scoreText = scoreGain.ToString();
		// The plus sprite moves 18 units right per digit from -64; "150" gives -64 + 54 = -10.
		float x = (float)(-64 + scoreText.Length * 18);
		this.zhandouli_add_sp.transform.localPosition = new Vector3(x, this.zhandouli_add_sp.transform.localPosition.y, this.zhandouli_add_sp.transform.localPosition.z);
		this.zhandouli.Init(scoreText);
	}

	/// <summary>
	/// isResetClothes starts true so the next Update restores the model's default clothes. Only the
	/// type 1 path cancels that, through SetClothesID.
	/// </summary>
	public void UpdateInfo()
	{
		ArrayList arrayList = new ArrayList();
		// Perk labels are laid out in `columnCount` columns: two per row by default, one per row for titles.
		int columnCount = 2;
		this.isResetClothes = true;
		if (this.ui_type == 0)
		{
			// Reads (kind, value) pairs from index 1 onward, so element 0 is not a pair. [x, 1,
			// 50, 5, 20] yields kind 1 with 50 and kind 5 with 20.
			int[] array = Z_Tools.SplitStringToIntArray(this.next_vip_data.getMingxing());
			for (int i = 1; i < array.Length; i += 2)
			{
				int perkKind = array[i];
				int perkValue = array[i + 1];
				string baseStr = this.GetBaseStr(perkKind, perkValue);
				arrayList.Add(baseStr);
			}
		}
		else if (this.ui_type == 1)
		{
			// Only the first ID from getXiangou is previewed. Its four-stat entries are listed
			// before its other stats, and within each Hashtable the enumeration order is not
			// defined.
			int[] xiangouIds = Z_Tools.SplitStringToIntArray(this.next_vip_data.getXiangou());
			int id = xiangouIds[0];
			Z_Equip_data equipDataByID = Z_Equip_data_Control.getInstants().getEquipDataByID(id);
			Hashtable siweiPerporty = this.GetSiweiPerporty(equipDataByID);
			foreach (int key in siweiPerporty.Keys)
			{
				string valueText = siweiPerporty[key].ToString();
				string color = "[ffffff]";
				string statName = Const.equipchars_text[key].ToString();
				// The stat name sits inside the color markup, which "[-]" closes before the value.
				string item = color + statName + Const.ui_chars[":"].ToString() + "[-]" + valueText;
				arrayList.Add(item);
			}
			siweiPerporty = this.GetVisablePerporty(equipDataByID);
			foreach (int key in siweiPerporty.Keys)
			{
				string valueText = siweiPerporty[key].ToString();
				string color = "[ffffff]";
				string statName = Const.equipchars_text[key].ToString();
				string item = color + statName + Const.ui_chars[":"].ToString() + "[-]" + valueText;
				arrayList.Add(item);
			}
			this.SetClothesID(id);
		}
		else if (this.ui_type == 2)
		{
			// Type 2 shows two full-width lines built from ch_data's getSouji and getZhuangbei
			// strings.
			columnCount = 1;
			string soujiText = Z_Tools.ui_chars_get("shoujishuxing") + ":" + this.GetInfoStr(Z_VIPTuiGuangUI_Manager.ch_data.getSouji());
			string zhuangbeiText = Z_Tools.ui_chars_get("zhuangbeishuxing") + ":" + this.GetInfoStr(Z_VIPTuiGuangUI_Manager.ch_data.getZhuangbei());
			arrayList.Add(soujiText);
			arrayList.Add(zhuangbeiText);
		}
		// All children are hidden first, so labels left over from a longer earlier list stay
		// hidden.
		for (int j = 0; j < this.info_table_tran.childCount; j++)
		{
			this.info_table_tran.GetChild(j).gameObject.SetActive(false);
		}
		for (int k = 0; k < arrayList.Count; k++)
		{
			// Labels are found by the name info_label{k} and reused across refreshes; the prefab
			// is instantiated only when that child does not exist yet.
			Transform labelTran = this.info_table_tran.FindChild("info_label" + k);
			if (labelTran == null)
			{
				GameObject labelObject = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/VIPTuiGuang/Info_label")) as GameObject;
				labelTran = labelObject.transform;
			}
			labelTran.name = "info_label" + k;
			labelTran.parent = this.info_table_tran;
			// Grid layout: with two columns, k = 3 gives x = 20 + 160 = 180 and y = -3 - 24 = -27;
			// with one column, k = 1 gives x = 20 and y = -27.
			float x = 20f + (float)(160 * (k % columnCount));
			float y = (float)(-3 - 24 * (k / columnCount));
			labelTran.localPosition = new Vector3(x, y, 0f);
			labelTran.localScale = Vector3.one;
			labelTran.gameObject.SetActive(true);
			Z_VipTuiGuangUI_InfoLabel infoLabel = labelTran.GetComponent<Z_VipTuiGuangUI_InfoLabel>();
			string richText = (string)arrayList[k];
			infoLabel.Init(richText);
		}
	}

	/// <summary>
	/// Parses (id, value) pairs. A parsed array of length 0 or 1 yields the "wu" text. IDs below
	/// 1000 append equipchars_text[id % 900] and "+value", with "%" when id &gt; 900: 905,10 gives
	/// equipchars_text[5]+"+10%". ID 1001 replaces everything built so far with the "chenghao17"
	/// text, XX replaced by the value; other IDs of 1000 or more are skipped.
	/// </summary>
	public string GetInfoStr(string info_str)
	{
		string text = string.Empty;
		int[] array = Z_Tools.SplitStringToIntArray(info_str);
		if (array.Length > 1)
		{
			for (int i = 0; i < array.Length; i += 2)
			{
				int attrId = array[i];
				int attrValue = array[i + 1];
				if (attrId < 1000)
				{
					if (i > 0)
					{
						text += " ";
					}
					text = text + Const.equipchars_text[attrId % 900] + "+";
					if (attrId > 900)
					{
						text = text + attrValue + "%";
					}
					else
					{
						text = text + attrValue + string.Empty;
					}
				}
				else if (attrId == 1001)
				{
					text = Z_Tools.ui_chars_get("chenghao17").Replace("XX", attrValue.ToString());
				}
			}
		}
		else
		{
			text = Z_Tools.ui_chars_get("wu");
		}
		return text;
	}

	/// <summary>
	/// Keys 7 to 10 index Const.equipchars_text in UpdateInfo. Only positive stats are added, and
	/// adding 0.5 before truncating rounds them, so 12.5 becomes "13".
	/// </summary>
	public Hashtable GetSiweiPerporty(Z_Equip_data equip_data)
	{
		Hashtable hashtable = new Hashtable();
		if (equip_data.str > 0)
		{
			hashtable.Add(7, (int)(equip_data.str + 0.5f) + string.Empty);
		}
		if (equip_data.intt > 0)
		{
			hashtable.Add(8, (int)(equip_data.intt + 0.5f) + string.Empty);
		}
		if (equip_data.mind > 0)
		{
			hashtable.Add(9, (int)(equip_data.mind + 0.5f) + string.Empty);
		}
		if (equip_data.vit > 0)
		{
			hashtable.Add(10, (int)(equip_data.vit + 0.5f) + string.Empty);
		}
		return hashtable;
	}

	/// <summary>
	/// Keys 0 to 6 and 11 to 24 are equipchars_text indexes. atk is stored as its raw value, and
	/// the others as rounded strings, as in GetSiweiPerporty.
	/// </summary>
	public Hashtable GetVisablePerporty(Z_Equip_data equip_data)
	{
		Hashtable hashtable = new Hashtable();
		if (equip_data.atk > 0)
		{
			hashtable.Add(0, equip_data.atk);
		}
		if (equip_data.crt1 > 0)
		{
			hashtable.Add(1, (int)(equip_data.crt1 + 0.5f) + string.Empty);
		}
		if (equip_data.def > 0)
		{
			hashtable.Add(2, (int)(equip_data.def + 0.5f) + string.Empty);
		}
		if (equip_data.hpadd > 0)
		{
			hashtable.Add(3, (int)(equip_data.hpadd + 0.5f) + string.Empty);
		}
		if (equip_data.spadd > 0)
		{
			hashtable.Add(4, (int)(equip_data.spadd + 0.5f) + string.Empty);
		}
		if (equip_data.speed2 > 0)
		{
			hashtable.Add(5, (int)(equip_data.speed2 + 0.5f) + string.Empty);
		}
		if (equip_data.speed1 > 0)
		{
			hashtable.Add(6, (int)(equip_data.speed1 + 0.5f) + string.Empty);
		}
		if (equip_data.mdef > 0)
		{
			hashtable.Add(11, (int)(equip_data.mdef + 0.5f) + string.Empty);
		}
		if (equip_data.addhp > 0)
		{
			hashtable.Add(12, (int)(equip_data.addhp + 0.5f) + string.Empty);
		}
		if (equip_data.addsp > 0)
		{
			hashtable.Add(13, (int)(equip_data.addsp + 0.5f) + string.Empty);
		}
		if (equip_data.nu > 0)
		{
			hashtable.Add(14, (int)(equip_data.nu + 0.5f) + string.Empty);
		}
		if (equip_data.truedef > 0)
		{
			hashtable.Add(15, (int)(equip_data.truedef + 0.5f) + string.Empty);
		}
		if (equip_data.truedamage > 0)
		{
			hashtable.Add(16, (int)(equip_data.truedamage + 0.5f) + string.Empty);
		}
		if (equip_data.defdamage > 0)
		{
			hashtable.Add(17, (int)(equip_data.defdamage + 0.5f) + string.Empty);
		}
		if (equip_data.wsdef > 0)
		{
			hashtable.Add(18, (int)(equip_data.wsdef + 0.5f) + string.Empty);
		}
		if (equip_data.speed3 > 0)
		{
			hashtable.Add(19, (int)(equip_data.speed3 + 0.5f) + string.Empty);
		}
		if (equip_data.spa2 > 0)
		{
			hashtable.Add(20, (int)(equip_data.spa2 + 0.5f) + string.Empty);
		}
		if (equip_data.spa1 > 0)
		{
			hashtable.Add(21, (int)(equip_data.spa1 + 0.5f) + string.Empty);
		}
		if (equip_data.crt > 0)
		{
			hashtable.Add(22, (int)(equip_data.crt + 0.5f) + string.Empty);
		}
		if (equip_data.hit > 0)
		{
			hashtable.Add(23, (int)(equip_data.hit + 0.5f) + string.Empty);
		}
		if (equip_data.flee > 0)
		{
			hashtable.Add(24, (int)(equip_data.flee + 0.5f) + string.Empty);
		}
		return hashtable;
	}

	/// <summary>
	/// Maps "3" to 1 and "4" to 0. Anything else becomes 2 when a ChenghaoData exists for the
	/// level's PID, and 0 otherwise. A level 2 chosen through the temp VIP path is classified by
	/// these same tests.
	/// </summary>
	public int GetUITypeByVip(Vip vip_data)
	{
		string[] chenghaoFields = Z_Tools.SplitStringToArray(vip_data.getVipchenghao());
		int result = 0;
		if (chenghaoFields[0].Equals("3"))
		{
			result = 1;
		}
		else if (chenghaoFields[0].Equals("4"))
		{
			result = 0;
		}
		else
		{
			string pID = "18;" + vip_data.getViplv();
			ChenghaoData chengHaoByPID = ChenghaoDataControl.getInstance().getChengHaoByPID(pID);
			if (chengHaoByPID != null)
			{
				result = 2;
			}
		}
		return result;
	}

	/// <summary>
	/// other_ch_sp is turned off first and re-enabled only for type 2. There it takes the place of
	/// the vip_{next_vip_num} sprite and shows ch_data's icon.
	/// </summary>
	public void UpdateTitle()
	{
		this.other_ch_sp.enabled = false;
		if (this.ui_type == 0)
		{
			this.title_sp.spriteName = "wz_tg_title_zhuashubuff";
			this.other_wz_01_sp.spriteName = "ZHUASHUbud";
			this.other_wz_01_sp.transform.localScale = new Vector3(105f, 29f, 1f);
			this.other_wz_02_sp.spriteName = "vip_" + Z_VIPTuiGuangUI_Manager.next_vip_num;
			this.other_wz_02_sp.enabled = true;
		}
		else if (this.ui_type == 1)
		{
			this.title_sp.spriteName = "wz_tg_title_shizhuang";
			this.other_wz_01_sp.spriteName = "shizhuang";
			this.other_wz_01_sp.transform.localScale = new Vector3(93f, 29f, 1f);
			this.other_wz_02_sp.spriteName = "vip_" + Z_VIPTuiGuangUI_Manager.next_vip_num;
			this.other_wz_02_sp.enabled = true;
		}
		else if (this.ui_type == 2)
		{
			this.title_sp.spriteName = "wz_tg_title_zhuashuchenghao";
			this.other_wz_01_sp.spriteName = "zundh";
			this.other_wz_01_sp.transform.localScale = new Vector3(93f, 29f, 1f);
			this.other_wz_02_sp.enabled = false;
			this.other_ch_sp.enabled = true;
			this.other_ch_sp.spriteName = "chenghao_id_" + Z_VIPTuiGuangUI_Manager.ch_data.getIconID();
		}
	}

	public void UpdateNeedRMB(int num)
	{
		this.need_rmb.SetNeedRMBNum(num);
	}

	/// <summary>
	/// Reverses show. When both G_LevelManager.instance and Z_Hall_MonoManager.Instance exist, this
	/// method is also passed to the hall's ClearHideActionList.
	/// </summary>
	public void hide()
	{
		C_CommMainbgManager.SetHide();
		base.gameObject.SetActive(false);
		Const.setGameActorControl(true);
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(new Action(this.hide));
		}
	}

	/// <summary>
	/// isUpdate is static, so code elsewhere can request a rebuild; it is cleared after ResetAll.
	/// Queued clothes flags are processed on every frame.
	/// </summary>
	private void Update()
	{
		if (Z_VIPTuiGuangUI_Manager.isUpdate)
		{
			this.ResetAll();
			Z_VIPTuiGuangUI_Manager.isUpdate = false;
		}
		this.UpdateSetClothes();
	}

	/// <summary>
	/// The model is created at most once, because it is named MyRoleModel and the method returns
	/// early when that child exists. The prefab depends on Const.PLAYER_KIND. The model is parented
	/// under player_go at zero position and unit scale, and its collider manager is flagged
	/// isSkillScene.
	/// </summary>
	public void CreatPlayer()
	{
		if (this.player_go.transform.FindChild("MyRoleModel"))
		{
			return;
		}
		switch (Const.PLAYER_KIND)
		{
		case Const.PLAYER_KIND_CK:
			this.player_model = (UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject);
			break;
		case Const.PLAYER_KIND_XSS:
			this.player_model = (UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject);
			break;
		case Const.PLAYER_KIND_WD:
			this.player_model = (UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject);
			break;
		case Const.PLAYER_KIND_MX:
			this.player_model = (UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject);
			break;
		}
		this.role_controller = this.player_model.AddComponent<Z_MyRole_Controller>();
		this.player_model.transform.parent = this.player_go.transform;
		this.player_model.transform.localPosition = Vector3.zero;
		this.player_model.transform.localScale = Vector3.one;
		this.player_model.transform.name = "MyRoleModel";
		this.collider_manager = this.player_model.GetComponent<Z_Collider_Manager>();
		this.collider_manager.isSkillScene = true;
		this.player_camera.enabled = true;
	}

	/// <summary>
	/// Queues this equipment for the next Update and cancels the reset that UpdateInfo queued.
	/// </summary>
	public void SetClothesID(int id)
	{
		this.set_clothes_id = id;
		this.isUpdateClothes = true;
		this.isResetClothes = false;
	}

	/// <summary>
	/// Equipment is applied only when its data exists and its part is 11 or above. The wait dialog
	/// is hidden and the flag cleared in every case, so a missing ID does not keep the dialog open.
	/// </summary>
	public void UpdateSetClothes()
	{
		if (this.isUpdateClothes)
		{
			itemObject itemObject = new itemObject();
			Z_Equip_data equipDataByID = Z_Equip_data_Control.getInstants().getEquipDataByID(this.set_clothes_id);
			if (equipDataByID != null)
			{
				itemObject.Data = equipDataByID;
				if (equipDataByID.getPart() >= 11)
				{
					this.role_controller.SetOneEquipClothes(Const.PLAYER_KIND, itemObject, 0);
				}
			}
			C_WaiteControl.HideDialog();
			this.isUpdateClothes = false;
		}
		if (this.isResetClothes)
		{
			this.ResetPlayerButton();
			this.isResetClothes = false;
		}
	}

	/// <summary>
	/// The title badge appears only for type 2, and the VIP glow at the target level only for type
	/// 0 when the collider manager exists. The camera follows the screen's height/width in percent:
	/// 768/1024 gives 75 (first band), 640/960 gives 66 (second), and 1080/1920 gives 56 (default).
	/// </summary>
	public void UpdatePlayer()
	{
		bool showChengHao = true;
		if (this.ui_type == 0)
		{
			showChengHao = false;
		}
		else if (this.ui_type == 1)
		{
			showChengHao = false;
		}
		else if (this.ui_type == 2)
		{
			showChengHao = true;
		}
		if (showChengHao)
		{
			this.chenghao_sp.spriteName = "chenghao_id_" + Z_VIPTuiGuangUI_Manager.ch_data.getIconID();
			this.chenghao_go.SetActive(true);
		}
		else
		{
			this.chenghao_go.SetActive(false);
		}
		bool showVipGuangHuan = true;
		if (this.ui_type == 0)
		{
			showVipGuangHuan = true;
		}
		else if (this.ui_type == 1)
		{
			showVipGuangHuan = false;
		}
		else if (this.ui_type == 2)
		{
			showVipGuangHuan = false;
		}
		if (this.collider_manager != null)
		{
			if (showVipGuangHuan)
			{
				this.collider_manager.ShowVipGuangHuan(this.next_vip_data.getViplv());
			}
			else
			{
				this.collider_manager.HideVipGuangHuan();
			}
		}
		int aspectPercent = (int)((float)Screen.height / (float)Screen.width * 100f);
		if (aspectPercent > 70 && aspectPercent <= 75)
		{
			this.player_camera.transform.localPosition = new Vector3(72f, 342f, -930f);
		}
		else if (aspectPercent > 58 && aspectPercent <= 70)
		{
			this.player_camera.transform.localPosition = new Vector3(72f, 325f, -821f);
		}
		else
		{
			this.player_camera.transform.localPosition = new Vector3(72f, 296f, -726f);
		}
	}

	private void ResetPlayerButton()
	{
		this.role_controller.ResetAllMyClothes();
	}

	/// <summary>
	/// Maps perk kinds 1 to 24 onto equipchars_text indexes; the mapping is not the identity (5 to
	/// 7, 18 to 1, 24 to 14). Unknown kinds return an empty string, which UpdateInfo still places
	/// as a label.
	/// </summary>
	public string GetBaseStr(int perkKind, int perkValue)
	{
		string text = string.Empty;
		if (perkKind == 1)
		{
			text = Const.equipchars_text[0] + "+" + perkValue;
		}
		else if (perkKind == 2)
		{
			text = Const.equipchars_text[2] + "+" + perkValue;
		}
		else if (perkKind == 3)
		{
			text = Const.equipchars_text[3] + "+" + perkValue;
		}
		else if (perkKind == 4)
		{
			text = Const.equipchars_text[4] + "+" + perkValue;
		}
		else if (perkKind == 5)
		{
			text = Const.equipchars_text[7] + "+" + perkValue;
		}
		else if (perkKind == 6)
		{
			text = Const.equipchars_text[8] + "+" + perkValue;
		}
		else if (perkKind == 7)
		{
			text = Const.equipchars_text[9] + "+" + perkValue;
		}
		else if (perkKind == 8)
		{
			text = Const.equipchars_text[10] + "+" + perkValue;
		}
		else if (perkKind == 9)
		{
			text = Const.equipchars_text[11] + "+" + perkValue;
		}
		else if (perkKind == 10)
		{
			text = Const.equipchars_text[12] + "+" + perkValue;
		}
		else if (perkKind == 11)
		{
			text = Const.equipchars_text[13] + "+" + perkValue;
		}
		else if (perkKind == 12)
		{
			text = Const.equipchars_text[15] + "+" + perkValue;
		}
		else if (perkKind == 13)
		{
			text = Const.equipchars_text[16] + "+" + perkValue;
		}
		else if (perkKind == 14)
		{
			text = Const.equipchars_text[17] + "+" + perkValue;
		}
		else if (perkKind == 15)
		{
			text = Const.equipchars_text[18] + "+" + perkValue;
		}
		else if (perkKind == 16)
		{
			text = Const.equipchars_text[20] + "+" + perkValue;
		}
		else if (perkKind == 17)
		{
			text = Const.equipchars_text[21] + "+" + perkValue;
		}
		else if (perkKind == 18)
		{
			text = Const.equipchars_text[1] + "+" + perkValue;
		}
		else if (perkKind == 19)
		{
			text = Const.equipchars_text[22] + "+" + perkValue;
		}
		else if (perkKind == 20)
		{
			text = Const.equipchars_text[6] + "+" + perkValue;
		}
		else if (perkKind == 21)
		{
			text = Const.equipchars_text[5] + "+" + perkValue;
		}
		else if (perkKind == 22)
		{
			text = Const.equipchars_text[23] + "+" + perkValue;
		}
		else if (perkKind == 23)
		{
			text = Const.equipchars_text[24] + "+" + perkValue;
		}
		else if (perkKind == 24)
		{
			text = Const.equipchars_text[14] + "+" + perkValue;
		}
		return text;
	}

	/// <summary>
	/// In the temp VIP case it reads item 230001's effect. Only when the first number is 20 are the
	/// second and third passed to AddTempVip. Otherwise it opens the diamond purchase panel under
	/// promptRoot.
	/// </summary>
	private void Button()
	{
		if (Z_VIPTuiGuangUI_Manager.isTempVIP2)
		{
			Z_Item_data itemDataByID = Z_Item_data_Control.getInstants().getItemDataByID(230001);
			if (itemDataByID != null)
			{
				int[] array = Z_Tools.SplitStringToIntArray(itemDataByID.getEffect());
				if (array[0] == 20)
				{
					int vipLevel = array[1];
					int time = array[2];
					NetworkManager.getInstants().AddTempVip(vipLevel, time, 1);
				}
			}
		}
		else
		{
			G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);
		}
	}

	/// <summary>
	/// The panel is hidden before bianqiang is called.
	/// </summary>
	public void GotoBianQiang()
	{
		this.hide();
		Z_Hall_MonoManager.Instance.bianqiang();
	}

	public UISprite title_sp;

	public Z_MyRole_ZhanDouli zhandouli;

	public UISprite zhandouli_add_sp;

	public Transform info_table_tran;

	public Z_ShouChongVipNeedRMB need_rmb;

	public Transform other_wz_tran;

	public UISprite other_wz_01_sp;

	public UISprite other_wz_02_sp;

	public UISprite other_ch_sp;

	public UISprite button_wz_sp;

	public Transform mianfei_tran;

	public Transform btn_vip_num_tran;

	public UISprite btn_vip_num01;

	public UISprite btn_vip_num02;

	/// <summary>
	/// Set by getVipTuiGuangData; read by UpdateButton and Button.
	/// </summary>
	private static bool isTempVIP2;

	public UISprite chenghao_sp;

	public GameObject chenghao_go;

	public GameObject temp_vip_end_go;

	/// <summary>
	/// 0, 1 or 2 as returned by GetUITypeByVip; every Update* method branches on it.
	/// </summary>
	private int ui_type;

	/// <summary>
	/// Keeps its previous value when the scan finds no level.
	/// </summary>
	private static int next_vip_num = 1;

	/// <summary>
	/// Read without a null check by the type 2 paths, which only a found ChenghaoData selects.
	/// </summary>
	private static ChenghaoData ch_data;

	private Vip next_vip_data;

	/// <summary>
	/// One-shot request for the VIP 2 notice, consumed by UpdateTempVipEnd.
	/// </summary>
	public bool isShowTempVipEnd;

	public static bool isUpdate;

	public GameObject player_go;

	public Camera player_camera;

	private Z_Collider_Manager collider_manager;

	private Z_MyRole_Controller role_controller;

	private GameObject player_model;

	public bool isPlayerStandLeft;

	/// <summary>
	/// Set by SetClothesID and consumed by UpdateSetClothes on the next frame.
	/// </summary>
	public bool isUpdateClothes;

	/// <summary>
	/// Set by UpdateInfo, cleared by SetClothesID or after the reset runs.
	/// </summary>
	public bool isResetClothes;

	/// <summary>
	/// Equipment ID previewed for type 1; UpdateZhanDouLi also reads it.
	/// </summary>
	public int set_clothes_id;
}
