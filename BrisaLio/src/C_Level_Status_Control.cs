/*
 * Holds the client's table of stages, where each C_Level_Status is one stage at one difficulty and
 * C_Level_Status_Control keeps all of them in one shared list. Data arrives as a SmartFoxServer
 * ISFSArray. reciveFromServer reads a record count, then calls init on a fresh record for each
 * entry, passing the running index along so each record starts where the previous one ended.
 * Lookups scan that list from the start and match on level id, difficulty, required player level
 * or elite entries. Multi-value fields stay as the server's strings and are parsed through Z_Tools
 * on each call to a parsed getter, so nothing parsed is cached.
 */
using System;
using System.Collections;
using System.Linq;
using Sfs2X.Entities.Data;

/// <summary>
/// One stage at one difficulty. Many fields are delimited strings from the server, and each has a
/// raw Str getter plus a getter that parses it on every call.
/// </summary>
public class C_Level_Status
{
    /// <summary>
    /// Not unique on its own: the same id appears once per difficulty, so the control's exact
    /// lookup pairs it with levelDifficulty.
    /// </summary>
    private int levelID;
    private String levelIconResource;
    private String levelName;
    /// <summary>
    /// getLevelMaxState takes the largest value of this field across all records that share a
    /// levelID.
    /// </summary>
    private int levelDefaultState;
    private int levelDistrict;
    /// <summary>
    /// Second half of the lookup key; getLevelMaxDifficulty takes the largest value per levelID.
    /// </summary>
    private int levelDifficulty;
    /// <summary>
    /// Parsed into an int list by getEliteQuantity, which getLevelStatusListByItemID searches for
    /// an item id.
    /// </summary>
    private String eliteQuantity;
    private String awardQuantity;
    private String dayCondition;
    private String timeCondition;
    private String targetLevelEvaluate;
    private String openMissionCondition;
    private int prepareForLevelCondition;
    /// <summary>
    /// The field that getLevelStatusListByInfoS filters on, with both of its bounds inclusive.
    /// </summary>
    private int playerLevel;
    private String playerTakeItem;
    private int playerVipLevel;
    private String teamNumber;
    private int teamLowestlevel;
    private int teamMeanlevel;
    /// <summary>
    /// This field and openLevelMissionOfAll have no parsed getter and are only stored and returned
    /// as raw strings.
    /// </summary>
    private String openLevelMissionOfOne;
    private String openLevelMissionOfAll;
    /// <summary>
    /// Kept only as a raw string; unlike most string fields, it has no getter that parses it into a
    /// list.
    /// </summary>
    private String levelCost;
    private int expendGold;
    private int expendPower;
    private String expendFriendly;
    private int expendPVPNumber;
    private int expendDiamond;
    private String expendItem;
    private String teamExpendItem;
    private String teamEveryOneExpendItem;
    /// <summary>
    /// calculateAwardGold reads only the first two parsed values of this field, as the lower and
    /// upper bound.
    /// </summary>
    private String awardGold;
    private String awardPower;
    private String awardEnergy;
    private String awardPVPNumber;
    private String awardDiamond;
    private String awardItem;
    private String awardEquip;
    private String awardEXP;
    
    /// <summary>
    /// The three draw fields have no parsed getters; their strings go to callers unchanged.
    /// </summary>
    private String commonLcukDraw;
    private String specialLcukDraw;
    private String lcukDrawExpend;

    //扫荡
    private int sdexpendpower;
    /// <summary>
    /// The sweep fields that are ints are read directly as ints in init; only sdexpenditem,
    /// levelSkillPoint and levelsweep stay as strings.
    /// </summary>
    private int sdexpendtime;
    private int sdexpendgold;
    private int sdexpendexp;
    private int levelType;
    private int levelEntries;
    private String levelSkillPoint;
    private int sdconsumegold;
    private String sdexpenditem;
    private String levelsweep;


