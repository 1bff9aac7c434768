/*
 * Builds the enhancement preview from the equipment, material and booster selections held in
 * C_ForgeMonoManager's static fields. RefreshTisheng reads the StrengthEn_Data row for the target
 * level, adds VIP and title bonuses to the base success rate, appends the booster rate from
 * getQianghuajiRate, and colours the gold cost against the player's gold. It then fills two stat
 * rows with current and next values; when only one main stat exists, Getstrengthenadd fills the
 * second row through GetPartstrengthen and getenhadd. Init clears only the next-value and chance
 * labels, so the other labels keep their old text until RefreshTisheng runs.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the preview panel: success chance, gold cost and stat changes for the next level.
/// </summary>
public class C_TiSheng : MonoBehaviour
{
	public GameObject m_add;

	public GameObject m_detail;

	public UILabel m_name;

	public UISprite m_currentlv_01;

	public UISprite m_currentlv_02;

	public UISprite m_nextlv_01;

	public UISprite m_nextlv_02;

	public UILabel m_showlabel1;

	public UILabel m_showlabel2;

	public UILabel m_currentlabel1;

	public UILabel m_currentlabel2;

	public UILabel m_addlabel1;

	public UILabel m_addlabel2;

	public UISprite m_jiantou1;

	public UISprite m_jiantou2;

	public UILabel m_gailvlabel;

	public UILabel m_costlabel;

	public void Init()
	{
		this.m_addlabel1.text = string.Empty;
		this.m_gailvlabel.text = string.Empty;
	}

	public void RefreshTisheng()
	{
		// With no equipment selected, the add panel is hidden and the detail panel shown; no label
		// is touched in this branch.
		if (C_ForgeMonoManager.g_equipdata == null)
		{
			this.m_add.SetActive(false);
			this.m_detail.SetActive(true);
		}
		else
		{
			this.m_add.SetActive(true);
			this.m_detail.SetActive(false);
			Z_Equip equip = C_ForgeMonoManager.g_equipdata.m_itemobj.Item as Z_Equip;
			Z_Equip_data equipData = C_ForgeMonoManager.g_equipdata.m_itemobj.Data as Z_Equip_data;
			// By default the preview targets one level above the current one. getBasis is a
			// fraction that is scaled to whole percent and truncated, so 0.755 gives 75.
			int nextLevel = equip.EnhancedLevel + 1;
			StrengthEn_Data strenthByLV = StrenthEn_Data_Control.getInstants().GetStrenthByLV(nextLevel);
			int successRate = (int)(strenthByLV.getBasis() * 100f);
			// A material with basicID/10000 == 63 sets its own target level and rate through
			// getFood, given as "level;rate".
			if (C_ForgeMonoManager.g_materildata != null && C_ForgeMonoManager.g_materildata.m_itemobj.basicID / 10000 == 63)
			{
				Z_Item_data itemData = C_ForgeMonoManager.g_materildata.m_itemobj.Data as Z_Item_data;
				string food = itemData.getFood();
				float[] foodValues = Z_Tools.SplitStringToFloatArray(food);
				// The rate is scaled before the cast, so a rate of 0.5 becomes 50.
				successRate = (int)(foodValues[1] * 100f);
				nextLevel = (int)foodValues[0];
				strenthByLV = StrenthEn_Data_Control.getInstants().GetStrenthByLV(nextLevel);
			}
			// The VIP bonus is computed from the rate so far, and the title bonus takes no
			// argument. Both are added as whole percents before the label text is built.
			successRate += Z_Player_Manager.getInstants().GetVIPManager().getQiangHua_suc_jilv(successRate);
			successRate += Z_Player_Manager.getInstants().GetChengHaoManager().getQiangHua_suc_jilv();
			this.m_gailvlabel.text = successRate + "%";
			// The booster bonus is only appended to the label as a green suffix and is never added
			// to successRate. It is read from strenthByLV, which may be the row chosen by a
			// special material; a rate of 0.25 shows as "+25%".
			float qianghuajiRate = 0f;
			if (C_ForgeMonoManager.g_propdata != null)
			{
				qianghuajiRate = this.getQianghuajiRate(strenthByLV, C_ForgeMonoManager.g_propdata.m_itemobj.basicID, 1);
				UILabel rateLabel = this.m_gailvlabel;
				string rateText = rateLabel.text;
				rateLabel.text = rateText + "[00ff00] +" + qianghuajiRate * 100f + "%";
			}
			else
			{
				// Without a booster, a red "+0%" suffix keeps the label format the same.
				this.m_gailvlabel.text += "[ff0000] +0%";
			}
			// The gold cost is the equipment's getQianghua base times the row's getTongbixiaohao
			// factor, truncated, so 200 times 1.5 gives 300. It is shown in red when the player's
			// gold is below it; "[-]" closes the colour tag.
			int cost = (int)((float)equipData.getQianghua() * strenthByLV.getTongbixiaohao());
			if (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < cost)
			{
				this.m_costlabel.text = "[ff0000]" + cost + "[-]";
			}
			else
			{
				this.m_costlabel.text = "[ffffff]" + cost + "[-]";
			}
			this.m_name.text = equipData.getName(true);
			// Levels from 10 up are drawn as two digit sprites. Only two digits are shown, so
			// levels of 100 or more lose their last digits.
			if (equip.EnhancedLevel < 10)
			{
				this.m_currentlv_01.spriteName = "forge_" + equip.EnhancedLevel;
				this.m_currentlv_02.enabled = false;
			}
			else
			{
				this.m_currentlv_02.enabled = true;
				string currentText = equip.EnhancedLevel.ToString();
				this.m_currentlv_01.spriteName = "forge_" + currentText.Substring(0, 1);
				this.m_currentlv_02.spriteName = "forge_" + currentText.Substring(1, 1);
			}
			if (nextLevel < 10)
			{
				this.m_nextlv_01.spriteName = "forge_" + nextLevel;
				this.m_nextlv_02.enabled = false;
			}
			else
			{
				this.m_nextlv_02.enabled = true;
				string nextText = nextLevel.ToString();
				this.m_nextlv_01.spriteName = "forge_" + nextText.Substring(0, 1);
				this.m_nextlv_02.spriteName = "forge_" + nextText.Substring(1, 1);
			}
			// The two arrays hold up to two entries, filled in the order atk, def, mdef, each only
			// when that stat is above 0; count is the next free index.
			string[] texts = new string[2];
			string[] values = new string[2];
			int count = 0;
			if (equip.atk > 0f)
			{
				texts[count] = Const.equipchars_text[0].ToString();
				// The current attack uses a fixed 1.1 factor per level, and defense uses
				// Const.fight_equip_enhancedLevel_def_xishu. Example: atk 100 at level 3 gives
				// 133.
				values[count] = string.Empty + (int)(equip.atk * Mathf.Pow(1.1f, (float)equip.EnhancedLevel) + 0.5f);
				count++;
			}
			if (equip.def > 0f)
			{
				texts[count] = Const.equipchars_text[2].ToString();
				values[count] = string.Empty + (int)(equip.def * Mathf.Pow(Const.fight_equip_enhancedLevel_def_xishu, (float)equip.EnhancedLevel) + 0.5f);
				count++;
			}
			if (equip.mdef > 0f)
			{
				texts[count] = Const.equipchars_text[11].ToString();
				values[count] = string.Empty + (int)(equip.mdef * Mathf.Pow(Const.fight_equip_enhancedLevel_def_xishu, (float)equip.EnhancedLevel) + 0.5f);
				count++;
			}
			// With one main stat, row 2 shows the part-specific bonus from Getstrengthenadd.
			if (count == 1)
			{
				this.m_showlabel1.text = texts[0];
				this.m_currentlabel1.text = values[0];
				this.m_jiantou1.gameObject.SetActive(true);
				int curValue = 0;
				int nextValue = 0;
				string addName = this.Getstrengthenadd(nextLevel, out curValue, out nextValue);
				this.m_showlabel2.text = addName;
				this.m_currentlabel2.text = curValue + string.Empty;
				this.m_addlabel2.text = nextValue + string.Empty;
				this.m_jiantou2.gameObject.SetActive(true);
			}
			else
			{
				// With two stats, the first two filled entries go to rows 1 and 2, and both rows
				// show main stats.
				this.m_showlabel1.text = texts[0];
				this.m_currentlabel1.text = values[0];
				this.m_jiantou1.gameObject.SetActive(true);
				this.m_showlabel2.text = texts[1];
				this.m_currentlabel2.text = values[1];
				this.m_jiantou2.gameObject.SetActive(true);
			}
			// Next-level values use the same factors as the current values above.
			count = 0;
			if (equip.atk > 0f)
			{
				texts[count] = string.Empty + (int)(equip.atk * Mathf.Pow(1.1f, (float)nextLevel) + 0.5f);
				count++;
			}
			if (equip.def > 0f)
			{
				texts[count] = string.Empty + (int)(equip.def * Mathf.Pow(Const.fight_equip_enhancedLevel_def_xishu, (float)nextLevel) + 0.5f);
				count++;
			}
			if (equip.mdef > 0f)
			{
				texts[count] = string.Empty + (int)(equip.mdef * Mathf.Pow(Const.fight_equip_enhancedLevel_def_xishu, (float)nextLevel) + 0.5f);
				count++;
			}
			// With one stat, m_addlabel2 keeps the next-level bonus value that Getstrengthenadd
			// set above; only the first row's next value is written here.
			if (count == 1)
			{
				this.m_addlabel1.text = texts[0];
			}
			else
			{
				this.m_addlabel1.text = texts[0];
				this.m_addlabel2.text = texts[1];
			}
		}
	}

	/// <summary>
	/// Checks the white, blue, purple, gold and red entries in order. The first one whose id
	/// matches qiangbasid returns its rate times num; no match gives 0.
	/// </summary>
	public float getQianghuajiRate(StrengthEn_Data sd, int qiangbasid, int num)
	{
		// Each getter returns a number list whose first value is a booster basicID and whose
		// second is its rate. The float id is truncated to int before the comparison.
		string entry = sd.getWhite();
		ArrayList values = Z_Tools.createFloatListFromString(entry);
		float id = (float)values[0];
		if (qiangbasid == (int)id)
		{
			return (float)values[1] * (float)num;
		}
		entry = sd.getBlue();
		values = Z_Tools.createFloatListFromString(entry);
		id = (float)values[0];
		if (qiangbasid == (int)id)
		{
			return (float)values[1] * (float)num;
		}
		entry = sd.getPurple();
		values = Z_Tools.createFloatListFromString(entry);
		id = (float)values[0];
		if (qiangbasid == (int)id)
		{
			return (float)values[1] * (float)num;
		}
		entry = sd.getGold();
		values = Z_Tools.createFloatListFromString(entry);
		id = (float)values[0];
		if (qiangbasid == (int)id)
		{
			return (float)values[1] * (float)num;
		}
		entry = sd.getRed();
		values = Z_Tools.createFloatListFromString(entry);
		id = (float)values[0];
		if (qiangbasid == (int)id)
		{
			return (float)values[1] * (float)num;
		}
		return 0f;
	}

	/// <summary>
	/// Returns the display name of the part bonus at nextlv, and passes the current-level and
	/// next-level bonus values out. Each part entry holds the bonus type first and its value
	/// second.
	/// </summary>
	public string Getstrengthenadd(int nextlv, out int curvalue, out int nextvalue)
	{
		curvalue = 0;
		nextvalue = 0;
		Z_Equip equip = C_ForgeMonoManager.g_equipdata.m_itemobj.Item as Z_Equip;
		Z_Equip_data equipData = C_ForgeMonoManager.g_equipdata.m_itemobj.Data as Z_Equip_data;
		int addType = 0;
		// At level 0 there is no current bonus, so curvalue stays 0.
		if (equip.EnhancedLevel != 0)
		{
			StrengthEn_Data currentData = StrenthEn_Data_Control.getInstants().GetStrenthByLV(equip.EnhancedLevel);
			string currentPart = this.GetPartstrengthen(equipData.getPart(), currentData);
			int[] currentValues = Z_Tools.SplitStringToIntArray(currentPart);
			curvalue = currentValues[1];
		}
		StrengthEn_Data nextData = StrenthEn_Data_Control.getInstants().GetStrenthByLV(nextlv);
		string nextPart = this.GetPartstrengthen(equipData.getPart(), nextData);
		int[] nextValues = Z_Tools.SplitStringToIntArray(nextPart);
		// The bonus type comes only from the next level's row; the current row supplies just its
		// value. An unknown part yields "0;0", which gives type 0, an empty name and a value of 0.
		addType = nextValues[0];
		nextvalue = nextValues[1];
		return this.getenhadd(addType);
	}

	/// <summary>
	/// Maps an equipment part to its Fujia column. The mapping is not in numeric order, and an
	/// unknown part returns "0;0".
	/// </summary>
	public string GetPartstrengthen(int part, StrengthEn_Data sd)
	{
		switch (part)
		{
		case 0:
			return sd.getFujia1();
		case 1:
			return sd.getFujia2();
		case 2:
			return sd.getFujia6();
		case 3:
			return sd.getFujia5();
		case 4:
			return sd.getFujia3();
		case 5:
			return sd.getFujia4();
		case 6:
			return sd.getFujia8();
		case 7:
			return sd.getFujia7();
		default:
			return "0;0";
		}
	}

	/// <summary>
	/// Maps bonus types 1 to 6 to labels in Const.equipchars_text, and any other type gives an
	/// empty name. Types 5 and 6 use indexes 2 and 11, the same labels the def and mdef rows use.
	/// </summary>
	public string getenhadd(int type)
	{
		switch (type)
		{
		case 1:
			return Const.equipchars_text[16].ToString();
		case 2:
			return Const.equipchars_text[3].ToString();
		case 3:
			return Const.equipchars_text[4].ToString();
		case 4:
			return Const.equipchars_text[15].ToString();
		case 5:
			return Const.equipchars_text[2].ToString();
		case 6:
			return Const.equipchars_text[11].ToString();
		default:
			return string.Empty;
		}
	}
}
