/*
 * Keeps this mode's client-side player state in a lazily created singleton. That state covers the
 * challenge count, the last refresh time, the opponent uid string, the selected opponent index, a
 * list of Z_LuanDou_Fuchou records with its count, and the jiangpai count. saveData and getData
 * move these fields through an SFS array in one fixed order, with the records nested in their own
 * array after their count. getOtherFightPlayerUID combines the uid string with the index stored by
 * the panel's Select.
 */
using System;
using Sfs2X.Entities.Variables;
using Sfs2X.Entities.Data;
using System.Collections.Generic;

public class Z_Luandou {
	public static Z_Luandou Instants = null;
	public  static Z_Luandou getInstants()
	{
		if(Instants == null)
		{
			Instants = new Z_Luandou();
		}
		return Instants;
	}
	
	
	private string u_id;
	private int tiaozhan_num;
	private int tiaozhan_refresh_time;
	private string other_player_uid;
	private int other_player_uid_select_index = 0;

	private int fuchou_num;
	private List<Z_LuanDou_Fuchou> fuchou_player_list = new List<Z_LuanDou_Fuchou>();

	private int luandou_jiangpai_num;

	private string other_player_uid1 = string.Empty;

	public Z_Luandou () {
	}
	public string getU_id()
	{
		return u_id;
	}
	public void setU_id(string u_id)
	{
		this.u_id = u_id;
	}
	public int getOtherPlayerUidSelectIndex()
	{
		return other_player_uid_select_index;
	}
	public void setOtherPlayerUidSelectIndex(int other_player_uid_select_index)
	{
		this.other_player_uid_select_index = other_player_uid_select_index;
	}
	public int getTiaozhan_num()
	{
		return tiaozhan_num;
	}
	public void setTiaozhan_num(int tiaozhan_num)
	{
		this.tiaozhan_num = tiaozhan_num;
	}
	public int getTiaozhan_refresh_time()
	{
		return tiaozhan_refresh_time;
	}
	public void setTiaozhan_refresh_time(int tiaozhan_refresh_time)
	{
		this.tiaozhan_refresh_time = tiaozhan_refresh_time;
	}
	public string getOther_player_uid()
	{
		return other_player_uid;
	}
	public void setOther_player_uid(string other_player_uid)
	{
		this.other_player_uid = other_player_uid;
	}
	public void setOtherPlayerUID1(string uids)
	{
		this.other_player_uid1 = uids;
	}
	public string getOtherPlayerUID1()
	{
		return other_player_uid1;
	}

	/// <summary>
	/// When the uid string splits into exactly seven parts, the result is the part at the selected
	/// index (0 to 4) followed by parts 5 and 6, joined by semicolons. For example, parts a through
	/// g with index 2 give c;f;g, and an index outside 0 to 4 leaves the first part empty. Any
	/// other part count returns the string unchanged.
	/// </summary>
	public string getOtherFightPlayerUID()
	{
		string[] other_uid_arr = Z_Tools.SplitStringToArray(getOther_player_uid());
		string retu_uid = string.Empty;
		if(other_uid_arr.Length == 7)
		{
			for(int i = 0 ; i < 5 ; i ++)
			{
			    if(i == this.other_player_uid_select_index)
				{
			        retu_uid = other_uid_arr[i];
				}
			}
			retu_uid += ";" + other_uid_arr[5];
			retu_uid += ";" + other_uid_arr[6];
		}
		else
		{
			retu_uid = getOther_player_uid();
		}
		return retu_uid;
	}

	public int getFuchou_num()
	{
		return fuchou_num;
	}
	public void setFuchou_num(int fuchou_num)
	{
		this.fuchou_num = fuchou_num;
	}

	public int getLuandou_jiangpai_num()
	{
		return luandou_jiangpai_num;
	}
	
	public void setLuandou_jiangpai_num(int luandou_jiangpai_num)
	{
		this.luandou_jiangpai_num = luandou_jiangpai_num;
	}

	public List<Z_LuanDou_Fuchou> getFuchou_player_list()
	{
		return fuchou_player_list;
	}
	public void setFuchou_player_list(List<Z_LuanDou_Fuchou> fuchou_player_list)
	{
		this.fuchou_player_list = fuchou_player_list;
	}
	public void saveData(ISFSArray sfa)
	{
		sfa.AddUtfString(getU_id());
		sfa.AddInt(getTiaozhan_num());
		sfa.AddInt(getTiaozhan_refresh_time());
		sfa.AddUtfString(getOther_player_uid());
		// The nested array starts with the record count, so getData knows how many four-value
		// records follow.
		ISFSArray fuchou_player_sfa = new SFSArray();
		fuchou_player_sfa.AddInt(fuchou_player_list.Count);
		for(int i = 0 ; i < fuchou_player_list.Count ; i ++)
		{
			Z_LuanDou_Fuchou mail = fuchou_player_list[i];
			mail.saveData(fuchou_player_sfa);
		}
		sfa.AddSFSArray(fuchou_player_sfa);
		
		sfa.AddInt(getFuchou_num());
		sfa.AddInt(getLuandou_jiangpai_num());
	}

	/// <summary>
	/// Reads fields in the order saveData writes them and returns the index after the last read.
	/// The nested array is walked with its own index, so the outer index moves only once for it.
	/// </summary>
	public int getData(ISFSArray sfa,int index)
	{
		setU_id(sfa.GetUtfString(index++));
		setTiaozhan_num(sfa.GetInt(index++));
		setTiaozhan_refresh_time(sfa.GetInt(index++));
		setOther_player_uid(sfa.GetUtfString(index++));
		ISFSArray fuchou_player_sfa = sfa.GetSFSArray(index++);
		int fuchou_player_index = 0;
		
		int friend_count = fuchou_player_sfa.GetInt(fuchou_player_index++);
		// Cleared first so a reload replaces entries instead of appending them.
		fuchou_player_list.Clear();
		for(int i = 0 ; i < friend_count ; i++)
		{
			Z_LuanDou_Fuchou mail = new Z_LuanDou_Fuchou();
			fuchou_player_index = mail.getData(fuchou_player_sfa,fuchou_player_index);
			fuchou_player_list.Add(mail);
		}
		setFuchou_num(sfa.GetInt(index++));
		setLuandou_jiangpai_num(sfa.GetInt(index++));
		return index;
	}
	/// <summary>
	/// Marks the given player as an APC that is not dead.
	/// </summary>
	public void SetLuandouPlayer(Z_Player_Manager other_player)
	{
		other_player.isAPC = true;
		other_player.isAPCDead = false;
	}

	/// <summary>
	/// Linear search by uid, returning the first match or null when none matches.
	/// </summary>
	public Z_LuanDou_Fuchou getLuanDouFuChou(string uid)
	{
		for(int i = 0 ; i < fuchou_player_list.Count ; i ++)
		{
			Z_LuanDou_Fuchou mail = fuchou_player_list[i];
			if(mail.getFuchou_uid().Equals(uid))
			{
				return mail;
			}
		}
		return null;
	}
}
