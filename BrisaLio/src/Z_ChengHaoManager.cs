/*
 * Keeps a player's chenghao state on the client and checks it against the player's counters.
 * getData fills three collections from a server SFSArray: the Z_ChengHaoInfo entries, the ranking
 * records and the equipped ids. UpdateManager runs every unobtained entry through
 * GetChengHaoJinDu, which reads Z_PlayerInfoCount counters, ranking records or player and VIP
 * data, and returns a progress string ending in ";true" or ";false". The local equip, unequip,
 * remove and get methods change entry fields and raise static refresh flags on
 * Z_ChengHao_UIManager and Const, while Equip, UnEquip, Remove, Get and UpdateChengHaoTime only
 * send NetworkManager requests. Z_PlayerInfoCount stores the (type, subtype) counters those checks
 * read, and Z_Equip_TaoInfo keeps TaoInfo cooldowns that drop by Time.deltaTime on each update
 * call.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;


///=========称号管理器==========================
public class Z_ChengHaoManager
{
	
    //称号信息
	public List<Z_ChengHaoInfo> chenghao_infos=new List<Z_ChengHaoInfo>();
    //排行信息
    public List<Z_ChengHao_PaiHang> paihang_infos = new List<Z_ChengHao_PaiHang>();
    //装备的称号id列表
    public List<int> equip_chenghao_list = new List<int>();
	
	/// <summary>
	/// Assigned on each UpdateManager call. No other method of this class reads it.
	/// </summary>
	private Z_Player_Manager player_manager;
	
	
	public Z_ChengHaoManager ()
	{
		
	}
	
	/// <summary>
	/// Counts entries whose state is non-zero. GetChengHao and UpdateManager set the state to 1.
	/// For example, states [0, 1, 1] give 2.
	/// </summary>
	public int GetChengHaoNum()
	{
		int num = 0;
		for(int i=0;i<chenghao_infos.Count;i++)
		{
			Z_ChengHaoInfo ch_info = chenghao_infos[i];
			if(ch_info.getState()!=0)
			{
				num++;
			}
		}
		return num;
	}
	
    /// <summary>
    /// Linear scan by ranking type string that returns the first record whose type equals
    /// index_str, or null when none does. The rank checks in GetChengHaoJinDu treat null as "not
    /// achieved".
    /// </summary>
    public Z_ChengHao_PaiHang GetPaiHangInfo(string index_str)
    {
        for (int i = 0; i < paihang_infos.Count; i++)
        {
            Z_ChengHao_PaiHang paihang = paihang_infos[i];
            if (paihang.getPaihang_type().Equals(index_str))
            {
                return paihang;
            }
        }
        return null;
    }
    //装备称号
    public void EquipChengHao(int chenghao_id)
    {

        // The slot limit comes from the VIP manager on every call. When the list already holds
        // that many ids, the method does nothing and raises no flags. For example, with a limit of
        // 2 and [5, 7] equipped, equipping 9 is ignored.
        int equip_num = Z_Player_Manager.getInstants().GetVIPManager().GetChengHaoEquipNum();
        if (equip_chenghao_list.Count < equip_num)
        {
            // Stops a repeated equip from adding a second copy, so Count stays the number of
            // distinct equipped ids that the slot check compares.
            if (!equip_chenghao_list.Contains(chenghao_id))
            {
                equip_chenghao_list.Add(chenghao_id);
            }

            // Every entry with a matching id is marked, not just the first. IsChengHaoEquip reads
            // this per-entry flag rather than equip_chenghao_list.
            for (int i = 0; i < chenghao_infos.Count; i++)
            {
                Z_ChengHaoInfo ch_info = chenghao_infos[i];
                if (ch_info.getChenghao_id() == chenghao_id)
                {
                    ch_info.setIs_equip(1);
                }
            }
            // UI code polls these static flags. update_mingcheng_btn_ch_id records which id
            // changed, so the refresh can target it.
            Z_ChengHao_UIManager.isUpdateChengHaoInfo = true;
            Z_ChengHao_UIManager.isUpdateMingCheng = true;
            Z_ChengHao_UIManager.isResetMingChengPos = false;
            Z_ChengHao_UIManager.isUpdateChengHaoEquipNum = true;
            Const.isUpdateTouchPlayerName = true;
            Z_ChengHao_UIManager.update_mingcheng_btn_ch_id = chenghao_id;
        }
    }

    //卸下称号
    public void UnEquipChengHao(int chenghao_id)
    {
        // List.Remove drops only the first occurrence and does nothing if the id is absent, so
        // unequipping an unequipped id still clears the entry flags and raises the refresh flags.
        equip_chenghao_list.Remove(chenghao_id);
        for (int i = 0; i < chenghao_infos.Count; i++)
        {
            Z_ChengHaoInfo ch_info = chenghao_infos[i];
            if (ch_info.getChenghao_id() == chenghao_id)
            {
                ch_info.setIs_equip(0);
            }
        }
        Z_ChengHao_UIManager.isUpdateChengHaoInfo = true;
        Z_ChengHao_UIManager.isUpdateMingCheng = true;
        Z_ChengHao_UIManager.isResetMingChengPos = false;
        Z_ChengHao_UIManager.isUpdateChengHaoEquipNum = true;
        Const.isUpdateTouchPlayerName = true;
        Z_ChengHao_UIManager.update_mingcheng_btn_ch_id = chenghao_id;
    }
    //移除称号
    public void RemoveChengHao(int chenghao_id)
    {
        // Behaves like UnEquipChengHao, except that matching entries are cleared through Reset
        // instead of only setting is_equip to 0.
        equip_chenghao_list.Remove(chenghao_id);
        for (int i = 0; i < chenghao_infos.Count; i++)
        {
            Z_ChengHaoInfo ch_info = chenghao_infos[i];
            if (ch_info.getChenghao_id() == chenghao_id)
            {
                ch_info.Reset();
            }
        }
        Z_ChengHao_UIManager.isUpdateChengHaoInfo = true;
        Z_ChengHao_UIManager.isUpdateMingCheng = true;
        Z_ChengHao_UIManager.isResetMingChengPos = false;
        Z_ChengHao_UIManager.isUpdateChengHaoEquipNum = true;
        Const.isUpdateTouchPlayerName = true;
        Z_ChengHao_UIManager.update_mingcheng_btn_ch_id = chenghao_id;
    }

    //获得称号
    public void GetChengHao(int chenghao_id,int getTime=0)
    {
        // Marks every matching entry as obtained (state 1) and stamps getTime, which defaults to
        // 0. The equipped list is left as it is. Unlike the equip and remove paths, this method
        // does not set Const.isUpdateTouchPlayerName.
        for (int i = 0; i < chenghao_infos.Count; i++)
        {
            Z_ChengHaoInfo ch_info = chenghao_infos[i];
            if (ch_info.getChenghao_id() == chenghao_id)
            {
                ch_info.setState(1);
                ch_info.setGet_time(getTime);
            }
        }
        Z_ChengHao_UIManager.isUpdateChengHaoInfo = true;
        Z_ChengHao_UIManager.isUpdateMingCheng = true;
        Z_ChengHao_UIManager.isResetMingChengPos = false;
        Z_ChengHao_UIManager.isUpdateChengHaoEquipNum = true;
        Z_ChengHao_UIManager.update_mingcheng_btn_ch_id = chenghao_id;
    }
    //通过id获得称号信息实体
    public Z_ChengHaoInfo GetChengHaoInfoByID(int chenghao_id)
    {
        // Returns the first entry with the id, or null. Callers must handle null for ids that the
        // last getData did not deliver.
        for (int i = 0; i < chenghao_infos.Count; i++)
        {
            Z_ChengHaoInfo ch_info = chenghao_infos[i];
            if (ch_info.getChenghao_id() == chenghao_id)
            {
                return ch_info;
            }
        }
        return null;
    }
    //能否装备称号，是否有空余称号栏
    public bool IsCanEquip()
    {
        // The limit is read fresh from the VIP manager. Only an exact match with the equipped
        // count reports no free slot: with a limit of 3, three equipped ids give false and two
        // give true.
        int equip_num = Z_Player_Manager.getInstants().GetVIPManager().GetChengHaoEquipNum();
        if (equip_chenghao_list.Count == equip_num)
        {
            return false;
        }
        return true;
    }
    //是否装备称号
    public bool IsChengHaoEquip(int chenghao_id)
    {
        // Scans all entries without stopping early. The result is true if any entry with the id
        // has a non-zero is_equip flag.
        bool isEquip = false;
        for (int i = 0; i < chenghao_infos.Count; i++)
        {
            Z_ChengHaoInfo ch_info = chenghao_infos[i];
            if (ch_info.getChenghao_id() == chenghao_id && ch_info.getIs_equip()!=0)
            {
                isEquip = true;
            }
        }
        return isEquip;
    }
    //是否获得称号
    public bool IsChengHaoGet(int chenghao_id)
    {
        // Same scan as IsChengHaoEquip, but it tests the obtained state instead of the equip flag.
        bool isEquip = false;
        for (int i = 0; i < chenghao_infos.Count; i++)
        {
            Z_ChengHaoInfo ch_info = chenghao_infos[i];
            if (ch_info.getChenghao_id() == chenghao_id && ch_info.getState() != 0)
            {
                isEquip = true;
            }
        }
        return isEquip;
    }
	/// <summary>
	/// Returns true when at least one entry became obtained during this call, so the caller can
	/// react once per pass.
	/// </summary>
	public bool UpdateManager(Z_Player_Manager m_player_manager)
	{
		bool isHaveChenghaoGet=false;
		player_manager = m_player_manager;
        for (int i = 0; i < chenghao_infos.Count; i++)
        {
            Z_ChengHaoInfo ch_info = chenghao_infos[i];
            // Only unobtained entries are checked. Obtained entries keep their state here and are
            // expired separately by UpdateChengHaoTime.
            if (ch_info.getState() == 0)
            {
                // The entry's pid string from ChenghaoData encodes the condition. GetChengHaoJinDu
                // turns it into "progress;flag".
                ChenghaoData ch_data = ChenghaoDataControl.getInstance().getChengHaoByID(ch_info.getChenghao_id());
                string jindu_str = GetChengHaoJinDu(ch_data.getPid());
                string[] temp_array = Z_Tools.SplitStringToArray(jindu_str);

                // The code expects the split to give exactly two parts with the flag second. Any
                // other shape leaves the entry unobtained on this pass.
                if (temp_array.Length == 2)
                {
                    string payload0 = temp_array[1];
                    if (payload0.Equals("true"))//表示获得
                    {
                        ch_info.setState(1);
                        // The server time is divided by 1000 and truncated to int before it is
                        // stored as the get time. For example, 5999 becomes 5.
                        int cur_time = (int)(TimeManager.mainZoneInstance.getServerTime() / 1000d);
                        ch_info.setGet_time(cur_time);
                        isHaveChenghaoGet = true;
                        // Const.isShowEff_CH is raised alongside the return value, so other code
                        // can pick up the new gain without the return value.
                        Const.isShowEff_CH = true;
                    }
                }
            }
        }
		return isHaveChenghaoGet;
	}
	
	//称号计算处理(首先计算当前称号信息,然后根据时效来更新称号信息)
	public void UpdateChengHaoTime()
	{
		// First pass: collect the ids of obtained entries whose data has a positive time and whose
		// remaining time from getLastTime is zero or less. A time of zero or less means the entry
		// never expires.
		ArrayList remove_list=new ArrayList();
		for(int i=0;i<chenghao_infos.Count;i++)
		{
			Z_ChengHaoInfo ch_info=chenghao_infos[i];
			//判断是否获得的称号信息做处理（当前时间和获得称号的时候进行判断）
			if(ch_info.getState()==1)
			{
				ChenghaoData ch_data=ChenghaoDataControl.getInstance().getChengHaoByID(ch_info.getChenghao_id());
				int time=ch_data.getTime();
				if(time>0)
				{
					int last_time=ch_info.getLastTime(ch_data);
					if(last_time<=0)
					{
						remove_list.Add(ch_info.getChenghao_id());
					}
				}
			}
		}
		// Second pass: pack the expired ids into one SFSArray request. Local entries are not
		// changed here; only the request is sent.
		ISFSArray sfsArray=new SFSArray();	
		for(int i=0;i<remove_list.Count;i++)
		{
			int chenghao_id=(int)remove_list[i];
			sfsArray.AddInt(chenghao_id);	
		}
        // No request is sent when nothing expired, so calling this method repeatedly costs no
        // traffic while every entry is still valid.
        if (sfsArray.Size() > 0)
        {
            NetworkManager.getInstants().ChenghaoRemove("removeChengHaoArray", sfsArray);
        }
	}
	
    //获得称号进度信息
    public string GetChengHaoJinDu(string ch_pid)
    {
        // The pid is parsed into ints. Element 0 selects the case, and later elements are that
        // case's parameters. A case that reads more elements than the pid holds throws on the
        // array index.
        int[] pid_array = Z_Tools.SplitStringToIntArray(ch_pid);
        int lx = pid_array[0];
        Z_Player_Manager pm = Z_Player_Manager.getInstants();
        string jindu_str = string.Empty;
        // isOk alone decides the ";true" or ";false" suffix. A type with no case yields an empty
        // progress part and ";false".
        bool isOk = false;
        switch (lx)
        {
            //【1，02，8007】：类型，特戒ID，需求数量
            case 1:
                {
                    int itemId = pid_array[1];
                    int need_num = pid_array[2];
					// Counters are looked up in Z_PlayerInfoCount by (type, subtype). Here the
					// subtype is the item id from the pid.
					InfoCount ic=pm.getPlayerinfoCount().GetInfoCount(31,itemId,null);
                    if(ic!=null)
					{
                        int nownum = ic.getValue1();
                        // The shown progress is capped at the target: with 9 owned and 5 needed it
                        // shows "5/5;true", and with 3 it shows "3/5;false".
                        if (nownum >= need_num)
                        {
                            jindu_str = need_num + "/" + need_num;
                            isOk = true;
                        }
                        else
                        {
                            jindu_str = nownum + "/" + need_num;
                        }
                    }
					else
					{
                        // A missing counter is shown as zero progress and can never satisfy the
                        // condition.
                        jindu_str = 0 + "/" + need_num;
                    }
                }
                break;
            //【3，2】：类型，名次
            case 3:
                {
                    int paiming = pid_array[1];
                    Z_ChengHao_PaiHang paihang_info = GetPaiHangInfo(Const.ch_indexstr_pk_ranklist);
                    jindu_str = string.Empty;
                    if (paihang_info != null)
                    {
                        // A rank counts only when it is positive and no greater than the
                        // threshold. The record defaults to -1, so a missing rank fails. With rank
                        // 2 and threshold 3 the result is ";true", with an empty progress part.
                        if (paihang_info.getPaihang_num() > 0 && paihang_info.getPaihang_num() <= paiming)
                        {
                            isOk = true;
                        }
                    }
                } break;
            //【6，20150821】：类型，21点胜利
            case 6:
                {
                    //参数是1
                    //触发器是ON_BLACKJACK_FINISH-玩家赢了做次数计算
					InfoCount ic=pm.getPlayerinfoCount().GetInfoCount(19,0,null);
                    // The threshold is pid element 1. The counter is read with subtype 0.
                    int win_num=pid_array[1];
                    if(ic!=null)
					{
                        int nownum = ic.getValue1();
                        if (nownum >= win_num)
                        {
                            jindu_str = win_num + "/" + win_num;
                            isOk = true;
                        }
                        else
                        {
                            jindu_str = nownum + "/" + win_num;
                        }
                    }
					else
					{
                        jindu_str = 0 + "/" + win_num;
                    }
                }
                break;
            //【8，1000000】：类型，赠送
            case 8:
                {
                    // Same capped progress pattern. The counter uses subtype 0 and the target is
                    // pid element 1.
                    int huoyuedu_gift = pid_array[1];
                    InfoCount ic = pm.getPlayerinfoCount().GetInfoCount(37, 0, null);
                    if (ic != null)
                    {
                        int send_huoyuedu_point = ic.getValue1();
                        if (send_huoyuedu_point >= huoyuedu_gift)
                        {
                            jindu_str = huoyuedu_gift + "/" + huoyuedu_gift;
                            isOk = true;
                        }
                        else
                        {
                            jindu_str = send_huoyuedu_point + "/" + huoyuedu_gift;
                        }
                    }
                    else
                    {
                        jindu_str = 0 + "/" + huoyuedu_gift;
                    }
                } break;
            //【9，1000】：类型，赞助商店购买排名
            case 9:
                {
                    int paiming = pid_array[1];
                    // Same rank rule as case 3, but it reads a different ranking record selected
                    // by a Const key.
                    Z_ChengHao_PaiHang paihang_info = GetPaiHangInfo(Const.ch_indexstr_fight_store_ranklist);
                    jindu_str = string.Empty;
                    if (paihang_info != null)
                    {
                        if (paihang_info.getPaihang_num() > 0 && paihang_info.getPaihang_num() <= paiming)
                        {
                            isOk = true;
                        }
                    }
                } break;
            //【12，1】：类型，1v1匹配次数
            case 12:
                {
                    //参数是类型
                    //触发器是ON_PVPING_BEGIN-玩家每次1v1请求，做一次计数
                    int Pvp_Type = pid_array[1];
                    // The target is fixed at 8 whatever the pid holds beyond element 1. Element 1
                    // is used only as the counter subtype.
                    int need_num =8;
                    InfoCount ic=pm.getPlayerinfoCount().GetInfoCount(2,Pvp_Type,null);
                    if(ic!=null)
					{
                        int nownum = ic.getValue1();
                        if (nownum >= need_num)
                        {
                            jindu_str = need_num + "/" + need_num;
                            isOk = true;
                        }
                        else
                        {
                            jindu_str = nownum + "/" + need_num;
                        }
                    }
					else
					{
                        jindu_str = 0 + "/" + need_num;
                    }
                } break;
            //【13，100】：类型，活动度达到
            case 13:
                {
                    // Capped progress against pid element 1. The counter uses subtype 0.
                    int huodongdu = pid_array[1];
                    InfoCount ic = pm.getPlayerinfoCount().GetInfoCount(36, 0, null);
                    if (ic != null)
                    {
                        int nownum = ic.getValue1();
                        if (nownum >= huodongdu)
                        {
                            jindu_str = huodongdu + "/" + huodongdu;
                            isOk = true;
                        }
                        else
                        {
                            jindu_str = nownum + "/" + huodongdu;
                        }
                    }
                    else
                    {
                        jindu_str = 0 + "/" + huodongdu;
                    }
                } break;
                //【14，3】：类型，经验等级，3
            case 14:
                {
                    int jingdian_level = pid_array[1];
                    int now_jingdian_level = 0;
                    if (now_jingdian_level >= jingdian_level)
                    {
                        isOk = true;
                    }
                    jingjielv_Data jl_data = jingjielv_Data_Control.getInstants().GetJingjieLvByLv(now_jingdian_level);
                    if (jl_data != null)
                    {
                        jindu_str = jl_data.getName();
                    }
                } break;
            //【15，1】：类型，胜利场次
            case 15:
                {
                    // Only the flag is produced. The progress part stays empty, so the result is
                    // ";true" or ";false".
                    int win_num = pid_array[1];
                    jindu_str = string.Empty;
                    //ON_PVPING_END-玩家赢了，做次数计算
					InfoCount ic=pm.getPlayerinfoCount().GetInfoCount(13,0,null);
                    
                    if(ic!=null)
					{
                        int nownum = ic.getValue1();
                        if (nownum >= win_num)
                        {
                            isOk = true;
                        }
                    }
                } break;
            //【16，35，100】：类型，竞技释放技能次数，35
            case 16:
                {
                    // Element 1 is the counter subtype and element 2 the target, so this pid needs
                    // three elements.
                    int jineng_id = pid_array[1];
                    int pvp_num = pid_array[2];
                    //参数是技能ID
                    //触发器是ON_SKILL_USED(SkillNode s)-技能使用（做检验，只有pvp状态下、pve状态下才算使用计数）
                    InfoCount ic=pm.getPlayerinfoCount().GetInfoCount(12,jineng_id,null);
                    if(ic!=null)
					{
                        int nownum = ic.getValue1();
                        if (nownum >= pvp_num)
                        {
                            jindu_str = pvp_num + "/" + pvp_num;
                            isOk = true;
                        }
                        else
                        {
                            jindu_str = nownum + "/" + pvp_num;
                        }
                    }
					else
					{
                        jindu_str = 0 + "/" + pvp_num;
                    }
                }
                break;
            //【17，1999】：类型，累计充值（做校验）
            case 17:
                {
                    // The total comes from player info rather than a counter, and only the flag is
                    // produced, with no progress text.
                    int need_rmb = pid_array[1];
                    int chonzhi = pm.getPlayeInfo().getTotalChargeRMB();
                    jindu_str = string.Empty;
                    if (chonzhi > need_rmb)
                    {
                        isOk = true;
                    }
                } break;
            //【18，6】：类型，达到VIP等级
            case 18:
                {
                    int vip = pid_array[1];
                    // Compares the current VIP level from the VIP manager with pid element 1. The
                    // display is capped the same way as the counter cases.
                    int now_vip_lv = pm.GetVIPManager().GetVipNum();
                    if (now_vip_lv >= vip) 
                    {
                        jindu_str = vip + "/" + vip;
                        isOk = true;
                    }
                    else
                    {
                        jindu_str = now_vip_lv + "/" + vip;
                    }
                } break;
            //【20，1】：类型，使用成长副本次数
            case 20:
                {
                    int num = pid_array[1];
					// The counter subtype is fixed at 1, and the target is pid element 1.
					InfoCount ic=pm.getPlayerinfoCount().GetInfoCount(32, 1, null);
                    if(ic!=null)
					{
                        int nownum = ic.getValue1();
                        if (nownum >= num)
                        {
                            jindu_str = num + "/" + num;
                            isOk = true;
                        }
                        else
                        {
                            jindu_str = nownum + "/" + num;
                        }
                    }
					else
					{
                        jindu_str = 0 + "/" + num;
                    }

                }
                break;
            //【21，0】：类型，成功增幅装备的次数
            case 21:
                {
                    int num = pid_array[1];
					// Capped progress against pid element 1. The counter uses subtype 0.
					InfoCount ic=pm.getPlayerinfoCount().GetInfoCount(33,0,null);
                    if(ic!=null)
					{
                        int nownum = ic.getValue1();
                        if (nownum >= num)
                        {
                            jindu_str = num + "/" + num;
                            isOk = true;
                        }
                        else
                        {
                            jindu_str = nownum + "/" + num;
                        }
                    }
					else
					{
                        jindu_str = 0 + "/" + num;
                    }
                }
                break;
            //【22，1】：类型，在线时间（单位：小时）
            case 22:
                {
                    int num = pid_array[1];
					InfoCount ic=pm.getPlayerinfoCount().GetInfoCount(38, 0, null);
                    if(ic!=null)
					{
                        int nownum = ic.getValue1();
                        // The counter value is integer-divided by 60 twice before both the
                        // comparison and the display. For example, 7300 becomes 2, so a target of
                        // 3 shows "2/3".
                        int cur_online = nownum/60/60;
                        if (cur_online >= num)
                        {
                            jindu_str = num + "/" + num;
                            isOk = true;
                        }
                        else
                        {

                            jindu_str = cur_online + "/" + num;
                        }
                    }
					else
					{
                        jindu_str = 0 + "/" + num;
                    }
                }
                break;
            //【23, 3 】：类型，combo的次数，3
            case 23:
                {
                    int num = pid_array[1];
                    // The counter uses subtype 0 and the target is pid element 1.
                    InfoCount ic=pm.getPlayerinfoCount().GetInfoCount(39, 0,null);
                    if(ic!=null)
					{
                        int nownum = ic.getValue1();
                        if (nownum >= num)
                        {
                            jindu_str = nownum + "/" + num;
                            isOk = true;
                        }
                        else
                        {

                            jindu_str = nownum + "/" + num;
                        }
                    }
					else
					{
                        jindu_str = 0 + "/" + num;
                    }
                }
                break;
            //【24, 1 】：类型，计数（类型0）
            case 24:
                {
                    int num = pid_array[1];
                    // Reads the counter stored under type 0 and subtype 0, with the target from
                    // pid element 1.
                    InfoCount ic=pm.getPlayerinfoCount().GetInfoCount(0, 0,null);
                    if(ic!=null)
					{
                        int nownum = ic.getValue1();
                        if (nownum >= num)
                        {
                            jindu_str = nownum + "/" + num;
                            isOk = true;
                        }
                        else
                        {

                            jindu_str = nownum + "/" + num;
                        }
                    }
					else
					{
                        jindu_str = 0 + "/" + num;
                    }
                }
                break;
        }
        // Joins the progress with the flag. For example, "3/5" becomes "3/5;false". UpdateManager
        // looks only at the part after the split.
        if (isOk)
        {
            jindu_str = jindu_str + ";true";
        }
        else
        {
            jindu_str = jindu_str + ";false";
        }

        return jindu_str;
    }
	
    //获得强化满加成概率
    public int getQiangHua_suc_jilv()
    {
        // Sums the 1001 amounts from the souji string of every entry whose state is exactly 1, and
        // adds the zhuangbei string when that entry is also equipped. For example, souji holding
        // (1001, 5) and zhuangbei holding (1001, 3) on an equipped entry give 8.
        int result = 0;
        for (int i = 0; i < chenghao_infos.Count; i++)
        {
            Z_ChengHaoInfo ch_info = chenghao_infos[i];
            if (ch_info.getState() == 1)
            {
                ChenghaoData ch_data = ChenghaoDataControl.getInstance().getChengHaoByID(ch_info.getChenghao_id());
                result += getNum(ch_data.getSouji());
				
				if(ch_info.getIs_equip()==1)
				{
					result += getNum(ch_data.getZhuangbei());
				}
            }
        }
        return result;
    }
	
    //加成属性 1001（装备满强化概率） 的数量
    public int getNum(string info_str)
    {
        int num = 0;
        // The substring test is a cheap pre-filter. The pair loop below still compares each id
        // exactly, so other ids that merely contain those digits add nothing.
        if (info_str.Contains("1001"))
        {
            int[] temp_array = Z_Tools.SplitStringToIntArray(info_str);
            // The ints are read as alternating (id, amount) pairs. For example, [1001, 5, 2002, 7,
            // 1001, 2] sums to 7.
            for (int i = 0; i < temp_array.Length; i = i + 2)
            {
                int pro_id = temp_array[i];
                int pro_num = temp_array[i + 1];
                if (pro_id == 1001)
                {
                    num += pro_num;
                }
            }
        }

        return num;
    }

    //发送装备称号协议
    public void Equip(int current_chenghao_id)
    {
        // Only sends the request. Local lists and flags change through EquipChengHao, not here.
        NetworkManager.getInstants().Chenghao("equipChengHao", current_chenghao_id);
    }
    //发送取消称号协议
    public void UnEquip(int current_chenghao_id)
    {
        // Only sends the unequip request. Local state is updated separately by UnEquipChengHao.
        NetworkManager.getInstants().Chenghao("unequipChengHao", current_chenghao_id);
    }

    //获取战力提升数值
    public int GetUpScore(int chenghao_id, Z_Player_Manager pm)
    {
        //计算两个战力数据
        //先计算不包含chenghao_id的战力数据
        //再计算包含chenghao_id的战力数据，然后再复原回去
        int state=0;
        // Saves the target entry's state and equip flag before the entry is switched off, so it
        // can be restored after both calculations.
        int is_equip=0;
        for (int i = 0; i < pm.GetChengHaoManager().chenghao_infos.Count; i++)
        {
            Z_ChengHaoInfo ch_info = pm.GetChengHaoManager().chenghao_infos[i];
            if (ch_info.getChenghao_id() == chenghao_id)
            {
				state=ch_info.getState();
				is_equip=ch_info.getIs_equip();
                ch_info.setState(0);
                ch_info.setIs_equip(0);
            }
        }
        // The first calculation runs with the target forced to unobtained and unequipped, into the
        // fight battle value object.
        Player_BattleValue_Manager fight = pm.getPlayer_fight_battleValue();
        fight.CalculateBattleValue(pm, 0, null);

        for (int i = 0; i < pm.GetChengHaoManager().chenghao_infos.Count; i++)
        {
            Z_ChengHaoInfo ch_info = pm.GetChengHaoManager().chenghao_infos[i];
            if (ch_info.getChenghao_id() == chenghao_id)
            {
				// The second calculation runs with the target forced to obtained and equipped,
				// into the separate temp battle value object.
				ch_info.setState(1);
                ch_info.setIs_equip(1);
            }
        }
		Player_BattleValue_Manager temp=pm.getPlayer_temp_battleValue();
        temp.CalculateBattleValue(pm, 0, null);

        for (int i = 0; i < pm.GetChengHaoManager().chenghao_infos.Count; i++)
        {
            Z_ChengHaoInfo ch_info = pm.GetChengHaoManager().chenghao_infos[i];
            if (ch_info.getChenghao_id() == chenghao_id)
            {
                // Restores the saved values before the final recalculation, so the fight value
                // ends up matching the real state again.
                ch_info.setState(state);
                ch_info.setIs_equip(is_equip);
            }
        }
        // The gain is temp minus fight. For example, 1120 minus 1000 gives 120. The fight value
        // must be recomputed afterwards, because it currently reflects the entry switched off.
        int upnum = temp.total_score - fight.total_score;
        pm.getPlayer_fight_battleValue().CalculateBattleValue(pm, 0, null);
        return upnum;
    }

    //发送移除称号协议
    public void Remove(int current_chenghao_id)
    {
        // Sends a single-id array with the same message name that UpdateChengHaoTime uses for bulk
        // expiry.
        ISFSArray sfsArray = new SFSArray();
        sfsArray.AddInt(current_chenghao_id);
        if (sfsArray.Size() > 0)
        {
            NetworkManager.getInstants().ChenghaoRemove("removeChengHaoArray", sfsArray);
        }
    }

    //发送获得称号协议
    public void Get(int current_chenghao_id)
    {
        // Only sends the request. GetChengHao and UpdateManager are what mark entries as obtained
        // locally.
        NetworkManager.getInstants().Chenghao("getChengHao", current_chenghao_id);
    }

    /// <summary>
    /// Reads three consecutive nested arrays starting at index, in this order: entries, ranking
    /// records, equipped ids. Each array begins with its item count. The return value is index
    /// advanced by 3, so the caller can continue reading after them.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        ISFSArray sfsa0 = sfsa.GetSFSArray(index++);
        int index0 = 0;
        int size = sfsa0.GetInt(index0++);
        // Clearing before filling makes each load replace the earlier data instead of appending to
        // it.
        chenghao_infos.Clear();
        for (int i = 0; i < size; i++)
        {
            Z_ChengHaoInfo ch_info = new Z_ChengHaoInfo();
            // Each Z_ChengHaoInfo reads its own fields and returns the next position inside the
            // nested array.
            index0 = ch_info.getData(sfsa0, index0);
            chenghao_infos.Add(ch_info);
        }

        ISFSArray sfsa1 = sfsa.GetSFSArray(index++);
        int index1 = 0;
        size = sfsa1.GetInt(index1++);
        paihang_infos.Clear();
        for (int i = 0; i < size; i++)
        {
            Z_ChengHao_PaiHang ch_info = new Z_ChengHao_PaiHang();
            index1 = ch_info.getData(sfsa1, index1);
            paihang_infos.Add(ch_info);
        }
        // The third array is a count followed by that many equipped ids, read as ints. This list
        // overwrites any earlier local equips.
        ISFSArray full_color_temp_array = sfsa.GetSFSArray(index++);
        int color_check_num = 0;
        size = full_color_temp_array.GetInt(color_check_num++);
        equip_chenghao_list.Clear();
        for (int i = 0; i < size; i++)
        {
            int ch_id = full_color_temp_array.GetInt(color_check_num++);
            equip_chenghao_list.Add(ch_id);
        }
        return index;
    }
}

///=========称号排行信息==========================

public class Z_ChengHao_PaiHang
{
    private string paihang_type;//排行类型
    /// <summary>
    /// -1 until data arrives. The rank checks require a value above 0, so an unset record never
    /// qualifies.
    /// </summary>
    private int paihang_num = -1;//排行数
    private int end_time;//动态称号结束时间

    public Z_ChengHao_PaiHang()
    {

    }

    public string getPaihang_type()
    {
        return paihang_type;
    }

    public void setPaihang_type(string paihang_type)
    {
        this.paihang_type = paihang_type;
    }

    public int getPaihang_num()
    {
        return paihang_num;
    }

    public void setPaihang_num(int paihang_num)
    {
        this.paihang_num = paihang_num;
    }
    public int getEnd_time()
    {
        return end_time;
    }

    public void setEnd_time(int end_time)
    {
        this.end_time = end_time;
    }
    /// <summary>
    /// Writes type, rank and end time. getData reads them back in the same order, so the two
    /// methods must stay in step.
    /// </summary>
    public void saveData(ISFSArray sfsa)
    {
        sfsa.AddUtfString(paihang_type);
        sfsa.AddInt(paihang_num);
        sfsa.AddInt(end_time);
    }

    /// <summary>
    /// Returns the position after the three fields, so Z_ChengHaoManager.getData can read records
    /// one after another from one array.
    /// </summary>
    public int getData(ISFSArray sfa, int index)
    {
        setPaihang_type(sfa.GetUtfString(index++));
        setPaihang_num(sfa.GetInt(index++));
        setEnd_time(sfa.GetInt(index++));
        return index;
    }
}
///=========打造冷却信息==========================
public class Z_Equip_TaoInfo
{
    /// <summary>
    /// Holds TaoInfo objects in an untyped ArrayList, so every read casts back to TaoInfo.
    /// </summary>
    private ArrayList tao_info_list = new ArrayList();
    public Z_Equip_TaoInfo()
    {
    }
    //清除打造列表
    public void ClearTaoInfo()
    {
        tao_info_list.Clear();
    }

    //添加打造列表
    public void AddTaoInfo(TaoInfo ti)
    {
        tao_info_list.Add(ti);
    }

    //通过类型获取冷却信息
    public ArrayList GetTaoInfosByType(int type,bool isNeedTest=false)
    {
        // Builds a new list on each call that holds the stored entries of the given type. The
        // returned objects are the same instances, so changing them changes the stored entries.
        ArrayList result_list = new ArrayList();
        for (int i = 0; i < tao_info_list.Count; i++)
        {
            TaoInfo info = (TaoInfo)tao_info_list[i];
            if (info.getType() == type)
            {
                result_list.Add(info);
            }
        }
        if (isNeedTest)
        {
            TaoInfo info = new TaoInfo();
            info.setType(type);
            info.setValue1(0.5f);
            info.setValue2(3f);
            info.setValue3(880041);
            info.tao_cd = 10;
            result_list.Add(info);
        }
        return result_list;
    }

    //更新打造协议冷却时间
    public void UpdateAllTaoCD()
    {
        // Early exit for an empty list.
        if (tao_info_list.Count == 0)
        {
            return;
        }
        for (int i = 0; i < tao_info_list.Count; i++)
        {
            TaoInfo info = (TaoInfo)tao_info_list[i];
            // Cooldowns are not clamped and keep falling below zero. For example, 10 minus a 0.02
            // frame gives 9.98.
            info.tao_cd = info.tao_cd - Time.deltaTime;
        }
    }
}

///=========用户记数信息==========================

public class Z_PlayerInfoCount
{
	/// <summary>
	/// Set by getData. Until then, new InfoCount objects and GetChengJiuList receive null.
	/// </summary>
	private  Z_Player_Manager   player_manager;
	
    /// <summary>
    /// Counters keyed by (type, subtype). GetInfoCount returns the first match, so only one entry
    /// per key is read.
    /// </summary>
    public ArrayList   info_count_list = new ArrayList();
    public  Z_PlayerInfoCount()
    {
    }
	
    //更新信息
    public void UpdateInfoCount(InfoCount ic)
    {
        // An existing key has its value1 overwritten. A new key stores the passed object itself in
        // the list.
        InfoCount temp = GetInfoCount(ic.type, ic.subtype, info_count_list);
        if (temp != null)
        {
            temp.setValue1(ic.getValue1());
        }
        else
        {
            info_count_list.Add(ic);
            temp = new InfoCount(ic.type, ic.subtype, ic.value1, ic.value2, player_manager);
        }
    }
	
	/// <summary>
	/// update_type 0 adds to the stored value and update_type 1 keeps the larger value; any other
	/// mode leaves an existing counter unchanged. A new key always starts at value1. For example,
	/// with 5 stored: mode 0 with 3 gives 8, mode 1 with 3 keeps 5, and mode 1 with 7 gives 7.
	/// </summary>
	public void UpdateInfoCount(int update_type,int type, int subtype, int value1, string value2)
    {
        InfoCount temp = GetInfoCount(type, subtype, info_count_list);
        if (temp != null)
        {
			if(update_type==0)
			{
            	temp.value1 = temp.value1 + value1;
			}
			else if(update_type==1)
			{
				if(value1 > temp.value1)
				{
					 temp.value1 = value1;
				}
			}
        }
        else
        {
            temp = new InfoCount(type, subtype, value1, value2, player_manager);
            info_count_list.Add(temp);
        }
    }
	
	/// <summary>
	/// Builds a scratch tally under counter type 2. For each level L, subtypes 0 to L each gain 1,
	/// so subtype m ends up counting the items at level m or above. For example, levels [2, 0] give
	/// subtype 0 = 2, 1 = 1 and 2 = 1.
	/// </summary>
	public void UpdateEquipEnhancedLevel(ArrayList enhanced_level_list)
	{
		int update_type=0;
		int type=2;
		int add_num=1;
		
		ArrayList temp_list=new ArrayList();
		for (int i = 0; i < enhanced_level_list.Count; i++)
        {
            int enhenced_level = (int)enhanced_level_list[i];
			for(int m=0;m<=enhenced_level;m++)
			{
				// Searches the scratch list, not the stored counters, so this pass counts only the
				// levels passed in.
				InfoCount temp = GetInfoCount(type, m, temp_list);
		        if (temp != null)
		        {
					if(update_type==0)
					{
		            	temp.value1 = temp.value1 + add_num;
					}
					else if(update_type==1)
					{
						if(add_num > temp.value1)
						{
							 temp.value1 = add_num;
						}
					}
		        }
		        else
		        {
		            temp = new InfoCount(type, m, add_num, string.Empty, player_manager);
		            temp_list.Add(temp);
		        }
			}
		}
		// Merges the tally with mode 1, so stored counters only ever rise to a higher tally and
		// never drop.
		for (int i = 0; i < temp_list.Count; i++)
        {
           InfoCount ic=(InfoCount)temp_list[i];
			UpdateInfoCount(1,type,ic.subtype,ic.value1,ic.value2);
		}
	}
	
    /// <summary>
    /// A null list means the stored counters. Passing a list lets callers search a scratch list
    /// with the same lookup.
    /// </summary>
    public InfoCount GetInfoCount(int type, int subtype, ArrayList temp_info_list = null)
    {
        if (temp_info_list == null)
        {
            temp_info_list = info_count_list;
        }
        for (int i = 0; i < temp_info_list.Count; i++)
        {
            InfoCount info_count1 = (InfoCount)temp_info_list[i];
            if (info_count1.type == type && info_count1.subtype == subtype)
            {
                return info_count1;
            }
        }
        return null;
    }
	
	//获取最大连击次数
 	public int GetMaxComboNum()
	{
		// A missing counter reads as 0. The other single-counter getters below follow the same
		// pattern.
		InfoCount ic=GetInfoCount(39,0,info_count_list);
		int num=0;
		if(ic!=null)
		{
			num=ic.getValue1();
		}
		return num;
	}
	
	//获取龙雪获得的金币
	public int GetLongXueGetGold()
	{
		InfoCount ic=GetInfoCount(68,0,info_count_list);
		int num=0;
		if(ic!=null)
		{
			num=ic.getValue1();
		}
		return num;
	}
	
	//获取击杀主世纪的累计数
	public int GetKillShiZhuNum()
	{
		InfoCount ic=GetInfoCount(56,0,info_count_list);
		int num=0;
		if(ic!=null)
		{
			num=ic.getValue1();
		}
		return num;
	}
	
	public int GetZhenwuWinNum()
	{
		InfoCount ic=GetInfoCount(19,0,info_count_list);
		int num=0;
		if(ic!=null)
		{
			num=ic.getValue1();
		}
		return num;
	}
	
  	public int GetJianGeWinNum()
	{
		InfoCount ic=GetInfoCount(69,0,info_count_list);
		int num=0;
		if(ic!=null)
		{
			num=ic.getValue1();
		}
		return num;
	}
	
	/// <summary>
	/// Adds subtypes 0 and 1 of the same counter type. Subtype 0 is the numerator of the
	/// percentage.
	/// </summary>
	public int GetZhenwuWinPercent()
	{
		InfoCount ic=GetInfoCount(19,0,info_count_list);
		InfoCount ic1=GetInfoCount(19,1,info_count_list);
		
		int num=0;
		int num1=0;
		if(ic!=null)
		{
			num=ic.getValue1();
		}
		if(ic1!=null)
		{
			num1=ic1.getValue1();
		}
		
		int total=num+num1;
		// Fewer than 100 combined entries report 0. Above that, the ratio is truncated: 37 of 120
		// gives 30.83, reported as 30.
		if(total<100)
		{
			return 0;	
		}
		
		float cp=((float)num)/((float)total);
		int cur = (int)(cp*100);
		return cur;
	}
	
	public int GetZhenwuTotalNum()
	{
		InfoCount ic=GetInfoCount(19,0,info_count_list);
		InfoCount ic1=GetInfoCount(19,1,info_count_list);
		
		int num=0;
		int num1=0;
		if(ic!=null)
		{
			num=ic.getValue1();
		}
		if(ic1!=null)
		{
			num1=ic1.getValue1();
		}
		
		// Missing subtypes add 0, so the sum is never negative from absent data.
		return num+num1;
	}
	
	public int GetJianGeTotalNum()
	{
		InfoCount ic=GetInfoCount(69,0,info_count_list);
		InfoCount ic1=GetInfoCount(69,1,info_count_list);
		
		int num=0;
		int num1=0;
		if(ic!=null)
		{
			num=ic.getValue1();
		}
		if(ic1!=null)
		{
			num1=ic1.getValue1();
		}
		
		return num+num1;
	}
	
	/// <summary>
	/// Adds the two per-type totals above, so it reads four counters in all.
	/// </summary>
	public int GetTotalPKNum()
	{
		return GetZhenwuTotalNum()+GetJianGeTotalNum();
	}
	
	public int GetTotalPKWinNum()
	{
		return GetZhenwuWinNum()+GetJianGeWinNum();
	}
	
	public int GetTradeTotalNum()
	{
		InfoCount ic=GetInfoCount(30,0,info_count_list);
		InfoCount ic1=GetInfoCount(30,1,info_count_list);
		
		int num=0;
		int num1=0;
		if(ic!=null)
		{
			num=ic.getValue1();
		}
		if(ic1!=null)
		{
			num1=ic1.getValue1();
		}
		return num+num1;
	}
	
    /// <summary>
    /// Passes the stored player manager to every counter, so it gives meaningful results only after
    /// getData has set it.
    /// </summary>
    public void UpdateInfoCountChengjiu()
    {
        for (int i = 0; i < info_count_list.Count; i++)
        {
            InfoCount info = (InfoCount)info_count_list[i];
            info.GetChengJiuList(player_manager);
        }
    }

    /// <summary>
    /// Reads a count followed by that many InfoCount records, each advancing the index. It returns
    /// the position after the last record and replaces the earlier list.
    /// </summary>
    public int getData(ISFSArray sfsa, int index,Z_Player_Manager m_player_manager)
    {
		player_manager=m_player_manager;
        int size = sfsa.GetInt(index++);
        info_count_list.Clear();
        for (int i = 0; i < size; i++)
        {
            InfoCount ic = new InfoCount();
            index = ic.getData(sfsa, index,player_manager);
            info_count_list.Add(ic);
        }
        return index;
    }

    /// <summary>
    /// Writes the count followed by each counter, the same layout that getData reads.
    /// </summary>
    public void saveData(ISFSArray sfsa)
    {
        sfsa.AddInt(info_count_list.Count);
        for (int i = 0; i < info_count_list.Count; i++)
        {
            InfoCount ic = (InfoCount)info_count_list[i];
            ic.saveData(sfsa);
        }
    }
}
