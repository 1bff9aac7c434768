/*
 * Holds one player's profile on the client: currencies, level and experience, combat stats, daily
 * activity counters, VIP and gift claim records, and the equipment slots. GetData fills it from a
 * server ISFSArray by reading fields in a fixed positional order. GetEquip and GetEquipItem each
 * consume one slot of that array and return the advanced index. At the end it calls Init, which
 * loads the profession table row and recomputes the base stats from level. Several setters parse
 * packed strings into derived fields, so those strings should be written only through their
 * setters. Level gains run through AddExp and AddLv, which recompute battle value and raise
 * refresh flags on many other managers. Lookups go both through the manager passed to the
 * constructor and through the Z_Player_Manager singleton.
 */
using System;
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;
public class Z_Player_basicInfo
{
	private int actorgold;
	private int actorBonds;
	private int actordiamond;
	private int actorexp;
	private int actorlv;
	private int actorjingexp;
	private int actorpkexp;
	private String name;
	/// <summary>
	/// Only changed through setPower and addPower. setPower ignores negative values and addPower
	/// clamps the result at zero.
	/// </summary>
	private float power;
	
	private float actormax_hp;
	private float actormax_sp;
	
	private int str;
	private int intt;
	private int min;
	private int vit;
	private int mdef;
	private int def;
	
	private float addhp;
	private float addSp;
	
	private float nu;
	private int turedef;
	private int turedamage;
	private float defdamage;
	private int wsdef;
	private float atk1;
	private float atk2;
	private int def1;
	private int mdef1;
	private float speed1;
	private float speed2;
	private float speed3;
	private float spa2;
	private float spa1;
	private float crt;
	private float crt1;
	private float hit;
	private float flee;
	private float weight;
	private float extent;
	private float team;
	
	private int profession;
	private int levelID;
	private int districtID;

	/// <summary>
	/// Twenty-two equipment slots holding prop ids as strings. They stay null until GetEquip or
	/// saveEquip writes them.
	/// </summary>
	public string[] equip = new string[22];

	private string weibo;
	private string activity;
	private int logintime;

	private int charmValue;
	private int flowerNum;
	private int receiveFlowerNum;

	private int dualPkPoint;
	private int dualKeyNum;

	/// <summary>
	/// Counted down in whole seconds by updataPassTime while above zero.
	/// </summary>
	private int dailyPkProtectTime;
	private int dailyPkDebuffTime;

	private int dualPkDailyState;

	private int onLineTime;
	private int sex;
	
	private int offline_time;

	/// <summary>
	/// Coefficient lists rebuilt by InitXishu from the profession row's A and B strings.
	/// </summary>
	public System.Collections.Generic.List<float> xishu_a = new System.Collections.Generic.List<float>();
	public System.Collections.Generic.List<float> xishu_b = new System.Collections.Generic.List<float>();

	private int totalScore;

	private int reliveCoin;
	private int smallStone;
	private int bigStone;

	private int reputationExp;

	private int isDelete;

	private int vipLevel;
	private int vipExp;

	private string openIcon;
	private string newStep;

	private int buyPowerNum;
	private int arenaPoint;

	private int cityId;
	private int cityDistrictId;
	private string zoneId;

	private string activityInGame;

	/// <summary>
	/// Raw packed string; setGiftStatus parses it into giftStatusList and the three public
	/// gift-state fields.
	/// </summary>
	private string giftStatus;

	private int uplevelTime;

	/// <summary>
	/// Raw packed string; setOtherAttribute splits it into the six ints below.
	/// </summary>
	private string otherAttribute;
	private string hireInfo;

	//吸血
	private int xixue;
	//反弹
	private int fantan;
	//减魔抗
	private int jydk;
	//多生抗
	private int dsdk;
	//防魔抗
	private int fmdk;
	//暴击抗
	private int bjdk;


	/// <summary>
	/// A ';'-terminated list of VIP levels. AddGettedVIPLibao appends to it and isLingQuedVipLibao
	/// searches it.
	/// </summary>
	private string vipGift_Get;

	private int totalChargeRMB;

	private int fanpaiNum;
	private int guajiNum;

	private int powerFreshTime;

	private string devId;

	/// <summary>
	/// Raised by addPower whenever the power delta is negative.
	/// </summary>
	private int powConsumNumToday;

	private int cangbao01_times;
	private int cangbao02_times;
	private int cangbao03_times;

	/// <summary>
	/// Raised by addPower on negative deltas and by AddLeftUsedActionPower. getTanBaoMoveNum halves
	/// it.
	/// </summary>
	private int leftUsedActionPower;
	
	private string loginReward;
	
	private int totalChargeDiamond;
	private int firstPayDate;
	private int payTimes;
	private int totalGameTimes;
	private int totalConsumeDiamond;

	private string channelId;

	private int cangbao01_buy_times;
	private int cangbao02_buy_times;
	private int cangbao03_buy_times;
	
	private int createTime;
	/// <summary>
	/// Copied from giftStatusList[1] by setGiftStatus. SCBtnIndex returns 0 whenever this is 0.
	/// </summary>
	public int shouchong_lingqu_index;
	public int isShowShouChongIndex = 0;
	/// <summary>
	/// Copied from giftStatusList[2] and [3] respectively by setGiftStatus.
	/// </summary>
	public int startDownloadAwardState = 0;
	public int finishDownloadAwardState = 0;
	
	private int current_jingmai;

	private int dailyOnLineTime;
	
	private int marketCounsumeDiamond;
	private int officalGiveDiamond;

	private int dailyLoginTimes;
	/// <summary>
	/// 挂机完成的次数
	/// </summary>
	private int everyDayHangUpTimes;
	/// <summary>
	/// 购买了的挂机次数
	/// </summary>
	private int boughtHangUpTimes;

	private string dev_mode;
	private int zhuanzhi_num;
	private int zhuanzhi_con_index;
	
	private int everyDayZhenHunTimes;
	private int buyZhenHunTimes;
	
	private string recivedWorldMails;
	
	private int actorStone;
	
	private int tianjiChoujiangNum;
	
	private int husongType;
	
	private int husongTimes;

	private string firstTianjichoujiang;
	
	/// <summary>
	/// A ';'-terminated list of VIP levels, appended by AddVIPBuy and searched by isVipBuy.
	/// </summary>
	private string vipXianGouLiBao_Buy;
	
	private int combo_max_num;//连斩最大值
	
	private int actor_type;

	private int delete_time;
	
	/// <summary>
	/// Packed string parsed by InitZhpEndStr into the temp_vip fields. It must not be null when
	/// that method runs.
	/// </summary>
	private string zhp_end_str;

	/// <summary>
	/// A ';'-separated list of level ids, appended by SetSaodang and searched by text in
	/// GetSaodang.
	/// </summary>
	private string huodongsaodang;

	/// <summary>
	/// Three quick-use slots, each either empty or "itemId;propId" as written by SetEquipItem.
	/// </summary>
	private string[] equipItem = new string[3];
	/// <summary>
	/// Profession table row loaded lazily by Init, CalculateBasicInfo or InitXishu. Once set, it is
	/// not reloaded when the profession changes.
	/// </summary>
	public Z_ActorInfo_data data;
	/// <summary>
	/// The manager passed at construction. Init, AddLv, AddExp and addFanpaiNum go through it,
	/// while other methods use the singleton.
	/// </summary>
	private Z_Player_Manager player_manager;
	/// <summary>
	/// Derived from zhp_end_str by InitZhpEndStr. temp_vip_last_time is the end time minus the
	/// current server time, in seconds.
	/// </summary>
	public int temp_vip_num = 0;
	public int temp_vip_end_time = 0;
	public float temp_vip_last_time = 0;
	public int temp_vip_2_isuse = 0;

	//判断是否显示需要飘人物升级使用的特效
	public bool is_showEff_reborn = false;

	//判断是否显示需要飘升级使用的特效
	public bool is_showEff_sj = false;
	public bool is_showEff_sj_wz = false;

	/// <summary>
	/// Accumulates the battle-value gain from each AddLv call. It is never reset in this class.
	/// </summary>
	public int up_score = 0;

	public int other_pk_win_num;
	public int other_pk_fail_num;
	public int other_luandou_jiangpai_num;
	
	/// <summary>
	/// Starts empty, so isTouZiCanLingQu returns false until setTouZiInfo stores a value.
	/// </summary>
	private string touzi_info = String.Empty;
	
	private string sc_vip_libao_lingqu;
	
	/// <summary>
	/// Parsed entries of giftStatus. setGiftStatusByIndex edits this list and then rebuilds the
	/// string from it.
	/// </summary>
	public System.Collections.ArrayList giftStatusList = new System.Collections.ArrayList();
	
	public Z_Player_basicInfo(Z_Player_Manager pm)
	{
		// Stored for later calls. The constructor does not touch any table data; Init does that
		// work.
		player_manager = pm;
	}
	
	
	
	public string getSc_vip_libao_lingqu()
	{
		return sc_vip_libao_lingqu;
	}
	
	
	/**
	 * 首充VIP礼包领取情况
	 */
	public void setSc_vip_libao_lingqu(string sv)
	{
		sc_vip_libao_lingqu = sv;
	}
	
	/// <summary>
	/// 是否全部领取
	/// </summary>
	/// <returns></returns>
	public bool isAllSCGot()
	{
		// For each configured triple (vip level, diamond, gold), checks whether that VIP level is
		// in the claimed list. Example: with triples (1,100,1000) and (3,300,3000) and a claimed
		// list holding only 1, level 3 is missing, so the result is false. An empty config leaves
		// the result true.
		bool isAllGot = true;
		string vip_libao_lingqu = getSc_vip_libao_lingqu();
		
		ArrayList ar = Z_Tools.createIntListFromString(vip_libao_lingqu);
		
		int[] args_array = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getShouchong_vip_libao());
		// The config is read as flat triples, so its length must be a multiple of three. Otherwise
		// i + 1 or i + 2 runs past the end.
		for (int i = 0; i < args_array.Length; i += 3)
		{
			int vip_level = args_array[i];
			int diamond = args_array[i + 1];
			int gold = args_array[i + 2];
			
			if (!ar.Contains(vip_level))
			{
				isAllGot = false;
			}
		}
		