	/// <summary>
	/// Ints stay 0 and strings stay null until init or the setters fill them.
	/// </summary>
	public C_Level_Status()
	{
	}
    public String getLevelsweep()
    {
        return levelsweep;
    }
    public void setLevelsweep(String levelsweep)
    {
        this.levelsweep = levelsweep;
    }
    public String getSdexpenditem()
    {
        return sdexpenditem;
    }
    public void setSdexpenditem(String sdexpenditem)
    {
        this.sdexpenditem = sdexpenditem;
    }
    public int getSdconsumegold()
    {
        return sdconsumegold;
    }
    public void setSdconsumegold(int sdconsumegold)
    {
        this.sdconsumegold = sdconsumegold;
    }
    public String getLevelSkillPoint()
    {
        return levelSkillPoint;
    }
    public void setLevelSkillPoint(String levelSkillPoint)
    {
        this.levelSkillPoint = levelSkillPoint;
    }
    public int getLevelEntries()
    {
        return levelEntries;
    }
    public void setLevelEntries(int levelEntries)
    {
        this.levelEntries = levelEntries;
    }
    public int getLevelType()
    {
        return levelType;
    }
    public void setLevelType(int levelType)
    {
        this.levelType = levelType;
    }

    public int getSdexpendpower()
    {
        return sdexpendpower;
    }
    public void setSdexpendpower(int sdexpendpower)
    {
        this.sdexpendpower = sdexpendpower;
    }


    public int getSdexpendtime()
    {
        return sdexpendtime;
    }
    public void setSdexpendtime(int sdexpendtime)
    {
        this.sdexpendtime = sdexpendtime;
    }

    public int getSdexpendgold()
    {
        return sdexpendgold;
    }
    public void setSdexpendgold(int sdexpendgold)
    {
        this.sdexpendgold = sdexpendgold;
    }

    public int getSdexpendexp()
    {
        return sdexpendexp;
    }
    public void setSdexpendexp(int sdexpendexp)
    {
        this.sdexpendexp = sdexpendexp;
    }

	public int getLevelID()
	{
		return levelID;
	}
	public void setLevelID( int levelID)
	{
		this.levelID = levelID;
	}
	
	public String getLevelIconResourceStr()
	{
		return levelIconResource;
	}
    /// <summary>
    /// Anything other than exactly two entries gives an empty list, so callers only need to check
    /// Count.
    /// </summary>
    public ArrayList getLevelIconResource()
    {
        // Parsed again on every call, so each call splits the string afresh. Clearing or editing
        // the returned list cannot change levelIconResource, because it is an immutable string.
        ArrayList resource = Z_Tools.createStringListFromString(levelIconResource);
        if(resource.Count != 2)
        {
            resource.Clear();
        }
        return resource;
    }
	public void setLevelIconResource( String levelIconResource)
	{
		this.levelIconResource = levelIconResource;
	}
	
	public String getLevelName()
	{
		return levelName;
	}
	public void setLevelName( String levelName)
	{
		this.levelName = levelName;
	}
	
	public int getLevelDefaultState()
	{
		return levelDefaultState;
	}
	public void setLevelDefaultState( int levelDefaultState)
	{
		this.levelDefaultState = levelDefaultState;
	}
	
	public int getLevelDistrict()
	{
		return levelDistrict;
	}
	public void setLevelDistrict( int levelDistrict)
	{
		this.levelDistrict = levelDistrict;
	}
	
	public int getLevelDifficulty()
	{
		return levelDifficulty;
	}
	public void setLevelDifficulty( int levelDifficulty)
	{
		this.levelDifficulty = levelDifficulty;
	}
	
	public String getEliteQuantityStr()
	{
		return eliteQuantity;
	}
	/// <summary>
	/// Builds a new parsed list from eliteQuantity on each call; getLevelStatusListByItemID calls
	/// it once per record per search.
	/// </summary>
	public ArrayList getEliteQuantity()
	{
		return Z_Tools.createIntListFromString(eliteQuantity);
	}
	public void setEliteQuantity( String eliteQuantity)
	{
		this.eliteQuantity = eliteQuantity;
	}
	
	public String getAwardQuantityStr()
	{
		return awardQuantity;
	}
	public ArrayList getAwardQuantity()
	{
		return Z_Tools.createIntListFromString(awardQuantity);
	}
	public void setAwardQuantity( String awardQuantity)
	{
		this.awardQuantity = awardQuantity;
	}
	
