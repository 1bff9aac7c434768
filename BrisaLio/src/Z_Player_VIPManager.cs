/*
 * Holds the player's VIP level and the bonuses read from the Vip row for that level, and turns
 * some of them into amounts for other code. InitVipNum and UpdateVip work out a level from total
 * recharge, and a higher temporary level overrides it. Both pass the level to SetVipNum. SetVipNum
 * zeroes every bonus for level 0; otherwise it copies the row's function values into the fields
 * and calls CountUpVipNumInfo. UpdateVip sets isUpVIpNum and up_v_num before calling SetVipNum, so
 * the stamina top-up fires only on a real level change. Every UpdateVip call ends by raising
 * refresh flags on several UI classes.
 */
using System;
using UnityEngine;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Util;

public class Z_Player_VIPManager
{
	/// <summary>
	/// Written only by SetVipNum. 0 means no VIP.
	/// </summary>
	public int vip_num;//VIP级别
	
	/// <summary>
	/// Null until a non-zero level is set. Clear does not reset it, so after a drop to level 0 it
	/// still holds the last row.
	/// </summary>
	public Vip vip_data;//VIP数据
	
	private int add_qiandao_money = 0;//黄金增加
	
	private int add_level_exp = 0;//经验增加
	
	private int add_tili_num = 0;//体力增加
	
	private int add_huoyue_num = 0;//体力活跃度
	
	private int add_level_gold = 0;//副本金钱增加
	
	private int add_xiangou_num = 0;//任务领取次数增加
	
	private int add_beibao_num = 0;//背包容量增加
	
	private int add_free_reborn_num = 0;//免费重生次数
	
	private int add_autofight_num = 0;//副本自动战斗次数
	
	private int add_tili_buy_num = 0;//体力回复次数增加
	
	private int add_jiange_fight_num = 0;//剑阁战斗次数增加
	
	private int add_fututa_fight_num = 0;//浮屠塔扫荡次数增加
	
	private int add_pulse_jilv_num = 0;//强化增加几率
	
	private int add_diamond_fanpai_num = 0;//钻石翻牌次数
	
	private int add_qianghua_suc_jilv = 0;//强化成功和失败的几率
	
	private int add_duanzao_5xing_jilv = 0;//锻造5星成功几率
	
	private int cut_pulse_gold_cost = 0;//减少强化费用
	
	private int cut_saodang_time = 0;//减少扫荡时间
	
	private int m_add_heishi_buy_num = 0;//属性妖兽次数增加
	
	private int m_add_choujiang_chou_num = 0;//抽奖次数增加
	
	private int m_add_luandou_dou_num = 0;//乱斗次数增加
	
	private int m_add_daxiaotou_da_num = 0;//打小偷次数增加
	
	private int m_add_zhenhun_da_num = 0;//镇魂次数增加
	
	private int m_add_datie_da_num = 0;//打铁次数增加
	
	private int m_add_saodang_sao_num = 0;//扫荡次数增加
	
	private int m_add_huanrenwu_pingzhi = 0;//任务换品质提示增加
	
	private int m_add_chenghao_equip_num = 0;//称号装备数量增加
	
	private int saodang_wancheng_task = 0;//扫荡完成任务
	
	private int open_saodang = 0;//开放扫荡功能
	
	private int open_skill_reset = 0;//开放技能重置功能
	
	private int open_buy_gold = 0;//开放一品当铺功能

	private int add_zhenqi_buy_num = 0;//增加真气购买次数

	private int add_xiuwei_buy_num = 0;//增加修为购买次数
	
	/// <summary>
	/// True when the level in effect comes from the player's temporary level rather than from
	/// recharge. InitVipNum and UpdateVip reset it to false before they decide.
	/// </summary>
	public bool isTempVipNum = false;
	
	/// <summary>
	/// Set by UpdateVip when the level changes. CountUpVipNumInfo clears it after it has handled
	/// the stamina grant once.
	/// </summary>
	private bool isUpVIpNum = false;//是否升级VIT并改变了体力
	
	/// <summary>
	/// New level minus old level, as computed in UpdateVip. It is negative when the level drops.
	/// CountUpVipNumInfo subtracts it from vip_num to find the previous tier.
	/// </summary>
	private int up_v_num = 0;//VIP等级升级了几级
	
