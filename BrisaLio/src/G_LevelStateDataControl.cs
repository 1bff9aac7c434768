/*
 * Tracks the player's per-level progress records and answers which levels are open, with a state
 * above 2 counting as open in most checks. GetData fills the list, updateLevelOpenInfo merges
 * server pushes, and UpdateLevelState changes entries locally and reports them through
 * SendToServerMessage. Other queries combine this list with C_Level_Status_Control,
 * G_LevelInformationControl and G_LevelUIInformationControl data, and with Z_Player_Manager quest
 * state. From these they pick a previous unfinished level, a team level, or the levels of the
 * portal given by ClientConst.getZhenHunPortalID.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using System.Collections.Generic;

public class G_LevelStateDataControl
{

    /// <summary>
    /// Entries are G_LevelStateData. Lookups return the first entry with a matching ID, so any
    /// later duplicate is never found.
    /// </summary>
    private ArrayList levelStateDataList = new ArrayList();
    /// <summary>
    /// Checked with a substring search on an ID's text, not by splitting at the semicolons.
    /// </summary>
    private string teamExcludeLevel = "2090101;2800000;2090301;2090302;2090303;2999100;3999996;3999997;3999998";

    public G_LevelStateDataControl()
    {

    }
    /// <summary>
    /// 返回已开放副本列表
    /// </summary>
    /// <returns></returns>
    public ArrayList getLevelStateDataList()
    {
        return this.levelStateDataList;
    }
    /// <summary>
    /// 返回一个副本信息，如果没有返回为null
    /// </summary>
    /// <param name="levelID"></param>
    /// <returns></returns>
    public G_LevelStateData getLevelStateDataForID(int levelID)
    {
        // lsd is reset to null on each miss, so an empty list or an unknown ID returns null.
        G_LevelStateData lsd = null;
        int size = this.levelStateDataList.Count;
        for (int i = 0; i < size; i++)
        {
            lsd = this.levelStateDataList[i] as G_LevelStateData;
            if (levelID == lsd.getLevelID())
            {
                break;
            }
            else
            {
                lsd = null;
            }
        }
        return lsd;
    }
    /// <summary>
    /// 创建并加入一个副本信息
    /// </summary>
    /// <param name="levelID"></param>
    /// <returns></returns>
    public G_LevelStateData createLevelData(int levelID)
    {
        // New entries start in state 1 at difficulty 0 and are appended without checking for an
        // existing entry with that ID; updateData does that check before calling here.
        G_LevelStateData lsd = new G_LevelStateData();
        lsd.setLevelID(levelID);
        lsd.setLevelState(1);
        lsd.setLevelCurrentDifficulty(0);
        this.levelStateDataList.Add(lsd);
        return lsd;
    }

    /// <summary>
    /// 更新副本数据状态，如果有的话更新，如果没有的话，创建
    /// </summary>
    /// <param name="lsd"></param>
    public void updateData(G_LevelStateData lsd)
    {
        // Copies every field into the stored entry rather than storing lsd itself, so the caller's
        // object stays separate. ID and state are set before the evaluations, so setLevelEvaluate
        // sees the new values.
        G_LevelStateData lvsDataControl = getLevelStateDataForID(lsd.getLevelID());
        if (lvsDataControl == null)
        {
            lvsDataControl = createLevelData(lsd.getLevelID());
        }
        lvsDataControl.setLevelID(lsd.getLevelID());
        lvsDataControl.setLevelState(lsd.getLevelState());
        lvsDataControl.setLevelCurrentDifficulty(lsd.getLevelCurrentDifficulty());
        lvsDataControl.setLevelEvaluate(lsd.getLevelEvaluate());
        lvsDataControl.setLevelFinishTime(lsd.getLevelFinishTime());
    }
    /// <summary>
    /// 获取上一个开放副本
    /// </summary>
    /// <param name="levelID"></param>
    /// <returns></returns>
    public int getPrveOpenLevelForID(int levelID)
    {
        // Returns -1 when the level has no configuration or no prerequisite level still needs
        // work.
        int prveOpenLevelID = -1;
        C_Level_Status levelStatus = C_Level_Status_Control.getInstance().getLevelStatusForID(levelID);
        if (levelStatus != null)
        {
            prveOpenLevelID = this.getPrveOpenLevelHandler(levelStatus);
        }
        return prveOpenLevelID;
    }



    /// <summary>
    /// 用于递归调用的方法
    /// </summary>
    /// <param name="levelStatus"></param>
    /// <returns></returns>
    private int getPrveOpenLevelHandler(C_Level_Status levelStatus)
    {
        // The target string is read as triples of level ID, required evaluation and difficulty; if
        // its length is not a multiple of three, nothing is parsed and -1 is returned.
        // Prerequisites with no state data are skipped. State data is looked up through
        // Z_Player_Manager's shared control, not through this instance.
        int prveOpenLevelID = -1;
        string[] evaluateArray = Z_Tools.SplitStringToArray(levelStatus.getTargetLevelEvaluateStr());
        if (evaluateArray.Length % 3 == 0)
        {
            int index = 0;
            while (index < evaluateArray.Length)
            {
                int levelID = int.Parse(evaluateArray[index++]);
                int evaluate = int.Parse(evaluateArray[index++]);
                int difficulty = int.Parse(evaluateArray[index++]);
                G_LevelStateData lsd = Z_Player_Manager.getInstants().getLevelStateData().getLevelStateDataForID(levelID);
                if (lsd != null)
                {
                    // A prerequisite below state 3 is followed recursively into its own
                    // prerequisites. Its result overwrites the current one, and the loop keeps
                    // going.
                    if (lsd.getLevelState() < 3)
                    {
                        C_Level_Status ls = C_Level_Status_Control.getInstance().getLevelStatusForID(levelID);
                        if (ls != null)
                        {
                            prveOpenLevelID = this.getPrveOpenLevelHandler(ls);
                        }
                    }
                    else
                    {
                        // A prerequisite at state 3 or higher is returned at once if its first
                        // evaluation slot, or slot (evaluation - 1), is zero or less. For example,
                        // a triple with evaluation 2 checks slots 0 and 1.
                        if (lsd.getLevelEvaluate()[0] <= 0
                            || lsd.getLevelEvaluate()[evaluate - 1] <= 0)
                        {
                            prveOpenLevelID = levelID;
                            break;
                        }
                    }
                }
            }
        }
        return prveOpenLevelID;
    }
    /// <summary>
    /// 检查副本是否开放
    /// </summary>
    /// <param name="levelID"></param>
    /// <returns></returns>
    public bool checkLevelIsOpen(int levelID)
    {
        bool isOpen = false;
        int playerLv = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv();
        //是否是雪原、火山、碎冰
        if (levelID == 2800000)
        {
            // For this ID, the answer depends only on the player being level 30 or higher; the
            // state list is not consulted.
            return playerLv >= 30;  
        }
        if (levelID == 2800000)
        {
            return playerLv >= 40;  
        }
        if (levelID == 2800000)
        {
            return playerLv >= 50;  
        }

        // Otherwise the level counts as open only if an entry with its ID has a state above 2; a
        // missing entry gives false.
        for (int i = 0; i < this.levelStateDataList.Count; i++)
        {
            G_LevelStateData lvsData = this.levelStateDataList[i] as G_LevelStateData;
            if (lvsData.getLevelID() == levelID && lvsData.getLevelState() > 2)
            {
                isOpen = true;
                break;
            }
        }
        return isOpen;
    }
    /// <summary>
    /// 获取最高开放的副本的ID
    /// </summary>
    /// <returns>levelID</returns>
    public int getMaxOpenLevelID()
    {
        // Only open entries whose ID lies strictly between the two bounds are considered. Returns
        // 0 when none qualify.
        int maxLevelID = 0;
        for (int i = 0; i < this.levelStateDataList.Count; i++)
        {
            G_LevelStateData lvsData = this.levelStateDataList[i] as G_LevelStateData;
            int levelID = lvsData.getLevelID();
            if (lvsData.getLevelState() > 2 && levelID > 2601011 && levelID < 2690000)
            {   //教学关不能算入
                // Skips the ID from ClientConst.getTeachLevelID and any ID whose text appears
                // inside teamExcludeLevel.
                if (levelID > maxLevelID && levelID != ClientConst.getInstants().getTeachLevelID() && !this.teamExcludeLevel.Contains(levelID.ToString()))
                {
                    maxLevelID = levelID;
                }
            }
        }
        return maxLevelID;
    }

    /// <summary>
    /// 创建组队副本时用
    /// </summary> 
    public int getCreateTeamId()
    {
        // Picks in priority order: the level of the first in-progress main task with a nonzero
        // level, else the highest level among in-progress feeder tasks, else getMaxOpenLevelID.
        Z_Player_QuestInfo questInfo = Z_Player_Manager.getInstants().getPlayer_QuestInfo();
        int levelId = 0;
        ArrayList mainTaskList = questInfo.GetMainTaskList();
        int nCount1 = mainTaskList.Count;
        for (int i = 0; i < nCount1; ++i)
        {
            Z_Task task = mainTaskList[i] as Z_Task;
            if (task.m_TaskState == (int)TaskStateType.Going)
            {
                int temp = task.GetTaskLevel();
                if (temp != 0)
                {
                    levelId = temp;
                    break;
                }
            }
        }
        if (levelId == 0)
        {
            int maxLevelId1 = 0;
            ArrayList taskList = questInfo.GetFeederTaskList();
            int nCount = taskList.Count;
            for (int i = 0; i < nCount; ++i)
            {
                Z_Task task = taskList[i] as Z_Task;
                if (task.m_TaskState == (int)TaskStateType.Going)
                {
                    int temp = task.GetTaskLevel();
                    if (temp > maxLevelId1)
                    {
                        maxLevelId1 = temp;
                    }
                }
            }
            if (maxLevelId1 != 0)
            {
                levelId = maxLevelId1;
            }
        }
        if (levelId == 0)
        {
            levelId = getMaxOpenLevelID();
        }
        return levelId;
    }
    /// <summary>
    /// 返回已开放副本的ID列表
    /// </summary>
    /// <returns></returns>
    public ArrayList getAllOpenLevel()
    {
        // Collects the IDs as boxed ints in list order, using the same state-above-2 rule.
        ArrayList resultLevelIDList = new ArrayList();
        for (int i = 0; i < this.levelStateDataList.Count; i++)
        {
            G_LevelStateData lvsData = this.levelStateDataList[i] as G_LevelStateData;
            if (lvsData.getLevelState() > 2)
            {
                resultLevelIDList.Add(lvsData.getLevelID());
            }
        }
        return resultLevelIDList;
    }

    public bool checkLevelState(int levelID, bool isLarge)
    {
        // With isLarge, the test is state above 2; otherwise it is state below 2. A state of
        // exactly 2 therefore gives false either way, and an ID not in the list also gives false.
        bool state = false;
        for (int i = 0; i < this.levelStateDataList.Count; i++)
        {
            G_LevelStateData lvsData = this.levelStateDataList[i] as G_LevelStateData;
            if (levelID == lvsData.getLevelID())
            {
                if (isLarge)
                {
                    state = lvsData.getLevelState() > 2;
                }
                else
                {
                    state = lvsData.getLevelState() < 2;
                }
                break;
            }
        }
        return state;
    }

    public List<G_LevelItemDropSearchInfo> getAllOpenLevelIDAndSuggestLv()
    {
        // Produces one entry per opened difficulty of each open level, from 1 up to the stored
        // current difficulty. Levels without information, or whose suggested-level string has no
        // ';', are skipped.
        List<G_LevelItemDropSearchInfo> list = new List<G_LevelItemDropSearchInfo>();
        for (int i = 0; i < this.levelStateDataList.Count; i++)
        {
            G_LevelStateData lvsData = this.levelStateDataList[i] as G_LevelStateData;
            //循环关卡已开放的
            if (lvsData.getLevelState() > 2)
            {
                G_LevelInformation levelInfo = G_LevelInformationControl.getInstance().getLevelInformationForID(lvsData.getLevelID());
                if (levelInfo == null)
                {
                    continue;
                }
                if (!levelInfo.getSuggestLevel().Contains(";"))
                {
                    continue;//建议等级没配置
                }
                int currentDifficulty = lvsData.getLevelCurrentDifficulty();
                for (int j = 1; j <= currentDifficulty; ++j)//当前副本已开放难度
                {
                    G_LevelItemDropSearchInfo lsInfo = new G_LevelItemDropSearchInfo();
                    lsInfo.levelID = lvsData.getLevelID();
                    lsInfo.difficulty = j;
                    // Segment j-1 of the ';'-split string belongs to difficulty j, and a range
                    // "a-b" becomes its integer mean. For example, "20-31;40" gives 25 for
                    // difficulty 1 and 40 for difficulty 2.
                    string[] tempStr = levelInfo.getSuggestLevel().Split(';')[j - 1].Split('-');
                    if (tempStr.Length == 1)
                    {
                        lsInfo.suggestLv = int.Parse(tempStr[0]);
                    }
                    else
                    {
                        lsInfo.suggestLv = (int.Parse(tempStr[0]) + int.Parse(tempStr[1])) / 2;
                    }
                    list.Add(lsInfo);
                }
            }
        }

        return list;
    }

    public bool isEmpty()
    {
        // True before any data has been loaded, or after GetData with a count of zero.
        return 0 == this.levelStateDataList.Count;
    }

    /// <summary>
    /// 驻魂塔是否开启
    /// </summary>
    /// <returns></returns>
    public bool checkZhenHunOpen()
    {
        // Returns true as soon as any open entry's ID is in the level list of the portal
        // configured by ClientConst.getZhenHunPortalID.
        int portalID = ClientConst.getInstants().getZhenHunPortalID();//驻魂塔传送门ID
        G_LevelUIInformation levelUIInfo = G_LevelUIInformationControl.getInstance().getLevelUIInformationForID(portalID);
        ArrayList pyLevelIdArray = Z_Tools.createIntListFromString(levelUIInfo.getLevelIDStr());
        for (int i = 0; i < this.levelStateDataList.Count; i++)
        {
            G_LevelStateData lvsData = this.levelStateDataList[i] as G_LevelStateData;
            if (pyLevelIdArray.Contains(lvsData.getLevelID()) && lvsData.getLevelState() > 2)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 驻魂塔开启所需等级
    /// </summary>
    /// <returns></returns>
    public int getZhenHunOpenLv()
    {
        // maxLv ends up holding the lowest player level required among the portal's levels; for
        // example, requirements of 40 and 35 give 35. Returns 0 if the portal lists no levels.
        int maxLv = 0;
        int portalID = ClientConst.getInstants().getZhenHunPortalID();//驻魂塔传送门ID
        G_LevelUIInformation levelUIInfo = G_LevelUIInformationControl.getInstance().getLevelUIInformationForID(portalID);
        int[] pyLevelIdArray = Z_Tools.SplitStringToIntArray(levelUIInfo.getLevelIDStr());
        for (int i = 0; i < pyLevelIdArray.Length; ++i)
        {
            C_Level_Status levelStatus = C_Level_Status_Control.getInstance().getLevelStatusForID(pyLevelIdArray[i]);
            if (maxLv == 0 || levelStatus.getPlayerLevel() < maxLv)
            {
                maxLv = levelStatus.getPlayerLevel();
            }
        }
        return maxLv;
    }

    public bool checkIsZhenHun(int levelID)
    {
        int portalID = ClientConst.getInstants().getZhenHunPortalID();//驻魂塔传送门ID
        G_LevelUIInformation levelUIInfo = G_LevelUIInformationControl.getInstance().getLevelUIInformationForID(portalID);
        // This is a substring test on the portal's raw level-ID string.
        return levelUIInfo.getLevelIDStr().Contains(levelID.ToString());
    }

    public void updateLevelOpenInfo(ISFSArray sfsa)
    {
        // Reads a count, then that many nested records through G_LevelStateData.GetData, which
        // advances index by one slot per record. zhenHunLevelOpenCheck runs once, after all
        // records are merged.
        int index = 0;
        int size = sfsa.GetInt(index++);
        for (int i = 0; i < size; i++)
        {
            G_LevelStateData lvsData = new G_LevelStateData();
            index = lvsData.GetData(sfsa, index);
            // Stays true only when no stored entry with this ID is found.
            bool exist = true;
            for (int j = 0; j < this.levelStateDataList.Count; j++)
            {
                G_LevelStateData lvsDataControl = this.levelStateDataList[j] as G_LevelStateData;
                if (lvsData.getLevelID() == lvsDataControl.getLevelID())
                {
                    if (checkUpdateByCurrentLevel(lvsData.getLevelID(), lvsData.getLevelCurrentDifficulty()))//只在完成前置的关卡才更新字典
                    {
                        // For a known ID, the fubenOpenLevel map changes only if
                        // checkUpdateByCurrentLevel passes and either the stored entry was below
                        // state 3 or the new difficulty is higher.
                        if (lvsDataControl.getLevelState() < 3 || lvsData.getLevelCurrentDifficulty() > lvsDataControl.getLevelCurrentDifficulty())
                        {
                            if (G_GameDataCentre.fubenOpenLevel.ContainsKey(lvsData.getLevelID()))
                            {
                                G_GameDataCentre.fubenOpenLevel[lvsData.getLevelID()] = lvsData.getLevelCurrentDifficulty();// 副本的开放等级
                            }
                            else
                            {
                                G_GameDataCentre.fubenOpenLevel.Add(lvsData.getLevelID(), lvsData.getLevelCurrentDifficulty());
                            }
                        }
                    }
                    // The stored entry is replaced even when the map update above was skipped.
                    this.levelStateDataList[j] = lvsData;
                    exist = false;
                    break;
                }
            }
            if (exist)
            {
                // A new level enters the map with its difficulty and is then appended to the list.
                G_GameDataCentre.fubenOpenLevel.Add(lvsData.getLevelID(), lvsData.getLevelCurrentDifficulty());

                this.levelStateDataList.Add(lvsData);
            }
        }
        G_SceneManager.zhenHunLevelOpenCheck();
    }
    /// <summary>
    /// 服务端会把副本的状态发送给客户端，在副本未开启的情况下又满足开启的条件，就会重新把状态发给客户端，为了不让副本信息重新覆盖，用当前副本做判断
    /// </summary>
    /// <param name="levelID"></param>
    /// <param name="difficulty"></param>
    /// <returns></returns>
    private bool checkUpdateByCurrentLevel(int levelID, int difficulty)
    {
        // Looks up the configuration for this level and difficulty, and tests whether the level
        // currently being played appears as text in its target-evaluation string.
        C_Level_Status levelStatus = C_Level_Status_Control.getInstance().getLevelStatusForID(levelID, difficulty);
        return levelStatus.getTargetLevelEvaluateStr().Contains(G_GameDataCentre.currentLevelID.ToString());
    }




    public int GetData(ISFSArray sfsa, int index)
    {
        // Clears the list, then reads a count and that many nested records starting at index.
        // Returns the index after the last record.
        this.levelStateDataList.Clear();
        int size = sfsa.GetInt(index++);
        for (int i = 0; i < size; i++)
        {
            G_LevelStateData	lvsData = new G_LevelStateData();
            index = lvsData.GetData(sfsa, index);
            this.levelStateDataList.Add(lvsData);
        }
        return index;
    }

    public void UpdateLevelState(ArrayList levelStateDataList, bool isBattleZone = false)
    {
        // Each entry is merged locally through updateData before being written. The outgoing array
        // holds a count and then the five fields of each entry written flat in a row, sent under
        // "levelStateList" with method "updatelevelstate".
        ISFSArray sfsa = new SFSArray();
        sfsa.AddInt(levelStateDataList.Count);
        for (int i = 0; i < levelStateDataList.Count; i++)
        {
            G_LevelStateData levelStateData = levelStateDataList[i] as G_LevelStateData;
            this.updateData(levelStateData);
            sfsa.AddInt(levelStateData.getLevelID());
            sfsa.AddInt(levelStateData.getLevelState()); //副本状态，0-未开启，1-已开启、未通过、二星以下，2-二星(1-3以下)，3-三星(1-3)，4-最高难度三星(1-4),5-已开启1、2完成
            sfsa.AddInt(levelStateData.getLevelCurrentDifficulty());
            sfsa.AddIntArray(levelStateData.getLevelEvaluate());
            sfsa.AddIntArray(levelStateData.getLevelFinishTime());
        }
        SFSObject dt = new SFSObject();
        dt.PutSFSArray("levelStateList", sfsa);
        this.SendToServerMessage("updatelevelstate", dt, isBattleZone);
    }
    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="strMethod"></param>
    /// <param name="objData"></param>
    public void SendToServerMessage(string strMethod, SFSObject objData, bool isBattleZone = false)
    {
        // The player's u_id, the method name and the data are wrapped into one object, sent with
        // the command "PlayerLevelState" on either route.
        ISFSObject tempobj = new SFSObject();
        string uname = Z_Player_Manager.getInstants().getU_id();
        tempobj.PutUtfString("u_id", uname);
        tempobj.PutUtfString("Method", strMethod);
        tempobj.PutSFSObject("Data", objData);

        // The route depends on BattleZoneManager's state: state 6 sends through BattleZoneManager,
        // and any other state queues the message on ServerSendList.
        if (BattleZoneManager.getInstants().state == 6)
        {
            BattleZoneManager.getInstants().sendMessage("PlayerLevelState", tempobj);
        }
        else
        {
            ServerSendList.getInstants().addANewMessage("PlayerLevelState", tempobj);
        }
    }
    /// <summary>
    /// 响应函数
    /// </summary>
    /// <param name="dt"></param>
    public void ReceiveCallBack(ISFSObject dt)
    {
        // Only a successful reply to "updatelevelstate" changes anything, clearing
        // G_GameDataCentre.isCheckFinish; other replies are ignored.
        string method = dt.GetUtfString("Method");
        bool bSuccess = dt.GetBool("bSuccess");
        if (method.Equals("updatelevelstate") && bSuccess)
        {
            G_GameDataCentre.isCheckFinish = false;
        }
    }

    public void UpdateLevelState(int levelID, int levelState, int levelcurrentDifficulty, int[] levelEvaluate, int[] levelFinishTime, bool isBattleZone = false)
    {
    }
}
