/// <summary>
/// Holds one set of game configuration values, each in a private field behind a get/set pair, and
/// shares them through a static instance that getInstants creates on first use. getData fills the
/// fields by reading an SFS array one element at a time in a fixed order, starting at a
/// caller-given index and returning the index just past the last element it consumed. The array
/// layout and the order of the setter calls in getData must therefore match exactly. Setters store
/// their argument unchecked, and getters return the stored value unchanged except
/// getPowerRecoverTime, which multiplies by 60.
/// </summary>
public class ClientConst
{
    /**新手引导任务id*/
    private int teachTaskID;

    /**新手引导关卡id*/
    private int teachLevelID;

    /**新手引导区域id*/
    private int teachDistrictID;

    /**主城副本id*/
    private int defaultCityID;

    /**主城玩家进入区域id*/
    private int defaultCityDistrictID;

    /**主城传送口ID*/
    private int defaultCityPortalID;

    /**主城竞技场副本ID*/
    private int defaultArenaID;

    /**主城竞技场玩家进入区域ID*/
    private int defaultArenaDistrictID;

    /**主城中可见玩家数最大值*/
    private int maxCountOfShowPlayer;

    /**活跃度上限值*/
    private int activityMaxValue;

    /**每日活跃度购买上限次数*/
    private int activityBuyLimitCount;

    /**购买活跃度价格*/
    private int activityPrice;

    /**购买活跃度一次增加值*/
    private int activityNumForBuy;

    /**每次结算消耗体力数*/
    private int activityMinSpendValue;

    /**挑战次数最大值*/
    private int challengeNumMaxValue;

    /**每日挑战购买次数上限次数*/
    private int challengeNumBuyLimitCount;

    /**购买挑战次数价格*/
    private int challengeNumPrice;

    /**每次挑战消耗挑战次数数*/
    private int challengeNumMinValue;

    /**每日结算消耗活跃度, 随结算数量需求变化*/
    private string settleAccountSpendArray;

    /**主城PlayerSTate默认坐标*/
    private string playerDefaultPositionAtCity;

    /**竞技场PlayerSTate默认坐标*/
    private string playerDefaultPositionAtArena;

    /**战斗PlayerSTate默认坐标*/
    private string playerDefaultPositionAtFight;

    /**购买3次需要的钻石*/
    private int jiange_buy_3;

    /**购买2次需要的钻石*/
    private int jiange_buy_2;

    /**购买1次需要的钻石*/
    private int jiange_buy_1;

    /**翻牌最大牌数*/
    private int fanpaiMax;

    /**挂机最大关卡数*/
    private int guajiMax;

    /**挂击关卡的基础金错*/
    private int guajiGoldNum;

    /**进入VIP激活界面的VIP等级*/
    private int vipPackageLockNum;

    /**复活币数量，1复活币=多少钱*/
    private int reliveCoin;

    /**体力恢复所需时间，分钟*/
    private int powerRecoverTime;

    /**体力恢复所需点，个*/
    private int powerRecoverPoint;

    /**竞技场所需体力*/
    private int powerNumToSearch;

    /**探宝的钻石数量*/
    private int tanbao_diamond_num;

    /**战斗界面，宝箱1开启所需时间*/
    private string level_cangbao01_open_time;

    /**战斗界面，宝箱2开启所需时间*/
    private string level_cangbao02_open_time;

    /**战斗界面，宝箱3开启所需时间*/
    private string level_cangbao03_open_time;

    /**战斗界面，总共可开启宝箱数*/
    private int level_cangbao_total_count;

    /**战斗界面，宝箱加速所需钻石*/
    private string level_cangbao_buy_diamond;

    /**宝箱1开启所需等级*/
    private string cangbao01_lv;

    /**宝箱2开启所需等级*/
    private string cangbao02_lv;

    /**宝箱3开启所需等级*/
    private string cangbao03_lv;

    /**宝箱1开启所需理论强度*/
    private string cangbao01_levelInfo;

    /**宝箱2开启所需理论强度*/
    private string cangbao02_levelInfo;

    /**宝箱3开启所需理论强度*/
    private string cangbao03_levelInfo;

    /**宝箱小游戏，调制次数*/
    private int cangbao_game_max_times;

    /**掉落物掉落之后的生存时间*/
    private float fall_item_live_time;

    /**怪物头像显示区域的左坐标*/
    private int face_left_coordinate;

    /**玩家可显示的最大血条数*/
    private int enemy_blood_num;

    /// <summary>
    /// Filled by getData as an int at offset 49, meaning the array element at the caller's start
    /// index plus 49. Like every int field without an initializer, it reads as 0 until a setter
    /// runs.
    /// </summary>
    private int minCountOfShowPlayer;

    /// <summary>
    /// Int at offset 50, read right after minCountOfShowPlayer. It is stored exactly as read, with
    /// no comparison against the minimum or maximum show counts.
    /// </summary>
    private int defaultCountOfShowPlayer;

    /// <summary>
    /// Int at offset 51, the last int before the run of four strings that begins with
    /// hpBar_enemyType.
    /// </summary>
    private int employLimitNum;

    /// <summary>
    /// String at offset 52, kept as the raw text from GetUtfString. This class does no splitting or
    /// parsing of it, and it is null until set because string is a reference type.
    /// </summary>
    private string hpBar_enemyType;

    /// <summary>
    /// The three cangbao_game item strings occupy offsets 53, 54 and 55 in 01, 02, 03 order. All
    /// three reads share the same type, so swapping two of them in getData would exchange the
    /// values without any type mismatch.
    /// </summary>
    private string cangbao_game01_items;

    /// <summary>
    /// String at offset 54, between the 01 and 03 item strings.
    /// </summary>
    private string cangbao_game02_items;

    /// <summary>
    /// String at offset 55, the last of the three item strings before the fututa ints start.
    /// </summary>
    private string cangbao_game03_items;

    /// <summary>
    /// The three fututa level IDs are read at offsets 56 to 58 in ZhuQue, XuanWu, BaiHu order. The
    /// three open levels follow at 59 to 61 in that same order, and fututaPortalID comes at 62.
    /// </summary>
    private int fututaZhuQueLevelID;

    /// <summary>
    /// Int at offset 57, the middle entry of the level ID triple.
    /// </summary>
    private int fututaXuanWuLevelID;

    /// <summary>
    /// Int at offset 58, the last entry of the level ID triple.
    /// </summary>
    private int fututaBaiHuLevelID;

    /// <summary>
    /// Int at offset 59. The XuanWu and BaiHu open levels follow at 60 and 61, mirroring the level
    /// ID order above.
    /// </summary>
    private int fututaZhuQueOpenLevel;

    private int fututaXuanWuOpenLevel;

    private int fututaBaiHuOpenLevel;

    /// <summary>
    /// Int at offset 62, read directly after the third open level.
    /// </summary>
    private int fututaPortalID;

    /// <summary>
    /// Read at offset 63, with jianGeArenaDistrictID at 64 immediately after, so the two always
    /// arrive as an adjacent pair.
    /// </summary>
    private int jianGeArenaID;

    private int jianGeArenaDistrictID;

    /// <summary>
    /// Int at offset 65.
    /// </summary>
    private int level_game_buy_times;

    /// <summary>
    /// Int at offset 66.
    /// </summary>
    private int qiecuo_lv;

    /// <summary>
    /// Int at offset 67.
    /// </summary>
    private int open_locked_diamond;

    /// <summary>
    /// Int at offset 68.
    /// </summary>
    private int duibi_open_lv;

    /// <summary>
    /// Int at offset 69, the last single value before the hang-up group.
    /// </summary>
    private int fukong_protect_time;

    /// <summary>
    /// The hang-up values take offsets 70 to 73 in this order: everyDayCanHangUpTimes,
    /// everyDayHangUpBuyTimes, buyHangUpConsumeDiamond, singleAddHangUpTimes. That happens to match
    /// their declaration order here.
    /// </summary>
    private int everyDayCanHangUpTimes;

    private int everyDayHangUpBuyTimes;

    /// <summary>
    /// Int at offset 72. This class does no arithmetic with it, so any cost per purchase is
    /// computed by whoever calls the getter.
    /// </summary>
    private int buyHangUpConsumeDiamond;

    /// <summary>
    /// Int at offset 73, closing the hang-up group.
    /// </summary>
    private int singleAddHangUpTimes;

