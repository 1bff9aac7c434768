/*
 * Builds the hall's top notice bar from five counters in page01_nums. They count better wearable
 * equipment, newly shown unlocks, unread mail, unhandled friend requests, and a redeemable
 * exchange item. Init recomputes all five and sets up the sub-panels whose counters are positive.
 * It then shows the bar for the lowest nonzero index, or hides the bar when every counter is zero.
 * Update polls static flags in Const and Z_Hall_MonoManager, so other code asks for a rebuild by
 * setting those flags rather than by calling Init. BtnLogic, FuncOtherClick and BackBtn act on the
 * current index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using System.Text.RegularExpressions; // 对字符串的正则表达式匹配搜索

//主界面 上部信息label
public class Z_Hall_UpInfoLabel : MonoBehaviour {

	public UILabel info_label;
	public UISprite info_icon;
	
	bool isshowTime = false;
	
	public GameObject OtherInfo_go;
	
	//等级数据
	Z_Actorlv_data lv_data;
	
	public GameObject func_btn_go;
	public UISprite func_btn_sp;
	
	//装备数据
	public Z_Wild_Equip wild_equip;
	FriendApplyMessage friend_apply_message;
	
	List<JieSuo_Data> showlist;
	
	//技能id
	public int skill_id = 0;
	
	public Z_Hall_NewTipSkill tip_skill;
	
	public Z_Hall_Duihuan duihuan;
	int s_duihuan_id = 0;
	int s_duihuan_id_num = 0;
	int s_duihuan_npc_id = 0;
	
	/// <summary>
	/// Exchange item ids. Each one qualifies once the bag holds at least the count that
	/// SNpc_control.getDuanHuanNum reports for it.
	/// </summary>
	int[] duihuan_item_ids = new int[]{	930001, 930002,
										930003, 930004,
										930005, 930006,
										930007, 930008,
										930009, 930010,
										930011, 930012};
	
	public Z_Hall_SBZhuangbei sb_zhuangbei;
	public Z_Hall_SBSkill sb_skill;
	public Z_Hall_SBOther sb_other;
	
	/// <summary>
	/// Counter slots: 0 equipment, 1 unlocks, 2 mail, 3 friend requests, 4 exchange (0 or 1).
	/// </summary>
	public int[] page01_nums = new int[5];
	/// <summary>
	/// The lowest page01_nums index above zero after Init, or -1 when there is none.
	/// </summary>
	public int current01_Index = -1;
	public int current02_Index = -1;
	
	/// <summary>
	/// PropIDs of bag equipment that the player's profession may wear, where profession 0 means any
	/// profession.
	/// </summary>
	public List<string> PlayerPackageEquipList = new List<string>();

	bool isShow = false;
	
	bool isUpdateChengjiuPanel = false;

	// Use this for initialization
	void Start () 
	{
		Const.setUpdateHallUpInfo(true);
	}
	
	public void Init(bool isOpenPackage = false)
	{
		isshowTime = false;
		
		//刷新页面归零
		page01_nums[1] = 0;
		page01_nums[2] = 0;
		page01_nums[3] = 0;
		page01_nums[4] = 0;
		current01_Index = -1;
		current02_Index = -1;
		
		s_duihuan_id = 0;
		s_duihuan_id_num = 0;
		
		int equip_num = 0;
		
		PlayerPackageEquipList.Clear();

        int equip0_index = -1;
		
		page01_nums[0] = 0;

        // Reads goods category 1. Only entries with type 1 are cast to equipment data.
        ArrayList m_equipList = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(1, Z_Player_Manager.getInstants(), new int[] { -1, -1 }); 
		
		for(int i = 0; i < m_equipList.Count; i++)
		{
			itemObject item_o = (itemObject)m_equipList[i];
			
			if(item_o.type == 1)
			{
                Z_Equip_data equip_data = (Z_Equip_data)item_o.Data;

                if (equip_data.getProfession() == 0 || equip_data.getProfession() == Z_Player_Manager.getInstants().getPlayeInfo().getProfession())
                {
					PlayerPackageEquipList.Add(item_o.propID);
				}
			}
		}
		
		//判断当前身上装备与背包装备的比较，如果当前装备为空，或者有更好的装备，则进行相应的提示
		for(int i = 0; i < PlayerPackageEquipList.Count; i++)
		{
			string m_equip_prop_id = PlayerPackageEquipList[i];
			
			itemObject item_o = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(m_equip_prop_id);
			
			if(item_o == null)
            {
				continue;
			}
			
			Z_Equip_data equip_data = (Z_Equip_data)item_o.Data;

            int equip_profession = equip_data.getProfession();
			int equip_lv = equip_data.getLevel();
			
			// add_score is cleared before CalculateInfo(true) fills it. A positive result is what
			// counts here as an upgrade.
			item_o.add_score = 0;
			item_o.CalculateInfo(true);
			
			int change_score = item_o.add_score;
			
			if(change_score > 0)
			{
                if (equip_profession == 0 || equip_profession == Z_Player_Manager.getInstants().getPlayeInfo().getProfession())
                {
					// Only pieces at or below the actor level are counted. equip0_index keeps the
					// list position of the first such piece. For example, in a list of 3 where
					// only the second piece qualifies, equip_num is 1 and equip0_index is 1.
					if(equip_lv <= Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
					{
						if(equip0_index < 0)
						{
							equip0_index = i;
						}
						equip_num++;
					}
				}
			}
		}
		
		page01_nums[0] = equip_num;
		
		bool isGet = false;
		//获得新技能
		
		showlist = Player_JieSuoInfo.getInstants().GetShow(out isGet);
		
		page01_nums[1] = showlist.Count;
		
		//邮件
		page01_nums[2] = Z_Player_Manager.getInstants().getPlayer_mail_manager().GetHasNotReadAndNoLing();
		
		//好友请求
		page01_nums[3] = Z_Player_Manager.getInstants().getFriendManager().getNoHandleMessage().Count;
		
		//兑换码
		page01_nums[4] = 0;
		
		// Each qualifying id overwrites the last one, so the last qualifying id in the table wins.
		// If 930003 and 930007 both qualify, s_duihuan_id ends as 930007. s_duihuan_id_num ends as
		// the count of the last id in the table, whatever was chosen.
		for(int i = 0; i < duihuan_item_ids.Length; i++)
		{
			int duihuan_id = duihuan_item_ids[i];
			
			int old_duihuan_num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(duihuan_item_ids[i], Z_Player_Manager.getInstants());

			int need_item_num = SNpc_control.getInstants().getDuanHuanNum(duihuan_id);

			if(need_item_num > 0 && old_duihuan_num >= need_item_num)
			{
				s_duihuan_id = duihuan_item_ids[i];
			}
			
			s_duihuan_id_num = old_duihuan_num;
			
			s_duihuan_npc_id = 10205;
		}
		
		if(s_duihuan_id != 0)
		{
			page01_nums[4] = 1;
		}
		
		// The first positive counter wins. Equipment outranks unlocks, unlocks outrank mail, and
		// so on.
		for(int i = 0; i < page01_nums.Length; i++)
		{
			if(page01_nums[i] > 0)
			{
				current01_Index = i;
				break;
			}
		}
		
		info_label.enabled = true;
		info_icon.enabled = false;
		
		wild_equip.gameObject.SetActive(false);
		tip_skill.gameObject.SetActive(false);
		func_btn_go.SetActive(true);
		duihuan.gameObject.SetActive(false);
		
		sb_zhuangbei.gameObject.SetActive(false);
		sb_skill.gameObject.SetActive(false);
		sb_other.gameObject.SetActive(false);
		
		if(page01_nums[0] > 0)
		{
			sb_zhuangbei.Init(this,PlayerPackageEquipList,page01_nums[0],equip0_index);
		}
		if(page01_nums[1] > 0)
		{
			sb_skill.Init(this,showlist);
		}
		// sb_other gets only one of mail, friend request or exchange, in that priority order.
		if(page01_nums[2] > 0)
		{
			sb_other.Init(this,null,2);
		}
		else if(page01_nums[3] > 0)
		{
			ArrayList friend_apply_list = Z_Player_Manager.getInstants().getFriendManager().getNoHandleMessage();
			// Only the first unhandled request is kept. The accept and decline paths act on it
			// only when it is the sole request.
			friend_apply_message = friend_apply_list[0] as FriendApplyMessage;
			
			sb_other.Init(this,friend_apply_message,3);
		}
		else if(page01_nums[4] > 0)
		{
			sb_other.Init(this,null,4,s_duihuan_id);
		}

		if(current01_Index >= 0)
		{
			show();
		}
		else
		{
			hide();
			
			isUpdateChengjiuPanel = true;
		}
	}

	public void show()
	{
		isShow = true;
		
		OtherInfo_go.SetActive(true);
		
		//隐藏这里的方法加入统一管理
		Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
	}
	
	public void hide()
	{
		isShow = false;
		
		OtherInfo_go.SetActive(false);
		
		//移除统一管理
		if((G_LevelManager.instance != null) && (Z_Hall_MonoManager.Instance != null))
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
		}
	}
		
	/// <summary>
	/// Hides the bar, then acts on the current index. It either equips the single piece or opens
	/// the list, opens skills with skill_id preselected, opens mail, accepts the single friend
	/// request or opens the friend panel, or walks to the NPC when the NPC shop is closed.
	/// </summary>
	void BtnLogic()
	{
		Z_Tip_InfoMonoManager.HideTipInfo = true;
		
		hide();
		
		if(current01_Index >= 0)
		{
			if(current01_Index == 0)
			{
				//装备
				if(page01_nums[0] == 1)
				{
					wild_equip.ZhuangbeiBtn();
				}
				else
				{
					C_WildRageManager.ShowWildRage(PlayerPackageEquipList);
				}
				
                // Both equipment lists are cleared after the prompt is handled. Init rebuilds
                // PlayerPackageEquipList on the next refresh.
                BattleZoneManager.getInstants().PlayerGetdropEquipList.Clear();
				PlayerPackageEquipList.Clear();
			}
			else if(current01_Index == 1)
			{
				//技能
				C_SkilMonolManager.g_defaultskillid = skill_id;
				Z_Hall_MonoManager.Instance.Hall_Func_Btn05();
			}
			else if(current01_Index == 2)
			{
				//邮件

				Z_Hall_MonoManager.Instance.ShowMail();
			}
			else if(current01_Index == 3)
			{
				//好友请求
				if(page01_nums[3] == 1)
				{
					if(friend_apply_message != null && friend_apply_message.isHandle == 0)
					{
						// Passing true to addFriend accepts the request. The decline paths in
						// AddFriendFalse and BackBtn pass false.
						Z_Player_Manager.getInstants().getFriendManager().addFriend(friend_apply_message.getU_id(),true,0,friend_apply_message.getName());
						
						C_WaiteControl.ShowDialog();
					}
				}
				else
				{
					Z_Hall_MonoManager.Instance.ShowAddFriendBtn();
				}
			}
			else if(current01_Index == 4)
			{
				//兑换码
				if(G_ShopPanelManager.isOpenNPCShop == false)
				{
					C_AutoFindPath.CheckPosition(9, s_duihuan_npc_id);
				}
			}
 		}
		
		isUpdateChengjiuPanel = true;
	}
	
	/// <summary>
	/// With isOnlyMess set, marks the stored request as handled with code 5 and asks for a rebuild.
	/// Otherwise it sends a refusal through addFriend and shows the waiting dialog. It relies on
	/// friend_apply_message having been set by Init.
	/// </summary>
	public void AddFriendFalse(bool isOnlyMess = false)
	{
		if(isOnlyMess)
		{
			Z_Player_Manager.getInstants().getFriendManager().setFriendMessageHandle(friend_apply_message.getU_id(),5);

			Const.UpdateHallUpInfo = true;
		}
		else
		{
			Z_Player_Manager.getInstants().getFriendManager().addFriend(friend_apply_message.getU_id(),false,0,friend_apply_message.getName());
			C_WaiteControl.ShowDialog();
		}
	}

	/// <summary>
	/// Runs the action for the sb_other slot index, then recounts the mail, friend and exchange
	/// counters without showing the bar again.
	/// </summary>
	public void FuncOtherClick(int index)
	{
		if(index == 2)
		{
			Z_Hall_MonoManager.Instance.ShowMail();
		}
		else if(index == 3)
		{
			if(page01_nums[3] == 1)
			{
				if(friend_apply_message != null && friend_apply_message.isHandle == 0)
				{
					Z_Player_Manager.getInstants().getFriendManager().addFriend(friend_apply_message.getU_id(), true, 0, friend_apply_message.getName());
					C_WaiteControl.ShowDialog();
				}
			}
			else
			{
				Z_Hall_MonoManager.Instance.ShowAddFriendBtn();
			}
		}
		else if (index == 4)
		{
			if(G_ShopPanelManager.isOpenNPCShop == false)
			{
				C_AutoFindPath.CheckPosition(9, s_duihuan_npc_id);
			}
		}

		page01_nums[2] = Z_Player_Manager.getInstants().getPlayer_mail_manager().GetHasNotReadAndNoLing();
		page01_nums[3] = Z_Player_Manager.getInstants().getFriendManager().getNoHandleMessage().Count;
		page01_nums[4] = 0;
		
		// This pass uses fixed thresholds of 45, 15 and 3 instead of the SNpc_control counts. All
		// three branches assign the same id, so any count of 3 or more qualifies and the last such
		// id wins. s_duihuan_id is not cleared here, so an earlier choice stays when nothing
		// qualifies now.
		for(int i = 0; i < duihuan_item_ids.Length; i++)
		{
			int old_duihuan_num = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(duihuan_item_ids[i], Z_Player_Manager.getInstants());
			
			if(old_duihuan_num >= 45)
			{
				s_duihuan_id = duihuan_item_ids[i];
			}
			else if(old_duihuan_num >= 15)
			{
				s_duihuan_id = duihuan_item_ids[i];
			}
			else if(old_duihuan_num >= 3)
			{
				s_duihuan_id = duihuan_item_ids[i];
			}
			
			s_duihuan_id_num = old_duihuan_num;
			s_duihuan_npc_id = 10205;
		}
		
		if(s_duihuan_id != 0)
		{
			page01_nums[4] = 1;
		}
		
		sb_other.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// If a single pending friend request is the current item, declines it, then hides the bar.
	/// </summary>
	void BackBtn()
	{
		if(current01_Index >= 0)
		{
			if(current01_Index == 3)
			{
				if(page01_nums[3] == 1)
				{
					if(friend_apply_message != null && friend_apply_message.isHandle == 0)
					{
						Z_Player_Manager.getInstants().getFriendManager().addFriend(friend_apply_message.getU_id(),false,0,friend_apply_message.getName());
						C_WaiteControl.ShowDialog();
					}
				}
			}
		}
		
		hide();
	}

    // Update is called once per frame
    void Update()
    {
    	UpdateRefreshBtnNum();
		
		UpdateTime();
		
		UpdatePackageOpen();
    }
	
	public void UpdatePackageOpen()
	{
		if(Z_Hall_MonoManager.Instance.isOpenPackage)
		{
			// The shared flag is cleared before Init runs, so this request causes one rebuild. The
			// second check below then fires only if something set the flag again.
			Const.setUpdateHallUpInfo(false);

			Init(Z_Hall_MonoManager.Instance.isOpenPackage);
			
			Z_Hall_MonoManager.Instance.isOpenPackage = false;
		}
		
		if(Const.UpdateHallUpInfo)
		{
			Init();
			
			Const.setUpdateHallUpInfo(false);
		}
	}
	
	void UpdateTime()
	{
		if(isshowTime)
		{
			// Runs only while isshowTime is true, and Init sets it false. Writes the time as
			// HH:mm, so 9:05 shows as "09:05".
			info_label.text = System.DateTime.Now.Hour.ToString("d2")+":"+System.DateTime.Now.Minute.ToString("d2");
		}
	}
	
	void UpdateRefreshBtnNum()
	{
		if(Const.g_refresh_mailBtn)
		{
			//邮件数字
			Const.setUpdateHallUpInfo(true, 4);
			
			Const.g_refresh_mailBtn = false;
		}
		
		if(Const.g_refresh_addFriendBtn)
		{
			//好友数字
			if(!C_MessageListManager.isShowM)
			{
				Const.setUpdateHallUpInfo(true, 3);
			}
			
			Const.g_refresh_addFriendBtn = false;
		}
	}
}
