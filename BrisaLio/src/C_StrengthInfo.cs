using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the current and next enhancement level, stats, coin cost and success chance for one item.
/// </summary>
public class C_StrengthInfo :MonoBehaviour
{
	public GameObject m_addparent;
	
	public UILabel m_name;
	public UISprite m_oneadd;
	public UISprite m_currentlv_01;
	public UISprite m_currentlv_02;
	public UISprite m_nextlv_01;
	public UISprite m_nextlv_02;
    public UISprite m_nexting_lv_01;
    public UISprite m_nexting_lv_02;
	public UILabel m_showlabel1;
	public UILabel m_showlabel2;
	public UILabel m_currentlabel1;
	public UILabel m_currentlabel2;
	public UILabel m_addlabel1;
	public UILabel m_addlabel2;
	public UISprite m_jiantou1;
	public UISprite m_jiantou2;
	public UILabel m_gailvlabel;
	public UILabel m_addgailvlabel;
	public UILabel m_costlabel;
	
	private StrengthEn_Data m_sd;
	
	public int m_cost;
	public bool m_cancost;
	
	// Use this for initialization
	private void Start() 
	{
	}
	
	public void show(itemObject showitem)
	{
		m_addparent.SetActive(true);
		
		Z_Equip item = showitem.Item as Z_Equip;
		Z_Equip_data equipdata = showitem.Data as Z_Equip_data;
		// The next level's table row sets both the coin cost and the success chance shown later by
		// SetXingYun.
		int nextlv = item.EnhancedLevel + 1;
		
		//获取升级石信息
		m_sd = StrenthEn_Data_Control.getInstants().GetStrenthByLV(nextlv);
		
		//获取升级需求
		m_cost = (int)(equipdata.getQianghua() * m_sd.getTongbixiaohao());
		
		//检查是否可以扣除
		if (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < m_cost)
		{
			m_cancost = false;
			m_costlabel.text = "[ff0000]-" + m_cost + "[-]";
		}
		else
		{
			m_cancost = true;
			m_costlabel.text = "[ffffff]-" + m_cost + "[-]";
		}
		
		
		//装备名
		m_name.text = equipdata.getName(true);
		
		m_oneadd.enabled = true;
		m_currentlv_01.enabled = true;
		//当前等级
		if (item.EnhancedLevel < 10)
		{
			if (item.EnhancedLevel == 0)
			{
				m_oneadd.enabled = false;
				m_currentlv_01.enabled = false;
				m_currentlv_02.enabled = false;
			}
			else
			{
				m_currentlv_01.spriteName = "forge_" + item.EnhancedLevel;
				m_currentlv_02.enabled = false;
			}
		}
		else
		{
			m_currentlv_02.enabled = true;
			string item_Enhlv_str = item.EnhancedLevel.ToString();
			// Two digits only: levels of 100 or more would show just their first two digits.
			m_currentlv_01.spriteName = "forge_" + item_Enhlv_str.Substring(0, 1);
			m_currentlv_02.spriteName = "forge_" + item_Enhlv_str.Substring(1, 1);
		}
		
		//强化后等级
		if (nextlv < 10)
		{
			m_nextlv_01.spriteName = "forge_" + nextlv;
			m_nextlv_02.enabled = false;
			
            m_nexting_lv_01.spriteName = "forge_" + nextlv;
            m_nexting_lv_02.enabled = false;
		}
		else
		{
			m_nextlv_02.enabled = true;
			string nextlv_str = nextlv.ToString();
			m_nextlv_01.spriteName = "forge_" + nextlv_str.Substring(0, 1);
			m_nextlv_02.spriteName = "forge_" + nextlv_str.Substring(1, 1);
			

            m_nexting_lv_02.enabled = true;
            m_nexting_lv_01.spriteName = "forge_" + nextlv_str.Substring(0, 1);
            m_nexting_lv_02.spriteName = "forge_" + nextlv_str.Substring(1, 1);
        }
		
		//属性显示
		//当前等级的属性
		string[] nowinfo_str = new string[2];
		string[] nowinfoshowvalue_str = new string[2];
		int nowvaluenum = 0;
		
		if (item.atk > 0f)
		{
			nowinfo_str[nowvaluenum] = Const.equipchars_text[0].ToString();
			
			// Attack grows 10% per level, rounded: 100 at level 3 gives 100 × 1.331 + 0.5 = 133.
			nowinfoshowvalue_str[nowvaluenum] = "" + (int)(item.atk * Mathf.Pow(1.1f, (float)item.EnhancedLevel) + 0.5f);
			
			nowvaluenum++;
		}
		
		if (item.def > 0f)
		{
			nowinfo_str[nowvaluenum] = Const.equipchars_text[2].ToString();
			
			nowinfoshowvalue_str[nowvaluenum] = "" + (int)(item.def * Mathf.Pow(Const.fight_equip_enhancedLevel_def_xishu, (float)item.EnhancedLevel) + 0.5f);
				
			nowvaluenum++;
		}
		
		if (item.mdef > 0f)
		{
			nowinfo_str[nowvaluenum] = Const.equipchars_text[11].ToString();
			nowinfoshowvalue_str[nowvaluenum] = "" + (int)(item.mdef * Mathf.Pow(Const.fight_equip_enhancedLevel_def_xishu, (float)item.EnhancedLevel) + 0.5f);
			nowvaluenum++;
		}
		
		// With a single base stat, the second row shows the part-specific bonus stat from the
		// table instead.
		if (nowvaluenum == 1)
		{
			m_showlabel1.text = nowinfo_str[0];
			m_currentlabel1.text = nowinfoshowvalue_str[0];
			
			//折线显示动态
			m_jiantou1.gameObject.SetActive(true);
			
			int item_Enhlv_str_cur = 0;
			int item_Enhlv_str_next = 0;
			int enhchouxiang = 0;
			
			// Level 0 has no table row, so its bonus stays 0.
			if (item.EnhancedLevel != 0)
			{
				StrengthEn_Data tmpsdcur = StrenthEn_Data_Control.getInstants().GetStrenthByLV(item.EnhancedLevel);
				
				string strongstr_cur = GetPartstrengthen(equipdata.getPart(), tmpsdcur);
				int[] on_fujia_cur = Z_Tools.SplitStringToIntArray(strongstr_cur);
				
				// Table entries are "type;value": index 0 selects the stat name, index 1 is the
				// amount.
				item_Enhlv_str_cur = on_fujia_cur[1];
			}
			
			string strongstr = GetPartstrengthen(equipdata.getPart(), m_sd);
			int[] on_fujia = Z_Tools.SplitStringToIntArray(strongstr);
			enhchouxiang = on_fujia[0];
			item_Enhlv_str_next = on_fujia[1];
			
			string enhaddinfo = getenhadd(enhchouxiang);
			m_showlabel2.text = enhaddinfo;
			m_currentlabel2.text = item_Enhlv_str_cur + "";
			m_addlabel2.text = item_Enhlv_str_next + "";
			
			//折线显示动态
			m_jiantou2.gameObject.SetActive(true);
		}
		else
		{
			m_showlabel1.text = nowinfo_str[0];
			m_currentlabel1.text = nowinfoshowvalue_str[0];
			m_jiantou1.gameObject.SetActive(true);
			
			m_showlabel2.text = nowinfo_str[1];
			m_currentlabel2.text = nowinfoshowvalue_str[1];
			m_jiantou2.gameObject.SetActive(true);
		}
		
		//强化后的属性
		
		nowvaluenum = 0;
		
		if (item.atk > 0f)
		{
			nowinfoshowvalue_str[nowvaluenum] = "" + (int)( item.atk * Mathf.Pow(1.1f, (float)nextlv) + 0.5f);
			
			nowvaluenum++;
		}
		
		if (item.def > 0f)
		{
			nowinfoshowvalue_str[nowvaluenum] = "" + (int)(item.def * Mathf.Pow(Const.fight_equip_enhancedLevel_def_xishu, (float)nextlv) + 0.5f);
			
			nowvaluenum++;
		}
		
		if (item.mdef > 0f)
		{
			nowinfoshowvalue_str[nowvaluenum] = "" + (int)(item.mdef * Mathf.Pow(Const.fight_equip_enhancedLevel_def_xishu, (float)nextlv) + 0.5f);
			
			nowvaluenum++;
		}
		
		//强化后的属性
		if (nowvaluenum == 1)
		{
			m_addlabel1.text = nowinfoshowvalue_str[0];
		}
		else
		{
			m_addlabel1.text = nowinfoshowvalue_str[0];
			m_addlabel2.text = nowinfoshowvalue_str[1];
		}
	}
	