	/// <summary>
	/// 强化成功几率
	/// </summary>
	public int getAdd_qianghua_suc_jilv ()
	{
		return add_qianghua_suc_jilv;
	}
	
	/// <summary>
	/// 强化成功几率
	/// </summary>
	public void setAdd_qianghua_suc_jilv (int add_qianghua_suc_jilv)
	{
		this.add_qianghua_suc_jilv = add_qianghua_suc_jilv;
	}
	
	/// <summary>
	/// 锻造5星成功几率
	/// </summary>
	public int getAdd_duanzao_5xing_jilv ()
	{
		return add_duanzao_5xing_jilv;
	}
	
	/// <summary>
	/// 锻造5星成功几率
	/// </summary>
	public void setAdd_duanzao_5xing_jilv (int add_duanzao_5xing_jilv)
	{
		this.add_duanzao_5xing_jilv = add_duanzao_5xing_jilv;
	}
	
	/// <summary>
	/// 减少强化所花的金钱
	/// </summary>
	public int getCut_pulse_gold_cost ()
	{
		return cut_pulse_gold_cost;
	}
	
	/// <summary>
	/// 减少强化所花的金钱
	/// </summary>
	public void setCut_pulse_gold_cost (int cut_pulse_gold_cost)
	{
		this.cut_pulse_gold_cost = cut_pulse_gold_cost;
	}
	
	/// <summary>
	/// 减少扫荡时间
	/// </summary>
	public int getCut_saodang_time ()
	{
		return cut_saodang_time;
	}
	
	/// <summary>
	/// 减少扫荡时间
	/// </summary>
	public void setCut_saodang_time (int cut_saodang_time)
	{
		this.cut_saodang_time = cut_saodang_time;
	}
	
	/// <summary>
	/// 获取每日签到增加的金币
	/// </summary>
	public int getAdd_qiandao_money ()
	{
		return add_qiandao_money;
	}
	
	/// <summary>
	/// 设置每日签到增加的金币
	/// </summary>
	public void setAdd_qiandao_money (int add_qiandao_money)
	{
		this.add_qiandao_money = add_qiandao_money;
	}
	
	/// <summary>
	/// 获取等级经验增加的数量
	/// </summary>
	public int getAdd_level_exp ()
	{
		return add_level_exp;
	}
	
	/// <summary>
	/// 设置等级经验增加的数量
	/// </summary>
	public void setAdd_level_exp (int add_level_exp)
	{
		this.add_level_exp = add_level_exp;
	}
	
	/// <summary>
	/// 体力增加数量
	/// </summary>
	public int getAdd_tili_num ()
	{
		return add_tili_num;
	}
	
	/// <summary>
	/// 体力增加数量
	/// </summary>
	public void setAdd_tili_num (int add_tili_num)
	{
		this.add_tili_num = add_tili_num;
	}
	
	/// <summary>
	/// 活跃度增加数量
	/// </summary>
	public int getAdd_huoyue_num ()
	{
		return add_huoyue_num;
	}
	
	/// <summary>
	/// 活跃度增加数量
	/// </summary>
	public void setAdd_huoyue_num (int add_huoyue_num)
	{
		this.add_huoyue_num = add_huoyue_num;
	}
	
	/// <summary>
	/// 副本升级获取金钱增加的比率，例如：1.2
	/// </summary>
	public int getAdd_level_gold ()
	{
		return add_level_gold;
	}
	
	/// <summary>
	///  副本升级获取金钱增加的比率，例如：1.2
	/// </summary>
	public void setAdd_level_gold (int add_level_gold)
	{
		this.add_level_gold = add_level_gold;
	}
	
	/// <summary>
	/// 任务领取次数增加，1表示可设置5，10，20
	/// </summary>
	public int getAdd_xiangou_num ()
	{
		return add_xiangou_num;
	}
	
	/// <summary>
	/// 任务领取次数增加，1表示可设置5，10，20
	/// </summary>
	public void setAdd_xiangou_num (int add_xiangou_num)
	{
		this.add_xiangou_num = add_xiangou_num;
	}
	
	/// <summary>
	/// 包包容量增加的倍数，例如：1.5 表示增加1.5倍；2.0表示2倍
	/// </summary>
	public int getAdd_beibao_num ()
	{
		return add_beibao_num;
	}
	
