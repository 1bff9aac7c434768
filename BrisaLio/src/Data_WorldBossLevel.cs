/*
 * Wraps one WorldBossInfo from the server together with the room and reward table rows that match
 * it. It turns their semicolon-separated strings into display text, item objects, a buff and time
 * spans for the world boss panels. The constructor picks the room row once, rankRewardData and
 * monsterInfodata are cached on first read, and rewardData searches its table again on every
 * access. CheckIfCanOpen gates OpenBossLevelConfirmUI, whose confirm callback OpenBossLevel sends
 * the room id to the server, while AskChallengeFromServer asks to join the battle. Most getters
 * assume the constructor found a room row, since only some of them check roomData for null.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 主要用于展示界面的 GameObject
/// </summary>
public class Data_WorldBossLevel
{
    /// <summary>
    /// Room row chosen by the constructor; it stays null when no row matches both the room id and
    /// today's weekday.
    /// </summary>
    private BossRoom_Data roomData;
    private WorldBossInfo bossInfo;

    /// <summary>
    /// Keeps the first room row whose room equals the info's room id and whose day, taken modulo 7,
    /// equals today's local DayOfWeek; on a match it returns at once, otherwise it logs an error
    /// and leaves roomData null.
    /// </summary>
    public Data_WorldBossLevel(WorldBossInfo _bossInfo)
    {
        bossInfo = _bossInfo;
        for (int i = 0; i < BossRoom_Data_Control.getInstance().bossRoom_Data_list.Count; i++)
        {
            if (BossRoom_Data_Control.getInstance().bossRoom_Data_list[i].getRoom() == bossInfo.getRoomId())
            {
                // DayOfWeek counts Sunday as 0, so a table day of 7 gives 7 % 7 = 0 and matches
                // only on Sunday, while 3 matches Wednesday.
                if ((int)System.DateTime.Now.DayOfWeek == BossRoom_Data_Control.getInstance().bossRoom_Data_list[i].getDay() % 7)
                {
                    roomData = BossRoom_Data_Control.getInstance().bossRoom_Data_list[i];
                    return;
                }
            }
        }
        UnityEngine.Debug.LogError("没有找到相应boss数据:" + bossInfo);
    }

    public Enum_WorldBossRoomState roomState
    {
        get
        {
            // The server status integer is cast straight to the room state enum, so the numbering
            // of the two must agree.
            return (Enum_WorldBossRoomState)bossInfo.getStatus();
        }
    }

    public string timeData
    {
        get
        {
            // Holds the start and end times separated by ';': openTimeLeft parses the first part
            // and endTimeLeftTimeSpan the second.
            return roomData.getTime();
        }
    }

    public int lvLimit
    {
        get
        {
            return roomData.getLevel();
        }
    }

    public string NameIcon
    {
        get
        {
            if (rewardData == null)
            {
                UnityEngine.Debug.LogError("没有获取到需要的房间");
                return string.Empty;
            }
            return rewardData.getNameicon();
        }
    }

    public string openConditionData
    {

        get
        {
            if (roomData == null)
            {
                UnityEngine.Debug.LogError("没有获取到需要的房间");
                return string.Empty;
            }
            return roomData.getTiaojian();
        }
    }

    /// <summary>
    /// 获取开启条件的简介
    /// </summary>
    public string openConditionIntroduce
    {
        get
        {
            // An open condition starting with "0" costs nothing; otherwise fields 1 and 2 of the
            // ';' split are the id and the amount, e.g. "1;5;100" gives id 5, a currency name, and
            // the text name + "X100".
            if (openConditionData.StartsWith("0"))
            {
                return "系统开启";
            }
            string basicIDString =  openConditionData.Split(';')[1];
            string number = openConditionData.Split(';')[2];
            int basicID = int.Parse(basicIDString);
            string name = string.Empty;
            // Ids below 9 are named as currencies and larger ids as goods, the same split
            // GetOpenItems uses to decide whether a bag item is needed.
            if (basicID < 9)
            {
                name = UI_Control_Tools.GetCurrencyNameByID(basicID);
                
            }
            else
            {
                name = Z_Tools.GetGoodsNameByID(int.Parse(basicIDString), true);
            }
            return name + "X" + number;
        }

    }

    /// <summary>
    /// Returns true only when the condition is not free, both fields parse and the id is 9 or more;
    /// currency costs (ids below 9) return false, so CheckIfCanOpen checks no bag item for them. io
    /// is created when null and otherwise overwritten in place with the id and amount.
    /// </summary>
    public bool GetOpenItems(ref itemObject io)
    {
        int basicID = 0;
        int num = 0;
        if (openConditionData.StartsWith("0"))
        {
            return false;
        }
        string basicIDString = openConditionData.Split(';')[1];
        string number = openConditionData.Split(';')[2];

        if (!int.TryParse(basicIDString, out basicID))
        {
            UnityEngine.Debug.LogError("开启 条件数据格式不对,数据为:" + openConditionData);
            return false;
        }
        if (basicID < 9)
        {
            return false;
        }
        if (!int.TryParse(number, out num))
        {
            UnityEngine.Debug.LogError("开启 条件数据格式不对,数据为:" + openConditionData);
            return false;
        }
        if (io == null)
        {
            io = new itemObject();
        }
        io.NewItemObject(basicID);
        io.num = num;
        return true;

    }


    /// <summary>
    /// Linear search of the reward table for the row whose id equals the boss id, repeated on every
    /// read, so NameIcon, bossIntroduce and the reward getters each search again and, on a miss,
    /// log again.
    /// </summary>
    private BossReward_Data rewardData
    {
        get
        {
            for (int i = 0; i < BossReward_Data_Control.getInstance().bossReward_Data_list.Count; i++)
            {
                if (BossReward_Data_Control.getInstance().bossReward_Data_list[i].getId() == bossInfo.getBossId())
                {
                    return BossReward_Data_Control.getInstance().bossReward_Data_list[i];
                }
            }

            UnityEngine.Debug.LogError("没有找到需要boss奖励信息的表啊" + bossInfo.getBossId());
            return null;
        }
    }

    public string openPerson
    {
        get
        {
            if (bossInfo == null)
            {
                return "没有获取到数据";
            }
            return bossInfo.getOpenName();
        }
    }

    public string activeIntroduce
    {
        get
        {
            if (roomData == null)
            {
                return "没获取到数据";
            }
            return string.Empty;
        }
    }

    public string bossIntroduce
    {
        get
        {
            if (rewardData == null)
            {
                return "没有找到数据";
            }
            return rewardData.getIntroduce();
        }
    }

    /// <summary>
    /// 开启后 展示buff和固定获得物品,用";"分割出来
    /// </summary>
    public string openLevelRwardData
    {
        get
        {
            return roomData.getOpenReward();
        }
    }

    public itemObject[] GetOpenLevelRewardItemData
    {
        get
        {
            if (roomData == null)
            {
                UnityEngine.Debug.LogError("没有找到对应的数据");
                return null;
            }

            // Fields 0 and 1 are the buff id and level, then item id and count pairs start at
            // field 2; the loop skips odd indexes and reads each even index with the one after it,
            // so the field count must be even. For "7;1;100;3;200;5" the items are 100 x3 and 200
            // x5.
            string[] classStrings =  openLevelRwardData.Split(';');
            System.Collections.Generic.List<itemObject> itemObjects = new System.Collections.Generic.List<itemObject>();
            for (int i = 2; i < classStrings.Length; i++)
            {
                if (i % 2 != 0)
                {
                    continue;
                }
                itemObject itemObj = new itemObject();
                itemObj.NewItemObject(int.Parse(classStrings[i]));
                itemObj.num = int.Parse(classStrings[i + 1]);
                itemObjects.Add(itemObj);
            }
            return itemObjects.ToArray();
        }
    }

    public Z_State_data_info GetOpenRwardBuffData
    {
        get
        {
            if (roomData == null)
            {
                UnityEngine.Debug.LogError("没有找到对应的数据");
                return null;
            }

            Z_State_data_info buffInfo = null;
            string[] classStrings = openLevelRwardData.Split(';');

            // Uses only the first two fields of the same reward string; a failed buff lookup is
            // logged and null is still returned.
            int basicID = int.Parse(classStrings[0]);
            int lv = int.Parse(classStrings[1]);
            buffInfo =  Z_State_data_control.getInstants().GetDataByIDandLv(basicID,lv);
            if (buffInfo == null)
            {
                UnityEngine.Debug.LogError("没找到id:[id],lv:[lv],的buff, 检查一下".Replace("[id]",basicID.ToString()).Replace("[lv]",lv.ToString()));
            }
            return buffInfo ;
        }
    }

  
    public string attendLevelRewardData
    {
        get
        {
            if (rewardData == null)
            {
                UnityEngine.Debug.LogError("没有获取到奖励信息");
                return string.Empty;
            }
            return string.Empty;
        }
    }

    public string jishaRrewardData
    {
        get
        {
            if (rewardData == null)
            {
                UnityEngine.Debug.LogError("没有获取到奖励信息");
                return string.Empty;
            }
            return rewardData.getLastattack();
        }
    }


    /// <summary>
    /// Cached on first read; a null lookup result is not kept, so the lookup runs again on the next
    /// read.
    /// </summary>
    private BossPaiming_Data[] _rankRewardData;
    public BossPaiming_Data[] rankRewardData
    {
        get
        {
            if (_rankRewardData == null)
            {
                _rankRewardData = BossPaiming_Data_Control.getInstance().GetBossPaimingDataByBossID(bossID);
            }
            return _rankRewardData;

        }
    }

    public string openTimeLeft
    {
        get
        {
            // Both time properties take "now" from the server clock rather than the device clock
            // and compare it with a time parsed from timeData.
            System.DateTime dtNow = Z_Tools.secondToDataTime(true, TimeManager.mainZoneInstance.getServerTime());
            System.DateTime dtStart = System.DateTime.Parse(timeData.Split(';')[0]);
            System.TimeSpan ts3 = dtStart - dtNow;
            // Only hours and minutes are shown, without zero padding, so 1 hour 5 minutes reads
            // "1:5"; whole days are not included, and a start already past gives negative parts.
            return ts3.Hours + ":" + ts3.Minutes;
        }

    }

    public System.TimeSpan endTimeLeftTimeSpan
    {
        get
        {
            System.DateTime dtNow = Z_Tools.secondToDataTime(true, TimeManager.mainZoneInstance.getServerTime());
            System.DateTime dtStart = System.DateTime.Parse(timeData.Split(';')[1]);
            System.TimeSpan ts3 = dtStart - dtNow;
            // Negative once the end time has passed.
            return ts3 ;
        }

    }

    /// <summary>
    /// Cache for monsterInfodata only; bossName performs its own lookup each time.
    /// </summary>
    private Monster_Info_Data _monsterInfodata;
    public string bossName
    {
        get
        {
            return Monster_Info_Data_control.getInstants().GetDataByID(bossID).name;
        }
    }
    public int bossID
    {
        get
        {
            return bossInfo.getBossId();
        }
    }

    public Monster_Info_Data monsterInfodata
    {
        get
        {
            if (_monsterInfodata == null)
            {
                _monsterInfodata = Monster_Info_Data_control.getInstants().GetDataByID(bossID);
            }

            if (_monsterInfodata == null)
            {
                Debug.LogError("没有加载到boss信息，boss id：" + bossID);
            }
            return _monsterInfodata;
        }
    }

    /// <summary>
    /// 从资源中获取模型
    /// </summary>
    public delegate void OnGameObject(GameObject go);
    /// <summary>
    /// Drives the prefab loader to its end in one go by calling MoveNext until it stops, then takes
    /// Current as the prefab. The callback fires only when a GameObject came back, and this
    /// coroutine yields nothing, finishing on its first step.
    /// </summary>
    public IEnumerator LoadBoss(OnGameObject onLoadFinish)
    {
        IEnumerator enumeraator = null;

        enumeraator = G_CreateEnemyTools.getInstance().getEnemyPrefab(monsterInfodata);
        while (enumeraator.MoveNext()) ;
        GameObject prefab = enumeraator.Current as GameObject;
        if (null == prefab)
        {
            UnityEngine.Debug.LogError("没有加载到需要的prefab,boss id" + bossID);
        }
        else
        {
            onLoadFinish(prefab);
        }

        yield break;
    }

    /// <summary>
    /// 打开boss关卡，确认
    /// </summary>
    public void OpenBossLevelConfirmUI()
    {
        if (CheckIfCanOpen() == false)
        {
            return;
        }
        // OpenBossLevel is passed as the confirm callback, so the open request reaches the server
        // only after the player confirms the tip.
        string tip = "开启boss关卡需要花费" + openConditionIntroduce + "\n是否开启？";
        UI_General_TipPanel.CreatePanel().UpdateTip(OpenBossLevel,null, tip);
    }



    /// <summary>
    /// Checks the level first, then the bag item cost; the first failing check shows its tip when
    /// isTip is true and returns false. The list panel's guide check passes false to test silently,
    /// and currency costs are not checked here because GetOpenItems returns false for them.
    /// </summary>
    internal bool CheckIfCanOpen(bool isTip = true)
    {
        //检查是否足够等级
        if (lvLimit > Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
        {
            if (isTip)
            {
                UI_General_TipPanel tip = UI_General_TipPanel.CreatePanel();
                tip.UpdateTip(null, "此活动需要玩家等级达到[ff0000][lv][-]级，您的等级不够".Replace("[lv]",lvLimit.ToString()));
            }
            return false;
        }

        //检查是否足够材料
        itemObject needItem = new itemObject();
        if (GetOpenItems(ref needItem))
        {
            itemObject playItem = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(needItem.basicID);
            // A missing bag entry counts as not enough; e.g. needing 3 while holding 2 fails,
            // holding 3 passes.
            if (playItem == null || (playItem != null && needItem.num > playItem.num))
            {
                if (isTip)
                {
                    UI_General_TipPanel tip = UI_General_TipPanel.CreatePanel();
                    needItem.initName();
                    tip.UpdateTip(null, "开启此活动需要[ff0000][n][-]个[i]，您没有足够的材料,您可点击物品图标查看获取方式".Replace("[n]",needItem.num.ToString()).Replace("[i]",needItem.item_name),new itemObject[]{needItem});
                }
                
                return false;
            }
        }
        return true;
    }

    

    public void OpenBossLevel()
    {
        UnityEngine.Debug.Log("向服务器请求开启boss关卡");
        // Needs roomData set by the constructor; the room sent is the matched row's room, which
        // equals the info's room id.
        NetworkManager.getInstants().openWorldBossRoom(roomData.getRoom());
    }

    private bool CheckIfCanChallengeWorldBoss()
    {
        return true;
    }

    public void AskChallengeFromServer()
    {

        if (CheckIfCanChallengeWorldBoss() == false)
        {
            return ;
        }

        if (roomData != null)
        {
            // The prefab field holds two ';' separated integers, passed as the second and third
            // arguments of the join request.
            string[] classStrings = roomData.getPrefab().Split(';');
            BattleZoneManager.getInstants().playerJoinBattle(0, int.Parse(classStrings[0]), int.Parse(classStrings[1]), roomData.getRoom(), 1, 4, 0);
        }
        else
        {
            // This branch runs only when roomData is null, so the room id comes from bossInfo.
            BattleZoneManager.getInstants().playerJoinBattle(0, 2999100, 299100, bossInfo.getRoomId(), 1, 4, 0);
        }

    }
}
