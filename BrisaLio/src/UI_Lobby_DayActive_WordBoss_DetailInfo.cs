/*
 * Detail panel for one world boss, created once from a prefab under the common background and
 * reached through a static instance. UpdateDetailPanel fills in the introduction, open cost text,
 * open buff and items, rank rewards and boss drops from a Data_WorldBossLevel, then toggles each
 * group of objects by the room state. The shown boss's index is kept so that, half a second after
 * each data change event, the panel rebuilds its data from the manager's list at that index. The
 * button handlers open the room through a confirm dialog or, only while the fight is in progress,
 * ask to join it; other states show a tip.
 */
using UnityEngine;
using System;
public class UI_Lobby_DayActive_WordBoss_DetailInfo : MonoBehaviour
{
    [SerializeField]
    private UILabel label_bossIntroduce;
    [SerializeField]
    private Z_Tip_SellSecond prefab_Tip;
    [SerializeField]
    private GameObject go_TipSpawnPoint;

    [SerializeField]
    private GameObject[] gos_notOpen;
    [SerializeField]
    private GameObject[] gos_canOpen;
    [SerializeField]
    private GameObject[] gos_opening; //展示倒计时和领取奖励
    [SerializeField]
    private GameObject[] gos_timeover;
    [SerializeField]
    private GameObject[] gos_openingButBossDead;  //boss已经被击杀




    [SerializeField]
    private GameObject[] gos_cannotChallenge;



    [SerializeField]
    private WorldBoss.UI_Lobby_DayActive_WordBoss_DetailInfo_RandData ui_rankdataManager;

    [SerializeField]
    private Z_OnlyItem[] openRewardItem_Array;
    [SerializeField]
    private Z_OnlyItem[] bossDropItems;
    [SerializeField]
    private Z_OnlyItem[] bossDropItems2;
    
    [SerializeField]
    private UI_Control_BuffItem buffitem_openRewardBuff;

    [SerializeField]
    private UILabel label_openRequireIntroduce;

    [SerializeField]
    private GameObject go_two;

    [SerializeField]
    private GameObject go_one;

    /// <summary>
    /// _data backs the button handlers and the guide check, so UpdateDetailPanel must run before
    /// they are used; _dataIndex is an index into the manager's boss list.
    /// </summary>
    Data_WorldBossLevel _data;
    int _dataIndex;

    private static UI_Lobby_DayActive_WordBoss_DetailInfo instance;
    /// <summary>
    /// 获取界面单例
    /// </summary>
    public static UI_Lobby_DayActive_WordBoss_DetailInfo Instance
    {
        get
        {
            return instance;
        }
    }
    /// <summary>
    /// 获取界面单例或创建界面
    /// </summary>
    public static UI_Lobby_DayActive_WordBoss_DetailInfo GetOrCreateInstance
    {
        get
        {
            if (instance == null)
            {
                CreatePanel();
            }
            return instance;
        }
    }
    /// <summary>
    /// 创建界面
    /// </summary>
    /// <returns></returns>
    private static UI_Lobby_DayActive_WordBoss_DetailInfo CreatePanel()
    {
        GameObject panelObj = GameObject.Instantiate(Resources.Load("Prefabs/UI/WorldBoss/Window_WorldBossDetail")) as GameObject;
        GameObject parent = C_CommMainbgManager.getInstance().go;
        panelObj.transform.parent = parent.transform;
        panelObj.transform.localPosition = Vector3.zero;
        panelObj.transform.localScale = Vector3.one;
        instance = panelObj.GetComponent<UI_Lobby_DayActive_WordBoss_DetailInfo>();
        return instance;
    }