	/// <summary>
	/// 包包容量增加的倍数，例如：1.5 表示增加1.5倍；2.0表示2倍
	/// </summary>
	public void setAdd_beibao_num (int add_beibao_num)
	{
		this.add_beibao_num = add_beibao_num;
	}
	
	/// <summary>
	/// 免费重生次数
	/// </summary>
	public int getAdd_free_reborn_num ()
	{
		return add_free_reborn_num;
	}
	
	/// <summary>
	/// 免费重生次数
	/// </summary>
	public void setAdd_free_reborn_num (int add_free_reborn_num)
	{
		this.add_free_reborn_num = add_free_reborn_num;
	}
	
	/// <summary>
	/// 副本自动战斗上限
	/// </summary>
	public int getAdd_autofight_num ()
	{
		return add_autofight_num;
	}
	
	/// <summary>
	/// 副本自动战斗上限
	/// </summary>
	public void setAdd_autofight_num (int add_autofight_num)
	{
		this.add_autofight_num = add_autofight_num;
	}
	
	/// <summary>
	/// 体力回复上限
	/// </summary>
	public int getAdd_tili_buy_num ()
	{
		return add_tili_buy_num;
	}
	
	/// <summary>
	/// 体力回复上限
	/// </summary>
	public void setAdd_tili_buy_num (int add_tili_buy_num)
	{
		this.add_tili_buy_num = add_tili_buy_num;
	}
	
	/// <summary>
	/// 剑阁战斗上限
	/// </summary>
	public int getAdd_jiange_fight_num ()
	{
		return add_jiange_fight_num;
	}
	
	/// <summary>
	///  剑阁战斗上限
	/// </summary>
	public void setAdd_jiange_fight_num (int add_jiange_fight_num)
	{
		this.add_jiange_fight_num = add_jiange_fight_num;
	}
	
	/// <summary>
	/// 浮屠塔扫荡上限
	/// </summary>
	public int getAdd_fututa_fight_num ()
	{
		return add_fututa_fight_num;
	}
	
	/// <summary>
	///  浮屠塔扫荡上限
	/// </summary>
	public void setAdd_fututa_fight_num (int add_fututa_fight_num)
	{
		this.add_fututa_fight_num = add_fututa_fight_num;
	}
	
	/// <summary>
	///  强化率
	/// </summary>
	public int getAdd_pulse_jilv_num ()
	{
		return add_pulse_jilv_num;
	}
	
	/// <summary>
	///  强化率
	/// </summary>
	public void setAdd_pulse_jilv_num (int add_pulse_jilv_num)
	{
		this.add_pulse_jilv_num = add_pulse_jilv_num;
	}
	
	/// <summary>
	/// 钻石翻牌次数
	/// </summary>
	public int getAdd_diamond_fanpai_num ()
	{
		return add_diamond_fanpai_num;
	}
	
	/// <summary>
	/// 钻石翻牌次数
	/// </summary>
	public void setAdd_diamond_fanpai_num (int add_diamond_fanpai_num)
	{
		this.add_diamond_fanpai_num = add_diamond_fanpai_num;
	}

	/// <summary>
	/// 获取每日签到增加的金币
	/// </summary>
	public int getQiandao_money (int qiandao_money)
	{
		return add_qiandao_money;
	}
	
	/// <summary>
	/// 获取等级经验增加
	/// </summary>
	public int getLevel_exp (int level_exp)
	{
		// The bonus is a percentage of the passed amount, truncated toward zero: 250 exp with a
		// bonus of 20 gives 50.
		float num = (float)level_exp * (float)add_level_exp / 100f;
		return (int)num;
	}
	
	/// <summary>
	/// 体力增加
	/// </summary>
	public int getTili_num (int tili_num)
	{
		return add_tili_num;
	}
	
	/// <summary>
	/// 包包容量增加的倍数，例如：1.5 表示增加1.5倍；2.0表示2倍
	/// </summary>
	public int getBeibao_num (int beibao_num)
	{
		return add_beibao_num;
	}
	
	/// <summary>
	/// 副本活跃度增加
	/// </summary>
	public int getHuoyue_num (int huoyue_num)
	{
		return add_huoyue_num;
	}
	
	/// <summary>
	/// 副本升级获取金钱
	/// </summary>
	public int getLevel_gold (int level_gold)
	{
		// Same percentage rule as getLevel_exp: 1000 gold with a stored value of 15 gives 150.
		float num = (float)level_gold * (float)add_level_gold / 100f;
		return (int)num;
	}
	