    /// <summary>
    /// Int at offset 74, between the hang-up group and the zhenHun group.
    /// </summary>
    private int settleAccountSkillBookID;

    /// <summary>
    /// The zhenHun values are read at offsets 75 to 79, ending with zhenHunPortalID at 79.
    /// </summary>
    private int everyDayZhenHunEnterTimes;

    private int everyDayCanBuyZhenhunTimes;

    private int singleAddZhenhunTimes;

    private int buyZhenHunConsumeDiamond;

    /// <summary>
    /// Int at offset 79, the last of the zhenHun group and the element just before the
    /// tanbao_mibao_ids string.
    /// </summary>
    private int zhenHunPortalID;

    /// <summary>
    /// String at offset 80, stored unparsed.
    /// </summary>
    private string tanbao_mibao_ids;

    /// <summary>
    /// Int at offset 81, wedged between two strings. A one-position shift in getData would place a
    /// string element where this int read expects an int.
    /// </summary>
    private int kuangdong_fall_perTime;

    /// <summary>
    /// String at offset 82, followed by kuangdong_star_perHp at 83.
    /// </summary>
    private string kuangdong_fall_itemTimes;

    /// <summary>
    /// String at offset 83.
    /// </summary>
    private string kuangdong_star_perHp;

    /// <summary>
    /// The three fututa district strings are read at offsets 84, 85 and 86 in ZhuQue, XuanWu, BaiHu
    /// order, the same order used for the level IDs and open levels.
    /// </summary>
    private string fututaZhuQueDistricts;

    private string fututaXuanWuDistricts;

    private string fututaBaiHuDistricts;

    /// <summary>
    /// Int at offset 87, with finishDownload read next at 88.
    /// </summary>
    private int startDownload;

    /// <summary>
    /// Int at offset 88.
    /// </summary>
    private int finishDownload;

    /// <summary>
    /// Int at offset 89.
    /// </summary>
    private int arenaWaitTime;

    /// <summary>
    /// Int at offset 90, with downloadDistrictID at 91 right after.
    /// </summary>
    private int downloadLevelID;

    /// <summary>
    /// Int at offset 91.
    /// </summary>
    private int downloadDistrictID;

    /// <summary>
    /// String at offset 92, the element just before the float read into EmployPlayer_zk at 93.
    /// </summary>
    private string sweep_enemy_id_str;

    /// 闻战角色修正
    private float EmployPlayer_zk = 0;


    /// <summary>
    /// The four luandou ints are read at offsets 94 to 97 in the order fight num, fuchou num,
    /// refresh diamond num, refresh max time.
    /// </summary>
    private int luandou_max_fight_num;


    /// <summary>
    /// Int at offset 95.
    /// </summary>
    private int luandou_max_fuchou_num;


    /// <summary>
    /// Int at offset 96.
    /// </summary>
    private int luandou_refresh_diamond_num;


    /// <summary>
    /// Int at offset 97.
    /// </summary>
    private int luandou_refresh_max_time;


    /// <summary>
    /// Int at offset 98, followed by three strings.
    /// </summary>
    private int lianqigeMaxUseTimes;


    /// <summary>
    /// Three strings come in a row at offsets 99, 100 and 101: this field, roomOccupyTime, then
    /// pulseProducesOfRoom. Each is stored as raw text.
    /// </summary>
    private string lianqigeRoomRefreshRate;


    /// <summary>
    /// String at offset 100.
    /// </summary>
    private string roomOccupyTime;


    /// <summary>
    /// String at offset 101.
    /// </summary>
    private string pulseProducesOfRoom;


    /// <summary>
    /// Int at offset 102.
    /// </summary>
    private int grabPotectTime;


    /// <summary>
    /// Int at offset 103. No use of it together with changeFreeTimes or diamondCoefficient happens
    /// in this class.
    /// </summary>
    private int changeNeedDimondBase;


    /// <summary>
    /// Int at offset 104.
    /// </summary>
    private int changeFreeTimes;


    /// <summary>
    /// Int at offset 105.
    /// </summary>
    private int diamondCoefficient;


    /// <summary>
    /// Int at offset 106, with tianjiCosumeGold following at 107.
    /// </summary>
    private int tianjiCosumeDiamond;


    /// <summary>
    /// Int at offset 107.
    /// </summary>
    private int tianjiCosumeGold;


    /// <summary>
    /// Int at offset 108.
    /// </summary>
    private int buqianCosumeDiamond;


    /// <summary>
    /// Int at offset 109.
    /// </summary>
    private int guankaJiesuanGold;

    /// <summary>
    /// Int at offset 110, read before jjchangDistrictId at 111 even though their getters are
    /// declared in a different order. Only the call order inside getData matters.
    /// </summary>
    private int jjchangLevelId;

    /// <summary>
    /// Int at offset 111.
    /// </summary>
    private int jjchangDistrictId;


    /// <summary>
    /// Int at offset 112.
    /// </summary>
    private int chenghao_max_equip_num;


    /// <summary>
    /// String at offset 113, followed by paoku_ElfBuffID at 114.
    /// </summary>
    private string paoku_ElfID;


    /// <summary>
    /// String at offset 114.
    /// </summary>
    private string paoku_ElfBuffID;


    /// <summary>
    /// Int at offset 115.
    /// </summary>
    private int reborn_max_diamond_num;


    /// <summary>
    /// Int at offset 116.
    /// </summary>
    private int duanzao_motie_max_time;


    /// <summary>
    /// Int at offset 117. This is a separate value from tianjiRewardGoldLimitNum, which is read
    /// much later at offset 144.
    /// </summary>
    private int tianjiRewardLimitNum;


    /// <summary>
    /// String at offset 118.
    /// </summary>
    private string duihuan_cailiao_level_lv;


    /// <summary>
    /// Int at offset 119. The field name starts with a capital letter while the setter parameter
    /// does not, so the setter assigns it without a this prefix.
    /// </summary>
    private int Cangbao01_max_buy_times;


    /// <summary>
    /// Int at offset 120.
    /// </summary>
    private int Cangbao02_max_buy_times;


    /// <summary>
    /// Int at offset 121.
    /// </summary>
    private int maxLv;


    /// <summary>
    /// Float at offset 122, one of the five GetFloat reads in getData.
    /// </summary>
    private float zhandouli_bigUp;


    /// <summary>
    /// String at offset 123.
    /// </summary>
    private string shenmuDL;


    /// <summary>
    /// String at offset 124, stored as text even though its name mentions a diamond amount. Any
    /// numeric parsing is left to its readers.
    /// </summary>
    private string saoDaoJuanDiamond;

    /// <summary>
    /// Int at offset 125. The field on the next line is read immediately after it, at 126.
    /// </summary>
    private int bmrefre_need_diamond;
    private int bmrefre_need_diamond_add;

    /// <summary>
    /// String at offset 127.
    /// </summary>
    private string shouchong_vip_libao;

    /// <summary>
    /// Int at offset 128.
    /// </summary>
    private int employ_need_diamond;


    /// <summary>
    /// Int at offset 129.
    /// </summary>
    private int guild_cool_time;


    /// <summary>
    /// Int at offset 130.
    /// </summary>
    private int create_guild_need_diamond;

    /// <summary>
    /// String at offset 131.
    /// </summary>
    private string guild_item;


    /// <summary>
    /// Starts at 2f, but getData overwrites it with the float at offset 132. The 2f is seen only
    /// before getData runs, or on an instance getData never filled.
    /// </summary>
    private float xuanshi_to_zhenqi = 2f;

    /// <summary>
    /// Float at offset 133. It has no initializer, so it reads as 0 until set.
    /// </summary>
    private float xuanshi_to_tongbi;

    /// <summary>
    /// Starts at 100. getData replaces it with the int at offset 134, so the initializer only
    /// matters before loading.
    /// </summary>
    private int aoyi_tuixia_ren_diamond_num = 100;

    /// <summary>
    /// Starts at 1000 and is replaced by the int at offset 135.
    /// </summary>
    private int aoyi_tuixia_di_diamond_num = 1000;

    /// <summary>
    /// Starts at 10000 and is replaced by the int at offset 136.
    /// </summary>
    private int aoyi_tuixia_tian_diamond_num = 10000;


    /// <summary>
    /// Int at offset 137. The invite reward strings follow at 138 to 141 in first, second, third,
    /// fourth order, and beinvited_reward comes at 142.
    /// </summary>
    private int inviteLevel;
    private string invite_firstReward;
    private string invite_secondReward;
    private string invite_thirdReward;
    private string invite_fourthReward;
    /// <summary>
    /// String at offset 142, the last of the five invite-related strings.
    /// </summary>
    private string beinvited_reward;

