/// <summary>
/// Holds one player's goal record, kept in sync with the server and checked against progress
/// events. getData reads the id, state and other_info from a server array, and Init looks up the
/// configured entry by that id and splits its goal into a type, an optional subtype and a target
/// value. saveData writes the same three fields back in the same order. UpdateChengJiu matches each
/// incoming InfoCount event against the record's own type through a fixed set of branches, and
/// calls setState to mark the record completed once the target is reached. Within this class,
/// setState is the only code that raises the shared Const refresh flags, so getData's direct
/// assignment of state raises none. Init must run before UpdateChengJiu or GetChengjiuInfoStr,
/// since until then the derived type is 0, which no branch accepts.
/// </summary>
public  class  Z_Player_ChengJiu   {
	/// <summary>
	/// The three states run 0, 1, 2 in order; UpdateChengJiu only ever moves a record to 1 and
	/// returns at once for a record already at 2.
	/// </summary>
	public const int CHENGJIU_STATE_ACTIVATE = 0;	//进行中
	public const int CHENGJIU_STATE_COMPLETED = 1;	//可领取奖励
	public const int CHENGJIU_STATE_GETGOODS_END = 2;	//领奖完成
	/// <summary>
	/// Becomes true the first time setState sees the completed state, so Const.isShowEff_CJ is
	/// raised at most once per instance; nothing in this class resets it.
	/// </summary>
	public bool isShowEffWz = false;
	/// <summary>
	/// Set on every setState call and cleared nowhere in this class.
	/// </summary>
	public bool isUpdateChengJiuState = false;
	public int chengjiu_id;
	public int state;
	/// <summary>
	/// Configuration entry found by chengjiu_id in Init; it stays null when the lookup returns
	/// nothing, and the derived goal fields then keep their earlier values.
	/// </summary>
	public Chengjiu chengjiu_data = null;
	/// <summary>
	/// chengjiu_type, chengjiu_subtype and chengjiu_value1 are filled by Init from the entry's
	/// goal; chengjiu_subtype is 0 when the goal holds only two numbers.
	/// </summary>
	public int chengjiu_type;
	public int chengjiu_subtype;
	public int chengjiu_value1;
	/// <summary>
	/// Passed through getData and saveData as is; nothing else in this class reads it.
	/// </summary>
	public string other_info = string.Empty;
	
	public Z_Player_ChengJiu () {		
	}
	
	public int getState () {
		return this.state;
	}
	
	/// <summary>
	/// Assigns the new state without checking the old one, so repeated calls with the same value
	/// still raise the refresh flags each time.
	/// </summary>
	public void setState (int m_state, Z_Player_Manager player_manager = null) {
		this.state = m_state;
		// The completion effect is raised only on the first move into the completed state;
		// isShowEffWz blocks it on later calls.
		if (
this.state == CHENGJIU_STATE_COMPLETED && !this.isShowEffWz ){
			this.isShowEffWz = true;
			Const.isShowEff_CJ = true;
		}
		
		// These three flags are raised on every call, whatever the state, so any state change
		// reaches the hall and its function button counts.
		this.isUpdateChengJiuState = true;
		Const.ChangeChengjiuHall = true;
		Const.isUpdateHallFuncBtnNum = true;
	}
	
	/// <summary>
	/// Must run after chengjiu_id is set, as getData does, because every derived field comes from
	/// the entry for that id.
	/// </summary>
	public void Init()
	{
		this.chengjiu_data = ChengjiuControl.getInstance().GetDataByID(this.chengjiu_id);
		// On a failed lookup the method logs the id and returns, leaving the type fields
		// untouched; for a fresh instance they stay 0, and no UpdateChengJiu branch accepts type
		// 0.
		if(this.chengjiu_data == null)
		{
			Z_Tools.DebugLogError("chengjiu_id:" + this.chengjiu_id, null);
			return;
		}
		int[] sp_goal = Z_Tools.SplitStringToIntArray(this.chengjiu_data.getGoal());
		// A goal that splits into {1, 30} gives type 1, subtype 0 and target 30.
		if(sp_goal.Length == 2) // [type, value1]
		{
			this.chengjiu_type = sp_goal[0];
			this.chengjiu_subtype = 0;
			this.chengjiu_value1 = sp_goal[1];
		}
		else // [type, subtype, value1]
		{
			// Any length other than two is read as three values, so the goal must split into two
			// or three integers; {2, 3, 10} gives type 2, subtype 3 and target 10.
			this.chengjiu_type = sp_goal[0];
			this.chengjiu_subtype = sp_goal[1];
			this.chengjiu_value1 = sp_goal[2];		
		}
	}
	