	public String getDayConditionStr()
	{
		return dayCondition;
	}
	public ArrayList getDayCondition()
	{
		return Z_Tools.createIntListFromString(dayCondition);
	}
	public void setDayCondition( String dayCondition)
	{
		this.dayCondition = dayCondition;
	}
	
	public String getTimeConditionStr()
	{
		return timeCondition;
	}
	public ArrayList getTimeCondition()
	{
		return Z_Tools.createIntListFromString(timeCondition);
	}
	public void setTimeCondition( String timeCondition)
	{
		this.timeCondition = timeCondition;
	}
	
	public String getTargetLevelEvaluateStr()
	{
		return targetLevelEvaluate;
	}
	public ArrayList getTargetLevelEvaluate()
	{
		return Z_Tools.createIntListFromString(targetLevelEvaluate);
	}
	public void setTargetLevelEvaluate( String targetLevelEvaluate)
	{
		this.targetLevelEvaluate = targetLevelEvaluate;
	}
	
	public String getOpenMissionConditionStr()
	{
		return openMissionCondition;
	}
	public ArrayList getOpenMissionCondition()
	{
		return Z_Tools.createIntListFromString(openMissionCondition);
	}
	public void setOpenMissionCondition( String openMissionCondition)
	{
		this.openMissionCondition = openMissionCondition;
	}
	
	public int getPrepareForLevelCondition()
	{
		return prepareForLevelCondition;
	}
	public void setPrepareForLevelCondition( int prepareForLevelCondition)
	{
		this.prepareForLevelCondition = prepareForLevelCondition;
	}
	
	public int getPlayerLevel()
	{
		return playerLevel;
	}
	public void setPlayerLevel( int playerLevel)
	{
		this.playerLevel = playerLevel;
	}
	
	public String getPlayerTakeItemStr()
	{
		return playerTakeItem;
	}
	/// <summary>
	/// Unlike most list getters here, this one uses the string parser, so its entries are kept as
	/// text rather than numbers.
	/// </summary>
	public ArrayList getPlayerTakeItem()
	{
		return Z_Tools.createStringListFromString(playerTakeItem);
	}
	public void setPlayerTakeItem( String playerTakeItem)
	{
		this.playerTakeItem = playerTakeItem;
	}
	
	public int getPlayerVipLevel()
	{
		return playerVipLevel;
	}
	public void setPlayerVipLevel( int playerVipLevel)
	{
		this.playerVipLevel = playerVipLevel;
	}
	
	public String getTeamNumberStr()
	{
		return teamNumber;
	}
	public ArrayList getTeamNumber()
	{
		return Z_Tools.createIntListFromString(teamNumber);
	}
	public void setTeamNumber( String teamNumber)
	{
		this.teamNumber = teamNumber;
	}
	
	public int getTeamLowestlevel()
	{
		return teamLowestlevel;
	}
	public void setTeamLowestlevel( int teamLowestlevel)
	{
		this.teamLowestlevel = teamLowestlevel;
	}
	
	public int getTeamMeanlevel()
	{
		return teamMeanlevel;
	}
	public void setTeamMeanlevel( int teamMeanlevel)
	{
		this.teamMeanlevel = teamMeanlevel;
	}
	
	public String getOpenLevelMissionOfOne()
	{
		return openLevelMissionOfOne;
	}
	public void setOpenLevelMissionOfOne( String openLevelMissionOfOne)
	{
		this.openLevelMissionOfOne = openLevelMissionOfOne;
	}
	
	public String getOpenLevelMissionOfAll()
	{
		return openLevelMissionOfAll;
	}
	public void setOpenLevelMissionOfAll( String openLevelMissionOfAll)
	{
		this.openLevelMissionOfAll = openLevelMissionOfAll;
	}
	
	public String getLevelCost()
	{
		return levelCost;
	}
	public void setLevelCost( String levelCost)
	{
		this.levelCost = levelCost;
	}
	