    /// <summary>
    /// Int at offset 143.
    /// </summary>
    private int hell_wipeout_diamond_num;

    /// <summary>
    /// Int at offset 144, distinct from tianjiRewardLimitNum at 117.
    /// </summary>
    private int tianjiRewardGoldLimitNum;

    /// <summary>
    /// String at offset 145, the last element getData reads before returning.
    /// </summary>
    private string level_chenghao;


    /// <summary>
    /// Leaves every field at its declared initializer or its type default. An instance built here
    /// is separate from the one getInstants hands out, so filling it does not change the shared
    /// values.
    /// </summary>
    public ClientConst()
    {
    }

    /// <summary>
    /// Null until the first getInstants call. Only getInstants assigns it in this class, so it
    /// keeps pointing at the same object afterwards.
    /// </summary>
    private static ClientConst Instants = null;

    public string getLevel_chenghao()
    {
        return level_chenghao;
    }

    public void setLevel_chenghao(string level_chenghao)
    {
        this.level_chenghao = level_chenghao;
    }

    public int getTianjiRewardGoldLimitNum()
    {
        return tianjiRewardGoldLimitNum;
    }

    public void setTianjiRewardGoldLimitNum(int tianjiRewardGoldLimitNum)
    {
        this.tianjiRewardGoldLimitNum = tianjiRewardGoldLimitNum;
    }


    public int getHell_wipeout_diamond_num()
    {
        return hell_wipeout_diamond_num;
    }

    public void setHell_wipeout_diamond_num(int hell_wipeout_diamond_num)
    {
        this.hell_wipeout_diamond_num = hell_wipeout_diamond_num;
    }


    public int getInviteLevel()
    {
        return inviteLevel;
    }

    public void setInviteLevel(int inviteLevel)
    {
        this.inviteLevel = inviteLevel;
    }

    public string getInvite_firstReward()
    {
        return invite_firstReward;
    }

    public void setInvite_firstReward(string invite_firstReward)
    {
        this.invite_firstReward = invite_firstReward;
    }

    public string getInvite_secondReward()
    {
        return invite_secondReward;
    }

    public void setInvite_secondReward(string invite_secondReward)
    {
        this.invite_secondReward = invite_secondReward;
    }

    public string getInvite_thirdReward()
    {
        return invite_thirdReward;
    }

    public void setInvite_thirdReward(string invite_thirdReward)
    {
        this.invite_thirdReward = invite_thirdReward;
    }

    public string getInvite_fourthReward()
    {
        return invite_fourthReward;
    }

    public void setInvite_fourthReward(string invite_fourthReward)
    {
        this.invite_fourthReward = invite_fourthReward;
    }

    public string getBeinvited_reward()
    {
        return beinvited_reward;
    }

    public void setBeinvited_reward(string beinvited_reward)
    {
        this.beinvited_reward = beinvited_reward;
    }


    public int getAoyi_tuixia_ren_diamond_num()
    {
        return aoyi_tuixia_ren_diamond_num;
    }

    public void setAoyi_tuixia_ren_diamond_num(int aoyi_tuixia_ren_diamond_num)
    {
        this.aoyi_tuixia_ren_diamond_num = aoyi_tuixia_ren_diamond_num;
    }

    public int getAoyi_tuixia_di_diamond_num()
    {
        return aoyi_tuixia_di_diamond_num;
    }

    public void setAoyi_tuixia_di_diamond_num(int aoyi_tuixia_di_diamond_num)
    {
        this.aoyi_tuixia_di_diamond_num = aoyi_tuixia_di_diamond_num;
    }

    public int getAoyi_tuixia_tian_diamond_num()
    {
        return aoyi_tuixia_tian_diamond_num;
    }

    public void setAoyi_tuixia_tian_diamond_num(int aoyi_tuixia_tian_diamond_num)
    {
        this.aoyi_tuixia_tian_diamond_num = aoyi_tuixia_tian_diamond_num;
    }


    public float getXuanshi_to_zhenqi()
    {
        return xuanshi_to_zhenqi;
    }

    public void setXuanshi_to_zhenqi(float xuanshi_to_zhenqi)
    {
        this.xuanshi_to_zhenqi = xuanshi_to_zhenqi;
    }


    public float getXuanshi_to_tongbi()
    {
        return xuanshi_to_tongbi;
    }

    public void setXuanshi_to_tongbi(float xuanshi_to_tongbi)
    {
        this.xuanshi_to_tongbi = xuanshi_to_tongbi;
    }


    public int getGuild_cool_time()
    {
        return guild_cool_time;
    }

    public void setGuild_cool_time(int guild_cool_time)
    {
        this.guild_cool_time = guild_cool_time;
    }

    public int getCreate_guild_need_diamond()
    {
        return create_guild_need_diamond;
    }

    public void setCreate_guild_need_diamond(int create_guild_need_diamond)
    {
        this.create_guild_need_diamond = create_guild_need_diamond;
    }


    public string getGuild_item()
    {
        return guild_item;
    }

    public void setGuild_item(string guild_item)
    {
        this.guild_item = guild_item;
    }


    public int getEmploy_need_diamond()
    {
        return employ_need_diamond;
    }

    public void setEmploy_need_diamond(int employ_need_diamond)
    {
        this.employ_need_diamond = employ_need_diamond;
    }

    public string getShouchong_vip_libao()
    {
        return shouchong_vip_libao;
    }

    public void setShouchong_vip_libao(string shouchong_vip_libao)
    {
        this.shouchong_vip_libao = shouchong_vip_libao;
    }

    public int getBmrefre_need_diamond_add()
    {
        return bmrefre_need_diamond_add;
    }

    public void setBmrefre_need_diamond_add(int bmrefre_need_diamond_add)
    {
        this.bmrefre_need_diamond_add = bmrefre_need_diamond_add;
    }

    public int getBmrefre_need_diamond()
    {
        return bmrefre_need_diamond;
    }

    public void setBmrefre_need_diamond(int bmrefre_need_diamond)
    {
        this.bmrefre_need_diamond = bmrefre_need_diamond;
    }


    public string getSaoDaoJuanDiamond()
    {
        return saoDaoJuanDiamond;
    }

    public void setSaoDaoJuanDiamond(string saoDaoJuanDiamond)
    {
        this.saoDaoJuanDiamond = saoDaoJuanDiamond;
    }


    public int getMaxLv()
    {
        return maxLv;
    }

    public void setMaxLv(int maxLv)
    {
        this.maxLv = maxLv;
    }


    public float getZhandouli_bigUp()
    {
        return zhandouli_bigUp;
    }

    public void setZhandouli_bigUp(float zhandouli_bigUp)
    {
        this.zhandouli_bigUp = zhandouli_bigUp;
    }


    public string getShenmuDL()
    {
        return shenmuDL;
    }

    public void setShenmuDL(string shenmuDL)
    {
        this.shenmuDL = shenmuDL;
    }


    public int getCangbao01_max_buy_times()
    {
        return Cangbao01_max_buy_times;
    }

    public void setCangbao01_max_buy_times(int cangbao01_max_buy_times)
    {
        Cangbao01_max_buy_times = cangbao01_max_buy_times;
    }

    public int getCangbao02_max_buy_times()
    {
        return Cangbao02_max_buy_times;
    }

    public void setCangbao02_max_buy_times(int cangbao02_max_buy_times)
    {
        Cangbao02_max_buy_times = cangbao02_max_buy_times;
    }

    public int getTianjiRewardLimitNum()
    {
        return tianjiRewardLimitNum;
    }

    public void setTianjiRewardLimitNum(int tianjiRewardLimitNum)
    {
        this.tianjiRewardLimitNum = tianjiRewardLimitNum;
    }

    public string getDuihuan_cailiao_level_lv()
    {
        return duihuan_cailiao_level_lv;
    }

    public void setDuihuan_cailiao_level_lv(string duihuan_cailiao_level_lv)
    {
        this.duihuan_cailiao_level_lv = duihuan_cailiao_level_lv;
    }

    public string getPaoku_ElfID()
    {
        return paoku_ElfID;
    }

    public void setPaoku_ElfID(string paoku_ElfID)
    {
        this.paoku_ElfID = paoku_ElfID;
    }

