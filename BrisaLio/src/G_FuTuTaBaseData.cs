/*
 * Shared, lazily created player state for the tower feature. It holds counters for daily
 * challenges and purchases, a current tier, a cooldown and a list of per-level reward states.
 * getData decodes the whole state from an ISFSArray, and each levelStatus reads its own nested
 * array and links to a Fututa_OutPut_Data row by id. Fututa_OutPut_Data_Control must therefore be
 * loaded first, or each link is null. The set methods change entries in the list in place, and
 * getDefulatNum picks which level to show.
 */
using System;
using System.Collections;
using Sfs2X.Entities.Data;




public class G_FuTuTaBaseData
{
    //奖励状态为未解锁
    public const int BOUNS_LOCKED = 0;
    //为已经解锁未领取
    public const int BOUNS_UNLOCKED = 1;
    //为已经领取
    public const int BOUNS_GETTED = 2;

    public const int PERLEVEL_DROP_COUNT = 2;

    private String uid;
    //当前扫荡的是第几层，通过后会进行扫荡下一层的奖励
    private int tierNum;
    //每天的挑战次数
    private int challengeNumForDay;
    //当天购买的次数
    private int buyChallengeNumForDay;

    private int finishTime;

    private int version;
    //宝箱清空时间 毫秒
    private int cdTime;
    /// <summary>
    /// An untyped list of levelStatus objects; every reader casts each element with as.
    /// </summary>
    public ArrayList levelStatuslist = new ArrayList();
    public ArrayList levelPassTimeList = new ArrayList();
    public static G_FuTuTaBaseData Instants = null;

    public static G_FuTuTaBaseData getInstants()
    {
        if (Instants == null)
        {
            Instants = new G_FuTuTaBaseData();
        }
        return Instants;
    }

    public void setCdTime(int t)
    {
        this.cdTime = t;
    }

    public int getCdTime()
    {
        return cdTime;
    }


    public String getUid()
    {
        return uid;
    }

    public void setUid(String uid)
    {
        this.uid = uid;
    }

    public int getVersion()
    {
        return version;
    }

    public int getChallengeNumForDay()
    {
        return challengeNumForDay;
    }

    public void setChallengeNumForDay(int challengeNumForDay)
    {
        this.challengeNumForDay = challengeNumForDay;
    }

    /// <summary>
    /// Adds with no upper limit, unlike addBuyChallengeNumForDay.
    /// </summary>
    public void addChallengeNumForDay(int addValue)
    {

        challengeNumForDay += addValue;
    }

    public int getBuyChallengeNumForDay()
    {
        return buyChallengeNumForDay;
    }

    public void setBuyChallengeNumForDay(int buyChallengeNumForDay)
    {
        this.buyChallengeNumForDay = buyChallengeNumForDay;
    }

    /// <summary>
    /// Caps the result at Const.getChallengeNumBuyLimitCount(). With a limit of 5, a current value
    /// of 4 and an add of 3, the result is 5. A negative add is not floored.
    /// </summary>
    public void addBuyChallengeNumForDay(int addValue)
    {
        buyChallengeNumForDay += addValue;
        if (buyChallengeNumForDay > Const.getChallengeNumBuyLimitCount())
        {
            buyChallengeNumForDay = Const.getChallengeNumBuyLimitCount();
        }
    }


    /// <summary>
    /// Updates every entry with this id, not just the first one. When no entry matches, nothing
    /// changes.
    /// </summary>
    public void setPassStatus(int id, int status)
    {
        for (int i = 0; i < levelStatuslist.Count; i++)
        {
            G_FuTuTaBaseData.levelStatus levelSt = levelStatuslist[i] as G_FuTuTaBaseData.levelStatus;
            if (levelSt.id == id)
            {
                levelSt.passStatus = status;
            }
        }
    }

    public void setBounsState(int id, int status)
    {
        for (int i = 0; i < levelStatuslist.Count; i++)
        {
            G_FuTuTaBaseData.levelStatus levelSt = levelStatuslist[i] as G_FuTuTaBaseData.levelStatus;
            if (levelSt.id == id)
            {
                levelSt.bounsStatus = status;
            }
        }
    }

    public void setTierNum(int t)
    {
        this.tierNum = t;
    }

    public int getTierNum()
    {
        return tierNum;
    }