	public int getExpendGold()
	{
		return expendGold;
	}
	public void setExpendGold( int expendGold)
	{
		this.expendGold = expendGold;
	}
	
	public int getExpendPower()
	{
		return expendPower;
	}
	public void setExpendPower( int expendPower)
	{
		this.expendPower = expendPower;
	}
	
	public String getExpendFriendlyStr()
	{
		return expendFriendly;
	}
	public ArrayList getExpendFriendly()
	{
		return Z_Tools.createIntListFromString(expendFriendly);
	}
	/// <summary>
	/// The name uses a lowercase f, unlike the getters getExpendFriendly and getExpendFriendlyStr,
	/// so a search for setExpendFriendly will not find it.
	/// </summary>
	public void setExpendfriendly( String expendfriendly)
	{
		// The parameter differs from the field only in case, so the assignment works without this.
		expendFriendly=expendfriendly;
	}
	
	public int getExpendPVPNumber()
	{
		return expendPVPNumber;
	}
	public void setExpendPVPNumber( int expendPVPNumber)
	{
		this.expendPVPNumber = expendPVPNumber;
	}
	
	public int getExpendDiamond()
	{
		return expendDiamond;
	}
	public void setExpendDiamond( int expendDiamond)
	{
		this.expendDiamond = expendDiamond;
	}
	
	public String getExpendItemStr()
	{
		return expendItem;
	}
	/// <summary>
	/// Returns the raw string, exactly like getExpendItemStr.
	/// </summary>
	public String getExpendItem()
	{
		return expendItem;
	}
	public void setExpendItem( String expendItem)
	{
		this.expendItem = expendItem;
	}
	
	public String getTeamExpendItemStr()
	{
		return teamExpendItem;
	}
	public ArrayList getTeamExpendItem()
	{
		return Z_Tools.createIntListFromString(teamExpendItem);
	}
	public void setTeamExpendItem( String teamExpendItem)
	{
		this.teamExpendItem = teamExpendItem;
	}
	
	public String getTeamEveryOneExpendItemStr()
	{
		return teamEveryOneExpendItem;
	}
	public ArrayList getTeamEveryOneExpendItem()
	{
		return Z_Tools.createIntListFromString(teamEveryOneExpendItem);
	}
	public void setTeamEveryOneExpendItem( String teamEveryOneExpendItem)
	{
		this.teamEveryOneExpendItem = teamEveryOneExpendItem;
	}
	
	/// <summary>
	/// Picks a random gold reward between the first two values of awardGold.
	/// UnityEngine.Random.Range with ints excludes the upper bound, so "10,20" gives 10 to 19.
	/// Fewer than two values throws.
	/// </summary>
	public int calculateAwardGold()
	{
        ArrayList goldLitst = getAwardGold();
        // Parse of ToString works whether the list holds numbers or text. Values after the second
        // are ignored. When both values are equal, as in "15,15", Range returns 15.
        return UnityEngine.Random.Range(Int32.Parse(goldLitst[0].ToString()), Int32.Parse(goldLitst[1].ToString()));
	}
	public String getAwardGoldStr()
	{
		return awardGold;
	}
	public ArrayList getAwardGold()
	{
		return Z_Tools.createIntListFromString(awardGold);
	}
	public void setAwardGold( String awardGold)
	{
		this.awardGold = awardGold;
	}
	
	public String getAwardPowerStr()
	{
		return awardPower;
	}
	public ArrayList getAwardPower()
	{
		return Z_Tools.createIntListFromString(awardPower);
	}
	public void setAwardPower( String awardPower)
	{
		this.awardPower = awardPower;
	}
	
	public String getAwardEnergyStr()
	{
		return awardEnergy;
	}
	public ArrayList getAwardEnergy()
	{
		return Z_Tools.createIntListFromString(awardEnergy);
	}
	public void setAwardEnergy( String awardEnergy)
	{
		this.awardEnergy = awardEnergy;
	}
	
	public String getAwardPVPNumberStr()
	{
		return awardPVPNumber;
	}
	public ArrayList getAwardPVPNumber()
	{
		return Z_Tools.createIntListFromString(awardPVPNumber);
	}
	public void setAwardPVPNumber( String awardPVPNumber)
	{
		this.awardPVPNumber = awardPVPNumber;
	}
	
