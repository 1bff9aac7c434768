/*
 * Holds a snapshot of another player's profile as sent by the server. getData fills it from a flat
 * ISFSArray in a fixed order, and the other methods read that snapshot. GetNeedTex pairs the
 * equipment slot ids with the item list to gather texture names, and GetDoushiPKBg and
 * isJiHuoDouShi scan the doushi array. getPlayerManager copies everything into a new
 * Z_Player_Manager, handing over the same list and array references. reciveQiangHuaInfo and
 * reciveJineJieInfo patch one part of the snapshot and raise a public flag that this class sets
 * but never clears.
 */
using System;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using System.Collections;
using System.Collections.Generic; 
using Sfs2X.Requests;

public class  C_Player_showInfo
{
    public string m_username;
    public string m_uid;
    public int m_actorlv;
	public int m_profession;

    public float m_CurHP;
    public float m_MaxHp;

	
    public float m_CurMP;
    public float m_MaxMp;
    //  装备列表
    public string[] m_equipList = new string[22];
    public ArrayList itemList = new ArrayList();
    public List<int> equip_chenghao_list = new List<int>();

    public int total_score;
    public int sex;   
    public int vipLevel;
    public int jingjie_lv;
	public int ArenaExp;
	
    public Z_Player_DouShi[] all_doushi_list;
    public int joinProgress;
	public int inBattleZone;
	
	public int plus_lv;
	public int combo_max_num;
	
	public int actor_type;
	public int pkWinCount;
	public int pkLostCount;//数据库玩家表中有的，pk输赢的次数；更改为竞技场输赢的次数
	public int zhuanzhiNum;
	public string gonghui_id;
	public string gonghui_name;
	
	public Z_Jingjie_yuan[] jingyuans;

	public C_Player_showInfo()
	{
	}

	//静脉的值
	public Z_Jingjie_yuan[] getJingyuans()
	{
		return jingyuans;
	}

	public void setJingyuans(Z_Jingjie_yuan[] jingyuans)
	{
		this.jingyuans = jingyuans;
	}

	public string getGonghui_id()
	{
		return gonghui_id;
	}

	public void setGonghui_id(string gonghui_id)
	{
		this.gonghui_id = gonghui_id;
	}

	public string getGonghui_name()
	{
		return gonghui_name;
	}

	public void setGonghui_name(string gonghui_name)
	{
		this.gonghui_name = gonghui_name;
	}

	public int getZhuanzhiNum()
	{
		return zhuanzhiNum;
	}

	public void setZhuanzhiNum(int zhuanzhiNum)
	{
		this.zhuanzhiNum = zhuanzhiNum;
	}

	public int getPkWinCount()
	{
		return pkWinCount;
	}

	public void setPkWinCount(int pkWinCount)
	{
		this.pkWinCount = pkWinCount;
	}

	public int getPkLostCount()
	{
		return pkLostCount;
	}

	public void setPkLostCount(int pkLostCount)
	{
		this.pkLostCount = pkLostCount;
	}

	public int getActorType()
	{
		return actor_type;
	}

	public void setActorType(int actor_type)
	{
		this.actor_type = actor_type;
	}

	public int getCombo_max_num()
	{
		return combo_max_num;
	}

	public void setCombo_max_num(int combo_max_num)
	{
		this.combo_max_num = combo_max_num;
	}

	public int getPlus_lv()
	{
		return plus_lv;
	}

	public void setPlus_lv(int plus_lv)
	{
		this.plus_lv = plus_lv;
	}

	public int getArenaExp()
	{
		return ArenaExp;
	}

	public void setArenaExp(int arenaExp)
	{
		ArenaExp = arenaExp;
	}

	public int getVipLevel()
	{
		return vipLevel;
	}

	public void setVipLevel(int vipLevel)
	{
		this.vipLevel = vipLevel;
	}

	public int getJingjie_lv()
	{
		return jingjie_lv;
	}

	public void setJingjie_lv(int jingjie_lv)
	{
		this.jingjie_lv = jingjie_lv;
	}

	public int getSex()
	{
		return sex;
	}

	public void setSex(int sex)
	{
		this.sex = sex;
	}