	//显示开始界面的数据
	public void shownull()
	{
		m_addparent.SetActive(false);

		m_name.text = string.Empty;
		m_gailvlabel.text = string.Empty;
		m_addgailvlabel.text = string.Empty;
		m_costlabel.text = string.Empty;
	}
	
	/// <summary>
	/// Sets the xing yun.幸运值
	/// </summary>
	/// <param name="basid">Basid.</param>
	public void SetXingYun(int basid)
	{
		// A basid of 0 means no luck item is selected, so only the base, VIP and title bonuses are
		// shown.
		if (basid != 0)
		{
			// The item's rate is a fraction, so ×100 gives percent; e.g. 0.05 becomes 5.
			int xingyun = (int)(getQianghuajiRate(m_sd, basid, 1) * 100);
			float basjilv = m_sd.getBasis()*100;
			int basjilv_int = Convert.ToInt32(basjilv);
			
            // The VIP bonus is computed from the base percentage, so it must be added before the
            // title and luck bonuses.
            basjilv_int += Z_Player_Manager.getInstants().GetVIPManager().getQiangHua_suc_jilv(basjilv_int);
            basjilv_int += Z_Player_Manager.getInstants().GetChengHaoManager().getQiangHua_suc_jilv() + xingyun;

			m_gailvlabel.text = "[00ff00]" + basjilv_int + "%";
			m_addgailvlabel.text = "[00ff00]" + "(+" + xingyun + "%)";
		}
		else
		{
			float basjilv = m_sd.getBasis()*100;
			int basjilv_int = Convert.ToInt32(basjilv);
            basjilv_int += Z_Player_Manager.getInstants().GetVIPManager().getQiangHua_suc_jilv(basjilv_int);
            basjilv_int += Z_Player_Manager.getInstants().GetChengHaoManager().getQiangHua_suc_jilv();
            m_gailvlabel.text = basjilv_int + "%";
			m_addgailvlabel.text = string.Empty;
		}
	}
	