	public String getAwardDiamondStr()
	{
		return awardDiamond;
	}
	public ArrayList getAwardDiamond()
	{
		return Z_Tools.createIntListFromString(awardDiamond);
	}
	public void setAwardDiamond( String awardDiamond)
	{
		this.awardDiamond = awardDiamond;
	}
	
	public String getAwardItemStr()
	{
		return awardItem;
	}
	public ArrayList getAwardItem()
	{
		return Z_Tools.createIntListFromString(awardItem);
	}
	public void setAwardItem( String awardItem)
	{
		this.awardItem = awardItem;
	}
	
	public String getAwardEquipStr()
	{
		return awardEquip;
	}
	public ArrayList getAwardEquip()
	{
		return Z_Tools.createIntListFromString(awardEquip);
	}
	public void setAwardEquip( String awardEquip)
	{
		this.awardEquip = awardEquip;
	}

    /// <summary>
    /// Unlike the other award fields, EXP has no parsed getter, so callers get the raw string.
    /// </summary>
    public String getAwardEXP()
    {
        return awardEXP;
    }
    public void setAwardEXP(String awardEXP)
    {
        this.awardEXP = awardEXP;
    }

    public String getCommonLcukDraw()
    {
        return commonLcukDraw;
    }
    public void setCommonLcukDraw(String commonLcukDraw)
    {
        this.commonLcukDraw = commonLcukDraw;
    }

    public String getSpecialLcukDraw()
    {
        return specialLcukDraw;
    }
    public void setSpecialLcukDraw(String specialLcukDraw)
    {
        this.specialLcukDraw = specialLcukDraw;
    }

    public String getLcukDrawExpend()
    {
        return lcukDrawExpend;
    }
    public void setLcukDrawExpend(String lcukDrawExpend)
    {
        this.lcukDrawExpend = lcukDrawExpend;
    }


    /// <summary>
    /// Reads every field in the server's order and returns the next unread index. Each read's
    /// position must match the server layout, so a new field must go at the matching point in this
    /// sequence.
    /// </summary>
    public int init(ISFSArray sfsa, int index)
    {
		// Each read uses the current index and then advances it by one, so the reads fill
		// consecutive slots of the array.
		levelID = sfsa.GetInt(index++);
        levelIconResource = sfsa.GetUtfString(index++);
        levelName = sfsa.GetUtfString(index++);
		levelDefaultState = sfsa.GetInt(index++);
		levelDistrict =  sfsa.GetInt(index++);
		levelDifficulty = sfsa.GetInt(index++);
		eliteQuantity = sfsa.GetUtfString(index++);
		awardQuantity = sfsa.GetUtfString(index++);
		dayCondition = sfsa.GetUtfString(index++);
		timeCondition = sfsa.GetUtfString(index++);
		targetLevelEvaluate = sfsa.GetUtfString(index++);
		openMissionCondition = sfsa.GetUtfString(index++);
		prepareForLevelCondition = sfsa.GetInt(index++);
		playerLevel = sfsa.GetInt(index++);
		playerTakeItem = sfsa.GetUtfString(index++);
		playerVipLevel = sfsa.GetInt(index++);
		teamNumber = sfsa.GetUtfString(index++);
		teamLowestlevel = sfsa.GetInt(index++);
		teamMeanlevel = sfsa.GetInt(index++);
		openLevelMissionOfOne = sfsa.GetUtfString(index++);
		openLevelMissionOfAll = sfsa.GetUtfString(index++);
		levelCost = sfsa.GetUtfString(index++);
		expendGold = sfsa.GetInt(index++);
		expendPower = sfsa.GetInt(index++);
		expendFriendly = sfsa.GetUtfString(index++);
		expendPVPNumber = sfsa.GetInt(index++);
		expendDiamond = sfsa.GetInt(index++);
		expendItem = sfsa.GetUtfString(index++);
		teamExpendItem = sfsa.GetUtfString(index++);
		teamEveryOneExpendItem = sfsa.GetUtfString(index++);
		awardGold = sfsa.GetUtfString(index++);
		awardPower = sfsa.GetUtfString(index++);
		awardEnergy = sfsa.GetUtfString(index++);
		awardPVPNumber = sfsa.GetUtfString(index++);
		awardDiamond = sfsa.GetUtfString(index++);
		awardItem = sfsa.GetUtfString(index++);
		awardEquip = sfsa.GetUtfString(index++);
        // awardEXP is the 38th entry of a record. The three draw strings and then the ten sweep
        // values follow, for 51 entries per record.
        awardEXP = sfsa.GetUtfString(index++);

        commonLcukDraw = sfsa.GetUtfString(index++);
        specialLcukDraw = sfsa.GetUtfString(index++);
        lcukDrawExpend = sfsa.GetUtfString(index++);

        // The sweep fields come last in the record and are read in that order.
        sdexpendpower = sfsa.GetInt(index++);
        sdexpendtime = sfsa.GetInt(index++);
        sdexpendgold = sfsa.GetInt(index++);
        sdexpendexp = sfsa.GetInt(index++);
        levelType = sfsa.GetInt(index++);
        levelEntries = sfsa.GetInt(index++);
        levelSkillPoint = sfsa.GetUtfString(index++);
        sdconsumegold = sfsa.GetInt(index++);
        sdexpenditem = sfsa.GetUtfString(index++);
        levelsweep = sfsa.GetUtfString(index++);
         // The returned value is one past levelsweep. reciveFromServer uses it as the start of the
         // next record.
         return index;
    }
}
/// <summary>
/// Lazily created singleton of all stage records, one per stage and difficulty.
/// </summary>
public class C_Level_Status_Control
{
    /// <summary>
    /// Stays null until the first getInstance call, which creates it; later calls return that same
    /// object.
    /// </summary>
    private static C_Level_Status_Control instance;
    /// <summary>
    /// Holds C_Level_Status objects in server order. Every lookup below scans it from index 0, so
    /// when several records match, the first one wins.
    /// </summary>
    private ArrayList levelStatusList = new ArrayList();