	/// <summary>
	/// Tests one progress event against this record and, on a match, marks it completed through
	/// setState; an event that doesn't match leaves the state as it was, since no branch ever moves
	/// a record back.
	/// </summary>
	public void UpdateChengJiu(InfoCount info_c)
	{
		if(info_c == null)
		{
			Z_Tools.DebugLogError("info c is null", null);
			return;
		}
		
		// Event types with no branch, such as 14, 20, 33 or 35 to 38, fall through every test and
		// change nothing.
		int type = info_c.getType();
		int subtype = info_c.getSubtype();
		int value1 = info_c.getValue1();
		// Only a record that has already paid out is skipped; a record already completed still
		// runs the tests, so a matching event calls setState again and raises the refresh flags
		// anew.
		if(this.state == CHENGJIU_STATE_GETGOODS_END) // 已结束
		{
			return;
		}
		
		// Although most branches read only the event, the counter object is required for every
		// event, because the event-19 and event-30 branches read their totals from it.
		Z_Player_Manager player_manager = Z_Player_Manager.getInstants();
		if(player_manager.getPlayerinfoCount() == null)
		{
			Z_Tools.DebugLogError("getPlayerinfoCount is null", null);
			return;
		}
		//  关卡进度
		if(type == 0)
		{
			// Event and record types are offset; event 0 pairs with record type 1 and completes
			// once value1 reaches the target, so target 30 is met by value1 30 or more.
			if(this.chengjiu_type == 1 && this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// 镇武挑战次数
		else if(type == 1)
		{
			// Here the event subtype only needs to be at or above the configured one, so a subtype
			// 2 goal is met by an event with subtype 2 or 5; later branches such as event 5 need
			// an exact subtype match.
			if(this.chengjiu_type == 2 && this.chengjiu_subtype <= subtype && 
				this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// 镇武守擂
		else if(type == 2)
		{
			if(this.chengjiu_type == 3 && this.chengjiu_subtype <= subtype && 
				this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// 封印塔
		else if(type == 3)
		{
			if(this.chengjiu_type == 4 && this.chengjiu_subtype <= subtype && 
				this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// PKFairyRace
		else if(type == 4)
		{
			if(this.chengjiu_type == 5 && this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// hall
		else if(type == 5)
		{
			if(this.chengjiu_type == 6 && this.chengjiu_subtype == subtype && 
				this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// FUNC
		else if(type == 6) // func
		{
			// This branch compares the event subtype with the literal 8 rather than with
			// chengjiu_subtype, so the record's own subtype plays no part.
			if(this.chengjiu_type == 7 && subtype == 8 && 
				this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// PrisonTower
		else if(type == 7)
		{
			if(this.chengjiu_type == 8 && this.chengjiu_subtype == subtype && 
				this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		//Ranking
		else if(type == 8)
		{
			if(this.chengjiu_type == 9 && this.chengjiu_subtype == subtype && 
				this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// StarHouse
		else if(type == 9)
		{
			if(this.chengjiu_type == 10 && this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// 签到
		else if(type == 10)
		{
			// Unlike the other branches, this one requires value1 to equal the target exactly, so
			// target 7 is met by value1 7 but not by 8.
			if(this.chengjiu_type == 11 && this.chengjiu_value1 == value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 11)
		{
			if(this.chengjiu_type == 12 && this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// 神像
		else if(type == 12)
		{
			// Record types 13 and 15 both respond to event 12 under the same subtype and target
			// test.
			if((this.chengjiu_type == 13 || this.chengjiu_type == 15) && 
				this.chengjiu_subtype == subtype && this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// 长安历练
		else if(type == 13)
		{
			if(this.chengjiu_type == 14 && this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// 播放动画
		else if(type == 15)
		{
			if(this.chengjiu_type == 16 && this.chengjiu_subtype == subtype && 
				this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// magiclamp
		else if(type == 16)
		{
			if(this.chengjiu_type == 17 && this.chengjiu_subtype == subtype && 
				this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// collectcard
		else if(type == 17)
		{
			if(this.chengjiu_type == 18 && this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// 月灵珠
		else if(type == 18)
		{
			// Record types 19 and 85 both respond to event 18.
			if((this.chengjiu_type == 19 || this.chengjiu_type == 85) && this.chengjiu_value1 <= value1)
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// zhenjiu
		else if(type == 19)
		{
			// For event 19 the event's value1 is ignored; each of record types 20, 21 and 64
			// compares its target with a different total taken from the player's counters.
			if(this.chengjiu_type == 20) 
			{
				int true_win_percent = player_manager.getPlayerinfoCount().GetZhenwuWinPercent();
				if(this.chengjiu_value1 <= true_win_percent)
				{
					this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
				}
			}
			else if(this.chengjiu_type == 21) 
			{
				int true_z_num = player_manager.getPlayerinfoCount().GetZhenwuTotalNum();
				if(this.chengjiu_value1 <= true_z_num)
				{
					this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
				}
			}
			else if(this.chengjiu_type == 64) // 镇武胜利
			{
				int win_z_num = player_manager.getPlayerinfoCount().GetZhenwuWinNum();
				if(this.chengjiu_value1 <= win_z_num)
				{
					this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
				}
			}
		}
		//  缥缈峰
		else if(type == 21)
		{
			if(this.chengjiu_type == 22 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// 逍遥居
		else if(type == 22)
		{
			if(this.chengjiu_type == 23 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		//hall
		else if(type == 23)
		{
			if(this.chengjiu_type == 24 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// 桃源
		else if(type == 24)
		{
			// Besides the target, this branch also requires the event subtype to be 0.
			if(this.chengjiu_type == 25 && this.chengjiu_value1 <= value1 && subtype == 0) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		// 南海妖皇
		else if(type == 25)
		{
			if(this.chengjiu_type == 26 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		//黄泉批量挑战
		else if(type == 26)
		{
			if(this.chengjiu_type == 27 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		//离人泪
		else if(type == 27)
		{
			if(this.chengjiu_type == 28 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		//远征
		else if(type == 28)
		{
			if(this.chengjiu_type == 29 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		//submit 提交物品
		else if(type == 29)
		{
			if(this.chengjiu_type == 30 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 30)
		{
			if(this.chengjiu_type == 31) 
			{
				// Like event 19, this branch takes the total from the player's counters instead of
				// the event.
				int true_num = player_manager.getPlayerinfoCount().GetTradeTotalNum();
				if(this.chengjiu_value1 <= true_num)
				{
					this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
				}
			}
		}
		else if(type == 39)
		{
			// From here on, event and record type numbers no longer rise together, and events 31,
			// 32 and 34 are tested further down; each branch tests a distinct event type, so the
			// order of the branches changes no result.
			if(this.chengjiu_type == 44 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 40)
		{
			if(this.chengjiu_type == 32 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 41)
		{
			if(this.chengjiu_type == 33 && this.chengjiu_subtype == subtype && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 42)
		{
			if(this.chengjiu_type == 34 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 43)
		{
			if(this.chengjiu_type == 35 && this.chengjiu_subtype == subtype && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 44)
		{
			if(this.chengjiu_type == 36 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 45)
		{
			// The check is inverted against 100: with value1 70 the record completes when its
			// target is 30 or more, and with value1 100 any target of 0 or more completes it.
			if(this.chengjiu_type == 37 && this.chengjiu_value1 >= 100 - value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 46)
		{
			if(this.chengjiu_type == 38 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 47)
		{
			if(this.chengjiu_type == 39 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 48)
		{
			if(this.chengjiu_type == 40 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 49)
		{
			if(this.chengjiu_type == 41 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 50)
		{
			if(this.chengjiu_type == 42 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 51)
		{
			if(this.chengjiu_type == 43 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 52)
		{
			if(this.chengjiu_type == 45 && this.chengjiu_subtype == subtype && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 53)
		{
			if(this.chengjiu_type == 46 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 54)
		{
			if(this.chengjiu_type == 47 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 55)
		{
			if(this.chengjiu_type == 48 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 56)
		{
			// Record types 49 and 72 both respond to event 56.
			if((this.chengjiu_type == 49 || this.chengjiu_type == 72) && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 57)
		{
			if(this.chengjiu_type == 50 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 58)
		{
			if(this.chengjiu_type == 51 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 59)
		{
			if(this.chengjiu_type == 52 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 60)
		{
			if(this.chengjiu_type == 53 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 61)
		{
			if(this.chengjiu_type == 54 && this.chengjiu_subtype == subtype && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 62)
		{
			if(this.chengjiu_type == 55 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
		else if(type == 63)
		{
			if(this.chengjiu_type == 56 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 64)
		{
			if(this.chengjiu_type == 57 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 65)
		{
			if(this.chengjiu_type == 58 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 66)
		{
			if(this.chengjiu_type == 59 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 67)
		{
			if(this.chengjiu_type == 60 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 31)
		{
			if(this.chengjiu_type == 61 && this.chengjiu_subtype == subtype && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 70)
		{
			if(this.chengjiu_type == 62 && this.chengjiu_subtype == subtype && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 71)
		{
			if(this.chengjiu_type == 63 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 72)
		{
			if(this.chengjiu_type == 65 && this.chengjiu_subtype == subtype && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 73)
		{
			if(this.chengjiu_type == 66 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 74)
		{
			if(this.chengjiu_type == 67 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 32)
		{
			if(this.chengjiu_type == 68 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 75)
		{
			if(this.chengjiu_type == 69 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 76)
		{
			if(this.chengjiu_type == 70 && this.chengjiu_subtype == subtype && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 77)
		{
			if(this.chengjiu_type == 71 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 78)
		{
			if(this.chengjiu_type == 73 && this.chengjiu_subtype == subtype && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 79)
		{
			if(this.chengjiu_type == 74 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 80)
		{
			if(this.chengjiu_type == 75 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 81)
		{
			if(this.chengjiu_type == 76 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 82)
		{
			if(this.chengjiu_type == 77 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 83)
		{
			if(this.chengjiu_type == 78 && this.chengjiu_subtype == subtype && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 84)
		{
			if(this.chengjiu_type == 79 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 85)
		{
			if(this.chengjiu_type == 80 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 86)
		{
			if(this.chengjiu_type == 82 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 87)
		{
			if(this.chengjiu_type == 83 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 88)
		{
			if(this.chengjiu_type == 84 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 91)
		{
			if(this.chengjiu_type == 86 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 89)
		{
			if(this.chengjiu_type == 87 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 90)
		{
			// The comparison is reversed here: the event value must be above 0 and at most the
			// target, so target 5 is met by value1 1 to 5 but not by 0 or 6.
			if(this.chengjiu_type == 88 && this.chengjiu_value1 >= value1 && value1 > 0) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 92)
		{
			if(this.chengjiu_type == 89 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 93)
		{
			if(this.chengjiu_type == 90 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 34)
		{
			if(this.chengjiu_type == 91 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}else if(type == 94)
		{
			if(this.chengjiu_type == 92 && this.chengjiu_value1 <= value1) 
			{
				this.setState(CHENGJIU_STATE_COMPLETED, player_manager);
			}
		}
	}
	
	/// <summary>
	/// Builds the progress text for a fixed set of record types and returns an empty string for
	/// every other type.
	/// </summary>
	public string GetChengjiuInfoStr(InfoCount ic, Z_Player_Manager player_manager)
	{
		string str = string.Empty;
		if(this.chengjiu_type == 1 || this.chengjiu_type == 5 || this.chengjiu_type == 6 
			|| this.chengjiu_type == 7 || this.chengjiu_type == 10 || this.chengjiu_type == 13 
			|| this.chengjiu_type == 15 || this.chengjiu_type == 16 || this.chengjiu_type == 17 
			|| this.chengjiu_type == 20 || this.chengjiu_type == 21 || this.chengjiu_type == 25
			|| this.chengjiu_type == 26) 
		{
			int value1 = 0;
			// A null event is read as value 0, so the text then shows zero progress instead of
			// failing.
			if(ic != null)
			{
				value1 = ic.getValue1();
			}
			// Type 20 is in the list but gets no text, so it returns an empty string.
			if(this.chengjiu_type == 20)
			{
			
			}else if(this.chengjiu_type == 21)
			{
				// For type 21 the count comes from player_manager rather than the event, so
				// player_manager and its counters must not be null for this type.
				int total_z_num = player_manager.getPlayerinfoCount().GetZhenwuTotalNum();
				str = "  " + total_z_num + "/" + this.chengjiu_value1;
			}else
			{
				// With value1 7 and target 10 this gives the text "  7/10", led by two spaces.
				str = "  " + value1 + "/" + this.chengjiu_value1;
			}
		}
		
		return str;
	}
	
	/// <summary>
	/// Reads one nested array at the given position and returns the next position, so a caller can
	/// read several records one after another from the same outer array.
	/// </summary>
	public int getData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
	{
		Sfs2X.Entities.Data.ISFSArray sfsa2 = sfsa.GetSFSArray(index++);
		int idx = 0;
		// The fields are read as id, state, then other_info, the same order saveData writes them;
		// changing one order without the other would misread the data.
		this.chengjiu_id = sfsa2.GetInt(idx++);
		// state is assigned directly rather than through setState, so loading raises neither the
		// refresh flags nor the completion effect.
		this.state = sfsa2.GetInt(idx++);
		this.other_info = sfsa2.GetUtfString(idx++);
		// Init runs after the id is loaded so that the entry and the goal fields match the new id.
		this.Init();
		return index;
	}
	
	/// <summary>
	/// Appends one nested array of id, state and other_info to the given array, the form getData
	/// reads back.
	/// </summary>
	public void saveData(Sfs2X.Entities.Data.ISFSArray zc)
	{
		Sfs2X.Entities.Data.ISFSArray sfsp = new Sfs2X.Entities.Data.SFSArray();
		sfsp.AddInt(this.chengjiu_id);
		sfsp.AddInt(this.state);
		sfsp.AddUtfString(this.other_info);		
		zc.AddSFSArray(sfsp);
	}
}