		return isAllGot;
	}
	
	public int SCBtnIndex()
	{
		// Returns the 1-based position of the first configured triple whose VIP level is
		// unclaimed. It returns 0 when all are claimed or when shouchong_lingqu_index is 0.
		int index = 0;
		
		string vip_libao_lingqu = getSc_vip_libao_lingqu();
		
		ArrayList ar = Z_Tools.createIntListFromString(vip_libao_lingqu);
		
		int[] args_array = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getShouchong_vip_libao());
		for (int i = 0; i < args_array.Length; i += 3)
		{
			int vip_level = args_array[i];
			int diamond = args_array[i + 1];
			int gold = args_array[i + 2];
			
			if (!ar.Contains(vip_level))
			{
				// i walks 0, 3, 6, and so on. For example, the first unclaimed triple at i = 3
				// gives 3 / 3 + 1 = 2.
				index = i / 3 + 1;
				break;
			}
		}
		
		// This override runs after the loop, so a zero gift flag forces 0 even when an unclaimed
		// triple exists.
		if (shouchong_lingqu_index == 0)
		{
			index = 0;
		}
		return index;
	}
	public string getHuodongsaodang()
	{
		return huodongsaodang;
	}
	
	public void setHuodongsaodang(string huodongsaodang)
	{
		this.huodongsaodang = huodongsaodang;
	}
	
	public string getZhp_end_str()
	{
		return zhp_end_str;
	}

	public void setZhp_end_str(string zhp_end_str)
	{
		this.zhp_end_str = zhp_end_str;
		// Re-derives temp_vip_num, temp_vip_end_time and temp_vip_last_time so they always match
		// the new string.
		InitZhpEndStr();
	}
	public int getDelete_time()
	{
		return delete_time;
	}
	
	public void setDelete_time(int delete_time)
	{
		this.delete_time = delete_time;
	}
	
	public int getCombo_max_num()
	{
		return combo_max_num;
	}

	public void setCombo_max_num(int combo_max_num)
	{
		this.combo_max_num = combo_max_num;
	}

	public int getActor_type()
	{
		return actor_type;
	}
	
	public void setActor_type(int actor_type)
	{
		this.actor_type = actor_type;
	}
	
	
	
	/**
	 * VIP限购礼包已经购买的等级
	 */
	public string getVipXianGouLiBao_Buy()
	{
		return vipXianGouLiBao_Buy;
	}
	
	public void setVipXianGouLiBao_Buy(string vipXianGouLiBao_Buy)
	{
		this.vipXianGouLiBao_Buy = vipXianGouLiBao_Buy;
	}
	
	
	public string getFirstTianjichoujiang()
	{
		return firstTianjichoujiang;
	}
	
	public void setFirstTianjichoujiang(string firstTianjichoujiang)
	{
		this.firstTianjichoujiang = firstTianjichoujiang;
	}
	
	public int getHusongTimes()
	{
		return husongTimes;
	}
	
	public void setHusongTimes(int husongTimes)
	{
		this.husongTimes = husongTimes;
	}
	
	public int getHusongType()
	{
		return husongType;
	}
	
	public void setHusongType(int husongType)
	{
		this.husongType = husongType;
	}
	
	
	
	public int getTianjiChoujiangNum()
	{
		return tianjiChoujiangNum;
	}
	
	public void setTianjiChoujiangNum(int tianjiChoujiangNum)
	{
		this.tianjiChoujiangNum = tianjiChoujiangNum;
	}
	
	
	public void setTouZiInfo(string tz_info)
	{
		touzi_info = tz_info;
	}
	
	public string getTouZiInfo()
	{
		return touzi_info;
	}
	
	public int getActorStone()
	{
		return actorStone;
	}
	
	public void setActorStone(int actorStone)
	{
		this.actorStone = actorStone;
	}
	
	public string getRecivedWorldMails()
	{
		return recivedWorldMails;
	}
	
	public void setRecivedWorldMails(string recivedWorldMails)
	{
		this.recivedWorldMails = recivedWorldMails;
	}
	
	public int getEveryDayZhenHunTimes()
	{
		return everyDayZhenHunTimes;
	}
	
	public void setEveryDayZhenHunTimes(int everyDayZhenHunTimes)
	{
		this.everyDayZhenHunTimes = everyDayZhenHunTimes;
	}
	
	public int getCurrentZhenHunChallengeNum(Z_Player_Manager player_manager)
	{
		// The daily limit is the config base plus the VIP bonus, for example 3 + 2 = 5. The used
		// count comes from the singleton's info, not from this instance or the argument, and the
		// result is not clamped, so it can go negative.
		int daily_limit = ClientConst.getInstants().getEveryDayZhenHunEnterTimes() + player_manager.GetVIPManager().Getzhenhun_da_num();
		return daily_limit - Z_Player_Manager.getInstants().getPlayeInfo().getEveryDayZhenHunTimes();
	}
	
	public void AddEveryDayZhenHunTimes(int addValue)
	{
		// A negative addValue lowers the count, and the floor below keeps it from dropping under
		// zero.
		everyDayZhenHunTimes += addValue;
		if (everyDayZhenHunTimes < 0)
		{
			everyDayZhenHunTimes = 0;
		}
	}
	
	public int getBuyZhenHunTimes()
	{
		return buyZhenHunTimes;
	}
	
	public void setBuyZhenHunTimes(int buyZhenHunTimes)
	{
		this.buyZhenHunTimes = buyZhenHunTimes;
	}
	
	public void addBuyZhenHunTimes(int addValue)
	{
		// Same floor-at-zero rule as AddEveryDayZhenHunTimes.
		buyZhenHunTimes += addValue;
		if (buyZhenHunTimes < 0)
		{
			buyZhenHunTimes = 0;
		}
	}
	
	
	
	public bool isTupoTaskAccept()
	{
		// Looks up the next breakthrough (zhuanzhi_num + 1, capped at the table maximum) and
		// reports whether its linked task has state 1 in the quest info.
		bool isTupoTaskAccept = false;
		
		int zhuanzhi_num = getZhuanzhi_num();
		
		int zhuanzhi_con_index = getZhuanzhi_con_index();
		
		int tpId = zhuanzhi_num + 1;
		
		// The cap keeps a player already at the last breakthrough pointing at the final row
		// instead of a missing id.
		if (tpId > Tupo_Data_Control.getInstance().getTuPoMaxNum())
		{
			tpId = Tupo_Data_Control.getInstance().getTuPoMaxNum();
		}
		
		Tupo_Data tupo_date = Tupo_Data_Control.getInstance().getDataByID(tpId);
		
		int taskId = tupo_date.getRenwu();
		
		int taskState = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskStateByID(taskId);
		
		if (taskState == 1)
		{
			isTupoTaskAccept = true;
		}
		
		return isTupoTaskAccept;
	}





	
	public int getZhuanzhi_con_index()
	{
		return zhuanzhi_con_index;
	}
	
	public void setZhuanzhi_con_index(int zhuanzhi_con_index)
	{
		this.zhuanzhi_con_index = zhuanzhi_con_index;
	}

	public int getZhuanzhi_num()
	{
		return zhuanzhi_num;
	}
	
	public void setZhuanzhi_num(int zhuanzhi_num)
	{
		this.zhuanzhi_num = zhuanzhi_num;
	}
	
	public string getDev_mode()
	{
		return dev_mode;
	}
	
	public void setDev_mode(string dev_mode)
	{
		this.dev_mode = dev_mode;
	}
	
	public int getBoughtHangUpTimes()
	{
		return boughtHangUpTimes;
	}
	
	public void setBoughtHangUpTimes(int boughtHangUpTimes)
	{
		this.boughtHangUpTimes = boughtHangUpTimes;
	}
	
	public int getEveryDayHangUpTimes()
	{
		return everyDayHangUpTimes;
	}
	
	public void setEveryDayHangUpTimes(int everyDayHangUpTimes)
	{
		this.everyDayHangUpTimes = everyDayHangUpTimes;
	}
	
	public void addEveryDayHangUpTimes(int addValue)
	{
		everyDayHangUpTimes += addValue;
		if (everyDayHangUpTimes < 0)
		{
			everyDayHangUpTimes = 0;
		}
	}
	
	
	public int getDailyLoginTimes()
	{
		return dailyLoginTimes;
	}
	
	public void setDailyLoginTimes(int dailyLoginTimes)
	{
		this.dailyLoginTimes = dailyLoginTimes;
	}
	
	
	public int getDailyOnLineTime()
	{
		return dailyOnLineTime;
	}

	public void setDailyOnLineTime(int dailyOnLineTime)
	{
		this.dailyOnLineTime = dailyOnLineTime;
	}
	
	public int getMarketCounsumeDiamond()
	{
		return marketCounsumeDiamond;
	}
	
	public void setMarketCounsumeDiamond(int marketCounsumeDiamond)
	{
		this.marketCounsumeDiamond = marketCounsumeDiamond;
	}
	
	public int getOfficalGiveDiamond()
	{
		return officalGiveDiamond;
	}
	
	public void setOfficalGiveDiamond(int officalGiveDiamond)
	{
		this.officalGiveDiamond = officalGiveDiamond;
	}
	
	
	public int getCurrent_jingmai()
	{
		return current_jingmai;
	}
	
	public void setCurrent_jingmai(int current_jingmai)
	{
		this.current_jingmai  = current_jingmai;
	}
	
	public int getCreateTime()
	{
		return createTime;
	}
	
	public void setCreateTime(int createTime)
	{
		this.createTime = createTime;
	}

	public int getCangbao01_buy_times()
	{
		return cangbao01_buy_times;
	}
	
	public void AddCangbao01_buy_times(int addnum)
	{
		// These add helpers have no floor, unlike the daily-count adders above.
		cangbao01_buy_times+=addnum;
	}
	
	public void AddCangbao02_buy_times(int addnum)
	{
		cangbao02_buy_times+=addnum;
	}
	
	public void AddCangbao03_buy_times(int addnum)
	{
		cangbao03_buy_times+=addnum;
	}
	
	public void setCangbao01_buy_times(int cangbao01_buy_times)
	{
		this.cangbao01_buy_times = cangbao01_buy_times;
	}

	public int getCangbao02_buy_times()
	{
		return cangbao02_buy_times;
	}
	
	public void setCangbao02_buy_times(int cangbao02_buy_times)
	{
		this.cangbao02_buy_times = cangbao02_buy_times;
	}

	public int getCangbao03_buy_times()
	{
		return cangbao03_buy_times;
	}
	
	public void setCangbao03_buy_times(int cangbao03_buy_times)
	{
		this.cangbao03_buy_times = cangbao03_buy_times;
	}
	
	public int GetCangbaoTotalBuyTimes()
	{
		// Sum of the three purchase counters. It may count past daily limits because nothing here
		// caps them.
		int cangbao_total_times = cangbao01_buy_times+cangbao02_buy_times+cangbao03_buy_times;
		return cangbao_total_times;
	}

	public string getChannelId()
	{
		return channelId;
	}
	
	public void setChannelId(string channelId)
	{
    	this.channelId = channelId;
	}
	
	public int getTotalChargeDiamond()
	{
		return totalChargeDiamond;
	}
	
	public void setTotalChargeDiamond(int totalChargeDiamond)
	{
		this.totalChargeDiamond = totalChargeDiamond;
	}
	
	public int getFirstPayDate()
	{
		return firstPayDate;
	}
	
	public void setFirstPayDate(int firstPayDate)
	{
		this.firstPayDate = firstPayDate;
	}
	
	public int getPayTimes()
	{
		return payTimes;
	}
	
	public void setPayTimes(int payTimes)
	{
		this.payTimes = payTimes;
	}
	
	public int getTotalGameTimes()
	{
		return totalGameTimes;
	}
	
	public void setTotalGameTimes(int totalGameTimes)
	{
		this.totalGameTimes = totalGameTimes;
	}
	
	public int getTotalConsumeDiamond()
	{
		return totalConsumeDiamond;
	}
	
	public void setTotalConsumeDiamond(int totalConsumeDiamond)
	{
		this.totalConsumeDiamond = totalConsumeDiamond;
	}

	public string getLoginReward()
	{
		return loginReward;
	}
	
	public void setLoginReward(string loginReward)
	{
		this.loginReward = loginReward;
	}
	
	
	public int getMeiRiTotalNum()
	{
		// Sums the remaining daily uses of several activities. Each term whose open-flag in
		// function_other_open is 0 contributes nothing. Example: 2 zhenhun left, the item held
		// with challenges remaining (1), cangbao01 3 left, cangbao02 closed (0), and 1 luandou
		// left give 7.
		int meiri_num = 0;
		
		int yjsd_num = 0;
		
		int daily_limit = ClientConst.getInstants().getEveryDayZhenHunEnterTimes() + Z_Player_Manager.getInstants().GetVIPManager().Getzhenhun_da_num();
		int zhenhun_num = daily_limit - Z_Player_Manager.getInstants().getPlayeInfo().getEveryDayZhenHunTimes();
		
		// Zhenhun is zeroed when its function flag is closed, even if entries remain.
		if (Z_Player_Function.getInstants().function_other_open[13] == 0)
		{
			zhenhun_num = 0;
		}
		
		int fututa_num = 0;
		int fututa_limit_num = ClientConst.getInstants().getChallengeNumMaxValue();
		int fututa_daily_num = fututa_limit_num - G_FuTuTaBaseData.getInstants().getChallengeNumForDay();
		int luoshengzhisui_id = 950007;	//罗盛之碎ID
		
		bool hasLuoShengZhiSui = Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasItem(luoshengzhisui_id,1,Z_Player_Manager.getInstants());
		
		// This activity contributes at most 1, and only when the item is in the package and at
		// least one daily challenge remains.
		if (hasLuoShengZhiSui && fututa_daily_num > 0)
		{
			fututa_num = 1;
		}
		else
		{
			fututa_num = 0;
		}
		
		int cangbao_game_max_times = ClientConst.getInstants().getCangbao_game_max_times();
		int caogbao02 = cangbao_game_max_times - Z_Player_Manager.getInstants().getPlayeInfo().getCangbao02_times();
		int cangbao01 = cangbao_game_max_times - Z_Player_Manager.getInstants().getPlayeInfo().getCangbao01_times();
		
		int cangbao03 = 0;
		
		if (Z_Player_Function.getInstants().function_other_open[5] == 0)
		{
			caogbao02 = 0;
		}
		
		if (Z_Player_Function.getInstants().function_other_open[6] == 0)
		{
			cangbao01 = 0;
		}
		
		int xunbao_num = 0;
		
		if (Z_Player_Function.getInstants().function_other_open[0] == 0)
		{
			xunbao_num = 0;
		}
		
		int guide_mysterous_num = 0;
		
		int luandou_times = ClientConst.getInstants().getLuandou_max_fight_num() + Z_Player_Manager.getInstants().GetVIPManager().Getluandou_dou_num();
		
		// The luandou term is neither gated by a function flag nor clamped, so overuse would
		// subtract from the total.
		int luandou_num = luandou_times - Z_Luandou.getInstants().getTiaozhan_num();
		
		// The yjsd, cangbao03, xunbao and guide terms are always 0 here, so only zhenhun, fututa,
		// cangbao01, cangbao02 and luandou affect the sum.
		meiri_num = yjsd_num + zhenhun_num + fututa_num + cangbao01 + caogbao02 + cangbao03 + xunbao_num +guide_mysterous_num + luandou_num;
		
		return meiri_num;
	}	

	public int getTanBaoMoveNum()
	{
		// Integer division, so 5 unused points give 2 moves and 1 point gives 0.
		return getLeftUsedActionPower() / 2;
	}
	
	public void AddLeftUsedActionPower(int add_num)
	{
		// No floor. addPower also feeds this counter on every negative power change.
		leftUsedActionPower += add_num;
	}
	
	public int getLeftUsedActionPower()
	{
		return leftUsedActionPower;
	}
	
	public void setLeftUsedActionPower(int leftUsedActionPower)
	{
		this.leftUsedActionPower = leftUsedActionPower;
	}

	public int getCangbao01_times()
	{
		return cangbao01_times;
	}
	
	public void AddCangbao01_times(int addnum)
	{
		cangbao01_times += addnum;
	}
	
	public void AddCangbao02_times(int addnum)
	{
		cangbao02_times += addnum;
	}
	
	public void AddCangbao03_times(int addnum)
	{
		cangbao03_times += addnum;
	}

	public void setCangbao01_times(int cangbao01_times)
	{
		this.cangbao01_times = cangbao01_times;
	}
	
	public int getCangbao02_times()
	{
		return cangbao02_times;
	}
	
	public void setCangbao02_times(int cangbao02_times)
	{
		this.cangbao02_times = cangbao02_times;
	}

	public int getCangbao03_times()
	{
		return cangbao03_times;
	}
	
	public void setCangbao03_times(int cangbao03_times)
	{
		this.cangbao03_times = cangbao03_times;
	}

	public int getPowConsumNumToday()
	{
		return powConsumNumToday;
	}
	
	public void setPowConsumNumToday(int powConsumNumToday)
	{
		this.powConsumNumToday = powConsumNumToday;
	}

	public string getDevId()
	{
		return devId;
	}
	
	public void setDevId(string devId)
	{
		this.devId = devId;
	}
	
	public int getPowerFreshTime()
	{
		return powerFreshTime;
	}
	
	public void setPowerFreshTime(int powerFreshTime)
	{
		this.powerFreshTime = powerFreshTime;
	}
	
	public int getFanpaiNum()
	{
		return fanpaiNum;
	}
	
	public void setFanpaiNum(int fanpaiNum)
	{
		this.fanpaiNum = fanpaiNum;
	}
	
	public void addFanpaiNum(int addValue)
	{
		fanpaiNum += addValue;
		
		// The cap is the config maximum plus the VIP extra computed from that maximum. Example: a
		// maximum of 3 with 2 extra gives a cap of 5, so 4 + 3 ends at 5. There is no lower bound
		// on negative adds.
		int vip_num = ClientConst.getInstants().getFanpaiMax() + player_manager.GetVIPManager().getDiamond_fanpai_num(ClientConst.getInstants().getFanpaiMax());
		if (fanpaiNum > vip_num)
		{
			fanpaiNum = vip_num;
		}
	}

	public int getGuajiNum()
	{
		return guajiNum;
	}
	
	public void setGuajiNum(int guajiNum)
	{
		this.guajiNum = guajiNum;
	}

	public string getVipGift_Get()
	{
		return vipGift_Get;
	}
	
	public void setVipGift_Get(string vipGift_Get)
	{
		this.vipGift_Get = vipGift_Get;
	}
	
	public int getRealTotalRMB()
	{
		// Adds vipExp to the charged amount, so VIP experience counts toward this total.
		return totalChargeRMB + vipExp;
	}

	public int getTotalChargeRMB()
	{
		return totalChargeRMB;
	}
	
	public void setTotalChargeRMB(int totalChargeRMB)
	{
		this.totalChargeRMB = totalChargeRMB;
	}
	
	public void AddTotalChargeRMB(int num)
	{
		totalChargeRMB += num;
	}
	
	public string getHireInfo()
	{
		return hireInfo;
	}
	
	public void setHireInfo(string hireInfo)
	{
		this.hireInfo = hireInfo;
	}
	
	public int getXixue()
	{
		return xixue;
	}
	
	public void setXixue(int xixue)
	{
		this.xixue = xixue;
	}
	
	public int getFantan()
	{
		return fantan;
	}
	
	public void setFantan(int fantan)
	{
		this.fantan = fantan;
	}
	
	public int getJydk()
	{
		return jydk;
	}
	
	public void setJydk(int jydk)
	{
		this.jydk = jydk;
	}
	
	public int getDsdk()
	{
		return dsdk;
	}
	
	public void setDsdk(int dsdk)
	{
		this.dsdk = dsdk;
	}
	
	public int getFmdk()
	{
		return fmdk;
	}
	
	public void setFmdk(int fmdk)
	{
		this.fmdk = fmdk;
	}
	
	public int getBjdk()
	{
		return bjdk;
	}
	
	public void setBjdk(int bjdk)
	{
		this.bjdk = bjdk;
	}


	public string getOtherAttribute()
	{
		return otherAttribute;
	}
	
	public void setOtherAttribute(string otherAttribute)
	{
		this.otherAttribute = otherAttribute;
		// Expects at least six integers in the order xixue, fantan, jydk, dsdk, fmdk, bjdk. Fewer
		// make the array index throw after the raw string is already stored.
		int[] args_array = Z_Tools.SplitStringToIntArray(this.otherAttribute);
		
		xixue = args_array[0];
		fantan = args_array[1];
		jydk = args_array[2];
		dsdk = args_array[3];
		fmdk = args_array[4];
		bjdk = args_array[5];
	}
	
	public int getUplevelTime()
	{
		return uplevelTime;
	}
	
	public void setUplevelTime(int uplevelTime)
	{
		this.uplevelTime = uplevelTime;
	}


	public string getGiftStatus()
	{
		return giftStatus;
	}
	
	public void setGiftStatus(string giftStatus)
	{
		// The raw string is stored before parsing, so a parse failure still leaves the new string
		// in place.
		this.giftStatus  = giftStatus;
		// Strips a two-character prefix and one trailing character. "@[0,1,0,1]" becomes
		// "0,1,0,1", which is the format setGiftStatusByIndex writes.
		string ff = this.giftStatus.Substring(2,this.giftStatus.Length - 3);
		string[] sff = ff.Split(',');
		giftStatusList.Clear();
		for(int i =0;i<sff.Length;i++)
		{
			// int.Parse throws on an empty or non-numeric piece. This includes an empty list,
			// where the single piece is "".
			int j = int.Parse(sff[i]);
			giftStatusList.Add(j);
		}
		// Needs at least four entries. For [0,1,0,1], this gives shouchong_lingqu_index 1, start
		// state 0 and finish state 1.
		shouchong_lingqu_index = (int)giftStatusList[1];
		startDownloadAwardState = (int)giftStatusList[2];
		finishDownloadAwardState = (int)giftStatusList[3];
	}
	
	
	public void setGiftStatusByIndex(int index,int valu)
	{
		// The index must already exist in giftStatusList; ArrayList does not grow on indexed
		// assignment.
		giftStatusList[index] = valu;
		string set_str = "@[";
		for(int i =0;i<giftStatusList.Count;i++)
		{
			int sss = (int)giftStatusList[i];
			set_str = set_str +sss+"," ;
		}
		// Drops the trailing comma from the loop. The result is re-parsed by setGiftStatus so the
		// derived public fields follow the edit.
		set_str = set_str.Substring(0, set_str.Length -1);
		set_str = set_str + "]";
		setGiftStatus(set_str);
	}


	public string getActivityInGame()
	{
		return activityInGame;
	}
	
	public void setActivityInGame(string activityInGame)
	{
		this.activityInGame = activityInGame;
	}
	
	public string getZoneId()
	{
		return zoneId;
	}
	
	public void setZoneId(string zoneId)
	{
		this.zoneId = zoneId;
	}
	
	
	public int getCityId()
	{
		return cityId;
	}
	
	public void setCityId(int cityId)
	{
		// Zero means "no city", so the config default is stored instead.
		if(cityId != 0)
		{
			this.cityId = cityId;
		}
		else
		{
			this.cityId = ClientConst.getInstants().getDefaultCityID();
		}
		// Reads the value back through the singleton's info, so this mirrors this instance only
		// when it is the singleton's own info.
		G_GameDataCentre.defaultCityID = Z_Player_Manager.getInstants().getPlayeInfo().getCityId();
		
	}
	
	public int getCityDistrictId()
	{
		return cityDistrictId;
	}
	
	public void setCityDistrictId(int cityDistrictId)
	{
		// Same zero-means-default rule and global mirror as setCityId.
		if(cityDistrictId != 0)
		{
			this.cityDistrictId = cityDistrictId;
		}
		else
		{
			this.cityDistrictId = ClientConst.getInstants().getDefaultCityDistrictID();
		}
		G_GameDataCentre.defaultCityDistrictID = Z_Player_Manager.getInstants().getPlayeInfo().getCityDistrictId();
	}


	public int getArenaPoint()
	{
		return arenaPoint;
	}
	
	public void setArenaPoint(int arenaPoint)
	{
		this.arenaPoint = arenaPoint;
	}
	
	public int getBuyPowerNum()
	{
		return buyPowerNum;
	}
	
	public void setBuyPowerNum(int buyPowerNum)
	{
		this.buyPowerNum = buyPowerNum;
	}
	
	public string getNewStep()
	{
		return newStep;
	}
	
	public void setNewStep(string newStep)
	{
		this.newStep = newStep;
	}
	
	
	public string getOpenIcon()
	{
		return openIcon;
	}

	public void setOpenIcon(string openIcon)
	{
		this.openIcon = openIcon;
	}

	

	public bool SetEquipItem(int index, int item_basic_id, string pid = "", bool isNeedSend = true)
	{
		// Stays false when clearing a slot. It becomes true only when a non-zero item passes the
		// level check.
		bool ret = false;
		
		// An id of 0 clears the slot and sends the full three-slot array to the server.
		if(item_basic_id == 0)
		{
			this.equipItem[index] = string.Empty;
			NetworkManager.getInstants().euipItem(equipItem);
		}
		else
		{
			int item_lv = Z_Tools.GetGoodsItemLvByID(item_basic_id);
			// An item above the player's level is rejected. The slot is left as it was and nothing
			// is sent.
			if(item_lv > this.actorlv)
			{
				ret = false;
			}
			else
			{
				ret = true;
				this.equipItem[index] = item_basic_id + ";" + pid;
				NetworkManager.getInstants().euipItem(equipItem);
			}
		}
		
		// These refresh flags are raised on every call, including rejected ones.
		Z_FightUI_EquipItem.UpdateEquipItem = true;
		SL_PackageManager.s_bRefresh = true;
		SL_BaoguoPanelManager.s_bRefresh = true;
		
		SL_MyRoleManager.s_bRefresh = true;
		
		return ret;
	}
	
	
	
	public string[] getEquipItem()
	{
		return this.equipItem;
	}
	
	public int getVipLevel()
	{
		return vipLevel;
	}

	public void setVipLevel(int vipLevel)
	{
		this.vipLevel = vipLevel;
	}
	
	public int getVipExp()
	{
		return vipExp;
	}

	public void setVipExp(int vipExp)
	{
		this.vipExp = vipExp;
	}
	
	public void addVipExp(int addvipExp)
	{
		this.vipExp += addvipExp;
	}
	public int getIsDelete()
	{
		return isDelete;
	}

	public void setIsDelete(int isDelete)
	{
		this.isDelete= isDelete;
	}

	public int getSmallStone()
	{
		return smallStone;
	}

	public void setSmallStone(int smallStone)
	{
		this.smallStone = smallStone;
	}
	public int getBigStone()
	{
		return bigStone;
	}

	public void setBigStone(int bigStone)
	{
		this.bigStone = bigStone;
	}

	public int getReputationExp()
	{
		return reputationExp;
	}

	public void setReputationExp(int reputationExp)
	{
		this.reputationExp = reputationExp;
	}


	public int getReliveCoin()
	{
		return reliveCoin;
	}
	
	public int getRealReliveCoin(Z_Player_Manager player)
	{
		// Free revives equal the config base plus the VIP count (which is given the current value)
		// minus the stored coin value. Example: base 3, VIP 2 and a stored value of 1 give 4.
		return ClientConst.getInstants().getReliveCoin() + player.GetVIPManager().getFree_reborn_num(this.getReliveCoin())- this.getReliveCoin();
	}

	public void setReliveCoin(int reliveCoin)
	{
		this.reliveCoin = reliveCoin;
	}
	public int getTotalScore()
	{
		return totalScore;
	}
	

	public void setTotalScore(int totalScore)
	{
		this.totalScore = totalScore;
	}

	public int getSex()
	{
		return sex;
	}

	public void setSex(int sex)
	{
		this.sex = sex;
	}

	public int getOnLineTime()
	{
		return onLineTime;
	}

	public void setOnLineTime(int onLineTime)
	{
		this.onLineTime = onLineTime;
	}

	public int getDualPkDailyState()
	{
		return dualPkDailyState;
	}
	
	public void setDualPkDailyState(int dualPkDailyState)
	{
		this.dualPkDailyState = dualPkDailyState;
	}



	public int getDualPkPoint()
	{
		return dualPkPoint;
	}
	public void setDualPkPoint(int dualPkPoint)
	{
		this.dualPkPoint = dualPkPoint;
	}
	
	public int getDualKeyNum()
	{
		return dualKeyNum;
	}
	public void setDualKeyNum(int dualKeyNum)
	{
		this.dualKeyNum = dualKeyNum;
	}
	
	
	public long getDailyPkProtectTime()
	{
		// The int field is widened to long. The setter still takes int.
		return dailyPkProtectTime;
	}

	public void setDailyPkProtectTime(int dailyPkProtectTime)
	{
		this.dailyPkProtectTime = dailyPkProtectTime;
	}

	public long getDailyPkDebuffTime()
	{
		return dailyPkDebuffTime;
	}
	
	public void setDailyPkDebuffTime(int dailyPkDebuffTime)
	{
		this.dailyPkDebuffTime = dailyPkDebuffTime;
	}


	public string getActivity()
	{
		return activity;
	}

	public void setActivity(string activity)
	{
		this.activity = activity;
	}


	public string getWeibo()
	{
		return weibo;
	}

	public void setWeibo(string weibo)
	{
		this.weibo = weibo; 
	}


	public int getProfession()
	{
		return profession;
	}
	public void setProfession(int m_profession)
	{
		this.profession = m_profession;
	}


	public string getName(bool isgm = true)
	{
		// GM actors get a red "[GM]" tag when isgm is true, which is the default. Pass false to
		// get the bare name.
		if(getActor_type() == 1 && isgm)
		{
			return "[ff0000][GM][-]" + name;
		}
		return name;
	}
	public void setName(string name)
	{
		this.name = name;
	}
	
	public int getActorgold()
	{
		return actorgold;
	}
	public void setActorgold(int actorgold)
	{
		this.actorgold = actorgold;
	}

	public int getActorBonds()
	{
		return actorBonds;
	}
	public void setActorBonds(int actorBonds)
	{
		this.actorBonds = actorBonds;
	}

	public int getActordiamond()
	{
		return actordiamond;
	}
	public void setActordiamond(int actordiamond)
	{
		this.actordiamond = actordiamond;
	}
	public int getActorexp()
	{
		return actorexp;
	}
	public void setActorexp(int actorexp)
	{
		this.actorexp = actorexp;
	}
	public int getActorlv()
	{
		return actorlv;
	}
	public void setActorlv(int actorlv)
	{
		this.actorlv = actorlv;
		
		// Reaching level 25 opens the download UI in a city level. Elsewhere it only sets a
		// pending flag, and this check reruns on every set at or above 25.
		int beg_download_zhiyuan1_lv = 25;
		
		if(actorlv >= beg_download_zhiyuan1_lv)
		{
			if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY)
			{
				G_AssetManager.getInstance().showDownLoadUI();
			}
			else
			{
				G_GameDataCentre.SetNeedLoadAsset(true);
			}
		}
	}
	public int getActorjingexp()
	{
		return actorjingexp;
	}
	public void setActorjingexp(int actorjingexp)
	{
		this.actorjingexp = actorjingexp;
	}
	public int getActorpkexp()
	{
		return actorpkexp;
	}
	public void setActorpkexp(int actorpkexp)
	{
		this.actorpkexp = actorpkexp;
	}

	public float getPower()
	{
		return power;
	}
	
	public void setPower(float power)
	{
		// The hall-change flag is raised even when a negative value is rejected below.
		Const.ChangeXingdongliHall = true;
		if(power >= 0)
		{
			this.power = power;
		}
	}
	
	public void addPower(float power)
	{
		Const.ChangeXingdongliHall = true;
		
		// The result is clamped at zero, but the consumption counters below still count the full
		// requested amount. For example, power 3 with addPower(-5) leaves power at 0 while both
		// counters rise by 5.
		this.power += power;
		if (this.power < 0)
		{
			this.power = 0;
		}
		
		if (power < 0)
		{
			// The cast truncates toward zero, so -5.7 adds 5 to each counter. Positive deltas
			// leave the counters untouched.
			powConsumNumToday -= (int)power;
			leftUsedActionPower -= (int)power;
		}
	}
	
	
	
	public float getActormax_hp()
	{
		return actormax_hp;
	}
	public void setActormax_hp(float actormax_hp)
	{
		this.actormax_hp = actormax_hp;
	}

	public float getActormax_sp()
	{
		return actormax_sp;
	}
	public void setActormax_sp(float actormax_sp)
	{
		this.actormax_sp = actormax_sp;
	}
	public int getStr()
	{
		return str;
	}
	public void setStr(int str)
	{
		this.str = str;
	}
	public int getIntt()
	{
		return intt;
	}
	public void setIntt(int intt)
	{
		this.intt = intt;
	}
	public int getMin()
	{
		return min;
	}
	public void setMin(int min)
	{
		this.min = min;
	}
	public int getVit()
	{
		return vit;
	}
	public void setVit(int vit)
	{
		this.vit = vit;
	}
	public int getMdef()
	{
		return mdef;
	}
	public void setMdef(int mdef)
	{
		this.mdef = mdef;
	}
	public int getDef()
	{
		return def;
	}
	public void setDef(int def)
	{
		this.def = def;
	}
	
	public float getAddhp()
	{
		return addhp;
	}
	public void setAddhp(float addhp)
	{
		this.addhp = addhp;
	}
	public float getAddSp()
	{
		return addSp;
	}
	public void setAddSp(float addSp)
	{
		this.addSp = addSp;
	}
	public float getNu()
	{
		return nu;
	}
	public void setNu(float nu)
	{
		this.nu = nu;
	}
	public int getTuredef()
	{
		return turedef;
	}
	public void setTuredef(int turedef)
	{
		this.turedef = turedef;
	}
	public int getTuredamage()
	{
		return turedamage;
	}
	public void setTuredamage(int turedamage)
	{
		this.turedamage = turedamage;
	}
	public float getDefdamage()
	{
		return defdamage;
	}
	public void setDefdamage(float defdamage)
	{
		this.defdamage = defdamage;
	}
	public int getWsdef()
	{
		return wsdef;
	}
	public void setWsdef(int wsdef)
	{
		this.wsdef = wsdef;
	}
	public float getAtk1()
	{
		return atk1;
	}
	public void setAtk1(float atk1)
	{
		this.atk1 = atk1;
	}
	public float getAtk2()
	{
		return atk2;
	}
	public void setAtk2(float atk2)
	{
		this.atk2 = atk2;
	}
	public int getDef1()
	{
		return def1;
	}
	public void setDef1(int def1)
	{
		this.def1 = def1;
	}
	public int getMdef1()
	{
		return mdef1;
	}
	public void setMdef1(int mdef1)
	{
		this.mdef1 = mdef1;
	}
	public float getSpeed1()
	{
		return speed1;
	}
	public void setSpeed1(float speed1)
	{
		this.speed1 = speed1;
	}
	public float getSpeed2()
	{
		return speed2;
	}
	public void setSpeed2(float speed2)
	{
		this.speed2 = speed2;
	}
	public float getSpeed3()
	{
		return speed3;
	}
	public void setSpeed3(float speed3)
	{
		this.speed3 = speed3;
	}
	public float getSpa2()
	{
		return spa2;
	}
	public void setSpa2(float spa2)
	{
		this.spa2 = spa2;
	}
	public float getSpa1()
	{
		return spa1;
	}
	public void setSpa1(float spa1)
	{
		this.spa1 = spa1;
	}
	public float getCrt()
	{
		return crt;
	}
	public void setCrt(float crt)
	{
		this.crt = crt;
	}
	public float getCrt1()
	{
		return crt1;
	}
	public void setCrt1(float crt1)
	{
		this.crt1 = crt1;
	}
	public float getHit()
	{
		return hit;
	}
	public void setHit(float hit)
	{
		this.hit = hit;
	}
	public float getFlee()
	{
		return flee;
	}
	public void setFlee(float flee)
	{
		this.flee = flee;
	}
	public float getWeight()
	{
		return weight;
	}
	public void setWeight(float weight)
	{
		this.weight = weight;
	}
	public float getExtent()
	{
		return extent;
	}
	public void setExtent(float extent)
	{
		this.extent = extent;
	}
	public float getTeam()
	{
		return team;
	}

	public int getLevelID()
	{
		return this.levelID;
	}
	public void setLevelID(int levelID)
	{
		this.levelID = levelID;
	}
	
	public int getDistrictID()
	{
		return this.districtID;
	}
	public void setDistrictID(int districtID)
	{
		this.districtID = districtID;
	}
	public int getCharmValue()
	{
		return charmValue;
	}
	public void setCharmValue(int charmValue)
	{
		this.charmValue = charmValue;
	}
	public void AddCharmValue(int addnum)
	{
		this.charmValue+=addnum;
	}
	public int getFlowerNum()
	{
		return flowerNum;
	}
	public void setFlowerNum(int flowerNum)
	{
		this.flowerNum = flowerNum;
	}
	public void AddFlower(int addnum)
	{
		this.flowerNum+=addnum;
	}
	public int getReceiveFlowerNum()
	{
		return receiveFlowerNum;
	}
	public void setReceiveFlowerNum(int receiveFlowerNum)
	{
		this.receiveFlowerNum = receiveFlowerNum;
	}
	public void AddReceiveFlowerNum(int addnum)
	{
		this.receiveFlowerNum+=addnum;
	}
	public int getLogintime()
	{
		return logintime;
	}
	public void setLogintime(int logintime)
	{
		this.logintime = logintime;
	}
	
	public int getOffline_time()
	{
		return offline_time;
	}
	
	public void setOffline_time(int offline_time)
	{
		this.offline_time = offline_time;
	}
	
	/// <summary>
	/// Reads fields strictly by position, so the call order must match the server's array layout
	/// exactly. Inserting or reordering a line shifts every later field. Some setters here have
	/// side effects: setActorlv may start the asset download, setPower drops negative values, and
	/// the city setters replace 0 with defaults.
	/// </summary>
	public void GetData(ISFSArray sfsa, int index)
	{
		setName(sfsa.GetUtfString(index++));

		setActorgold(sfsa.GetInt(index++));
		setActorBonds(sfsa.GetInt(index++));
		setActordiamond(sfsa.GetInt(index++));
		setActorexp(sfsa.GetInt(index++));
		// Level is set before Init runs, so CalculateBasicInfo below uses this level.
		setActorlv(sfsa.GetInt(index++));
		setActorjingexp(sfsa.GetInt(index++));
		setActorpkexp(sfsa.GetInt(index++));
		// A negative power from the server is ignored, so the field keeps its previous value.
		setPower(sfsa.GetFloat(index++));
		
		setActormax_hp(sfsa.GetFloat(index++));
		setActormax_sp(sfsa.GetFloat(index++));
		// The base stats read here (str through wsdef) are overwritten by CalculateBasicInfo when
		// Init runs at the end.
		setStr(sfsa.GetInt(index++));
		setIntt(sfsa.GetInt(index++));
		setMin(sfsa.GetInt(index++));
		setVit(sfsa.GetInt(index++));
		setMdef(sfsa.GetInt(index++));
		
		setDef(sfsa.GetInt(index++));
		
		
		setAddhp(sfsa.GetFloat(index++));
		setAddSp(sfsa.GetFloat(index++));
		
		
		
		setNu(sfsa.GetFloat(index++));
		setTuredef(sfsa.GetInt(index++));
		setTuredamage(sfsa.GetInt(index++));
		setDefdamage(sfsa.GetFloat(index++));
		setWsdef(sfsa.GetInt(index++));
		setAtk1(sfsa.GetFloat(index++));
		setAtk2(sfsa.GetFloat(index++));
		setDef1(sfsa.GetInt(index++));
		setMdef1(sfsa.GetInt(index++));
		setSpeed1(sfsa.GetFloat(index++));
		setSpeed2(sfsa.GetFloat(index++));
		setSpeed3(sfsa.GetFloat(index++));
		setSpa2(sfsa.GetFloat(index++));
		setSpa1(sfsa.GetFloat(index++));
		setCrt(sfsa.GetFloat(index++));
		setCrt1(sfsa.GetFloat(index++));
		setHit(sfsa.GetFloat(index++));
		setFlee(sfsa.GetFloat(index++));
		
		setProfession(sfsa.GetInt(index++));
		setLevelID(sfsa.GetInt(index++));
		setDistrictID(sfsa.GetInt(index++));
		
		// GetEquip returns the index one past its slot even when parsing fails, which keeps the
		// remaining reads aligned.
		index = GetEquip(sfsa, index);
		setWeibo(sfsa.GetUtfString(index++));
		
		setActivity(sfsa.GetUtfString(index++));

		//登录时间
		setLogintime(sfsa.GetInt(index++));


		setCharmValue(sfsa.GetInt(index++));
		setFlowerNum(sfsa.GetInt(index++));
		setReceiveFlowerNum(sfsa.GetInt(index++));
		setOffline_time(sfsa.GetInt(index++));
		
		setDualPkPoint(sfsa.GetInt(index++));
		setDualKeyNum(sfsa.GetInt(index++));
		setDailyPkProtectTime(sfsa.GetInt(index++));
		setDailyPkDebuffTime(sfsa.GetInt(index++));
		
		setDualPkDailyState(sfsa.GetInt(index++));
		
		setOnLineTime(sfsa.GetInt(index++));
		setSex(sfsa.GetInt(index++));
		
		setTotalScore(sfsa.GetInt(index++));
		setReliveCoin(sfsa.GetInt(index++));
		setSmallStone(sfsa.GetInt(index++));
		setBigStone(sfsa.GetInt(index++));
		setReputationExp(sfsa.GetInt(index++));
		setIsDelete(sfsa.GetInt(index++));
		
		setVipLevel(sfsa.GetInt(index++));
		setVipExp(sfsa.GetInt(index++));
		
		// Same one-slot advance for the three quick-use items.
		index = GetEquipItem(sfsa, index);
		setOpenIcon(sfsa.GetUtfString(index++));
		
		setNewStep(sfsa.GetUtfString(index++));
		
		setBuyPowerNum(sfsa.GetInt(index++));
		setArenaPoint(sfsa.GetInt(index++));
		
		setCityId(sfsa.GetInt(index++));
		setCityDistrictId(sfsa.GetInt(index++));
		setZoneId(sfsa.GetUtfString(index++));
		

		setActivityInGame(sfsa.GetUtfString(index++));
		// Throws if the string is not in the "@[n,n,n,n]" shape, which aborts the rest of the
		// load.
		setGiftStatus(sfsa.GetUtfString(index++));
		setUplevelTime(sfsa.GetInt(index++));
		// Throws with fewer than six numbers, which aborts the remaining reads.
		setOtherAttribute(sfsa.GetUtfString(index++));
		
		setHireInfo(sfsa.GetUtfString(index++));
		
		setVipGift_Get(sfsa.GetUtfString(index++));
		
		
		setTotalChargeRMB(sfsa.GetInt(index++));
		
		
		// Uses the plain setter, so no VIP cap is applied to the loaded value.
		setFanpaiNum(sfsa.GetInt(index++));
		setGuajiNum(sfsa.GetInt(index++));
		
		
		setPowerFreshTime(sfsa.GetInt(index++));
		
		
		
		setDevId(sfsa.GetUtfString(index++));
		
		
		setPowConsumNumToday(sfsa.GetInt(index++));
		setCangbao01_times(sfsa.GetInt(index++));
		setCangbao02_times(sfsa.GetInt(index++));
		setCangbao03_times(sfsa.GetInt(index++));
		
		setLeftUsedActionPower(sfsa.GetInt(index++));
		
		
		setLoginReward(sfsa.GetUtfString(index++));
		
		setTotalChargeDiamond(sfsa.GetInt(index++));
		setFirstPayDate(sfsa.GetInt(index++));
		setPayTimes(sfsa.GetInt(index++));
		setTotalGameTimes(sfsa.GetInt(index++));
		setTotalConsumeDiamond(sfsa.GetInt(index++));
		setChannelId(sfsa.GetUtfString(index++));
		
		setCangbao01_buy_times(sfsa.GetInt(index++));
		setCangbao02_buy_times(sfsa.GetInt(index++));
		setCangbao03_buy_times(sfsa.GetInt(index++));
		
		setCreateTime(sfsa.GetInt(index++));
		setCurrent_jingmai(sfsa.GetInt(index++));
		
		setDailyOnLineTime(sfsa.GetInt(index++));
		
		setMarketCounsumeDiamond(sfsa.GetInt(index++));
		setOfficalGiveDiamond(sfsa.GetInt(index++));
		
		setDailyLoginTimes(sfsa.GetInt(index++));

		setEveryDayHangUpTimes(sfsa.GetInt(index++));
		setBoughtHangUpTimes(sfsa.GetInt(index++));
		
		setDev_mode(sfsa.GetUtfString(index++));
		
		setZhuanzhi_num(sfsa.GetInt(index++));
		setZhuanzhi_con_index(sfsa.GetInt(index++));
		
		setEveryDayZhenHunTimes(sfsa.GetInt(index++));
		setBuyZhenHunTimes(sfsa.GetInt(index++));
		
		setRecivedWorldMails(sfsa.GetUtfString(index++));
		
		setActorStone(sfsa.GetInt(index++));
		
		setTouZiInfo(sfsa.GetUtfString(index++));
		
		setTianjiChoujiangNum(sfsa.GetInt(index++));
		
		setHusongType(sfsa.GetInt(index++));
		
		setHusongTimes(sfsa.GetInt(index++));
		
		setFirstTianjichoujiang(sfsa.GetUtfString(index++));
		
		setVipXianGouLiBao_Buy(sfsa.GetUtfString(index++));
		
		setCombo_max_num(sfsa.GetInt(index++));

		setActor_type(sfsa.GetInt(index++));
		
		setDelete_time(sfsa.GetInt(index++));

		// This setter immediately parses the string through InitZhpEndStr, so a null value here
		// would throw.
		setZhp_end_str(sfsa.GetUtfString(index++));

		setHuodongsaodang(sfsa.GetUtfString(index++));

		setSc_vip_libao_lingqu(sfsa.GetUtfString(index++));

		// Must run last because it needs the profession, level and zhp_end_str set above.
		Init(getProfession());
	}

	public int GetEquip(ISFSArray sfs, int index)
	{
		// Expects a bracketed list of quoted strings. All leading '[' and trailing ']' characters
		// are trimmed, the rest is split on commas, and the quotes are stripped from each piece.
		try
		{
			string str = sfs.GetUtfString(index++);
			str = str.Trim('[');
			str = str.Trim(']');
			string[] sp_str = str.Split(',');
			// Needs at least 22 pieces. With fewer, the index throws partway through, earlier
			// slots keep their new values, later ones keep old values, and the catch only logs the
			// error.
			for (int i = 0; i < equip.Length; i++)
			{
				equip[i] = sp_str[i].Trim('"');
			}
		}
		catch (Exception e)
		{
			LogSender.getInstants().sendLogError("Excption", "Z_Player_BasicInfo: " + e.Message + " >>> " + e.StackTrace);
			Z_Tools.DebugLogError(string.Empty + e.Message + ">>>" + e.StackTrace);
		}
		return index;
	}
	
	public void SaveEquip(ISFSArray sfs)
	{
		// Appends all 22 slots in order, matching the layout GetEquip reads.
		for (int i = 0; i < equip.Length; i++)
		{
			sfs.AddUtfString(equip[i]);
		}
	}
	public string[] getEquip()
	{
		return equip;
	}
	
	public System.Collections.ArrayList getEquipIoList(Z_Player_Manager player)
	{
		System.Collections.ArrayList io_list = new System.Collections.ArrayList();
		// Empty slots and prop ids not found in the item info are skipped. Each found equip is
		// re-initialised with its star and enchant rate before being added.
		for(int i=0; i<equip.Length; i++)
		{
			if(!String.IsNullOrEmpty(equip[i]))
			{
				itemObject iot = player.getPlayer_ItemInfo().GetItemObjectByPropID(equip[i]);
				if(iot == null)
				{
					continue;
				}
				
				// The cast throws if the item behind a slot is not a Z_Equip.
				Z_Equip z_equip = (Z_Equip)iot.Item;
				z_equip.init(iot.nStar,iot.nEnchantRate,null);
				io_list.Add(iot);
			}
		}
		
		return io_list;
	}
	
	public bool isEquipByPID(string propId)
	{
		for(int i=0; i<equip.Length; i++)
		{
			// Requires every slot to be non-null, which holds only after GetEquip has filled all
			// of them or saveEquip has written them.
			if(equip[i].Equals(propId))
			{
				return true;
			}
		}
		return false;
	}
	
	public void saveEquip(string[] temp)
	{
		// Copies by position. A longer array throws past slot 21, and a shorter one leaves the
		// remaining slots unchanged.
		for (int i = 0; i < temp.Length; i++)
		{
			equip[i] = temp[i];
		}
	}
	public int GetEquipItem(ISFSArray sfs, int index)
	{
		try
		{
			string str = sfs.GetUtfString(index++);
			str = str.Trim('[');
			str = str.Trim(']');
			string[] sp_str = str.Split(',');
			// Same parsing as GetEquip, but for three slots. Fewer than three pieces are caught
			// and only logged.
			for (int i = 0; i < equipItem.Length; i++)
			{
				equipItem[i] = sp_str[i].Trim('"');
			}
		}
		catch (Exception e)
		{
			LogSender.getInstants().sendLogError("Excption", "Z_Player_BasicInfo: " + e.Message + " >>> " + e.StackTrace);
			Z_Tools.DebugLogError(string.Empty + e.Message + ">>>" + e.StackTrace);
		}
		return index;
	}

	//初始化
	public void Init(int m_profession)
	{
		// The order matters: VIP timers first, then VIP numbers, then the table row, then the
		// stats that depend on both level and row.
		InitZhpEndStr();
		
		player_manager.GetVIPManager().InitVipNum(player_manager);

		// The argument is used only when no row is loaded yet. Otherwise the existing row is kept
		// regardless of m_profession.
		if (data == null)
		{

			data = Z_ActorInfo_data_control.getInstants().GetDataByProfession(m_profession);
		}

		CalculateBasicInfo();
	}	

	public void InitZhpEndStr()
	{
		// Resets the three timer fields so an empty string leaves no stale VIP state.
		// temp_vip_2_isuse is set only when three or more numbers are present.
		temp_vip_num = 0;
		temp_vip_end_time = 0;
		temp_vip_last_time = 0;

		if(!zhp_end_str.Equals(string.Empty))
		{
			int[] temp_array = Z_Tools.SplitStringToIntArray(zhp_end_str);

			if(temp_array.Length >= 2)
			{
				temp_vip_num = temp_array[0];
				temp_vip_end_time = temp_array[1];
				// Server time is in milliseconds, so it is divided by 1000 before subtracting.
				// Example: an end of 1000 with a server time of 400000 ms leaves 600 seconds.
				temp_vip_last_time = temp_vip_end_time - (float)(TimeManager.mainZoneInstance.getServerTime()/1000d);
			}
			
			if(temp_array.Length >= 3)
			{
				temp_vip_2_isuse = temp_array[2];
			}
		}
	}
	//计算基本属性
	public void CalculateBasicInfo()
	{
		// Level 1 maps to 0 steps, so a level-1 player gets the base values unchanged.
		int lv = this.getActorlv() - 1;
		ArrayList temp = new ArrayList();

		if (data == null)
		{
			data = Z_ActorInfo_data_control.getInstants().GetDataByProfession(this.getProfession());
			if(data == null)
			{
				Debug.LogError("没有获取到data");
			}
		}
		// Without a row or a strength string, the method returns early and the previous stat
		// values stay in place.
		if(data == null)	return;
		
		if(data.getStrinfo() == null)return;

		temp = Z_Tools.createIntListFromString(data.getStrinfo());
		// Each info string is read as base then per-level increment. Example: "10,2" at level 5
		// gives 10 + 4 * 2 = 18.
		this.str = (int)temp[0] + lv * (int)temp[1];
		temp = Z_Tools.createIntListFromString(data.getIntinfo());
		this.intt = (int)temp[0] + lv * (int)temp[1];
		temp = Z_Tools.createIntListFromString(data.getMindinfo());
		this.min = (int)temp[0] + lv * (int)temp[1];
		temp = Z_Tools.createIntListFromString(data.getVitinfo());
		this.vit = (int)temp[0] + lv * (int)temp[1];

		temp = Z_Tools.createIntListFromString(data.getLvadd_hp());
		// HP and SP follow the same base-plus-increment rule. The int result is stored in the
		// float fields.
		actormax_hp = (int)temp[0] + lv * (int)temp[1];
		temp = Z_Tools.createIntListFromString(data.getLvadd_sp());
		actormax_sp = (int)temp[0] + lv * (int)temp[1];

		// The remaining stats come straight from the row and do not scale with level. They replace
		// any values read in GetData.
		spa1 = data.getSpa1();
		hit = data.getHit();
		flee = data.getFlee();
		speed1 = data.getSpeed1();
		speed2 = data.getSpeed2();
		speed3 = data.getSpeed3();
		crt = data.getCrt();
		crt1 = data.getCrt1();
		spa2 = data.getSpa2();

		weight = data.getWeight();
		extent = data.getExtent();
		team = data.getTeam();

		this.addhp = data.getAddhp();
		this.addSp = data.getAddsp();
		
		this.atk1 = data.getAtk1();
		this.atk2 = data.getAtk2();
		this.mdef = data.getMdef();
		this.def = data.getDef();
		this.nu = data.getNu();
		this.turedef = data.getTuredef();
		this.turedamage = data.getTuredamage();
		this.defdamage = data.getDefdamage();
		this.wsdef = data.getWsdef();
		
		InitXishu();
	}

	public void InitXishu()
	{
		if (data == null)
		{
			data = Z_ActorInfo_data_control.getInstants().GetDataByProfession(this.getProfession());
		}
		// Both lists are cleared first, so repeated calls never accumulate duplicates.
		this.xishu_a.Clear();
		this.xishu_b.Clear();
		// Each entry must parse as a float, or float.Parse throws after the list has already been
		// partly filled.
		ArrayList temp = Z_Tools.createStringListFromString(data.getA());
		for (int i = 0; i < temp.Count; i++)
		{
			float xishu = float.Parse(temp[i].ToString());
			this.xishu_a.Add(xishu);
		}
		temp = Z_Tools.createStringListFromString(data.getB());
		for (int i = 0; i < temp.Count; i++)
		{
			float xishu = float.Parse(temp[i].ToString());
			this.xishu_b.Add(xishu);
		}
	}

	//增加金钱
	public void AddMoney(int num)
	{
		// A deduction larger than the balance floors gold at zero, unlike AddActorGold, which
		// rejects the change.
		int temp = this.actorgold + num;
		if (temp >= 0)
		{
			this.actorgold = temp;
		}
		else
		{
			this.actorgold = 0;
		}
	}
	//增加经验
	public int AddExp(int num)
	{
		// The hall flag is raised even when no experience is added.
		Const.ChangeEpxToHall = true;
		int lv_max = Z_Actorlv_data_Control.getInstants().getMaxLv();
		if (this.actorlv >= lv_max)
		{
			return 0;
		}

		int uplvExp = Z_Actorlv_data_Control.getInstants().getUpLvExp(this.actorlv);
		// A zero threshold would make the loop below subtract nothing forever, so the method bails
		// out instead.
		if (uplvExp == 0)
		{
			Z_Tools.DebugLogError("uplvExp ===0!!!!! playerLV:" + this.actorlv);
			return 0;
		}

		this.actorexp += num;
		int upNum = 0;
		// Each pass spends one level's threshold and refetches the next. Example: 30 exp plus 250
		// at level 10 (needs 100), then level 11 (needs 150), leaves 30 at level 12 and returns 2.
		while (this.actorexp >= uplvExp)
		{
			this.actorexp = this.actorexp - uplvExp;

			this.AddLv(1, lv_max);
			upNum++;

			if (this.actorlv >= lv_max)
			{
				// At the cap, any leftover experience is discarded.
				this.actorexp = 0;
				break;
			}

			uplvExp = Z_Actorlv_data_Control.getInstants().getUpLvExp(this.actorlv);
		}
		
		Const.ChangeEpxToHall_UpLvNum+=upNum;

		// The server and statistics are notified only in battle zone state 0, once per call rather
		// than once per level.
		if(BattleZoneManager.getInstants().state == 0 && upNum > 0)
		{
			NetworkManager.getInstants().updataUserInfo("LevelUP",actorlv);
			SL_DataStatistics.SendPlayerLevelUp(actorlv);
		}
		
		if(upNum>0)
		{
			player_manager.getPlayer_QuestInfo().updataWorldEvent(3,10,actorlv,0);
		}
		
		return upNum;
	}
	//玩家升级
	public void AddLv(int num, int maxLv)
	{
		// The refresh flags are set only when the level stays within maxLv. The battle-value and
		// guide updates below run either way.
		this.actorlv += num;
		if (this.actorlv > maxLv)
		{
			this.actorlv = maxLv;
		}
		else
		{
			player_manager.isUpdateFightBattleValue = true;
			player_manager.isUpdateMyStateIcon = true;
			//设置升级时候 角色信息的升级出效果的标志
			is_showEff_sj = true;
			is_showEff_sj_wz = true;
		}

		// 计算上升之前的总评价
		int biefore_btlValue = player_manager.getPlayer_fight_battleValue().total_score;
		
		// Battle value is recalculated between the two reads, and the gain is added to up_score. A
		// gain of 0 leaves it unchanged.
		player_manager.getPlayer_fight_battleValue().CalculateBattleValue(player_manager,0,null);

		// 计算上升之后的总评价
		int after_btlValue = this.player_manager.getPlayer_fight_battleValue().total_score;

		this.up_score += (after_btlValue - biefore_btlValue);

		//新手引导 主角升级
		player_manager.getPlayer_GuideInfo().CheckGuide();
		player_manager.getPlayer_GuideInfo().UpdateGuideShowEvent("9",actorlv.ToString());
		
		player_manager.getPlayer_GuideFunctionInfo().UpdateGuideFunctionShowEvent("1",actorlv.ToString(),String.Empty);
		
		player_manager.getSkillManager().CheckShowSkillGuide();

		//刷新开放页面
		C_AboutOpenManager.g_refresh = true;

		//玩家升级时的消息处理
		AddActorlvmess();
		//刷新玄煞
		G_PulsePanelManager.g_pluse_base_data = null;
		
		int beg_download_zhiyuan1_lv = 25;
		// Same level-25 download check as setActorlv, because levels gained here bypass that
		// setter.
		if(actorlv >= beg_download_zhiyuan1_lv)
		{
			if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY)
			{
				G_AssetManager.getInstance().showDownLoadUI();
			}
			else
			{
				G_GameDataCentre.SetNeedLoadAsset(true);
			}
		}
		
		Const.setUpdateHallUpInfo(true);
		
		Const.HALL_LEFT_RW_UPDATE = true;
		Z_Hall_XinShouLiBaoBtn.isUpdate = true;
		Z_Player_Manager.getInstants().getPlayer_QuestInfo().RefreshWeijieRW();
		
		Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(16, 0, actorlv, 0);
		
		Z_Player_Manager.getInstants().getPlayer_QuestInfo().refreshshijietixing();
		
		Z_Player_QuestInfo.RefreshNpcTask();
		
		EventHandle.instance.onUpdateRoleInfo();
	}

	public void AddActorlvmess()
	{
		// Fills the template placeholders with the level and then each stat's per-level increment,
		// which is the second entry of each info pair. The row is looked up afresh by profession
		// instead of using the cached row.
		String lv_str = Z_Tools.ui_chars_get("jueseshengjishuxingjiachengxxxxxx").Replace("[XX]",actorlv.ToString());

		Z_ActorInfo_data temp_data = Z_ActorInfo_data_control.getInstants().GetDataByProfession(getProfession());
		ArrayList temp_value = Z_Tools.createIntListFromString(temp_data.getStrinfo());
		
		lv_str = lv_str.Replace("[XX1]",temp_value[1].ToString());

		temp_value = Z_Tools.createIntListFromString(temp_data.getIntinfo());
		lv_str = lv_str.Replace("[XX2]",temp_value[1].ToString());

		temp_value = Z_Tools.createIntListFromString(temp_data.getMindinfo());
		lv_str = lv_str.Replace("[XX3]",temp_value[1].ToString());

		temp_value = Z_Tools.createIntListFromString(temp_data.getVitinfo());
		lv_str = lv_str.Replace("[XX4]",temp_value[1].ToString());

		temp_value = Z_Tools.createIntListFromString(temp_data.getLvadd_hp());
		lv_str = lv_str.Replace("[XX5]",temp_value[1].ToString());

		temp_value = Z_Tools.createIntListFromString(temp_data.getLvadd_sp());
		lv_str = lv_str.Replace("[XX6]",temp_value[1].ToString());

		MessageManager.getInstants().AddSystemMessage(lv_str,1);
	}
	//更新剩余时间
	public void updataPassTime(float deltaTime)
	{
		// Fractional frame times accumulate in timePassed, and only whole seconds are subtracted.
		// Example: 0.6 + 0.6 = 1.2 subtracts 1 and carries 0.2.
		if (dailyPkProtectTime > 0)
		{
			timePassed += deltaTime;
			// The check is strictly greater than 1, so exactly 1.0 seconds waits for the next
			// frame.
			if (timePassed > 1)
			{
				int i = (int)timePassed;
				timePassed -= i;
				
				dailyPkProtectTime -= i;
				if (dailyPkProtectTime <= 0)
				{
					dailyPkProtectTime = 0;
				}
			}
		}
	}

	/// <summary>
	/// Carries the sub-second remainder between updataPassTime calls. It is not cleared when
	/// protection runs out.
	/// </summary>
	public float timePassed = 0;

	/// <summary>
	/// 增加或者减少复活代币
	/// </summary>
	/// <param name="num">Number.</param>
	public bool AddReliveCoin(int num)
	{
		// A change that would go below zero is rejected, leaving the coins unchanged and returning
		// false.
		int tempreliveCoin = reliveCoin + num;
		if (tempreliveCoin >= 0)
		{
			reliveCoin = tempreliveCoin;
			return true;
		}
		return false;
	}

	/// <summary>
	/// 是否有足够的钱
	/// </summary>
	/// <returns>The enough money.</returns>
	/// <param name="money_type">Money_type.</param>
	public bool IsEnoughMoney(int money_type, int need_num)
	{

		// Type 1 checks gold and type 2 checks diamonds. A shortfall shows a tip; any other type
		// returns false with no tip.
		if (money_type == 1)
		{
			if (this.getActorgold() >= need_num)
			{
				return true;
			}
			else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tongbibuzu"));
			}
		}
		else if (money_type == 2)
		{
			if (this.getActordiamond() >= need_num)
			{
				return true;
			}
			else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("storebuyitemaffirm03").Replace("XX", Z_Tools.ui_chars_get("xuanshi")));
			}
		}

		return false;
	}



	//增加游戏币
	public bool AddActorGold(int num)
	{
		// Unlike AddMoney, a change that would go negative is rejected and false is returned.
		Const.ChangeMoneyHall = true;
		int tmp = this.actorgold + num;
		if (tmp >= 0)
		{
			this.actorgold = tmp;
			return true;
		}
		return false;
	}
	//增加绑定元宝
	public bool AddActorBonds(int num)
	{
		Const.ChangeMoneyHall = true;
		int tmp = this.actorBonds + num;
		if (tmp >= 0)
		{
			this.actorBonds = tmp;
			return true;
		}
		return false;
	}
	//增加元宝
	public bool AddActorDiamond(int num)
	{
		if(num != 0)
		{
			// The activity event fires for every non-zero amount, including gains and deductions
			// that are rejected below.
			Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_XiaoFeiZhuanShi, 0, num);
		}
		Const.ChangeMoneyHall = true;
		int tmp = this.actordiamond + num;
		if (tmp >= 0)
		{
			this.actordiamond = tmp;
			// The revive-confirm diamond display is flagged only when the change is applied.
			C_RebornQueRen.isUpdateRebornDiamondNum = true;
			return true;
		}
		
		return false;
	}
	
	/* 获得竞技场段位 */
	public int getAreanLv()
	{
		int areanLv = Arena_Data_Control.getInstance().getLv(getArenaPoint());
		return areanLv;
	}
	
	//增加领取过的VIP礼包等级
	
	public void AddGettedVIPLibao(int vip_lv)
	{
		// C# treats a null string as empty in concatenation, so the first call on a null list
		// gives "3;".
		vipGift_Get = vipGift_Get + vip_lv + ";";
	}

	public void AddVIPBuy(int vip_lv)
	{
		vipXianGouLiBao_Buy = vipXianGouLiBao_Buy+vip_lv +";";
	}
	
	public bool isLingQuedVipLibao(int vip_lv)
	{
		int[] args_array;

		// Parses the claimed list and does a linear search. An empty list matches nothing.
		args_array = Z_Tools.SplitStringToIntArray(vipGift_Get);

		for(int i = 0;i<args_array.Length;++i)
		{
			if(args_array[i] == vip_lv)
			{
				return true;
			}
		}
		return false;
	}
	
	public bool isVipBuy(int vip_lv)
	{
		int[] args_array;
		
		args_array = Z_Tools.SplitStringToIntArray(vipXianGouLiBao_Buy);
		
		for(int i = 0;i<args_array.Length;++i)
		{
			if(args_array[i] == vip_lv)
			{
				return true;
			}
		}
		return false;
	}
	
	public int getCanLingQuIndex(Z_Player_Manager player_manager)
	{
		int vip_num = player_manager.GetVIPManager().GetVipNum();
		
		int index = 0;
		
		// Scans from the current VIP level down to 1 and returns the highest unclaimed level.
		// Example: VIP 5 with 5 and 4 claimed gives 3. VIP 0, or all levels claimed, gives 0.
		for(int i = vip_num ; i > 0 ; i--)
		{
			bool isGot = isLingQuedVipLibao(i);
			
			if(!isGot)
			{
				index = i;
				break;
			}
		}
		
		return index;
	}

	public int getCanLingQuNum(Z_Player_Manager player_manager)
	{
		int vip_num = player_manager.GetVIPManager().GetVipNum();
		
		int unclaimedCount = 0;
		
		// Counts unclaimed levels 1 to VIP. In the same example, levels 3, 2 and 1 give 3.
		for(int i = vip_num ; i > 0 ; i--)
		{
			bool isGot = isLingQuedVipLibao(i);
			
			if(!isGot)
			{
				unclaimedCount++;
			}
		}
		
		return unclaimedCount;
	}
	
	public bool isTouZiCanLingQu()
	{
		string tz_info = getTouZiInfo();
		
		bool hasTouzi = false;
		
		if(string.IsNullOrEmpty(tz_info))
		{
			hasTouzi = false;
		}
		else
		{
			hasTouzi = true;
		}
		
		if(!hasTouzi)
		{
			return false;
		}
		
		int[] chip_array = Z_Tools.SplitStringToIntArray(tz_info);
		
		// The first number is the reward id. The remaining numbers are the conditions already
		// claimed.
		int chip_id = chip_array[0];
		
		int lingjiang_id = chip_id;
		
		LingJiangData lingjiang = LingJiangDataControl.getInstance().getLingJiangDataByID(lingjiang_id);
		
		int[] tiaojian_array = Z_Tools.SplitStringToIntArray(lingjiang.getTiaoJian());
		bool is_find = false;
		int unget_index = -1;
		// Finds the first condition in the reward's list that has not been claimed yet. Example:
		// tz_info "7,10,20" with conditions 10, 20, 30 finds 30.
		for(int i=0; i<tiaojian_array.Length; i++)
		{
			int tiaojian = tiaojian_array[i];
			
			bool isFind = true;
			
			for(int j=1; j<chip_array.Length; j++)
			{
				int get_tz = chip_array[j];
				if(get_tz == tiaojian)
				{
					isFind = false;
				}
			}
			
			if(isFind)
			{
				unget_index = i;
				break;
			}
		}
		
		if(unget_index >= 0)
		{
			int unget_lv = tiaojian_array[unget_index];
			
			// Conditions are compared with the player level. In the example, level 35 returns true
			// and level 25 returns false. When every condition is claimed, the result is false.
			if(getActorlv() >= unget_lv)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}

	public bool GetSaodang(int levelID)
	{
		// Starts at 0, so a levelID outside both configured ranges skips the searches and returns
		// true.
		int index = 0;
		if(Const.LongXue_ID[0] <= levelID && Const.LongXue_ID[1] >= levelID)
		{
			// The search matches the id's text anywhere in the ';'-separated string.
			index = huodongsaodang.IndexOf(levelID.ToString());
		}
		else if(Const.KuangDong_ID[0] <= levelID && Const.KuangDong_ID[1] >= levelID)
		{
			index = huodongsaodang.IndexOf(levelID.ToString());
			if(index == -1)
			{
				C_Level_Status level_data = C_Level_Status_Control.getInstance().getLevelStatusForID(levelID);
				// The sweep config is split on ';' and its second field is the kill threshold.
				// Reaching it records the level and unlocks it at once.
				string[] up_level = level_data.getLevelsweep().Split(new char[]{';'});
				int kill_num = int.Parse(up_level[1]);
				if(Z_Player_Manager.getInstants().getPlayerinfoCount().GetKillShiZhuNum() >= kill_num)
				{
					SetSaodang(levelID);
					return true;
				}
			}
		}
		
		if(index == -1)
		{
			return false;
		}
		else
		{
			return true;
		}
	}
	public void SetSaodang(int levelID)
	{		
		// A separator is added only when there is already content. Appending to null gives just
		// the id, because null concatenates as empty.
		if (string.Empty != huodongsaodang && huodongsaodang != null)
		{
			huodongsaodang += ";";
		}
		
		huodongsaodang += levelID.ToString();
		
		SFSObject _data = new SFSObject();
		_data.PutUtfString("method", "updateSaodang");
		_data.PutUtfString("huodongsaodang", huodongsaodang);
		// In battle zone state 6 the update is sent directly. Otherwise it is queued on
		// ServerSendList.
		if (BattleZoneManager.getInstants().state == 6)
		{
			BattleZoneManager.getInstants().sendMessage("updataPlayerInfo", _data);
		}
		else
		{
			ServerSendList.getInstants().addANewMessage("updataPlayerInfo", _data);
		}
	}
	
	public void initTianjiChouFreeTime()
	{
		string[] firstTianjichoujiang_list = Z_Tools.SplitStringToArray(getFirstTianjichoujiang());
		
		// Needs at least four entries. Positions 2 and 3 are reset to "0" and the rest are kept.
		firstTianjichoujiang_list [2] = "0";
		
		firstTianjichoujiang_list [3] = "0";
		
		string save_str = string.Empty;
		
		for(int i=0; i<firstTianjichoujiang_list.Length;i++)
		{
			save_str = save_str + firstTianjichoujiang_list[i] + ";";
		}
		
		// Rejoins with ';' and drops the trailing separator. For example, entries 1, 2, 5, 6, 9
		// become "1;2;0;0;9".
		string sao = save_str.Substring(0,save_str.Length-1);
		
		setFirstTianjichoujiang(sao);
	}
}