	/// <summary>
	/// 任务状态领取次数增加
	/// </summary>
	public int getXiangou_num (int xiangou_num)
	{
		return add_xiangou_num;
	}
	
	/// <summary>
	///  副本自动战斗
	/// </summary>
	public int getAutofight_num (int autofight_num)
	{
		return add_autofight_num;
	}

	/// <summary>
	/// 免费重生增加
	/// </summary>
	public int getFree_reborn_num (int free_reborn_num)
	{
		return add_free_reborn_num;
	}
	
	/// <summary>
	///  体力回复上限
	/// </summary>
	public int getTili_buy_num (int tili_buy_num)
	{
		return add_tili_buy_num;
	}
	
	/// <summary>
	/// 强化率
	/// </summary>
	public int getPulse_jilv_num (int pulse_jilv_num)
	{
		return add_pulse_jilv_num;
	}
	
	/// <summary>
	///  浮屠塔扫荡上限
	/// </summary>
	public int getFututa_fight_num (int fututa_fight_num)
	{
		return add_fututa_fight_num;
	}
	
	/// <summary>
	///  钻石翻牌次数
	/// </summary>
	public int getDiamond_fanpai_num (int diamond_fanpai_num)
	{
		return add_diamond_fanpai_num;
	}

	/// <summary>
	/// 剑阁战斗上限
	/// </summary>
	public int getJiange_fight_num (int jiange_fight_num)
	{
		return add_jiange_fight_num;
	}
	
	/// <summary>
	/// 获取强化成功几率
	/// </summary>
	public int getQiangHua_suc_jilv (int qianghua_jilv)
	{
		return add_qianghua_suc_jilv;
	}
	
	/// <summary>
	/// 获取锻造5星成功几率
	/// </summary>
	public float getDuanZao_5Xing_jilv (int duanzao_jilv)
	{
		// Turns the stored whole number into a fraction: 30 becomes 0.3.
		return add_duanzao_5xing_jilv / 100f;
	}
	
	/// <summary>
	/// 获取一次强化所花费金钱减少
	/// </summary>
	public int getCutPluse_Gold_Cost (int gold_cost)
	{
		// Returns the amount to take off, not the reduced cost: a cost of 2000 with a stored value
		// of 10 gives 200.
		float num = (float)gold_cost * (float)cut_pulse_gold_cost / 100f;
		return (int)num;
	}
	
	/// <summary>
	///  获取扫荡减少的时间
	/// </summary>
	public int getCutSaoDang_Time (int saodang_time)
	{
		// Likewise returns the time to subtract: 600 with a stored value of 25 gives 150.
		float num = (float)saodang_time * (float)cut_saodang_time / 100f;
		return (int)num;
	}

	
	/// <summary>
	///  获取称号装备的数量
	/// </summary>
	public int GetChengHaoEquipNum ()
	{		
		// Base maximum from ClientConst plus the VIP extra. GetAddChengHaoEquipNum returns the
		// extra alone.
		return ClientConst.getInstants().getChenghao_max_equip_num () + m_add_chenghao_equip_num;
	}
	
	/// <summary>
	///  获取增加称号装备的数量
	/// </summary>
	public int GetAddChengHaoEquipNum ()
	{		
		return m_add_chenghao_equip_num;
	}

	/// <summary>
	/// 设置称号装备数量
	/// </summary>
	public void SetChengHaoEquipNum (int ch_num)
	{
		// Adds to the current extra instead of replacing it, so repeated calls accumulate.
		// SetVipNum, by contrast, overwrites the field with the row value.
		m_add_chenghao_equip_num += ch_num;
	}

	/// <summary>
	/// 属性妖兽次数
	/// </summary>
	public int Getheishi_buy_num ()
	{
		return m_add_heishi_buy_num;
	}
	
	/// <summary>
	/// 设置属性妖兽次数
	/// </summary>
	public void Setheishi_buy_num (int buynum)
	{
		m_add_heishi_buy_num = buynum;
	}
	
	/// <summary>
	/// 聚贤抽装备次数
	/// </summary>
	public int Getchoujiang_chou_num ()
	{
		return m_add_choujiang_chou_num;
	}
	