    public string getPaoku_ElfBuffID()
    {
        return paoku_ElfBuffID;
    }

    public void setPaoku_ElfBuffID(string paoku_ElfBuffID)
    {
        this.paoku_ElfBuffID = paoku_ElfBuffID;
    }

    public int getReborn_max_diamond_num()
    {
        return reborn_max_diamond_num;
    }

    public void setReborn_max_diamond_num(int reborn_max_diamond_num)
    {
        this.reborn_max_diamond_num = reborn_max_diamond_num;
    }

    public int getDuanzao_motie_max_time()
    {
        return duanzao_motie_max_time;
    }

    public void setDuanzao_motie_max_time(int duanzao_motie_max_time)
    {
        this.duanzao_motie_max_time = duanzao_motie_max_time;
    }

    public int getJjchangDistrictId()
    {
        return jjchangDistrictId;
    }

    public void setJjchangDistrictId(int jjchangDistrictId)
    {
        this.jjchangDistrictId = jjchangDistrictId;
    }

    public int getGuankaJiesuanGold()
    {
        return guankaJiesuanGold;
    }

    public void setGuankaJiesuanGold(int guankaJiesuanGold)
    {
        this.guankaJiesuanGold = guankaJiesuanGold;
    }

    public int getJjchangLevelId()
    {
        return jjchangLevelId;
    }

    public void setJjchangLevelId(int jjchangLevelId)
    {
        this.jjchangLevelId = jjchangLevelId;
    }

    public int getChenghao_max_equip_num()
    {
        return chenghao_max_equip_num;
    }

    public void setChenghao_max_equip_num(int chenghao_max_equip_num)
    {
        this.chenghao_max_equip_num = chenghao_max_equip_num;
    }

    public int getBuqianCosumeDiamond()
    {
        return buqianCosumeDiamond;
    }

    public void setBuqianCosumeDiamond(int buqianCosumeDiamond)
    {
        this.buqianCosumeDiamond = buqianCosumeDiamond;
    }

    public int getTianjiCosumeDiamond()
    {
        return tianjiCosumeDiamond;
    }

    public void setTianjiCosumeDiamond(int tianjiCosumeDiamond)
    {
        this.tianjiCosumeDiamond = tianjiCosumeDiamond;
    }

    public int getTianjiCosumeGold()
    {
        return tianjiCosumeGold;
    }

    public void setTianjiCosumeGold(int tianjiCosumeGold)
    {
        this.tianjiCosumeGold = tianjiCosumeGold;
    }

    public float getEmployPlayer_zk()
    {
        return EmployPlayer_zk;
    }

    public void setEmployPlayer_zk(float employPlayer_zk)
    {
        EmployPlayer_zk = employPlayer_zk;
    }

    public int getLuandou_max_fight_num()
    {
        return luandou_max_fight_num;
    }

    public void setLuandou_max_fight_num(int luandou_max_fight_num)
    {
        this.luandou_max_fight_num = luandou_max_fight_num;
    }

    public int getLuandou_max_fuchou_num()
    {
        return luandou_max_fuchou_num;
    }

    public void setLuandou_max_fuchou_num(int luandou_max_fuchou_num)
    {
        this.luandou_max_fuchou_num = luandou_max_fuchou_num;
    }

    public int getLuandou_refresh_diamond_num()
    {
        return luandou_refresh_diamond_num;
    }

    public void setLuandou_refresh_diamond_num(int luandou_refresh_diamond_num)
    {
        this.luandou_refresh_diamond_num = luandou_refresh_diamond_num;
    }

    public int getLuandou_refresh_max_time()
    {
        return luandou_refresh_max_time;
    }

    public void setLuandou_refresh_max_time(int luandou_refresh_max_time)
    {
        this.luandou_refresh_max_time = luandou_refresh_max_time;
    }

    public int getLianqigeMaxUseTimes()
    {
        return lianqigeMaxUseTimes;
    }

    public void setLianqigeMaxUseTimes(int lianqigeMaxUseTimes)
    {
        this.lianqigeMaxUseTimes = lianqigeMaxUseTimes;
    }

    public string getLianqigeRoomRefreshRate()
    {
        return lianqigeRoomRefreshRate;
    }

    public void setLianqigeRoomRefreshRate(string lianqigeRoomRefreshRate)
    {
        this.lianqigeRoomRefreshRate = lianqigeRoomRefreshRate;
    }

    public string getRoomOccupyTime()
    {
        return roomOccupyTime;
    }

    public void setRoomOccupyTime(string roomOccupyTime)
    {
        this.roomOccupyTime = roomOccupyTime;
    }

    public string getPulseProducesOfRoom()
    {
        return pulseProducesOfRoom;
    }

    public void setPulseProducesOfRoom(string pulseProducesOfRoom)
    {
        this.pulseProducesOfRoom = pulseProducesOfRoom;
    }

    public int getGrabPotectTime()
    {
        return grabPotectTime;
    }

    public void setGrabPotectTime(int grabPotectTime)
    {
        this.grabPotectTime = grabPotectTime;
    }

    public int getChangeNeedDimondBase()
    {
        return changeNeedDimondBase;
    }

    public void setChangeNeedDimondBase(int changeNeedDimondBase)
    {
        this.changeNeedDimondBase = changeNeedDimondBase;
    }

    public int getChangeFreeTimes()
    {
        return changeFreeTimes;
    }

    public void setChangeFreeTimes(int changeFreeTimes)
    {
        this.changeFreeTimes = changeFreeTimes;
    }

    public int getDiamondCoefficient()
    {
        return diamondCoefficient;
    }

    public void setDiamondCoefficient(int diamondCoefficient)
    {
        this.diamondCoefficient = diamondCoefficient;
    }

    public string getSweep_enemy_id_str()
    {
        return sweep_enemy_id_str;
    }

    public void setSweep_enemy_id_str(string sweep_enemy_id_str)
    {
        this.sweep_enemy_id_str = sweep_enemy_id_str;
    }

    public int getDownloadLevelID()
    {
        return downloadLevelID;
    }

    public void setDownloadLevelID(int downloadLevelID)
    {
        this.downloadLevelID = downloadLevelID;
    }

    public int getDownloadDistrictID()
    {
        return downloadDistrictID;
    }

    public void setDownloadDistrictID(int downloadDistrictID)
    {
        this.downloadDistrictID = downloadDistrictID;
    }

    public int getStartDownload()
    {
        return startDownload;
    }

    public void setStartDownload(int startDownload)
    {
        this.startDownload = startDownload;
    }

    public int getFinishDownload()
    {
        return finishDownload;
    }

    public void setFinishDownload(int finishDownload)
    {
        this.finishDownload = finishDownload;
    }

    public int getArenaWaitTime()
    {
        return arenaWaitTime;
    }

    public void setArenaWaitTime(int arenaWaitTime)
    {
        this.arenaWaitTime = arenaWaitTime;
    }

    public string getTanbao_mibao_ids()
    {
        return tanbao_mibao_ids;
    }

    public void setTanbao_mibao_ids(string tanbao_mibao_ids)
    {
        this.tanbao_mibao_ids = tanbao_mibao_ids;
    }

    public int getKuangdong_fall_perTime()
    {
        return kuangdong_fall_perTime;
    }

    public void setKuangdong_fall_perTime(int kuangdong_fall_perTime)
    {
        this.kuangdong_fall_perTime = kuangdong_fall_perTime;
    }

    public string getKuangdong_fall_itemTimes()
    {
        return kuangdong_fall_itemTimes;
    }

    public void setKuangdong_fall_itemTimes(string kuangdong_fall_itemTimes)
    {
        this.kuangdong_fall_itemTimes = kuangdong_fall_itemTimes;
    }

    public string getKuangdong_star_perHp()
    {
        return kuangdong_star_perHp;
    }

    public void setKuangdong_star_perHp(string kuangdong_star_perHp)
    {
        this.kuangdong_star_perHp = kuangdong_star_perHp;
    }

    public string getFututaZhuQueDistricts()
    {
        return fututaZhuQueDistricts;
    }

    public void setFututaZhuQueDistricts(string fututaZhuQueDistricts)
    {
        this.fututaZhuQueDistricts = fututaZhuQueDistricts;
    }

    public string getFututaXuanWuDistricts()
    {
        return fututaXuanWuDistricts;
    }

    public void setFututaXuanWuDistricts(string fututaXuanWuDistricts)
    {
        this.fututaXuanWuDistricts = fututaXuanWuDistricts;
    }