    /// <summary>
    /// Priority order: the id of the first entry whose reward is unlocked but unclaimed, then the
    /// first entry that is still locked, then tierNum. For example, with ids 1, 2 and 3 and
    /// statuses 2, 0 and 1, the result is 3. If every entry is claimed or the list is empty, the
    /// result is tierNum.
    /// </summary>
    public int getDefulatNum()
    {

        for (int i = 0; i < levelStatuslist.Count; i++)
        {
            G_FuTuTaBaseData.levelStatus levelSt = levelStatuslist[i] as G_FuTuTaBaseData.levelStatus;
            if (levelSt.bounsStatus == BOUNS_UNLOCKED)
            {
                return levelSt.id;
            }
        }
        for (int i = 0; i < levelStatuslist.Count; i++)
        {
            G_FuTuTaBaseData.levelStatus levelSt = levelStatuslist[i] as G_FuTuTaBaseData.levelStatus;
            if (levelSt.bounsStatus == BOUNS_LOCKED)
            {
                return levelSt.id;
            }
        }
        return getTierNum();




    }

    /// <summary>
    /// Slot order: uid, tierNum, daily challenges, daily purchases, finishTime, version, the level
    /// count, then one nested array per level, and then an optional cdTime.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {


        uid = sfsa.GetUtfString(index++);
        tierNum = sfsa.GetInt(index++);
        challengeNumForDay = sfsa.GetInt(index++);
        buyChallengeNumForDay = sfsa.GetInt(index++);
        finishTime = sfsa.GetInt(index++);
        version = sfsa.GetInt(index++);
        // Clears the list so that a repeat read replaces the levels instead of adding to them.
        levelStatuslist.Clear();
        int level_num = sfsa.GetInt(index++);
        for (int i = 0; i < level_num; i++)
        {
            G_FuTuTaBaseData.levelStatus s = new levelStatus();
            // index++ passes the old index and is then overwritten by the return value, which is
            // that old index + 1. Each level therefore takes exactly one outer slot.
            index = s.getData(sfsa, index++);
            levelStatuslist.Add(s);

        }
        // When the array ends before cdTime, cdTime keeps its previous value.
        if (sfsa.Size() > index)
        {
            cdTime = sfsa.GetInt(index++);

        }

        return index;
    }

    /// <summary>
    /// Returns the id of the first level whose linked row starts at currentDis. Levels with no
    /// linked row are skipped, and the result is -1 when nothing matches.
    /// </summary>
    public int getLayerNeedShowName(int currentDis)
    {
        for (int i = 0; i < levelStatuslist.Count; i++)
        {
            G_FuTuTaBaseData.levelStatus levelSt = levelStatuslist[i] as G_FuTuTaBaseData.levelStatus;
            if (levelSt.data != null)
            {
                if (levelSt.data.getStartDistricID() == currentDis)
                {
                    return levelSt.id;
                }
            }


        }
        return -1;
    }

    /// <summary>
    /// One level's reward status, its list of reward items, its unlock cost and the output row it
    /// is linked to.
    /// </summary>
    public class levelStatus
    {
        public int bounsStatus;
        public ArrayList bounsList = new ArrayList();
        public int unlockedMoneyType;
        public int unlockedValue;
        public int districID;
        public int id;
        public int passStatus;
        public Fututa_OutPut_Data data;

        public int getData(ISFSArray sfsa1, int index1)
        {
            // The level's fields live in a nested array that is read from its own index 0. Only
            // one outer slot is used, so index1 + 1 is what the method returns.
            ISFSArray sfsa = sfsa1.GetSFSArray(index1++);
            int index = 0;
            bounsStatus = sfsa.GetInt(index++);
            districID = sfsa.GetInt(index++);
            id = sfsa.GetInt(index++);

            // Resolved at decode time; it is null if the control's list is not loaded yet or has
            // no row with this id.
            data = Fututa_OutPut_Data_Control.getInstance().getFututaDataById(id);
            bounsList.Clear();
            int count = sfsa.GetInt(index++);
            for (int i = 0; i < count; i++)
            {
                // Each reward is its own nested array of item id, type and count.
                ISFSArray b = sfsa.GetSFSArray(index++);
                int id1 = 0;
                int itemID = b.GetInt(id1++);
                int type = b.GetInt(id1++);
                int itemNum = b.GetInt(id1++);
                itemObject t = new itemObject();
                t.NewItemObject(itemID);
                t.num = itemNum;
                t.type = type;
                bounsList.Add(t);
            }
            unlockedMoneyType = sfsa.GetInt(index++);
            unlockedValue = sfsa.GetInt(index++);

            // passStatus is optional. When the nested array ends before it, passStatus stays at
            // its current value, which is 0 for an entry that getData has just created.
            if (sfsa.Size() > index)
            {
                passStatus = sfsa.GetInt(index++);

            }



            return index1;
        }
    }
}