	/// <summary>
	/// Each colour entry is "itemId;rate"; the first colour whose id matches wins, and an unmatched
	/// id gives 0.
	/// </summary>
	public static float getQianghuajiRate(StrengthEn_Data sd ,int qiangbasid,int num)
	{
		string white = sd.getWhite();
		ArrayList white_list = Z_Tools.createFloatListFromString(white);
		float whiteThing = (float)white_list[0];
		if (qiangbasid == (int)whiteThing)
		{
			return (float)white_list[1] * num;
		}
		
		
		
		string blue = sd.getBlue();
		ArrayList blue_list = Z_Tools.createFloatListFromString(blue);
		float blueThing = (float)blue_list[0];
		if (qiangbasid == (int)blueThing)
		{
			return (float)blue_list[1] * num;
		}
		
		string purple = sd.getPurple();
		ArrayList purple_list = Z_Tools.createFloatListFromString(purple);
		float purpleThing = (float)purple_list[0];
		if (qiangbasid == (int)purpleThing)
		{
			return (float)purple_list[1] * num;
		}
		
		string gold = sd.getGold();
		ArrayList gold_list = Z_Tools.createFloatListFromString(gold);
		float goldThing = (float)gold_list[0];
		if (qiangbasid == (int)goldThing)
		{
			return (float)gold_list[1] * num;
		}
		
		string red = sd.getRed();
		ArrayList red_list = Z_Tools.createFloatListFromString(red);
		float redThing = (float)red_list[0];
		if (qiangbasid == (int)redThing)
		{
			return (float)red_list[1] * num;
		}
		
		return 0;
	}
	
	//得到额外属性
	public string Getstrengthenadd(int nextlv, out int curvalue, out int nextvalue)
	{
		curvalue = 0;
		nextvalue = 0;
		
		Z_Equip item = C_ForgeMonoManager.g_equipdata.m_itemobj.Item as Z_Equip;
		Z_Equip_data equipdata = C_ForgeMonoManager.g_equipdata.m_itemobj.Data as Z_Equip_data;
		
		int enhchouxiang = 0;
		if (item.EnhancedLevel != 0)//得到当前属性
		{			
			StrengthEn_Data tmpsdcur = StrenthEn_Data_Control.getInstants().GetStrenthByLV(item.EnhancedLevel);
			
			string strongstr_cur = GetPartstrengthen(equipdata.getPart(), tmpsdcur);
			int[] on_fujia_cur = Z_Tools.SplitStringToIntArray(strongstr_cur);
			
			curvalue = on_fujia_cur[1];
		}
		
		//下一等级升级属性
		StrengthEn_Data sd = StrenthEn_Data_Control.getInstants().GetStrenthByLV(nextlv);
		
		string strongstr = GetPartstrengthen(equipdata.getPart(), sd);
		int[] on_fujia = Z_Tools.SplitStringToIntArray(strongstr);
		enhchouxiang = on_fujia[0];
		nextvalue = on_fujia[1];
		
		return getenhadd(enhchouxiang);
	}
	
	//装备部位获取升级属性	
	public string GetPartstrengthen(int part, StrengthEn_Data sd)
	{
		switch (part)
		{
		case 0:
			return sd.getFujia1();
		case 1:
			return sd.getFujia2();
		case 4:
			return sd.getFujia3();
		case 5:
			return sd.getFujia4();
		case 3:
			return sd.getFujia5();
		case 2:
			return sd.getFujia6();
		case 7:
			return sd.getFujia7();
		case 6:
			return sd.getFujia8();
		}
		return "0;0";
	}
	
	/// <summary>
	/// Maps a bonus type to its label; unknown types give an empty label.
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
		}
		return string.Empty;
	}
}