    public string getFututaBaiHuDistricts()
    {
        return fututaBaiHuDistricts;
    }

    public void setFututaBaiHuDistricts(string fututaBaiHuDistricts)
    {
        this.fututaBaiHuDistricts = fututaBaiHuDistricts;
    }

    public int getSettleAccountSkillBookID()
    {
        return settleAccountSkillBookID;
    }

    public void setSettleAccountSkillBookID(int settleAccountSkillBookID)
    {
        this.settleAccountSkillBookID = settleAccountSkillBookID;
    }

    public int getEveryDayZhenHunEnterTimes()
    {
        return everyDayZhenHunEnterTimes;
    }

    public void setEveryDayZhenHunEnterTimes(int everyDayZhenHunEnterTimes)
    {
        this.everyDayZhenHunEnterTimes = everyDayZhenHunEnterTimes;
    }

    public int getEveryDayCanBuyZhenhunTimes()
    {
        return everyDayCanBuyZhenhunTimes;
    }

    public void setEveryDayCanBuyZhenhunTimes(int everyDayCanBuyZhenhunTimes)
    {
        this.everyDayCanBuyZhenhunTimes = everyDayCanBuyZhenhunTimes;
    }

    public int getSingleAddZhenhunTimes()
    {
        return singleAddZhenhunTimes;
    }

    public void setSingleAddZhenhunTimes(int singleAddZhenhunTimes)
    {
        this.singleAddZhenhunTimes = singleAddZhenhunTimes;
    }

    public int getBuyZhenHunConsumeDiamond()
    {
        return buyZhenHunConsumeDiamond;
    }

    public void setBuyZhenHunConsumeDiamond(int buyZhenHunConsumeDiamond)
    {
        this.buyZhenHunConsumeDiamond = buyZhenHunConsumeDiamond;
    }

    public int getZhenHunPortalID()
    {
        return zhenHunPortalID;
    }

    public void setZhenHunPortalID(int zhenHunPortalID)
    {
        this.zhenHunPortalID = zhenHunPortalID;
    }

    public int getEveryDayCanHangUpTimes()
    {
        return everyDayCanHangUpTimes;
    }

    public void setEveryDayCanHangUpTimes(int everyDayCanHangUpTimes)
    {
        this.everyDayCanHangUpTimes = everyDayCanHangUpTimes;
    }

    public int getEveryDayHangUpBuyTimes()
    {
        return everyDayHangUpBuyTimes;
    }

    public void setEveryDayHangUpBuyTimes(int everyDayHangUpBuyTimes)
    {
        this.everyDayHangUpBuyTimes = everyDayHangUpBuyTimes;
    }

    public int getBuyHangUpConsumeDiamond()
    {
        return buyHangUpConsumeDiamond;
    }

    public void setBuyHangUpConsumeDiamond(int buyHangUpConsumeDiamond)
    {
        this.buyHangUpConsumeDiamond = buyHangUpConsumeDiamond;
    }

    public int getSingleAddHangUpTimes()
    {
        return singleAddHangUpTimes;
    }

    public void setSingleAddHangUpTimes(int singleAddHangUpTimes)
    {
        this.singleAddHangUpTimes = singleAddHangUpTimes;
    }

    public int getDuibi_open_lv()
    {
        return duibi_open_lv;
    }

    public void setDuibi_open_lv(int duibi_open_lv)
    {
        this.duibi_open_lv = duibi_open_lv;
    }

    public int getFukong_protect_time()
    {
        return fukong_protect_time;
    }

    public void setFukong_protect_time(int fukong_protect_time)
    {
        this.fukong_protect_time = fukong_protect_time;
    }

    public int getOpen_locked_diamond()
    {
        return open_locked_diamond;
    }

    public void setOpen_locked_diamond(int open_locked_diamond)
    {
        this.open_locked_diamond = open_locked_diamond;
    }

    public int getLevel_game_buy_times()
    {
        return level_game_buy_times;
    }

    public void setLevel_game_buy_times(int level_game_buy_times)
    {
        this.level_game_buy_times = level_game_buy_times;
    }

    public int getQiecuo_lv()
    {
        return qiecuo_lv;
    }

    public void setQiecuo_lv(int qiecuo_lv)
    {
        this.qiecuo_lv = qiecuo_lv;
    }

    public int getFututaZhuQueLevelID()
    {
        return fututaZhuQueLevelID;
    }

    public void setFututaZhuQueLevelID(int fututaZhuQueLevelID)
    {
        this.fututaZhuQueLevelID = fututaZhuQueLevelID;
    }

    public int getFututaXuanWuLevelID()
    {
        return fututaXuanWuLevelID;
    }

    public void setFututaXuanWuLevelID(int fututaXuanWuLevelID)
    {
        this.fututaXuanWuLevelID = fututaXuanWuLevelID;
    }

    public int getFututaBaiHuLevelID()
    {
        return fututaBaiHuLevelID;
    }

    public void setFututaBaiHuLevelID(int fututaBaiHuLevelID)
    {
        this.fututaBaiHuLevelID = fututaBaiHuLevelID;
    }

    public int getFututaZhuQueOpenLevel()
    {
        return fututaZhuQueOpenLevel;
    }

    public void setFututaZhuQueOpenLevel(int fututaZhuQueOpenLevel)
    {
        this.fututaZhuQueOpenLevel = fututaZhuQueOpenLevel;
    }

    public int getFututaXuanWuOpenLevel()
    {
        return fututaXuanWuOpenLevel;
    }

    public void setFututaXuanWuOpenLevel(int fututaXuanWuOpenLevel)
    {
        this.fututaXuanWuOpenLevel = fututaXuanWuOpenLevel;
    }

    public int getFututaBaiHuOpenLevel()
    {
        return fututaBaiHuOpenLevel;
    }

    public void setFututaBaiHuOpenLevel(int fututaBaiHuOpenLevel)
    {
        this.fututaBaiHuOpenLevel = fututaBaiHuOpenLevel;
    }

    public int getFututaPortalID()
    {
        return fututaPortalID;
    }

    public void setFututaPortalID(int fututaPortalID)
    {
        this.fututaPortalID = fututaPortalID;
    }

    public int getJianGeArenaID()
    {
        return jianGeArenaID;
    }

    public void setJianGeArenaID(int jianGeArenaID)
    {
        this.jianGeArenaID = jianGeArenaID;
    }

    public int getJianGeArenaDistrictID()
    {
        return jianGeArenaDistrictID;
    }

    public void setJianGeArenaDistrictID(int jianGeArenaDistrictID)
    {
        this.jianGeArenaDistrictID = jianGeArenaDistrictID;
    }

    public static ClientConst getInstants()
    {
        // The first call finds null and constructs the instance. Later calls skip the branch and
        // return the stored object, so values that getData wrote into it are visible to every
        // caller of getInstants.
        if (Instants == null)
        {
            Instants = new ClientConst();
        }
        return Instants;
    }

    /**怪物头像显示区域的左坐标*/

    public int getFace_left_coordinate()
    {
        // Returns the int read at offset 47.
        return face_left_coordinate;
    }

    public void setFace_left_coordinate(int face_left_coordinate)
    {
        this.face_left_coordinate = face_left_coordinate;
    }

    /**玩家可显示的最大血条数*/

    public int getEnemy_blood_num()
    {
        // Returns the int read at offset 48.
        return enemy_blood_num;
    }

    public void setEnemy_blood_num(int enemy_blood_num)
    {
        this.enemy_blood_num = enemy_blood_num;
    }

    public int getMinCountOfShowPlayer()
    {
        // Returns the int read at offset 49.
        return minCountOfShowPlayer;
    }

    public void setMinCountOfShowPlayer(int minCountOfShowPlayer)
    {
        this.minCountOfShowPlayer = minCountOfShowPlayer;
    }

    public int getDefaultCountOfShowPlayer()
    {
        return defaultCountOfShowPlayer;
    }

    public void setDefaultCountOfShowPlayer(int defaultCountOfShowPlayer)
    {
        this.defaultCountOfShowPlayer = defaultCountOfShowPlayer;
    }

    public int getEmployLimitNum()
    {
        return employLimitNum;
    }

    public void setEmployLimitNum(int employLimitNum)
    {
        this.employLimitNum = employLimitNum;
    }

    public string getHpBar_enemyType()
    {
        // Returns the raw string from offset 52 unchanged. Each call returns the same string
        // reference that the setter stored.
        return hpBar_enemyType;
    }

