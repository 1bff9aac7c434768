/*
 * Holds the results of one battle settlement: combo counts, finish and best times, the rating,
 * total experience and gold, the per-source breakdown of each, the card-flip counts, and the level
 * and experience from before any level-up. `init` loads every server-sent field in a fixed order.
 * The two calculate methods instead rebuild a total from a given base plus the breakdown fields
 * already set, so those fields must be filled before either calculate call.
 */
using Sfs2X.Entities.Data;

public class G_SettleAccountsInfo
{
	// 连击数
	int comboRate;
	// 最高连斩
    int combo;

    // 通关时间
    int finishTime;

    // 最佳时间
    int bestTime;

	// 评价
	int evaluate = 8;

	// 总奖励――经验	
	int totalExpAward;

	// 总奖励――金币
	int totalGoldAward;

	// 基础经验奖励
	int baseExpAward;
	// 评价经验奖励
	int evaluateAwardExp;
	// 组队经验奖励
	int teamAwardExp;
	// 好友经验奖励
	int friendAwardExp;
	// 装备经验奖励
	int equipAwardExp;
	// 宠物经验奖励
	int petAwardExp;
	// 活动经验奖励
	int activityAwardExp;	
	// 贵族经验奖励
	int vipAwardExp;	
	// 地牢通关奖励经验值
	int districtAwardExp;

	// 基础金币奖励
	int baseGoldAward;
	// 评价金币奖励
	int evaluateAwardGold;
	// 组队金币奖励
	int teamAwardGold;
	// 好友金币奖励
	int friendAwardGold;
	// 装备金币奖励
	int equipAwardGold;
	// 宠物金币奖励
	int petAwardGold;
	// 活动金币奖励	
	int activityAwardGold;
	// 地牢通关金币奖励
	int districtAwardGold;
	// 贵族加成经验金币
	int vipAwardGold;
	
	// 首次通关翻牌次数
	int firstFinishAwardNum;
	// 评价翻牌次数
	int evaluateAwardNum;
	
	//记录战斗结算升级前的数据
	
	int m_qianlv;
	/// <summary>
	/// Neither this field nor m_qianlv is read by init; callers set them through setqianlv and
	/// setexp.
	/// </summary>
	int m_exp;
	
	public G_SettleAccountsInfo ()
	{
	}

	public int getComboRate()
	{
		return comboRate;
	}
	public void setComboRate(int comboRate)
	{
		this.comboRate = comboRate;
	}
	public int getCombo()
	{
		return combo;
	}
	public void setCombo(int combo)
	{
		this.combo = combo;
	}

    public int getFinishTime()
    {
        return finishTime;
    }
    public void setFinishTime(int finishTime)
    {
        this.finishTime = finishTime;
    }

    public int getBestTime()
    {
        return bestTime;
    }
    public void setBestTime(int bestTime)
    {
        this.bestTime = bestTime;
    }
	
	public int getEvaluate()
	{
		return evaluate;
	}
	public void setEvaluate(int evaluate)
	{
		this.evaluate = evaluate;
	}

	public int getTotalExpAward()
	{
		return totalExpAward;
	}
	public void setTotalExpAward(int expAward)
	{
		totalExpAward = expAward;
	}
	/// <summary>
	/// Stores baseExp as the base award, then sums it with seven breakdown fields: rating, team,
	/// friend, equipment, pet, activity and district. vipAwardExp is not part of this sum. For
	/// example, base 100 plus rating 20 plus team 10, with the rest at 0, gives 130. The int
	/// addition wraps silently on overflow in the default unchecked context.
	/// </summary>
	public void calculateTotalExpAward(int baseExp)
	{
		setBaseExpAward(baseExp);

		totalExpAward = baseExp + evaluateAwardExp + teamAwardExp + friendAwardExp + equipAwardExp + petAwardExp + activityAwardExp + districtAwardExp;
	}

	public int getTotalGoldAward()
	{
		return totalGoldAward;
	}
	public void setTotalGoldAward(int goldAward)
	{
		totalGoldAward = goldAward;
	}
	/// <summary>
	/// Same scheme for gold: base plus rating, team, friend, equipment, pet, activity and district
	/// gold. vipAwardGold is not part of this sum.
	/// </summary>
	public void calculateTotalGoldAward(int baseGold)
	{
		setBaseGoldAward(baseGold);

        totalGoldAward = baseGold + evaluateAwardGold + teamAwardGold + friendAwardGold + equipAwardGold + petAwardGold + activityAwardGold + districtAwardGold;
	}
	
	public int getBaseExpAward()
	{
		return this.baseExpAward;
	}
	public void setBaseExpAward(int baseExpAward)
	{
		this.baseExpAward = baseExpAward;
	}
	
	public int getBaseGoldAward()
	{
		return this.baseGoldAward;
	}
	public void setBaseGoldAward(int baseGoldAward)
	{
		this.baseGoldAward = baseGoldAward;
	}
	
	public int getEvaluateAwardExp()
	{
		return this.evaluateAwardExp;
	}
	public void setEvaluateAwardExp(int evaluateAwardExp)
	{
		this.evaluateAwardExp = evaluateAwardExp;
	}
	
	public int getTeamAwardExp()
	{
		return this.teamAwardExp;
	}
	public void setTeamAwardExp(int teamAwardExp)
	{
		this.teamAwardExp = teamAwardExp;
	}
	
	public int getFriendAwardExp()
	{
		return this.friendAwardExp;
	}
	public void setFriendAwardExp(int friendAwardExp)
	{
		this.friendAwardExp = friendAwardExp;
	}
	