	/// <summary>
	/// Reads fields starting at index and returns the index just past the last one read, so a
	/// caller can keep parsing the same array. The reads are positional, so one extra or missing
	/// read shifts every later field. Fourteen scalars come first, then the 22 equipment ids.
	/// </summary>
	public int getData(ISFSArray sfsa, int index)
	{
		setM_username(sfsa.GetUtfString(index++));
		setM_uid(sfsa.GetUtfString(index++));
		setM_actorlv(sfsa.GetInt(index++));
		setM_profession(sfsa.GetInt(index++));
		setM_CurHP(sfsa.GetFloat(index++));
		setM_MaxHp(sfsa.GetFloat(index++));
		setM_CurMP(sfsa.GetFloat(index++));
		setM_MaxMp(sfsa.GetFloat(index++));
		setTotal_score(sfsa.GetInt(index++));
		setSex(sfsa.GetInt(index++));
		setVipLevel(sfsa.GetInt(index++));
		setJingjie_lv(sfsa.GetInt(index++));
		setArenaExp(sfsa.GetInt(index++));
		setPlus_lv(sfsa.GetInt(index++));

		//  装备
		for (int slot = 0; slot < 22; slot++)
		{
			getM_equipList()[slot] = sfsa.GetUtfString(index++);
		}

		itemList.Clear();
		// An item count followed by that many items, and each item's GetData returns the next
		// index. Each item is also put in Const.Other_ItemObject under its propID, replacing any
		// earlier entry, so a repeated propID keeps the last item read.
		int count = sfsa.GetInt(index++);
		for (int i = 0; i < count; i++)
		{
			itemObject io = new itemObject();
			index = io.GetData(sfsa, index);
			itemList.Add(io);
			if (Const.Other_ItemObject.ContainsKey(io.propID))
			{
				Const.Other_ItemObject[io.propID] = io;
			}
			else
			{
				Const.Other_ItemObject.Add(io.propID, io);
			}
		}

		// This doushi block is read only when elements remain. When it is absent, all_doushi_list
		// keeps its previous value, which is null on a new instance.
		if (index < sfsa.Size())
		{
			count = sfsa.GetInt(index++);
			all_doushi_list = new Z_Player_DouShi[count];
			for (int i = 0; i < count; i++)
			{
				Z_Player_DouShi sold = new Z_Player_DouShi(i);
				index = sold.getData(sfsa, index);
				all_doushi_list[i] = sold;
			}
		}

		// The worn-title block follows the same rule. The list is cleared only when the block is
		// present, so otherwise earlier entries remain.
		if (index < sfsa.Size())
		{
			equip_chenghao_list.Clear();
			count = sfsa.GetInt(index++);
			for (int i = 0; i < count; i++)
			{
				equip_chenghao_list.Add(sfsa.GetInt(index++));
			}
		}

		setCombo_max_num(sfsa.GetInt(index++));
		setActorType(sfsa.GetInt(index++));
		setZhuanzhiNum(sfsa.GetInt(index++));
		setPkWinCount(sfsa.GetInt(index++));
		setPkLostCount(sfsa.GetInt(index++));
		setGonghui_id(sfsa.GetUtfString(index++));
		setGonghui_name(sfsa.GetUtfString(index++));

		// jingyuans is always replaced by a fresh array of yuanCount entries, which is empty when
		// the count is 0.
		int yuanCount = sfsa.GetInt(index++);
		jingyuans = new Z_Jingjie_yuan[yuanCount];
		for (int i = 0; i < yuanCount; i++)
		{
			Z_Jingjie_yuan yuan = new Z_Jingjie_yuan();
			index = yuan.GetData(sfsa, index);
			jingyuans[i] = yuan;
		}
		return index;
	}