    public void setHpBar_enemyType(string hpBar_enemyType)
    {
        this.hpBar_enemyType = hpBar_enemyType;
    }

    public string getCangbao_game01_items()
    {
        return cangbao_game01_items;
    }

    public void setCangbao_game01_items(string cangbao_game01_items)
    {
        this.cangbao_game01_items = cangbao_game01_items;
    }

    public string getCangbao_game02_items()
    {
        return cangbao_game02_items;
    }

    public void setCangbao_game02_items(string cangbao_game02_items)
    {
        this.cangbao_game02_items = cangbao_game02_items;
    }

    public string getCangbao_game03_items()
    {
        return cangbao_game03_items;
    }

    public void setCangbao_game03_items(string cangbao_game03_items)
    {
        this.cangbao_game03_items = cangbao_game03_items;
    }

    public float getFall_item_live_time()
    {
        // Returns the float read at offset 46, the first of the five GetFloat reads.
        return fall_item_live_time;
    }

    public void setFall_item_live_time(float fall_item_live_time)
    {
        this.fall_item_live_time = fall_item_live_time;
    }

    public int getCangbao_game_max_times()
    {
        return cangbao_game_max_times;
    }

    public void setCangbao_game_max_times(int cangbao_game_max_times)
    {
        this.cangbao_game_max_times = cangbao_game_max_times;
    }

    public string getCangbao01_lv()
    {
        return cangbao01_lv;
    }

    public void setCangbao01_lv(string cangbao01_lv)
    {
        this.cangbao01_lv = cangbao01_lv;
    }

    public string getCangbao02_lv()
    {
        return cangbao02_lv;
    }

    public void setCangbao02_lv(string cangbao02_lv)
    {
        this.cangbao02_lv = cangbao02_lv;
    }

    public string getCangbao03_lv()
    {
        return cangbao03_lv;
    }

    public void setCangbao03_lv(string cangbao03_lv)
    {
        this.cangbao03_lv = cangbao03_lv;
    }

    public string getCangbao01_levelInfo()
    {
        return cangbao01_levelInfo;
    }

    public void setCangbao01_levelInfo(string cangbao01_levelInfo)
    {
        this.cangbao01_levelInfo = cangbao01_levelInfo;
    }

    public string getCangbao02_levelInfo()
    {
        return cangbao02_levelInfo;
    }

    public void setCangbao02_levelInfo(string cangbao02_levelInfo)
    {
        this.cangbao02_levelInfo = cangbao02_levelInfo;
    }

    public string getCangbao03_levelInfo()
    {
        return cangbao03_levelInfo;
    }

    public void setCangbao03_levelInfo(string cangbao03_levelInfo)
    {
        this.cangbao03_levelInfo = cangbao03_levelInfo;
    }

    public string getLevel_cangbao01_open_time()
    {
        return level_cangbao01_open_time;
    }

    public void setLevel_cangbao01_open_time(string level_cangbao01_open_time)
    {
        this.level_cangbao01_open_time = level_cangbao01_open_time;
    }

    public string getLevel_cangbao02_open_time()
    {
        return level_cangbao02_open_time;
    }

    public void setLevel_cangbao02_open_time(string level_cangbao02_open_time)
    {
        this.level_cangbao02_open_time = level_cangbao02_open_time;
    }

    public string getLevel_cangbao03_open_time()
    {
        return level_cangbao03_open_time;
    }

    public void setLevel_cangbao03_open_time(string level_cangbao03_open_time)
    {
        this.level_cangbao03_open_time = level_cangbao03_open_time;
    }

    public int getLevel_cangbao_total_count()
    {
        return level_cangbao_total_count;
    }

    public void setLevel_cangbao_total_count(int level_cangbao_total_count)
    {
        this.level_cangbao_total_count = level_cangbao_total_count;
    }

    public string getLevel_cangbao_buy_diamond()
    {
        return level_cangbao_buy_diamond;
    }

    public void setLevel_cangbao_buy_diamond(string level_cangbao_buy_diamond)
    {
        this.level_cangbao_buy_diamond = level_cangbao_buy_diamond;
    }

    public int getTanbao_diamond_num()
    {
        return tanbao_diamond_num;
    }

    public void setTanbao_diamond_num(int tanbao_diamond_num)
    {
        this.tanbao_diamond_num = tanbao_diamond_num;
    }

    public int getPowerNumToSearch()
    {
        return powerNumToSearch;
    }

    public void setPowerNumToSearch(int powerNumToSearch)
    {
        this.powerNumToSearch = powerNumToSearch;
    }

    public int getPowerRecoverTime()
    {
        // The field holds the value as read at offset 30, in minutes per its declaration, and this
        // getter scales it by 60. A stored 5 comes back as 300. Because setPowerRecoverTime stores
        // its argument unscaled, feeding this result back into the setter would scale twice: 5
        // becomes 300, then 18000. Stored values above 35,791,394 exceed int.MaxValue when
        // multiplied by 60 and wrap in C#'s default unchecked context.
        return powerRecoverTime * 60;
    }

    public void setPowerRecoverTime(int powerRecoverTime)
    {
        // Stores the argument as given. The factor of 60 is applied only on the way out, in
        // getPowerRecoverTime.
        this.powerRecoverTime = powerRecoverTime;
    }

    public int getPowerRecoverPoint()
    {
        return powerRecoverPoint;
    }

    public void setPowerRecoverPoint(int powerRecoverPoint)
    {
        this.powerRecoverPoint = powerRecoverPoint;
    }

    public int getVipPackageLockNum()
    {
        return vipPackageLockNum;
    }

    public void setVipPackageLockNum(int vipPackageLockNum)
    {
        this.vipPackageLockNum = vipPackageLockNum;
    }

    public int getGuajiGoldNum()
    {
        return guajiGoldNum;
    }

    public void setGuajiGoldNum(int guajiGoldNum)
    {
        this.guajiGoldNum = guajiGoldNum;
    }

    public int getFanpaiMax()
    {
        return fanpaiMax;
    }

    public void setFanpaiMax(int fanpaiMax)
    {
        this.fanpaiMax = fanpaiMax;
    }

    public int getJiange_buy_3()
    {
        // Returns the int from offset 22. The three jiange prices are read in 3, 2, 1 order at
        // offsets 22, 23 and 24.
        return jiange_buy_3;
    }

    public void setJiange_buy_3(int jiange_buy_3)
    {
        this.jiange_buy_3 = jiange_buy_3;
    }

    public int getJiange_buy_2()
    {
        return jiange_buy_2;
    }

    public void setJiange_buy_2(int jiange_buy_2)
    {
        this.jiange_buy_2 = jiange_buy_2;
    }

    public int getJiange_buy_1()
    {
        return jiange_buy_1;
    }

    public void setJiange_buy_1(int jiange_buy_1)
    {
        this.jiange_buy_1 = jiange_buy_1;
    }

    public int getTeachTaskID()
    {
        return teachTaskID;
    }

    public void setTeachTaskID(int teachTaskID)
    {
        this.teachTaskID = teachTaskID;
    }

    public int getTeachLevelID()
    {
        return teachLevelID;
    }

    public void setTeachLevelID(int teachLevelID)
    {
        this.teachLevelID = teachLevelID;
    }

    public int getTeachDistrictID()
    {
        return teachDistrictID;
    }

    public void setTeachDistrictID(int teachDistrictID)
    {
        this.teachDistrictID = teachDistrictID;
    }

    public int getDefaultCityID()
    {
        return defaultCityID;
    }

    public void setDefaultCityID(int defaultCityID)
    {
        this.defaultCityID = defaultCityID;
    }

    public int getDefaultCityDistrictID()
    {
        return defaultCityDistrictID;
    }

    public void setDefaultCityDistrictID(int defaultCityDistrictID)
    {
        this.defaultCityDistrictID = defaultCityDistrictID;
    }

    public int getDefaultCityPortalID()
    {
        return defaultCityPortalID;
    }

    public void setDefaultCityPortalID(int defaultCityPortalID)
    {
        this.defaultCityPortalID = defaultCityPortalID;
    }

    public int getDefaultArenaID()
    {
        return defaultArenaID;
    }

    public void setDefaultArenaID(int defaultArenaID)
    {
        this.defaultArenaID = defaultArenaID;
    }

    public int getDefaultArenaDistrictID()
    {
        return defaultArenaDistrictID;
    }

