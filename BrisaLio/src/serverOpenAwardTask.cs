/*
 * Tracks one open-award task for the local player and decides from statistic events when it is
 * completed. getData(ISFSArray, int) reads the task's id, unlock state, progress state and extra
 * text from a server array in that fixed order, then calls Init. Init looks up the task's config
 * through openAwardTaskControl and splits its condition into cj_type, infocount_subtype and
 * cj_value1. UpdateOpenAward matches an incoming InfoCount against that condition and can move
 * state to OPENAWARD_STATE_COMPLETED, while GetJinDuStr turns the same condition into a progress
 * text using getInfoCountTypeByCjType. Init must have run before either of these, since both read
 * the cj_* fields.
 */
using UnityEngine;
using LitJson;
using Sfs2X.Entities.Data;

public class serverOpenAwardTask {
	/// <summary>
	/// Values for unlockedState; they are separate from the OPENAWARD_STATE_* values used for
	/// state.
	/// </summary>
	public const int OPENWARD_UNLOCKEDSTATE_LOCKED = 0;
	public const int OPENWARD_UNLOCKEDSTATE_UNLOCKED = 1;

	/// <summary>
	/// Values for state. Within this class state is written only by the server read and setState,
	/// and UpdateOpenAward only ever passes OPENAWARD_STATE_COMPLETED to setState.
	/// </summary>
	public const int OPENAWARD_STATE_LOCKED = -1;
	public const int OPENAWARD_STATE_ACTIVATE = 0;
	public const int OPENAWARD_STATE_COMPLETED = 1;
	public const int OPENAWARD_STATE_GETGOODS_END = 2;


	/// <summary>
	/// Key that Init uses to look up the config row; it is set by setAwardTaskId or by the server
	/// read.
	/// </summary>
	private int awardTaskId;
	private int state;
	public int unlockedState = OPENWARD_UNLOCKEDSTATE_LOCKED;
	private string other_info = string.Empty;
	/// <summary>
	/// Config row found by Init or given through setData; it stays null if Init's lookup fails, and
	/// GetJumpList needs it set.
	/// </summary>
	private openAwardTask data;

	/// <summary>
	/// Parsed condition: cj_type selects the kind of goal, infocount_subtype narrows it for some
	/// kinds (0 when the condition has only two numbers), and cj_value1 is the target value. All
	/// three stay 0 until Init parses a condition.
	/// </summary>
	public int cj_type;
	public int infocount_subtype;
	public int cj_value1;

	public serverOpenAwardTask(){

	}

	/// <summary>
	/// Loads the config row for awardTaskId and parses its condition string into the cj_* fields.
	/// If no row exists, it logs the id and returns, leaving data null and the cj_* fields as they
	/// were.
	/// </summary>
	public void Init(){
		data = openAwardTaskControl.getInstance ().GetDataByID (awardTaskId);

		if (data == null) {
			UnityEngine.Debug.LogError ("awardTaskId:"+awardTaskId);
			return;
		}

		// Z_Tools.SplitStringToIntArray turns the config's condition text into the numbers read
		// below.
		int[] awardCondition = Z_Tools.SplitStringToIntArray (data.getCondtion ());
		// A two-number condition is type and target: {5, 30} gives cj_type 5, subtype 0 and
		// cj_value1 30. Any other length is read as type, subtype and target: {2, 3, 10} gives
		// cj_type 2, subtype 3 and cj_value1 10.
		if (awardCondition.Length == 2) {
			cj_type = awardCondition [0];
			infocount_subtype = 0;
			cj_value1 = awardCondition [1];
		} else {
			cj_type = awardCondition [0];
			infocount_subtype = awardCondition [1];
			cj_value1 = awardCondition [2];
		}
	}

	public int getAwardTaskId()
	{
		return awardTaskId;
	}

	public void setAwardTaskId(int awardTaskId)
	{
		this.awardTaskId = awardTaskId;
	}

	public int getState()
	{
		return state;
	}