	/// <summary>
	/// 设置抽装备次数
	/// </summary>
	public void Setchoujiang_chou_num (int chounum)
	{
		m_add_choujiang_chou_num = chounum;
	}
	
	/// <summary>
	/// 乱斗多吃几率
	/// </summary>
	public int Getluandou_dou_num ()
	{
		return m_add_luandou_dou_num;
	}
	
	/// <summary>
	/// 设置乱斗多吃几率
	/// </summary>
	public void Setluandou_dou_num (int luandounum)
	{
		m_add_luandou_dou_num = luandounum;
	}
	
	/// <summary>
	/// 打小偷次数
	/// </summary>
	public int Getdaxiaotou_da_num ()
	{
		return m_add_daxiaotou_da_num;
	}
	
	/// <summary>
	/// 设置打小偷次数
	/// </summary>
	public void Setdaxiaotou_da_num (int xiaotounum)
	{
		m_add_daxiaotou_da_num = xiaotounum;
	}
	
	/// <summary>
	/// 镇魂次数
	/// </summary>
	public int Getzhenhun_da_num ()
	{
		return m_add_zhenhun_da_num;
	}
	
	/// <summary>
	/// 设置镇魂次数
	/// </summary>
	public void Setzhenhun_da_num (int zhenhunnum)
	{
		m_add_zhenhun_da_num = zhenhunnum;
	}

	/// <summary>
	/// 打铁次数
	/// </summary>
	public int Getdatie_da_num ()
	{
		return m_add_datie_da_num;
	}
	
	/// <summary>
	/// 设置打铁次数
	/// </summary>
	public void Setdatie_da_num (int datienum)
	{
		m_add_datie_da_num = datienum;
	}
	
	/// <summary>
	/// 扫荡次数
	/// </summary>
	public int Getsaodang_sao_num ()
	{
		return m_add_saodang_sao_num;
	}
	
	/// <summary>
	/// 设置扫荡次数
	/// </summary>
	public void Setsaodang_sao_num (int saodangnum)
	{
		m_add_saodang_sao_num = saodangnum;
	}
	
	/// <summary>
	/// 换品质提示
	/// </summary>
	public int Gethuanrenwu_pingzhi ()
	{
		return m_add_huanrenwu_pingzhi;
	}
	
	/// <summary>
	/// 设置换任务提示
	/// </summary>
	public void Sethuanrenwu_pingzhi (int huanpinzhi)
	{
		m_add_huanrenwu_pingzhi = huanpinzhi;
	}
	
	/// <summary>
	///  获取扫荡开关
	/// </summary>
	public int getSaoDang_Open ()
	{
		return open_saodang;
	}
	
	/// <summary>
	/// 获取技能重置开关
	/// </summary>
	public int getSkillReset_Open ()
	{
		return open_skill_reset;
	}
	
	/// <summary>
	/// 获取一品当铺开关
	/// </summary>
	public int getBuyGold_Open ()
	{
		return open_buy_gold;
	}

	/// <summary>
	/// 增加真气购买次数
	/// </summary>
	public int getZhenQiBuyNum ()
	{
		return add_zhenqi_buy_num;
	}

	/// <summary>
	/// 增加修为购买次数
	/// </summary>
	public int getXiuWeiBuyNum ()
	{
		return add_xiuwei_buy_num;
	}

	/// <summary>
	/// 扫荡特权 v6 可以直接完成任务
	/// </summary>
	public int getsaodang_wancheng_task ()
	{
		return saodang_wancheng_task;
	}
	