    public void setDefaultArenaDistrictID(int defaultArenaDistrictID)
    {
        this.defaultArenaDistrictID = defaultArenaDistrictID;
    }

    public int getMaxCountOfShowPlayer()
    {
        return maxCountOfShowPlayer;
    }

    public void setMaxCountOfShowPlayer(int maxCountOfShowPlayer)
    {
        this.maxCountOfShowPlayer = maxCountOfShowPlayer;
    }

    public int getActivityMaxValue()
    {
        return activityMaxValue;
    }

    public void setActivityMaxValue(int activityMaxValue)
    {
        this.activityMaxValue = activityMaxValue;
    }

    public int getActivityBuyLimitCount()
    {
        return activityBuyLimitCount;
    }

    public void setActivityBuyLimitCount(int activityBuyLimitCount)
    {
        this.activityBuyLimitCount = activityBuyLimitCount;
    }

    public int getActivityPrice()
    {
        return activityPrice;
    }

    public void setActivityPrice(int activityPrice)
    {
        this.activityPrice = activityPrice;
    }

    public int getActivityNumForBuy()
    {
        return activityNumForBuy;
    }

    public void setActivityNumForBuy(int activityNumForBuy)
    {
        this.activityNumForBuy = activityNumForBuy;
    }

    public int getActivityMinSpendValue()
    {
        return activityMinSpendValue;
    }

    public void setActivityMinSpendValue(int activityMinSpendValue)
    {
        this.activityMinSpendValue = activityMinSpendValue;
    }

    public int getChallengeNumMaxValue()
    {
        return challengeNumMaxValue;
    }

    public void setChallengeNumMaxValue(int challengeNumMaxValue)
    {
        this.challengeNumMaxValue = challengeNumMaxValue;
    }

    public int getChallengeNumBuyLimitCount()
    {
        return challengeNumBuyLimitCount;
    }

    public void setChallengeNumBuyLimitCount(int challengeNumBuyLimitCount)
    {
        this.challengeNumBuyLimitCount = challengeNumBuyLimitCount;
    }

    public int getChallengeNumPrice()
    {
        return challengeNumPrice;
    }

    public void setChallengeNumPrice(int challengeNumPrice)
    {
        this.challengeNumPrice = challengeNumPrice;
    }

    public int getChallengeNumMinValue()
    {
        return challengeNumMinValue;
    }

    public void setChallengeNumMinValue(int challengeNumMinValue)
    {
        this.challengeNumMinValue = challengeNumMinValue;
    }

    public string getSettleAccountSpendArray()
    {
        // Returns the raw string read at offset 18, the first string in getData's sequence. This
        // class does not split it into per-settlement values.
        return settleAccountSpendArray;
    }

    public void setSettleAccountSpendArray(string settleAccountSpendArray)
    {
        this.settleAccountSpendArray = settleAccountSpendArray;
    }

    public string getPlayerDefaultPositionAtCity()
    {
        // Returns the string from offset 19 as stored. Turning it into coordinates happens outside
        // this class.
        return playerDefaultPositionAtCity;
    }

    public void setPlayerDefaultPositionAtCity(string playerDefaultPositionAtCity)
    {
        this.playerDefaultPositionAtCity = playerDefaultPositionAtCity;
    }

    public string getPlayerDefaultPositionAtArena()
    {
        // Returns the string from offset 20.
        return playerDefaultPositionAtArena;
    }

    public void setPlayerDefaultPositionAtArena(string playerDefaultPositionAtArena)
    {
        this.playerDefaultPositionAtArena = playerDefaultPositionAtArena;
    }


    public string getPlayerDefaultPositionAtFight()
    {
        // Returns the string from offset 21, the last of the four strings that follow the first 18
        // ints.
        return playerDefaultPositionAtFight;
    }

    public void setPlayerDefaultPositionAtFight(string playerDefaultPositionAtFight)
    {
        this.playerDefaultPositionAtFight = playerDefaultPositionAtFight;
    }

    public int getGuajiMax()
    {
        // Returns the int read at offset 26.
        return guajiMax;
    }

    public void setGuajiMax(int guajiMax)
    {
        this.guajiMax = guajiMax;
    }

    /**设置复活币数量*/

    public int getReliveCoin()
    {
        // Returns the int read at offset 29.
        return reliveCoin;
    }

    public void setReliveCoin(int reliveCoin)
    {
        this.reliveCoin = reliveCoin;
    }