    void Awake()
    {
        instance = this;
        // Subscribed in Awake rather than OnEnable, so change events also reach the panel while it
        // is inactive, until OnDestroy unsubscribes.
        WorldBossInfoManager.Instance.onWorldBossDataChange += WaitAndUpdateUI;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
        WorldBossInfoManager.Instance.onWorldBossDataChange -= WaitAndUpdateUI;
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public void show()
    {
        C_CommMainbgManager.SetShow(0, false);
        C_CommMainbgManager.getInstance().go.SetActive(true);

        transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
        this.gameObject.SetActive(true);

        // Needs _data already set by UpdateDetailPanel, since the guide check reads its room
        // state.
        CheckForNewBie();
    }
    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void hide()
    {
        C_CommMainbgManager.SetHide();

        transform.localPosition = new Vector3(10000, 10000, transform.localPosition.z);
        transform.localPosition = new Vector3(0, 0, -25);
        this.gameObject.SetActive(false);
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
    }
    private void ShowBossList()
    {
        UI_Lobby_DayActive_WordBoss_BriefInfoList.GetOrCreateInstance.show();
    }
    private void HideAndShowBossList()
    {
        hide();
        ShowBossList();
    }

    private void UpdateUI()
    {
        // Builds a fresh wrapper from the manager's list at the stored index, so room state and
        // reward rows reflect the updated server info.
        UpdateDetailPanel(new Data_WorldBossLevel(WorldBossInfoManager.Instance.getWorldInfoList()[_dataIndex]));
    }
    void WaitAndUpdateUI()
    {
        Invoke("UpdateUI", 0.5f);
    }
    public void UpdateDetailPanel(Data_WorldBossLevel data, int dataIndex)
    {
        _dataIndex = dataIndex;
        UpdateDetailPanel(data);
    }

    void SetUILayout(bool isNeedOpen)
    {
        go_two.SetActive(isNeedOpen);
        go_one.SetActive(!isNeedOpen);
    }
    private void UpdateDetailPanel(Data_WorldBossLevel data)
    {

        this._data = data;
        // Picks the two-part or one-part layout by whether the open condition starts with "1".
        SetUILayout(data.openConditionData.StartsWith("1"));
        label_bossIntroduce.text = data.bossIntroduce;
        itemObject io = null;
        string[] classStrings = null;

        {
            int classIndex = 0;
            // Only an OpenReady room shows a cost; fields 1 and 2 of the open condition are read,
            // and here the id is looked up as a currency name whatever its value.
            if (data.roomState == Enum_WorldBossRoomState.OpenReady)
            {
                string[] conditionDatas = data.openConditionData.Split(';');
                string openConditionName = UI_Control_Tools.GetCurrencyNameByID(int.Parse(conditionDatas[1]));
                string openConditionNumber = conditionDatas[2];
                string introduce = "需要玩家用[r]x[n]开启".Replace("[r]", openConditionName).Replace("[n]", openConditionNumber);
                label_openRequireIntroduce.text = introduce;
            }
            else
            {
                label_openRequireIntroduce.text = "已开启";
            }

            // buff
            int openRewardType = 0;
            // Fields 0 and 1 of the open reward string are the buff id and level; item id and
            // count pairs follow from field 2.
            classStrings = data.openLevelRwardData.Split(';');
            int basicIDIndex1 = int.Parse(classStrings[0]);
            int lvIndex1 = int.Parse(classStrings[1]);
            Z_State_data_info buff = Z_State_data_control.getInstants().GetDataByIDandLv(basicIDIndex1,lvIndex1);
            buffitem_openRewardBuff.UpdateUI(buff);

            //gifts
            classIndex = 2;


            // One pair is read per item slot, so the string needs at least 2 + 2 × slots fields;
            // with two slots fields 2 to 5 are used. Ids below 5 are logged but still used.
            for (int i = 0; i < openRewardItem_Array.Length; i++)
            {
                io = new itemObject();


                openRewardType = int.Parse(classStrings[classIndex++]);
                if (openRewardType < 5)
                {
                    UnityEngine.Debug.LogError("data.openLevelRwardData" + data.openLevelRwardData);
                }
                io.NewItemObject(openRewardType);
                openRewardItem_Array[i].Init(io, int.Parse(classStrings[classIndex++]), false);
            }


            BossPaiming_Data[] rankRewards = data.rankRewardData;


            ui_rankdataManager.UpdateUI(rankRewards);


            // The attend reward split is replaced at once; the drop slots below read the last
            // attack reward string.
            classStrings = data.attendLevelRewardData.Split(';');
            classIndex = 0;

            classStrings = data.jishaRrewardData.Split(';');
            classIndex = 0;

            //boss死亡掉落
            int bossDiaoLuoData = 0;

            // Each drop slot consumes an id and a count, so slot 0 uses fields 0 and 1 and slot 1
            // uses fields 2 and 3. A field that fails to parse or an id below 5 ends the update
            // there, leaving the state groups below unchanged.
            for (int i = 0; i < bossDropItems.Length; i++)
            {
                io = new itemObject();

                int bossDiaolouIndex = classIndex++;
                if (!int.TryParse(classStrings[bossDiaolouIndex], out bossDiaoLuoData))
                {
                    UnityEngine.Debug.LogError("奖励排名数据格式不对" + classStrings[bossDiaolouIndex]);
                    return;
                }
                if (bossDiaoLuoData < 5)
                {
                    UnityEngine.Debug.LogError("data.bossDiaoLuoData" + data.jishaRrewardData);
                    return;
                }
                io.NewItemObject(bossDiaoLuoData);


                // Only active slots are filled; both drop rows take the same item and count at
                // index i, so bossDropItems2 must be at least as long as bossDropItems.
                if (bossDropItems[i].gameObject.activeSelf)
                {
                    bossDropItems[i].Init(io, int.Parse(classStrings[classIndex]), false);
                }
                if (bossDropItems2[i].gameObject.activeSelf)
                {
                    bossDropItems2[i].Init(io, int.Parse(classStrings[classIndex]), false);
                }
                string cszfc = bossDropItems[i].name_label.text;
                int cishuu = 0;
                bool ifFlag = false;
                for (int j = 0; j < cszfc.Length; j++)
                {
                    if (cszfc[j].Equals('['))
                    {
                        ifFlag = true;
                    }
                    else
                    {
                        if (!ifFlag)
                        {
                            cishuu++;
                        }

                        if (cszfc[j].Equals(']'))
                        {
                            ifFlag = false;
                        }
                    }
                }
                classIndex++;
            }

        }
        // Each state group is shown only for its matching room state, and null slots in these
        // arrays are skipped.
        for (int i = 0; i < gos_canOpen.Length; i++)
        {
            if (gos_canOpen[i] == null)
            {
                continue;
            }
            gos_canOpen[i].SetActive(data.roomState == Enum_WorldBossRoomState.OpenReady);
        }

        for (int i = 0; i < gos_notOpen.Length; i++)
        {
            if (gos_notOpen[i] == null)
            {
                continue;
            }
            gos_notOpen[i].SetActive(data.roomState == Enum_WorldBossRoomState.NotOpen);
        }

        for (int i = 0; i < gos_opening.Length; i++)
        {
            if (gos_opening[i] == null)
            {
                continue;
            }
            gos_opening[i].SetActive(data.roomState == Enum_WorldBossRoomState.InProcess);
        }

        for (int i = 0; i < gos_openingButBossDead.Length; i++)
        {
            if (gos_openingButBossDead[i] == null)
            {
                continue;
            }

            gos_openingButBossDead[i].SetActive(data.roomState == Enum_WorldBossRoomState.InProcessButBossDead);
        }


        for (int i = 0; i < gos_timeover.Length; i++)
        {
            if (gos_timeover[i] == null)
            {
                continue;
            }
            gos_timeover[i].SetActive(data.roomState == Enum_WorldBossRoomState.Over);
        }

        for (int i = 0; i < gos_cannotChallenge.Length; i++)
        {
            // Shown in every state except InProcess, covering the states in which the challenge is
            // refused.
            gos_cannotChallenge[i].SetActive(!(data.roomState == Enum_WorldBossRoomState.InProcess));
        }

    }

    [ContextMenu("开启")]
    public void OnClick_EnableBossBattle()
    {
        // Sends a click log first; the level and cost checks run inside OpenBossLevelConfirmUI.
        LogSender.getInstants().sendLog("click;openWorldBoss");
        _data.OpenBossLevelConfirmUI();
    }
    [ContextMenu("挑战")]
    public void OnClick_StartBossBattle()
    {

        // Only InProcess asks the server to join; every other listed state shows a tip from the
        // text table.
        switch (_data.roomState)
        {
            case Enum_WorldBossRoomState.NotOpen:
                UI_General_TipPanel.CreatePanel().UpdateTip(null, Z_Tools.ui_chars_get("weidaokaiqishijian"));
                break;
            case Enum_WorldBossRoomState.OpenReady:
                UI_General_TipPanel.CreatePanel().UpdateTip(null, Z_Tools.ui_chars_get("weikaiqi"));
                break;
            case Enum_WorldBossRoomState.InProcess:
                _data.AskChallengeFromServer();
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "bossbtnclick");
                break;
            case Enum_WorldBossRoomState.Over:
                UI_General_TipPanel.CreatePanel().UpdateTip(null, Z_Tools.ui_chars_get("huodongyijiesu"));
                break;
            case Enum_WorldBossRoomState.InProcessButBossDead:
                UI_General_TipPanel.CreatePanel().UpdateTip(null, Z_Tools.ui_chars_get("bossyijisha"));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Acts only between guide steps 79 and 80: an in-progress boss shows the fight guide,
    /// otherwise guide 80 is finished and the finishing event is shown.
    /// </summary>
    private void CheckForNewBie() 
    {
        if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(79) &&
            !Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(80))
        {
            if (_data.roomState == Enum_WorldBossRoomState.InProcess)
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canbossfight");
            }
            else
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(80);
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("12", "bossfinish");
            
            }
        }
    
    }
}