	/// <summary>
	/// 扫荡特权 v6 可以直接完成任务
	/// </summary>
	public void setsaodang_wancheng_task (int saodang_wancheng_task)
	{
		this.saodang_wancheng_task = saodang_wancheng_task;
	}

	
	/// <summary>
	/// 设置VIP等级
	/// </summary>
	public void SetVipNum (int m_vip_num)
	{
		// The level is stored before the zero check, so GetVipNum reports it on the level-0 path
		// too.
		vip_num = m_vip_num;
		// Level 0 zeroes the bonuses and skips both the row lookup and the stamina grant.
		if (vip_num == 0) {
			Clear ();
			return;
		}
		// Expects VipControl to return a row for any non-zero level, since the lines below read
		// from it directly.
		vip_data = VipControl.getInstance ().getVipByVipNum (vip_num);
		// Copies row functions 1 to 19 into their fields by position. Fields not assigned here
		// keep their previous values.
		Setheishi_buy_num (vip_data.getFunction1 ());
		Setchoujiang_chou_num (vip_data.getFunction2 ());
		add_tili_num = vip_data.getFunction3 ();
		add_tili_buy_num = vip_data.getFunction4 ();
		add_huoyue_num = vip_data.getFunction5 ();
		add_diamond_fanpai_num = vip_data.getFunction6 ();
		Setluandou_dou_num (vip_data.getFunction7 ());
		Setdaxiaotou_da_num (vip_data.getFunction8 ());
		Setzhenhun_da_num (vip_data.getFunction9 ());
		Setdatie_da_num (vip_data.getFunction10 ());
		add_fututa_fight_num = vip_data.getFunction11 ();
		cut_saodang_time = vip_data.getFunction12 ();
		Setsaodang_sao_num (vip_data.getFunction13 ());
		add_level_exp = vip_data.getFunction14 ();
		Sethuanrenwu_pingzhi (vip_data.getFunction15 ());
		add_jiange_fight_num = vip_data.getFunction16 ();
		// Overwrites the title-slot extra, unlike SetChengHaoEquipNum, which adds to it.
		m_add_chenghao_equip_num = vip_data.getFunction17 ();
		add_autofight_num = vip_data.getFunction18 ();
		saodang_wancheng_task = vip_data.getFunction19 ();
		
		// Must run after add_tili_num holds the new row's stamina, because the grant compares that
		// value against the old row.
		CountUpVipNumInfo ();
	}
	
	/// <summary>
	/// 清除数据
	/// </summary>
	public void Clear ()
	{
		// Zeroes every bonus field. It leaves vip_num, vip_data, isTempVipNum, isUpVIpNum and
		// up_v_num untouched, so an upgrade flag set before a drop to level 0 stays pending.
		add_qiandao_money = 0;
		add_level_exp = 0;
		add_tili_num = 0;
		add_huoyue_num = 0;
		add_level_gold = 0;
		add_xiangou_num = 0;
		add_beibao_num = 0;
		add_free_reborn_num = 0;
		add_autofight_num = 0;
		add_tili_buy_num = 0;
		add_jiange_fight_num = 0;
		add_fututa_fight_num = 0;
		add_pulse_jilv_num = 0;
		add_diamond_fanpai_num = 0;
		add_qianghua_suc_jilv = 0;
		add_duanzao_5xing_jilv = 0;
		cut_pulse_gold_cost = 0;
		cut_saodang_time = 0;
		m_add_heishi_buy_num = 0;
		m_add_choujiang_chou_num = 0;
		m_add_luandou_dou_num = 0;
		m_add_daxiaotou_da_num = 0;
		m_add_zhenhun_da_num = 0;
		m_add_datie_da_num = 0;
		m_add_saodang_sao_num = 0;
		m_add_huanrenwu_pingzhi = 0;
		m_add_chenghao_equip_num = 0;
		open_saodang = 0;
		open_skill_reset = 0;
		open_buy_gold = 0;
		add_zhenqi_buy_num = 0;
		add_xiuwei_buy_num = 0;
		saodang_wancheng_task = 0;
	}
	
	/// <summary>
	/// 获取VIPNum
	/// </summary>
	public int GetVipNum ()
	{		
		return vip_num;
	}
	
	/// <summary>
	/// 获取真实的VIPNum
	/// </summary>
	public int GetRealVipNum ()
	{
		// Recomputes the level from real recharge alone. It ignores any temporary level and the
		// cached vip_num.
		int rmb = Z_Player_Manager.getInstants ().getPlayeInfo ().getRealTotalRMB ();
		int vipnum = VipControl.getInstance ().getVipNum (rmb);
		
		return vipnum;
	}
	