	public int getEquipAwardExp()
	{
		return this.equipAwardExp;
	}
	public void setEquipAwardExp(int equipAwardExp)
	{
		this.equipAwardExp = equipAwardExp;
	}
	
	public int getPetAwardExp()
	{
		return this.petAwardExp;
	}
	public void setPetAwardExp(int petAwardExp)
	{
		this.petAwardExp = petAwardExp;
	}
	
	public int getActivityAwardExp()
	{
		return this.activityAwardExp;
	}
	public void setActivityAwardExp(int activityAwardExp)
	{
		this.activityAwardExp = activityAwardExp;
	}
	
	public int getVipAwardExp()
	{
		return this.vipAwardExp;
	}
	public void setVipAwardExp(int vipAwardExp)
	{
		this.vipAwardExp = vipAwardExp;
	}
	
	public int getDistrictAwardExp()
	{
		return this.districtAwardExp;
	}
	public void setDistrictAwardExp(int districtAwardExp)
	{
		this.districtAwardExp = districtAwardExp;
	}
	
	public int getEvaluateAwardGold()
	{
		return this.evaluateAwardGold;
	}
	public void setEvaluateAwardGold(int evaluateAwardGold)
	{
		this.evaluateAwardGold = evaluateAwardGold;
	}
	
	public int getTeamAwardGold()
	{
		return this.teamAwardGold;
	}
	public void setTeamAwardGold(int teamAwardGold)
	{
		this.teamAwardGold = teamAwardGold;
	}
	
	public int getFriendAwardGold()
	{
		return this.friendAwardGold;
	}
	public void setFriendAwardGold(int friendAwardGold)
	{
		this.friendAwardGold = friendAwardGold;
	}
	
	public int getEquipAwardGold()
	{
		return this.equipAwardGold;
	}
	public void setEquipAwardGold(int equipAwardGold)
	{
		this.equipAwardGold = equipAwardGold;
	}
	
	public int getPetAwardGold()
	{
		return this.petAwardGold;
	}
	public void setPetAwardGold(int petAwardGold)
	{
		this.petAwardGold = petAwardGold;
	}
	
	public int getActivityAwardGold()
	{
		return this.activityAwardGold;
	}
	public void setActivityAwardGold(int activityAwardGold)
	{
		this.activityAwardGold = activityAwardGold;
	}
	
	public int getDistrictAwardGold()
	{
		return this.districtAwardGold;
	}
	public void setDistrictAwardGold(int districtAwardGold)
	{
		this.districtAwardGold = districtAwardGold;
	}
	
	public int getVipAwardGold()
	{
		return this.vipAwardGold;
	}
	public void setVipAwardGold(int vipAwardGold)
	{
		this.vipAwardGold = vipAwardGold;
	}
	
	public int getFirstFinishAwardNum()
	{
		return this.firstFinishAwardNum;
	}
	public void setFirstFinishAwardNum(int firstFinishAwardNum)
	{
		this.firstFinishAwardNum = firstFinishAwardNum;
	}
	
	public int getEvaluateAwardNum()
	{
		return this.evaluateAwardNum;
	}
	public void setEvaluateAwardNum(int evaluateAwardNum)
	{
		this.evaluateAwardNum = evaluateAwardNum;
	}
	
	public void setqianlv(int lv)
	{
		this.m_qianlv = lv;
	}
	public int getqianlv()
	{
		return this.m_qianlv;
	}
	public void setexp(int exp)
	{
		this.m_exp = exp;
	}
	public int getexp()
	{
		return this.m_exp;
	}
	
	/// <summary>
	/// Reads 27 ints starting at index and returns index + 27. The totals are taken as sent and are
	/// not recomputed from the breakdown. The gold block reads district before VIP, while the
	/// experience block reads VIP before district, so the order must stay matched to the server's
	/// order.
	/// </summary>
	public int init(ISFSArray sfsa,int index)
	{
		this.setComboRate(sfsa.GetInt(index++));
			this.setCombo(sfsa.GetInt(index++));
				this.setFinishTime(sfsa.GetInt(index++));
					this.setBestTime(sfsa.GetInt(index++));

		this.setEvaluate(sfsa.GetInt(index++));
		
		this.setTotalExpAward(sfsa.GetInt(index++));
			this.setTotalGoldAward(sfsa.GetInt(index++));

		this.setBaseExpAward(sfsa.GetInt(index++));
			this.setBaseGoldAward(sfsa.GetInt(index++));
		this.setEvaluateAwardExp(sfsa.GetInt(index++));
			this.setTeamAwardExp(sfsa.GetInt(index++));
				this.setFriendAwardExp(sfsa.GetInt(index++));
					this.setEquipAwardExp(sfsa.GetInt(index++));
						this.setPetAwardExp(sfsa.GetInt(index++));
							this.setActivityAwardExp(sfsa.GetInt(index++));
								this.setVipAwardExp(sfsa.GetInt(index++));
									this.setDistrictAwardExp(sfsa.GetInt(index++));
		this.setEvaluateAwardGold(sfsa.GetInt(index++));
			this.setTeamAwardGold(sfsa.GetInt(index++));
				this.setFriendAwardGold(sfsa.GetInt(index++));
					this.setEquipAwardGold(sfsa.GetInt(index++));
						this.setPetAwardGold(sfsa.GetInt(index++));
							this.setActivityAwardGold(sfsa.GetInt(index++));
								this.setDistrictAwardGold(sfsa.GetInt(index++));
									this.setVipAwardGold(sfsa.GetInt(index++));
		
		this.setFirstFinishAwardNum(sfsa.GetInt(index++));
			this.setEvaluateAwardNum(sfsa.GetInt(index++));
		
		return index;
	}
}