	//得到此人需要贴图的图片名称信息
	public List<string> GetNeedTex()
	{
		// For each slot id, a linear scan finds the first item whose propID equals it, and slots
		// with no matching item add nothing. Names from Z_Tools.GetEquipTexResByIo for this
		// profession are kept in first-seen order without duplicates, so two slots yielding the
		// same name add it once.
		List<string> texList = new List<string>();
		string[] equips = m_equipList;
		for (int i = 0; i < equips.Length; i++)
		{
			itemObject found_io = null;
			for (int j = 0; j < getItemList().Count; j++)
			{
				itemObject temp_io = (itemObject)getItemList()[j];
				if (temp_io.propID.Equals(equips[i]))
				{
					found_io = temp_io;
					break;
				}
			}
			if (found_io != null)
			{
				List<string> texNames = Z_Tools.GetEquipTexResByIo(found_io, getM_profession());
				for (int k = 0; k < texNames.Count; k++)
				{
					string texName = texNames[k];
					if (!texList.Contains(texName))
					{
						texList.Add(texName);
					}
				}
			}
		}
		return texList;
	}

	/// <summary>
	/// With the default isgm of true, actor_type 1 gets the fixed GM marker prefixed. Passing false
	/// returns the bare field, and getPlayerManager uses the default.
	/// </summary>
	public string getM_username(bool isgm = true)
	{
		if (actor_type == 1 && isgm)
		{
			return "[ff0000][GM][-]" + m_username;
		}
		return m_username;
	}

	public void setM_username(string m_username)
	{
		this.m_username = m_username;
	}

	public string getM_uid()
	{
		return m_uid;
	}

	public void setM_uid(string m_uid)
	{
		this.m_uid = m_uid;
	}

	public int getM_actorlv()
	{
		return m_actorlv;
	}

	public void setM_actorlv(int m_actorlv)
	{
		this.m_actorlv = m_actorlv;
	}

	public int getM_profession()
	{
		return m_profession;
	}

	public void setM_profession(int m_profession)
	{
		this.m_profession = m_profession;
	}

	public float getM_CurHP()
	{
		return m_CurHP;
	}

	public void setM_CurHP(float m_CurHP)
	{
		this.m_CurHP = m_CurHP;
	}

	public float getM_MaxHp()
	{
		return m_MaxHp;
	}

	public void setM_MaxHp(float m_MaxHp)
	{
		this.m_MaxHp = m_MaxHp;
	}

	public float getM_CurMP()
	{
		return m_CurMP;
	}

	public void setM_CurMP(float m_CurMP)
	{
		this.m_CurMP = m_CurMP;
	}

	public float getM_MaxMp()
	{
		return m_MaxMp;
	}

	public void setM_MaxMp(float m_MaxMp)
	{
		this.m_MaxMp = m_MaxMp;
	}

    //  装备
	public string[] getM_equipList()
	{
		return m_equipList;
	}

	public void setM_equipList(string[] m_equipList)
	{
		this.m_equipList = m_equipList;
	}

	public ArrayList getItemList()
	{
		return itemList;
	}

	public void setItemList(ArrayList itemList)
	{
		this.itemList = itemList;
	}

	public int getTotal_score()
	{
		return total_score;
	}

	public void setTotal_score(int total_score)
	{
		this.total_score = total_score;
	}

	public bool isUpdateMyClothes;
	 