	/// <summary>
	/// 初始化VIP数据
	/// </summary>
	/// <param name="player_manager">Player_manager.</param>
	public void InitVipNum (Z_Player_Manager player_manager)
	{
		// Level from recharge, raised to a higher temporary level if there is one: recharge level
		// 2 with temporary level 4 gives 4 and sets isTempVipNum.
		int rmb = player_manager.getPlayeInfo ().getRealTotalRMB ();
		int vipnum = VipControl.getInstance ().getVipNum (rmb);
		
		int temp_vip = player_manager.getPlayeInfo ().temp_vip_num;
		isTempVipNum = false;
		if (vipnum < temp_vip) {
			//临时Vip 等级
			vipnum = temp_vip;
			isTempVipNum = true;
		}
		
		// Does not set isUpVIpNum, so loading the level grants no stamina unless an earlier flag
		// is still pending.
		SetVipNum (vipnum);
	}
	
	/// <summary>
	/// 获取距离下一个VIP的需要人民币数目
	/// </summary>
	public int getNeedRMBNum ()
	{
		// Remaining amount to reach the tier after vip_num. Unlike GetNeedRMBNum, the result is
		// not clamped at zero.
		int rmb = Z_Player_Manager.getInstants ().getPlayeInfo ().getRealTotalRMB ();
		int rmb_need = VipControl.getInstance ().getNextVIPNeedRMBNum (vip_num);
		
		return rmb_need - rmb;
	}
	
	/// <summary>
	/// 获取下一个达到多少万
	/// </summary>
	public int getNeedTotalRMBNum ()
	{
		// Total amount, not the remaining amount, needed for the tier after vip_num.
		int rmb = VipControl.getInstance ().getNextVIPTotalNeedRMBNum (vip_num);
		
		return rmb;
	}
	
	/// <summary>
	/// 传入VIP 等级-- 获取仍需多少充值额开通VIP  
	///  计算是 所需充值总额  - 已冲金额
	/// </summary>
	public int GetNeedRMBNum (int vnum)
	{
		// Remaining recharge needed to reach level vnum, floored at 0: a need of 500 with 120 paid
		// gives 380, and with 620 paid gives 0.
		int rmb = Z_Player_Manager.getInstants ().getPlayeInfo ().getRealTotalRMB ();
		int rmb_need_N = VipControl.getInstance ().getVIPNeedRMBNum (vnum);
	
		// 仍然需要的钱数
		int need_rmb_more = rmb_need_N - rmb;
		if (need_rmb_more <= 0) {
			need_rmb_more = 0;
		}

		return need_rmb_more;
	}
	
	/// <summary>
	/// 计算升级VIP后的特殊数据
	/// </summary>
	public void CountUpVipNumInfo ()
	{
		// Acts once per pending upgrade. The flag is cleared at the end whether or not stamina was
		// given.
		if (isUpVIpNum) {
			int add_num = 0;
			// Compares against the row of the previous tier (vip_num minus up_v_num): rising from
			// 3 to 5 with stamina 40 and 25 grants 15. The whole stamina
			// bonus is granted when the previous tier was 0.
			if (vip_num - up_v_num > 0) {
				Vip vip = VipControl.getInstance ().getVipByVipNum (vip_num - up_v_num);
				// If the previous tier has no row, nothing is granted.
				if (vip != null) {
					add_num = add_tili_num - vip.getFunction3 ();
				} else {
					add_num = 0;
				}
			} else {
				add_num = add_tili_num;
			}
			// Only a positive difference adds power, so a level drop or a lower stamina value
			// never takes any away.
			if (add_num > 0) {
				Z_Player_Manager.getInstants ().getPlayeInfo ().addPower (add_num);
			}
			isUpVIpNum = false;
		}
	}
	