	/// <summary>
	/// The constructor is public, so code can build an instance apart from the one getInstance
	/// returns, and that instance keeps its own empty list.
	/// </summary>
	public C_Level_Status_Control()
	{
	}

    public static C_Level_Status_Control getInstance()
    {
        if (instance == null)
        {
            instance = new C_Level_Status_Control();
        }
        return instance;
    }
    /// <summary>
    /// The layout is a count followed by records; init advances the index past each record, and the
    /// list is cleared first so a push replaces the old data.
    /// </summary>
    public void reciveFromServer(ISFSArray dt)
    {
        levelStatusList.Clear();
        int index = 0;
        // Slot 0 holds the record count, so the first record begins at index 1.
        int count = dt.GetInt(index++);
        for (int i = 0; i < count; ++i)
        {
            C_Level_Status levelStatus = new C_Level_Status();
            // Example: with count 2, the first record occupies indices 1 to 51 and init returns
            // 52, where the second record starts; it ends at 102.
            index = levelStatus.init(dt, index);
            levelStatusList.Add(levelStatus);
        }
    }
	
	public ArrayList getLevelStatusList()
	{
		// Returns the live list rather than a copy, so a caller that adds or removes items changes
		// what every lookup here sees.
		return levelStatusList;
	}

    /// <summary>
    /// Returns the first record matching both id and difficulty, or null. result is reset after
    /// each miss so that a failed search returns null, not the last record checked.
    /// </summary>
    public C_Level_Status getLevelStatusForID(int levelID, int difficulty)
    {
        C_Level_Status result = null;
        // i captures the count once, before the loop starts, and j walks from 0 to that count.
        for (int i = levelStatusList.Count, j = 0; j < i; ++j)
		{
			result = levelStatusList[j] as C_Level_Status;
			// Both the id and the difficulty must match. A record with the right id but another
			// difficulty is passed over.
			if(levelID == result.getLevelID() && difficulty == result.getLevelDifficulty())
			{
				break;
			}
			result = null;
		}
        return result;
    }