    /// <summary>
    /// Reads 146 consecutive array elements starting at index: 100 through GetInt, 41 through
    /// GetUtfString and 5 through GetFloat. It returns index + 146, so a start of 0 returns 146 and
    /// a start of 10 returns 156, letting the caller keep reading the same array from that
    /// position. Each read must use the Get call that matches the element's type at that position.
    /// </summary>
    public int getData(Sfs2X.Entities.Data.ISFSArray sfsa, int index)
    {
        // The post-increment hands the current position to GetInt and then advances, so this first
        // read uses the caller's index unchanged (offset 0). Each later line takes the next
        // element.
        setTeachTaskID(sfsa.GetInt(index++));
        setTeachLevelID(sfsa.GetInt(index++));
        setTeachDistrictID(sfsa.GetInt(index++));
        setDefaultCityID(sfsa.GetInt(index++));
        setDefaultCityDistrictID(sfsa.GetInt(index++));
        setDefaultCityPortalID(sfsa.GetInt(index++));
        setDefaultArenaID(sfsa.GetInt(index++));
        setDefaultArenaDistrictID(sfsa.GetInt(index++));
        setMaxCountOfShowPlayer(sfsa.GetInt(index++));
        setActivityMaxValue(sfsa.GetInt(index++));
        setActivityBuyLimitCount(sfsa.GetInt(index++));
        setActivityPrice(sfsa.GetInt(index++));
        setActivityNumForBuy(sfsa.GetInt(index++));
        setActivityMinSpendValue(sfsa.GetInt(index++));
        setChallengeNumMaxValue(sfsa.GetInt(index++));
        setChallengeNumBuyLimitCount(sfsa.GetInt(index++));
        setChallengeNumPrice(sfsa.GetInt(index++));
        setChallengeNumMinValue(sfsa.GetInt(index++));
        // Offsets 18 to 21 are the first strings. From here the element types change often, so
        // inserting or removing a read shifts every later field onto the wrong element.
        setSettleAccountSpendArray(sfsa.GetUtfString(index++));
        setPlayerDefaultPositionAtCity(sfsa.GetUtfString(index++));
        setPlayerDefaultPositionAtArena(sfsa.GetUtfString(index++));
        setPlayerDefaultPositionAtFight(sfsa.GetUtfString(index++));
        // Offsets 22, 23 and 24 go to jiange_buy_3, _2 and _1 in that descending order. Reordering
        // these three lines would swap prices without any type change that could expose it.
        setJiange_buy_3(sfsa.GetInt(index++));
        setJiange_buy_2(sfsa.GetInt(index++));
        setJiange_buy_1(sfsa.GetInt(index++));
        setFanpaiMax(sfsa.GetInt(index++));
        setGuajiMax(sfsa.GetInt(index++));
        setGuajiGoldNum(sfsa.GetInt(index++));
        setVipPackageLockNum(sfsa.GetInt(index++));
        setReliveCoin(sfsa.GetInt(index++));
        // Offset 30 is stored raw. The conversion by 60 happens only in getPowerRecoverTime.
        setPowerRecoverTime(sfsa.GetInt(index++));
        setPowerRecoverPoint(sfsa.GetInt(index++));
        setPowerNumToSearch(sfsa.GetInt(index++));
        setTanbao_diamond_num(sfsa.GetInt(index++));
        // Offsets 34 to 36 are the three open-time strings. Offset 37 is an int count, and offset
        // 38 is another string.
        setLevel_cangbao01_open_time(sfsa.GetUtfString(index++));
        setLevel_cangbao02_open_time(sfsa.GetUtfString(index++));
        setLevel_cangbao03_open_time(sfsa.GetUtfString(index++));
        setLevel_cangbao_total_count(sfsa.GetInt(index++));
        setLevel_cangbao_buy_diamond(sfsa.GetUtfString(index++));
        setCangbao01_lv(sfsa.GetUtfString(index++));
        setCangbao02_lv(sfsa.GetUtfString(index++));
        setCangbao03_lv(sfsa.GetUtfString(index++));
        setCangbao01_levelInfo(sfsa.GetUtfString(index++));
        setCangbao02_levelInfo(sfsa.GetUtfString(index++));
        setCangbao03_levelInfo(sfsa.GetUtfString(index++));
        setCangbao_game_max_times(sfsa.GetInt(index++));
        // The first float in the sequence, at offset 46. It must be read with GetFloat to match
        // the element's type.
        setFall_item_live_time(sfsa.GetFloat(index++));
        setFace_left_coordinate(sfsa.GetInt(index++));
        setEnemy_blood_num(sfsa.GetInt(index++));
        // Offsets 49 to 51 fill fields that are declared much later in the class. Declaration
        // order has no effect here; only the order of these calls does.
        setMinCountOfShowPlayer(sfsa.GetInt(index++));
        setDefaultCountOfShowPlayer(sfsa.GetInt(index++));
        setEmployLimitNum(sfsa.GetInt(index++));
        setHpBar_enemyType(sfsa.GetUtfString(index++));
        setCangbao_game01_items(sfsa.GetUtfString(index++));
        setCangbao_game02_items(sfsa.GetUtfString(index++));
        setCangbao_game03_items(sfsa.GetUtfString(index++));
        // The fututa block runs from offset 56 to 62: level IDs, then open levels, then the portal
        // ID.
        setFututaZhuQueLevelID(sfsa.GetInt(index++));
        setFututaXuanWuLevelID(sfsa.GetInt(index++));
        setFututaBaiHuLevelID(sfsa.GetInt(index++));
        setFututaZhuQueOpenLevel(sfsa.GetInt(index++));
        setFututaXuanWuOpenLevel(sfsa.GetInt(index++));
        setFututaBaiHuOpenLevel(sfsa.GetInt(index++));
        setFututaPortalID(sfsa.GetInt(index++));
        setJianGeArenaID(sfsa.GetInt(index++));
        setJianGeArenaDistrictID(sfsa.GetInt(index++));
        setLevel_game_buy_times(sfsa.GetInt(index++));
        setQiecuo_lv(sfsa.GetInt(index++));
        setOpen_locked_diamond(sfsa.GetInt(index++));
        setDuibi_open_lv(sfsa.GetInt(index++));
        setFukong_protect_time(sfsa.GetInt(index++));
        // Offsets 70 to 73 are the hang-up group and 75 to 79 the zhenHun group, with
        // settleAccountSkillBookID at 74 between them.
        setEveryDayCanHangUpTimes(sfsa.GetInt(index++));
        setEveryDayHangUpBuyTimes(sfsa.GetInt(index++));
        setBuyHangUpConsumeDiamond(sfsa.GetInt(index++));
        setSingleAddHangUpTimes(sfsa.GetInt(index++));
        setSettleAccountSkillBookID(sfsa.GetInt(index++));
        setEveryDayZhenHunEnterTimes(sfsa.GetInt(index++));
        setEveryDayCanBuyZhenhunTimes(sfsa.GetInt(index++));
        setSingleAddZhenhunTimes(sfsa.GetInt(index++));
        setBuyZhenHunConsumeDiamond(sfsa.GetInt(index++));
        setZhenHunPortalID(sfsa.GetInt(index++));
        setTanbao_mibao_ids(sfsa.GetUtfString(index++));
        setKuangdong_fall_perTime(sfsa.GetInt(index++));
        setKuangdong_fall_itemTimes(sfsa.GetUtfString(index++));
        setKuangdong_star_perHp(sfsa.GetUtfString(index++));
        setFututaZhuQueDistricts(sfsa.GetUtfString(index++));
        setFututaXuanWuDistricts(sfsa.GetUtfString(index++));
        setFututaBaiHuDistricts(sfsa.GetUtfString(index++));
        setStartDownload(sfsa.GetInt(index++));
        setFinishDownload(sfsa.GetInt(index++));
        setArenaWaitTime(sfsa.GetInt(index++));
        setDownloadLevelID(sfsa.GetInt(index++));
        setDownloadDistrictID(sfsa.GetInt(index++));
        setSweep_enemy_id_str(sfsa.GetUtfString(index++));
        // Float at offset 93. This overwrites the field's 0 initializer.
        setEmployPlayer_zk(sfsa.GetFloat(index++));
        setLuandou_max_fight_num(sfsa.GetInt(index++));
        setLuandou_max_fuchou_num(sfsa.GetInt(index++));
        setLuandou_refresh_diamond_num(sfsa.GetInt(index++));
        setLuandou_refresh_max_time(sfsa.GetInt(index++));
        setLianqigeMaxUseTimes(sfsa.GetInt(index++));
        setLianqigeRoomRefreshRate(sfsa.GetUtfString(index++));
        setRoomOccupyTime(sfsa.GetUtfString(index++));
        setPulseProducesOfRoom(sfsa.GetUtfString(index++));
        setGrabPotectTime(sfsa.GetInt(index++));
        setChangeNeedDimondBase(sfsa.GetInt(index++));
        setChangeFreeTimes(sfsa.GetInt(index++));
        setDiamondCoefficient(sfsa.GetInt(index++));
        setTianjiCosumeDiamond(sfsa.GetInt(index++));
        setTianjiCosumeGold(sfsa.GetInt(index++));
        setBuqianCosumeDiamond(sfsa.GetInt(index++));
        setGuankaJiesuanGold(sfsa.GetInt(index++));
        setJjchangLevelId(sfsa.GetInt(index++));
        setJjchangDistrictId(sfsa.GetInt(index++));
        setChenghao_max_equip_num(sfsa.GetInt(index++));
        setPaoku_ElfID(sfsa.GetUtfString(index++));
        setPaoku_ElfBuffID(sfsa.GetUtfString(index++));
        setReborn_max_diamond_num(sfsa.GetInt(index++));
        setDuanzao_motie_max_time(sfsa.GetInt(index++));
        setTianjiRewardLimitNum(sfsa.GetInt(index++));
        setDuihuan_cailiao_level_lv(sfsa.GetUtfString(index++));
        setCangbao01_max_buy_times(sfsa.GetInt(index++));
        setCangbao02_max_buy_times(sfsa.GetInt(index++));
        setMaxLv(sfsa.GetInt(index++));
        // Float at offset 122.
        setZhandouli_bigUp(sfsa.GetFloat(index++));
        setShenmuDL(sfsa.GetUtfString(index++));
        setSaoDaoJuanDiamond(sfsa.GetUtfString(index++));
        setBmrefre_need_diamond(sfsa.GetInt(index++));
        setBmrefre_need_diamond_add(sfsa.GetInt(index++));
        setShouchong_vip_libao(sfsa.GetUtfString(index++));
        setEmploy_need_diamond(sfsa.GetInt(index++));
        setGuild_cool_time(sfsa.GetInt(index++));
        setCreate_guild_need_diamond(sfsa.GetInt(index++));
        setGuild_item(sfsa.GetUtfString(index++));
        // Floats at offsets 132 and 133 replace xuanshi_to_zhenqi's 2f and xuanshi_to_tongbi's 0.
        // The next three ints replace the 100, 1000 and 10000 initializers.
        setXuanshi_to_zhenqi(sfsa.GetFloat(index++));
        setXuanshi_to_tongbi(sfsa.GetFloat(index++));
        setAoyi_tuixia_ren_diamond_num(sfsa.GetInt(index++));
        setAoyi_tuixia_di_diamond_num(sfsa.GetInt(index++));
        setAoyi_tuixia_tian_diamond_num(sfsa.GetInt(index++));
        // Offset 137 is an int, followed by five strings at 138 to 142 in first, second, third,
        // fourth, then beinvited order.
        setInviteLevel(sfsa.GetInt(index++));
        setInvite_firstReward(sfsa.GetUtfString(index++));
        setInvite_secondReward(sfsa.GetUtfString(index++));
        setInvite_thirdReward(sfsa.GetUtfString(index++));
        setInvite_fourthReward(sfsa.GetUtfString(index++));
        setBeinvited_reward(sfsa.GetUtfString(index++));
        setHell_wipeout_diamond_num(sfsa.GetInt(index++));
        setTianjiRewardGoldLimitNum(sfsa.GetInt(index++));
        // The last read, at offset 145. After it, index equals the caller's start plus 146.
        setLevel_chenghao(sfsa.GetUtfString(index++));

        // Adding or removing a read in getData changes this returned value by one per read, and
        // shifts everything the caller reads from the array after it.
        return index;
    }
}