	/// <summary>
	/// Plain assignment with no transition check; the player argument is accepted but not used.
	/// </summary>
	public void setState(int state, Z_Player_Manager player = null)
	{
		this.state = state;
	}

	public string getOther_info()
	{
		return other_info;
	}

	public void setOther_info(string other_info)
	{
		this.other_info = other_info;
	}

	public openAwardTask getData(){
		return data;
	}

	public void setData(openAwardTask data){
		this.data = data;
	}

	/// <summary>
	/// Checks one statistic event against this task's condition. The event's type must be the
	/// InfoCount type that getInfoCountTypeByCjType assigns to cj_type, and when the goal is met
	/// the task is set to OPENAWARD_STATE_COMPLETED. Nothing here sets the state to any other
	/// value, so a later event that falls short does not undo a completion.
	/// </summary>
	public void UpdateOpenAward(InfoCount info_c)
	{
		if (info_c == null) {
			Z_Tools.DebugLogError ("info c is null");
			return;
		}

		int type = info_c.getType();
		int subtype = info_c.getSubtype();
		int value1 = info_c.getValue1();


		// Only an already-claimed task is skipped. A task whose state is OPENAWARD_STATE_LOCKED,
		// or whose unlockedState is locked, is still checked and can be marked completed.
		if (this.state == serverOpenAwardTask.OPENAWARD_STATE_GETGOODS_END) {
			//已经领取奖励 无需判断
			return;
		}

		// Only the type 19 and type 30 branches read the player's stored counts, but a missing
		// info count stops every type.
		Z_Player_Manager player = Z_Player_Manager.getInstants ();
		if (player.getPlayerinfoCount () == null) {
			Z_Tools.DebugLogError ("getPlayerinfoCount is null");
			return;
		}

		// Each branch pairs one event type with the cj_type or cj_types that map to it. Most goals
		// complete when the event's value1 reaches the target: cj_type 1 with cj_value1 50
		// completes on a type 0 event with value1 50 or more, and stays unchanged at 49.
		if (type == 0) 
		{
			if (this.cj_type == 1) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 1) 
		{
			// For event types 1, 2 and 3 the subtype is a lower bound, so an event subtype equal
			// to or above infocount_subtype counts.
			if (this.cj_type == 2) {
				if (this.infocount_subtype <= subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			} 
		}
		else if (type == 2) 
		{
			if (this.cj_type == 3) 
			{
				if (this.infocount_subtype <= subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			} 
		}
		else if (type == 3) 
		{
			if (this.cj_type == 4) 
			{
				if (this.infocount_subtype <= subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 4) 
		{
			if (this.cj_type == 5) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 5) 
		{
			if (this.cj_type == 6) {
				// From here on, branches that compare against infocount_subtype require an exact
				// match.
				if (this.infocount_subtype == subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 6) 
		{
			if (this.cj_type == 7) {
				// This branch ignores infocount_subtype and instead requires the event subtype to
				// be exactly 8.
				if (subtype == 8) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 7) 
		{
			if (this.cj_type == 8) {
				if (this.infocount_subtype == subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 8) 
		{
			if (this.cj_type == 9) {
				if (this.infocount_subtype == subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 9) 
		{
			if (this.cj_type == 10) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 10) 
		{
			if (this.cj_type == 11) {
				// Exact match: a value1 above the target does not complete this goal, unlike the
				// usual at-least check.
				if (this.cj_value1 == value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 11) 
		{
			if (this.cj_type == 12) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 12) 
		{
			// cj_type 13 and 15 share event type 12, so both are checked the same way.
			if (this.cj_type == 13 || this.cj_type == 15) {
				if (this.infocount_subtype == subtype) 
				{
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 13) 
		{
			if (this.cj_type == 14) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 15)
		{
			if (this.cj_type == 16) 
			{
				if (this.infocount_subtype == subtype) 
				{
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 16) 
		{
			if (this.cj_type == 17) 
			{
				if (this.infocount_subtype == subtype) 
				{
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 17) 
		{
			if (this.cj_type == 18) 
			{
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 18) 
		{
			// cj_type 19 and 85 share event type 18 and complete on the usual at-least check.
			if (this.cj_type == 19 || this.cj_type == 85) 
			{
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 19) 
		{ 
			// Event type 19 ignores the event's value1 and reads the player's stored totals
			// instead, choosing which total by cj_type 20, 21 or 64.
			if (this.cj_type == 20) 
			{
				int zhenwuwinpercent = player.getPlayerinfoCount().GetZhenwuWinPercent();
				if (this.cj_value1 <= zhenwuwinpercent) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
			else if (this.cj_type == 21)
			{
				int total_num = player.getPlayerinfoCount().GetZhenwuTotalNum();
				if (this.cj_value1 <= total_num) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
			else if (this.cj_type == 64)
			{
				int win_num = player.getPlayerinfoCount().GetZhenwuWinNum();
				if (this.cj_value1 <= win_num) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 21) 
		{
			if (this.cj_type == 22) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 22) 
		{
			if (this.cj_type == 23) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 23) 
		{
			if (this.cj_type == 24) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 24) 
		{
			if (this.cj_type == 25) {
				if (this.cj_value1 <= value1) {
					// Besides reaching the target, the event subtype must be 0.
					if (subtype == 0) {
						//铜币
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 25) 
		{
			if (this.cj_type == 26) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 26) 
		{
			if (this.cj_type == 27) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 27) 
		{
			//收获洋桃
			if (this.cj_type == 28) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}


		}
		else if (type == 28) 
		{
			//活跃度 等于
			if (this.cj_type == 29) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 29) 
		{
			if (this.cj_type == 30) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 30) 
		{
			//鉴宝总次数
			if (this.cj_type == 31) {
				// Reads the stored total from the player's info count rather than the event's
				// value1.
				int nowTotalTimes = player.getPlayerinfoCount().GetTradeTotalNum();
				if (this.cj_value1 <= nowTotalTimes) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 39) 
		{
			//100次鉴宝开第几宝箱
			if (this.cj_type == 44) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 40) 
		{
			//心魔副本 星星数
			if (this.cj_type == 32) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 41) 
		{
			//装备达到多少级
			if (this.cj_type == 33) {
				if (this.infocount_subtype == subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 42) 
		{
			//领主达到多少级
			if (this.cj_type == 34) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 43) 
		{
			//英雄总碎片
			if (this.cj_type == 35) {
				if (this.infocount_subtype == subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 44) 
		{
			//阵魂升阶
			if (this.cj_type == 36) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 45) 
		{
			// Completes when 100 minus value1 is at most the target, so value1 must be at least
			// 100 - cj_value1. With cj_value1 5, a value1 of 96 gives 4 and completes, while a
			// value1 of 94 gives 6 and does not.
			if (this.cj_type == 37) {
				//小于连续签到

				if( this.cj_value1 >= 100 - value1 ){
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 46) 
		{
			//锻造次数
			if (this.cj_type == 38) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 47) 
		{
			//开核心次数
			if (this.cj_type == 39) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 48) 
		{
			//核心提升次数
			if (this.cj_type == 40) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 49) 
		{
			//强化装备次数
			if (this.cj_type == 41) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 50) 
		{
			//堡垒购买金锤子次数
			if (this.cj_type == 42) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 51) 
		{
			//桑葚升品
			if (this.cj_type == 43) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 52) 
		{
			if (this.cj_type == 45) {
				if (this.infocount_subtype == subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 53) 
		{
			//采集所有宝石
			if (this.cj_type == 46) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 54) 
		{
			//战斗时间
			if (this.cj_type == 47) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 55) 
		{
			//在线时长
			if (this.cj_type == 48) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 56) 
		{
			//抽卡
			if (this.cj_type == 49 || this.cj_type == 72) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 57) 
		{
			//助战
			if (this.cj_type == 50) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 58) 
		{
			//布阵
			if (this.cj_type == 51) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 59) 
		{
			//强化核心
			if (this.cj_type == 52) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 60) 
		{
			//附灵
			if (this.cj_type == 53) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 61) 
		{
			//第一位英雄强化
			if (this.cj_type == 54) {
				if (this.infocount_subtype == subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 62) 
		{
			//获得金币
			if (this.cj_type == 55) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 63) 
		{
			//消耗金币
			if (this.cj_type == 56) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 64) 
		{
			//获得钻石
			if (this.cj_type == 57) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 65) 
		{
			//消耗钻石
			if (this.cj_type == 58) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 66) 
		{
			//冒险星数
			if (this.cj_type == 59) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 67) 
		{
			//冒险获得符文
			if (this.cj_type == 60) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 31) 
		{
			//购买符文专属
			if (this.cj_type == 61) {
				// The chain is not in numeric order: event types 31, 32 and 34 are handled among
				// the higher types. Event types with no branch, such as 14, 20, 33 or 68, leave
				// the task unchanged.
				if (this.infocount_subtype == subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 70) 
		{
			//获得道具宝箱
			if (this.cj_type == 62) {
				if (this.infocount_subtype == subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 71) 
		{
			//消耗灵魂之火
			if (this.cj_type == 63) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 72) 
		{
			//穿戴符文套装件数
			if (this.cj_type == 65) {
				if (this.infocount_subtype == subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 73) 
		{
			//助战次数
			if (this.cj_type == 66) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 74) 
		{
			//当前英雄种类
			if (this.cj_type == 67) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 32) 
		{
			//英雄重生次数
			if (this.cj_type == 68) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 75) 
		{
			//符文铸造
			if (this.cj_type == 69) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 76) 
		{
			//消耗体力
			if (this.cj_type == 70) {
				if (this.infocount_subtype == subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 77) 
		{
			//消耗荣耀
			if (this.cj_type == 71) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 78) 
		{
			//节点觉醒
			if (this.cj_type == 73) {
				if (this.infocount_subtype == subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 79) 
		{
			//符文罗兰合成
			if (this.cj_type == 74) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 80) 
		{
			//符文等级
			if (this.cj_type == 75) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 81) 
		{
			//符文升星
			if (this.cj_type == 76) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 82) 
		{
			//囚牢最大关卡
			if (this.cj_type == 77) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 83) 
		{
			if (this.cj_type == 78) {
				if (this.infocount_subtype == subtype) {
					if (this.cj_value1 <= value1) {
						this.setState (OPENAWARD_STATE_COMPLETED, player);
					}
				}
			}
		}
		else if (type == 84) 
		{
			if (this.cj_type == 79) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 85) 
		{
			if (this.cj_type == 80) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 86) 
		{
			if (this.cj_type == 82) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 87) 
		{
			if (this.cj_type == 83) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 88) 
		{
			if (this.cj_type == 84) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 91) 
		{
			if (this.cj_type == 86) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 89) 
		{
			if (this.cj_type == 87) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 90) 
		{
			if (this.cj_type == 88) {
				// Inverted check: completes when value1 is positive and no larger than the target.
				// With cj_value1 10, an event value1 of 3 completes, but 0 or 11 does not.
				if (this.cj_value1 >= value1 && value1 > 0) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 92) 
		{
			if (this.cj_type == 89) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 93) 
		{
			if (this.cj_type == 90) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 34) 
		{
			if (this.cj_type == 91) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
		else if (type == 94) 
		{
			// Last branch: event type 94 pairs with cj_type 92, the highest cj_type the mapping
			// below knows.
			if (this.cj_type == 92) {
				if (this.cj_value1 <= value1) {
					this.setState (OPENAWARD_STATE_COMPLETED, player);
				}
			}
		}
	}


	/// <summary>
	/// Splits the config row's jump field into integers; relies on data having been set by Init or
	/// setData.
	/// </summary>
	public int[] GetJumpList(){
		int[] jumplist = Z_Tools.SplitStringToIntArray(this.getData().getJumpto());
		return jumplist;
	}

	/// <summary>
	/// Builds a progress text of two spaces, the current value, a slash and the target, for the
	/// cj_types in the list below. Every other cj_type, and cj_type 20, yields an empty string. The
	/// cj_value1 parameter is not read: the target shown is always this task's own cj_value1 field.
	/// </summary>
	public string GetJinDuStr(int cj_type,int cj_value1,int infocount_subtype = 1){
		int infocount_save_type_value = getInfoCountTypeByCjType (cj_type);
		// The current value is looked up under the InfoCount type mapped from cj_type and the
		// given subtype, which defaults to 1. This lookup happens even when cj_type is not in the
		// list below.
		InfoCount infocount_NowRatekingtime = Z_Player_Manager.getInstants().getPlayerinfoCount().GetInfoCount (infocount_save_type_value,infocount_subtype);
		string jinDuStr = string.Empty;
		if (
			cj_type == 1
			|| cj_type == 5
			|| cj_type == 6
			|| cj_type == 7
			|| cj_type == 10
			|| cj_type == 13
			|| cj_type == 15
			|| cj_type == 16
			|| cj_type == 17
			|| cj_type == 20
			|| cj_type == 21
			|| cj_type == 25
			|| cj_type == 26
			|| cj_type == 27
			|| cj_type == 30
			|| cj_type == 31
			|| cj_type == 34
			|| cj_type == 35
			|| cj_type == 36
			|| cj_type == 41
			|| cj_type == 43
			|| cj_type == 44
			|| cj_type == 52
			|| cj_type == 53
			|| cj_type == 55
			|| cj_type == 56
			|| cj_type == 60
			|| cj_type == 61
			|| cj_type == 63
			|| cj_type == 64
			|| cj_type == 65
			|| cj_type == 66
			|| cj_type == 69
			|| cj_type == 71
			|| cj_type == 72
			|| cj_type == 74
			|| cj_type == 75
			|| cj_type == 76
			|| cj_type == 79
			|| cj_type == 82
			|| cj_type == 83
			|| cj_type == 84
			|| cj_type == 87
			) 
		{
			int nowValue1 = 0;
			// A missing stored InfoCount counts as a current value of 0, so cj_type 5 with a
			// cj_value1 field of 10 shows two spaces then 0/10.
			if(infocount_NowRatekingtime != null)
				nowValue1 = infocount_NowRatekingtime.getValue1();

			// cj_type 20 keeps the empty string, while 21 and 64 show the player's stored total
			// and win counts instead of the InfoCount value.
			if (cj_type == 20) {
				jinDuStr = jinDuStr;

			} else if (cj_type == 21) {
				int total_num = Z_Player_Manager.getInstants ().getPlayerinfoCount ().GetZhenwuTotalNum ();
				jinDuStr = "  "+total_num+"/"+ this.cj_value1;

			} else if (cj_type == 64) {
				int win_num = Z_Player_Manager.getInstants ().getPlayerinfoCount ().GetZhenwuWinNum ();
				jinDuStr = "  "+win_num+"/"+ this.cj_value1;

			}else
				jinDuStr = "  "+nowValue1+"/"+ this.cj_value1;
		}
		return jinDuStr;
	}
	
	/// <summary>
	/// Reads one task from the nested array at position index1, in the fixed order id,
	/// unlockedState, state, other_info, then runs Init. Returns index1 + 1 so a caller can read
	/// consecutive tasks from the same outer array; an index of 3 in gives 4 back.
	/// </summary>
	public int getData(ISFSArray sfsa1,int index1)
	{		
		ISFSArray sfsa11 = sfsa1.GetSFSArray(index1);
		index1++;
		
		int index11 = 0;
		awardTaskId = sfsa11.GetInt(index11);index11++;
		unlockedState = sfsa11.GetInt(index11);index11++;
		state = sfsa11.GetInt(index11);index11++;
		other_info = sfsa11.GetUtfString(index11);index11++;
		
		// Init must follow the id read, since it looks up the config by awardTaskId.
		Init();
		
		return index1;
	}
	
	/// <summary>
	/// 通过cj_type获取Infocount_saveType类型
	/// </summary>
	/// <returns>infocount类型.</returns>
	/// <param name="cj_type">达成类型.</param>
	public int getInfoCountTypeByCjType(int cj_type)
	{
		// A cj_type with no branch below, such as 81 or anything above 92, falls through to 0, the
		// same as cj_type 1.
		int type = 0;
		// 玩家普通数据统计
		if (cj_type == 1) {
			type = 0;
		} 
		// 玩家副本冒险进度
		else if (cj_type == 2) {
			type = 1;
		}
		// 设置副本附魔新
		else if (cj_type == 3) {
			type = 2;
		}
		// 设置爬塔层数
		else if (cj_type == 4) {
			type = 3;
		}
		// 英雄升级统计
		else if (cj_type == 5) {
			type = 4;
		}
		// 英雄提升品阶统计
		else if (cj_type == 6) {
			type = 5;
		}
		// 冒险副本达到名族星级
		else if (cj_type == 7) {
			type = 6;
		}
		// 英雄碎片统计
		else if (cj_type == 8) {
			type = 7;
		}
		// 英雄重生
		else if (cj_type == 9) {
			type = 8;
		}
		// 所有的英雄达到多少级
		else if (cj_type == 10) {
			type = 9;
		}
		// 所有英雄拥有几星达到GM设置的星级
		else if (cj_type == 11) {
			type = 10;
		}
		// 所有的英雄拥有多少星
		else if (cj_type == 12) {
			type = 11;
		}
		// 所有的英雄无论或升阶或级都重生多少次
		else if (cj_type == 13||cj_type == 15) {
			// Several cj_types can share one InfoCount type: 13 and 15 here, 19 and 85, 20, 21 and
			// 64, and 49 and 72. UpdateOpenAward groups them under the same event type.
			type = 12;
		}
		// 3个英雄达到10级
		else if (cj_type == 14) {
			type = 13;
		}
		// 英雄阴碎片统计
		else if (cj_type == 16) {
			// cj_type 16 maps to 15, skipping InfoCount type 14, which no cj_type uses.
			type = 15;
		}
		// 总碎片统计
		else if (cj_type == 17) {
			type = 16;
		}
		// 好友数量
		else if (cj_type == 18) {
			type = 17;
		}
		// 探险查找数量
		else if (cj_type == 19 || cj_type == 85) {
			type = 18;
		}
		// 帐务对战
		else if (cj_type == 20 || cj_type == 21 || cj_type == 64) {
			type = 19;
		}
		// 英雄升阶
		else if (cj_type == 22) {
			type = 21;
		}
		// 竞技场
		else if (cj_type == 23) {
			type = 22;
		}
		// 消耗金币抽奖
		else if (cj_type == 24) {
			type = 23;
		}
		// 消耗铜币抽奖
		else if (cj_type == 25) {
			type = 24;
		}
		// 强化装备
		else if (cj_type == 26) {
			type = 25;
		}
		// 阵务对战胜利
		else if (cj_type == 27) {
			type = 26;
		}
		// 摘洋桃次数
		else if (cj_type == 28) {
			type = 27;
		}
		// 活跃度
		else if (cj_type == 29) {
			type = 28;
		}
		// 鉴宝数量
		else if (cj_type == 30) {
			type = 29;
		}
		//rate级别
		else if (cj_type == 31) {
			type = 30;
		}
		// 心魔副本 获得星星数
		else if (cj_type == 32) {
			// From cj_type 32 the numbers diverge: cj_types 32 to 43 map to 40 to 51, and 44 goes
			// back down to 39.
			type = 40;
		}
		// 装备达到多少级
		else if (cj_type == 33) {
			type = 41;
		}
		// 领主达到多少级
		else if (cj_type == 34) {
			type = 42;
		}
		// 英雄总碎片
		else if (cj_type == 35) {
			type = 43;
		}
		// 阵魂升阶
		else if (cj_type == 36) {
			type = 44;
		}
		// 连续签到
		else if (cj_type == 37) {
			type = 45;
		}
		// 锻造次数
		else if (cj_type == 38) {
			type = 46;
		}
		// 核心开启数量
		else if (cj_type == 39) {
			type = 47;
		}
		// 核心等级数量
		else if (cj_type == 40) {
			type = 48;
		}
		// 装备强化
		else if (cj_type == 41) {
			type = 49;
		}
		// 金锤子购买次数
		else if (cj_type == 42) {
			type = 50;
		}
		// 桑椹升品
		else if (cj_type == 43) {
			type = 51;
		}
		// 肝100次鉴宝
		else if (cj_type == 44) {
			type = 39;
		}
		//采集指定宝石次数
		else if (cj_type == 45) {
			// cj_types 45 to 60 map in order to 52 to 67.
			type = 52;
		}
		//采集所有宝石次数
		else if (cj_type == 46) {
			type = 53;
		}
		//战斗时间统计
		else if (cj_type == 47) {
			type = 54;
		}
		//在线时间统计
		else if (cj_type == 48) {
			type = 55;
		}
		//抽卡
		else if (cj_type == 49||cj_type == 72) {
			type = 56;
		}
		// 助战
		else if (cj_type == 50) {
			type = 57;
		}
		//布阵
		else if (cj_type == 51) {
			type = 58;
		}
		//强化核心
		else if (cj_type == 52) {
			type = 59;
		}
		//附魔
		else if (cj_type == 53) {
			type = 60;
		}
		//强化指定等级的英雄
		else if (cj_type == 54) {
			type = 61;
		}
		//获得金币
		else if (cj_type == 55) {
			type = 62;
		}
		//消耗金币
		else if (cj_type == 56) {
			type = 63;
		}
		//获得钻石
		else if (cj_type == 57) {
			type = 64;
		}
		//消耗钻石
		else if (cj_type == 58) {
			type = 65;
		}
		//冒险冒险星
		else if (cj_type == 59) {
			type = 66;
		}
		else if (cj_type == 60) {
			type = 67;
		}
		else if (cj_type == 61) {
			// A few cj_types map to InfoCount types far below their neighbours: 61 to 31, 68 to 32
			// and 91 to 34. The matching UpdateOpenAward branches sit out of numeric order.
			type = 31;
		}
		else if (cj_type == 62) {
			type = 70;
		}
		else if (cj_type == 63) {
			type = 71;
		}
		else if (cj_type == 65) {
			type = 72;
		}
		else if (cj_type == 66) {
			type = 73;
		}
		else if (cj_type == 67) {
			type = 74;
		}
		else if (cj_type == 68) {
			type = 32;
		}
		else if (cj_type == 69) {
			type = 75;
		}
		else if (cj_type == 70) {
			type = 76;
		}
		else if (cj_type == 71) {
			type = 77;
		}
		else if (cj_type == 73) {
			type = 78;
		}
		else if (cj_type == 74) {
			type = 79;
		}
		else if (cj_type == 75) {
			type = 80;
		}
		else if (cj_type == 76) {
			type = 81;
		}
		else if (cj_type == 77) {
			type = 82;
		}
		else if (cj_type == 78) {
			type = 83;
		}
		else if (cj_type == 79) {
			type = 84;
		}
		else if (cj_type == 80) {
			type = 85;
		}
		else if (cj_type == 82) {
			type = 86;
		}
		else if (cj_type == 83) {
			type = 87;
		}
		else if (cj_type == 84) {
			type = 88;
		}
		else if (cj_type == 86) {
			// 86 maps to 91, then 87 to 89, 88 to 90, 89 to 92 and 90 to 93, so these follow no
			// fixed offset.
			type = 91;
		}
		else if (cj_type == 87) {
			type = 89;
		}
		else if (cj_type == 88) {
			type = 90;
		}
		else if (cj_type == 89) {
			type = 92;
		}
		else if (cj_type == 90) {
			type = 93;
		}
		else if (cj_type == 91) {
			type = 34;
		}
		else if (cj_type == 92) {
			type = 94;
		}
		// This mapping and the branch pairing in UpdateOpenAward must be changed together. If they
		// differ for a cj_type, GetJinDuStr shows a different counter from the one that completes
		// the task.
		return type;
	}
}