    /// <summary>
    /// Starts at 1, so an unknown id or one with only difficulty 1 or below returns 1.
    /// </summary>
    public int getLevelMaxDifficulty(int levelID)
    {
        int result = 1;
        int temp = levelStatusList.Count;
        C_Level_Status status = null;
        for (int i = 0; i < temp; ++i)
        {
            status = levelStatusList[i] as C_Level_Status;
            // The test uses strict greater-than, so order does not matter. Example: id 7 with
            // difficulties 3, 2 and 1, in any order, gives 3.
            if (levelID == status.getLevelID() && status.getLevelDifficulty() > result)
            {
                result = status.getLevelDifficulty();
            }
        }
        return result;
    }

    /// <summary>
    /// Starts at 0, so an unknown id returns 0, and negative states are never returned.
    /// </summary>
    public int getLevelMaxState(int levelID)
    {
        int result = 0;
        int temp = levelStatusList.Count;
        C_Level_Status status = null;
        for (int i = 0; i < temp; ++i)
        {
            status = levelStatusList[i] as C_Level_Status;
            // Example: records for id 4 with states 0, 2 and 1 give 2. If every state is 0 or
            // less, the starting 0 is returned.
            if (levelID == status.getLevelID() && status.getLevelDefaultState() > result)
            {
                result = status.getLevelDefaultState();
            }
        }
        return result;
    }

    /// <summary>
    /// An unknown id returns an empty string rather than null.
    /// </summary>
    public String GetLevelNameByLevelID(int levelID) { 
        int levelCount = levelStatusList.Count;
        for (int j = 0; j < levelCount; ++j)
        {
            // Any difficulty counts, so the name comes from the first record in list order that
            // has this id.
            C_Level_Status levelInfo = levelStatusList[j] as C_Level_Status;
            if (levelID == levelInfo.getLevelID())
            {
                // Returns from inside the loop, so later records with the same id are never
                // checked.
                return levelInfo.getLevelName();
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Matches on id alone, so with several difficulties the one listed first is returned.
    /// </summary>
    public C_Level_Status getLevelStatusForID(int levelID)
    {
        C_Level_Status result = null;
        // Same scan as the two-argument overload, but without the difficulty test, so it stops at
        // the first id match.
        for (int i = levelStatusList.Count, j = 0; j < i; ++j)
        {
            result = levelStatusList[j] as C_Level_Status;
            if (levelID == result.getLevelID())
            {
                break;
            }
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Both bounds are inclusive and compared against the stage's required player level.
    /// </summary>
    public ArrayList getLevelStatusListByInfoS(int min_lv, int max_lv)
    {
        // A new list is built on each call, but it holds references to the same record objects as
        // levelStatusList.
        ArrayList arraylist = new ArrayList();
        for (int i = levelStatusList.Count, j = 0; j < i; ++j)
        {
            C_Level_Status result = levelStatusList[j] as C_Level_Status;
            // Example: with min_lv 10 and max_lv 20, stages that need level 10 or 20 are included
            // and one that needs 21 is not. If min_lv is greater than max_lv, the result is empty.
            if (result.getPlayerLevel() >= min_lv && result.getPlayerLevel() <= max_lv)
            {
                arraylist.Add(result);
            }
        }
        return arraylist;
    }

    /// <summary>
    /// Compares the id with each parsed entry of eliteQuantity, so item 5 does not match "15" or "50". A null
    /// eliteQuantity throws.
    /// </summary>
    public ArrayList getLevelStatusListByItemID(int item_id)
    {
        // A new result list is made on each call; matches keep list order and refer to the shared
        // record objects.
        ArrayList arraylist = new ArrayList();
        for (int i = levelStatusList.Count, j = 0; j < i; ++j)
        {
            C_Level_Status result = levelStatusList[j] as C_Level_Status;
            // Contains compares the boxed int item_id against each parsed entry using Equals, so
            // an entry matches only if it equals that int.
            if (result.getEliteQuantity().Contains(item_id))
            {
                arraylist.Add(result);
            }
        }
        return arraylist;
    }
}