	/// <summary>
	/// 重置VIP数据
	/// </summary>
	public void UpdateVip (int chongzhi_RMB_num, int old_total_RMB_num, int vip_exp)
	{
		// Level source is the old total plus the new recharge plus vip_exp, for example 300 + 200
		// + 0 = 500, which VipControl maps to a level.
		bool isUpdateTemp = false;
		isTempVipNum = false;
		int rmb = old_total_RMB_num + chongzhi_RMB_num + vip_exp;
		int vipnum = VipControl.getInstance ().getVipNum (rmb);
		
		// Same temporary-level override as InitVipNum. isUpdateTemp also decides whether the trial
		// message below is sent.
		int temp_vip = Z_Player_Manager.getInstants ().getPlayeInfo ().temp_vip_num;
		if (vipnum < temp_vip) {
			vipnum = temp_vip;
			isUpdateTemp = true;
			isTempVipNum = true;
		}
		
		// Computed against the level before SetVipNum, so CountUpVipNumInfo can find the old row:
		// going from 3 to 5 gives 2.
		up_v_num = vipnum - GetVipNum ();
		// The stamina grant, messages and battle-value recalculation run only when the level
		// actually changes. The refresh flags at the end are raised either way.
		if (vip_num != vipnum) {
			isUpVIpNum = true;
			
			//是否出品牌
			bool isChuPin = false;
			int old_vipmingxing = 0;
			// Reads the first number of the old row's mingxing string before SetVipNum replaces
			// vip_data. Without an old row the value counts as 0.
			if (vip_data != null) {
				int[] old_vipp = Z_Tools.SplitStringToIntArray (vip_data.getMingxing ());
				//是否出品牌
				old_vipmingxing = old_vipp [0];
			}
			
			SetVipNum (vipnum);
			int new_vipmingxing = 0;
			if (vip_data != null) {
				int[] new_vipp = Z_Tools.SplitStringToIntArray (vip_data.getMingxing ());
				new_vipmingxing = new_vipp [0];
			}
			// isChuPin needs the first mingxing number to rise and the new title string to start
			// with "4". Because of the short-circuit, the title is read only after the number has
			// risen.
			if (new_vipmingxing > old_vipmingxing && vip_data.getVipchenghao ().StartsWith ("4")) {
				isChuPin = true;
			} else {
				isChuPin = false;
			}
			
			// Static flags that tell other components to redraw player names.
			Const.isUpdateMyName = true;
			Const.isUpdateTouchPlayerName = true;
			
			
			// 飞行字体显示标示
			bool isShowFlyMessage = false;
			//临时VIP 飞行字显示
			// 贵族TV 飞行字
			if (isUpdateTemp) {
				// Fills the localized template: XX gets the player's coloured name, Y gets the
				// level, ZZ gets the second entry of the row's title string. The result is then
				// sent with message type 3.
				string tip_vip = Z_Tools.ui_chars_get ("zoumadenggongxiviptiyan").Replace ("XX", MessageManager.GetColorSelfName ());
				tip_vip = tip_vip.Replace ("Y", vipnum + "");
				//本地化
				string[] temp_b = Z_Tools.SplitStringToArray (vip_data.getVipchenghao ());
				string di = temp_b [1];
				tip_vip = tip_vip.Replace ("ZZ", di);
				MessageManager.getInstants ().SendWordMessage (tip_vip, 3);
				
				isShowFlyMessage = true;
			}
			//加奖励飞行字体提示
			if (chongzhi_RMB_num != 0) {
				if (isChuPin) {
					string tip2 = Z_Tools.ui_chars_get ("zoumadenggongxivip").Replace ("XX", MessageManager.GetColorSelfName ());
					tip2 = tip2.Replace ("Y", vipnum + "");
					//本地化
					string[] temp_c = Z_Tools.SplitStringToArray (vip_data.getVipchenghao ());
					string di1 = temp_c [1];
					tip2 = tip2.Replace ("ZZ", di1);
					MessageManager.getInstants ().SendWordMessage (tip2, 3);
				}
				isShowFlyMessage = true;
			}
			// The tip is shown once even when both the trial branch and the recharge branch ran.
			if (isShowFlyMessage) {
				Z_VipChengWeiTip.ShowVipChengWeiTip (vipnum);
			}			
			
			// update my Grade
			Z_Player_Manager.getInstants ().getPlayer_fight_battleValue ().CalculateBattleValue (Z_Player_Manager.getInstants (), 0, null);				
		}
		
		// Raised on every call, even without a level change, so VIP-related views recompute.
		Z_Store_VipManager.isUpdateVipTitle = true;
		Z_PayComponent_Vip.isUpdateVipNum = true;
		Z_StoreNew_VipManager.isUpdateVipTitle = true;
		Z_Store_VipOpenLiBao.isUpdateNum = true;
		Z_StoreNew_VipManager.isUpdatePage = true;
		Z_StoreNew_VipManager.isNeedUpdateCurVip = true;
		G_BuyDiamondComponent.isUpdateVipNum = true;
		
		// 功能排序
		Z_Hall_MonoManager.isUpdateVipNum = true;
		
		// 推广VIP
		Z_Hall_MonoManager.isUpdateVipTuiGuang = true;
		Z_VIPTuiGuangUI_Manager.isUpdate = true;
	}
}