	/// <summary>
	/// Only the first item whose propID matches io is replaced. When nothing matches, neither the
	/// list nor isUpdateMyClothes changes.
	/// </summary>
	public void reciveQiangHuaInfo(itemObject io)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemObject temp_io = (itemObject)itemList[i];
            if (temp_io.propID.Equals(io.propID))
            {
                itemList[i] = io;
                isUpdateMyClothes = true;
                break;
            }
        }
    }
	
	public bool isUpdateJingjie;
	public void reciveJineJieInfo(int lv)
	{
		jingjie_lv = lv;
		isUpdateJingjie = true;
	}
	
	
	/// <summary>
	/// ArenaExp is mapped to a level through Arena_Data_Control's shared instance on every call,
	/// and the result is not stored.
	/// </summary>
	public int getAreanLv()
	{
		return Arena_Data_Control.getInstance().getLv(ArenaExp);
	}
	
	//player own other's played to use methods
	public Player_BattleValue_Manager m_tempbattle;
	
	public string GetDoushiPKBg()
	{
	    // Starts at 1, so when there are no doushi, or none are in state JIHUO or MANJI, the level
	    // used is 1.
	    int max_douhsi_lv = 1;
		if(all_doushi_list != null)
		{
			for (int i = 0; i < all_doushi_list.Length; i++)
	        {
	            Z_Player_DouShi sold = all_doushi_list[i];
	            if (sold.state == Z_Player_DouShi.DOUSHI_STATE_JIHUO || sold.state == Z_Player_DouShi.DOUSHI_STATE_MANJI)
	            {
	                if (sold.lv_index > max_douhsi_lv)
	                {
	                    max_douhsi_lv = sold.lv_index;
	                }
	            }
	        }
		}
		
		string res_name = "chenghao_di01";
		// Levels are grouped in fives. 1 to 5 give 1 and chenghao_di01, 7 gives (7-1)/5+1 = 2 and
		// chenghao_di02, and 11 gives 3. The d2 format pads the number to two digits.
		int index = (max_douhsi_lv-1)/5 + 1;
		res_name = "chenghao_di" + index.ToString("d2");
		return res_name;
	}
	
	public bool isJiHuoDouShi()
	{
		// Returns true as soon as one entry is in state JIHUO, and unlike GetDoushiPKBg, MANJI
		// does not count here. Returns false when all_doushi_list is null or empty.
		bool hasJidou = false;
		if(all_doushi_list != null)
		{
			for (int i = 0; i < all_doushi_list.Length; i++)
	        {
				Z_Player_DouShi sold = all_doushi_list[i];
				if(sold.state == Z_Player_DouShi.DOUSHI_STATE_JIHUO)
				{
					hasJidou = true;
					break;
				}
			}
		}
		return hasJidou;
	}
	
	public Z_Player_Manager getPlayerManager()
	{
		//此人的角色信息
        Z_Player_Manager pm = new Z_Player_Manager();
        //set BattleValue
        m_tempbattle = new Player_BattleValue_Manager();
        // The battle value manager is kept in m_tempbattle, so it stays reachable after the call,
        // and each call replaces it.
        pm.setPlayer_fight_battleValue(m_tempbattle);
		for (int i = 0; i < itemList.Count; i++)
		{
		    pm.AddTmpEquipItemObject((itemList[i] as itemObject));
		}
		
        pm.setPlayeInfo(new Z_Player_basicInfo(pm));
        pm.getPlayeInfo().setProfession(m_profession);
        pm.getPlayeInfo().saveEquip(m_equipList);
        pm.getPlayeInfo().saveEquip(getM_equipList());
		pm.getPlayeInfo().setArenaPoint(getArenaExp());
		pm.getPlayeInfo().setCurrent_jingmai(getPlus_lv());
		
		pm.getPlayeInfo().other_pk_win_num = getPkWinCount();
		pm.getPlayeInfo().other_pk_fail_num = getPkLostCount();
		
		pm.getPlayeInfo().setZhuanzhi_num(getZhuanzhiNum());
        pm.setU_id(getM_uid());
        pm.getPlayeInfo().setName(getM_username());
        pm.getPlayeInfo().setActorlv(getM_actorlv());
		//静脉信息添加并更新
		
        pm.setJingjieManager(new Z_Jingjie_Manager());
		
        // The array reference itself is assigned, so the new jingjie manager and this snapshot
        // share one array. When jingyuans is null, the manager keeps its own value.
        if (jingyuans != null)
        {
			pm.getJingjieManager().jingyuans = jingyuans;
        }//为了给驯兽师的静脉赋值
		
		pm.SetChengHaoManager(new Z_ChengHaoManager());
		if (equip_chenghao_list != null)
		{
			pm.GetChengHaoManager().equip_chenghao_list = equip_chenghao_list;
		} //装备佩戴的称号赋值
		
		//VIP
		pm.GetVIPManager().SetVipNum(vipLevel);
        pm.setPlayer_ItemInfo(new Player_ItemInfo());
        pm.getPlayer_ItemInfo().itemList = itemList;
        // CalculateValue runs after items, equipment, jingjie data, titles and VIP are attached.
        // total_score is assigned after it, so the server-sent score is that field's final value.
        pm.getPlayer_fight_battleValue().CalculateValue(pm);
        pm.getPlayer_fight_battleValue().total_score = getTotal_score();
        return pm;
	}
}
