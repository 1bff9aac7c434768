/*
 * Shows the world boss list as pages of two brief entries inside a panel created from a prefab
 * under the common background and reached through a static instance. UpdateBriefList wraps each
 * WorldBossInfo from the manager in a Data_WorldBossLevel and resets the page to the first one.
 * The ShowIndex setter clamps the page start, toggles the arrow buttons and rebuilds the entries
 * when the start changes. While enabled the panel listens to the manager's data change event with
 * UpdateUI, and half a second after each update a guide check looks for a boss the player can
 * open.
 */
using UnityEngine;
using System.Collections.Generic;
public class UI_Lobby_DayActive_WordBoss_BriefInfoList : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy only when it still points at this object, so
    /// destroying an older panel does not clear a newer one.
    /// </summary>
    private static UI_Lobby_DayActive_WordBoss_BriefInfoList instance;
    /// <summary>
    /// 获取界面单例
    /// </summary>
    public static UI_Lobby_DayActive_WordBoss_BriefInfoList Instance
    {
        get
        {
            return instance;
        }
    }
    /// <summary>
    /// 获取界面单例或创建界面
    /// </summary>
    public static UI_Lobby_DayActive_WordBoss_BriefInfoList GetOrCreateInstance
    {
        get
        {
            // CreatePanel instantiates the prefab and assigns instance itself, and the new
            // object's Awake assigns it as well.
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
    private static UI_Lobby_DayActive_WordBoss_BriefInfoList CreatePanel()
    {
        GameObject panelObj = GameObject.Instantiate(Resources.Load("Prefabs/UI/WorldBoss/Window_WorldBossList")) as GameObject;
        // Parented under the common background object, which show activates before this panel.
        panelObj.transform.parent = C_CommMainbgManager.getInstance().go.transform;
        panelObj.transform.localPosition = Vector3.zero;
        panelObj.transform.localScale = Vector3.one;
        instance = panelObj.GetComponent<UI_Lobby_DayActive_WordBoss_BriefInfoList>();
        return instance;
    }




    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means a hidden panel does not rebuild on
        // data changes.
        WorldBossInfoManager.Instance.onWorldBossDataChange += UpdateUI;
    }

    void OnDisable()
    {
        WorldBossInfoManager.Instance.onWorldBossDataChange -= UpdateUI;
    }

    [SerializeField]
    private UI_Lobby_DayActive_WordBoss_BriefInfo prefab_BriefInfo;
    [SerializeField]
    private GameObject go_spawnpoint;
    [SerializeField]
    private UIGrid grid_BriefInfoGrid;

    [SerializeField]
    private GameObject leftBtn;
    [SerializeField]
    private GameObject rightBtn;


    private List<UI_Lobby_DayActive_WordBoss_BriefInfo> bossList = new List<UI_Lobby_DayActive_WordBoss_BriefInfo>();


    /// <summary>
    /// Wrapped data for every boss, rebuilt by UpdateBriefList; the ShowIndex setter reads its
    /// length, so it must be assigned before the setter first runs.
    /// </summary>
    private Data_WorldBossLevel[] data_temp_array;

    /// <summary>
    /// Static list that gets the enter button of each entry as the entry is created.
    /// </summary>
    public static List<GameObject> bossBriefButtonList = new List<GameObject>();
    /// <summary>
    /// 显示的分页
    /// </summary>
    private int showIndex = -1;
    public int ShowIndex
    {
        get
        {
            return showIndex;
        }

        set
        {
            int lastShowIndex = showIndex;
            showIndex = value;

            // Clamping examples: with 4 entries a start of 5 becomes 2, the last page of two; with
            // 3 entries a start of 3 becomes 2; with 0 entries any start becomes 0.
            if (showIndex < 0)
            {
                showIndex = 0;
            }
            else if (showIndex > data_temp_array.Length - 1)
            {
                //长度为偶数且条目大于2时
                if (data_temp_array.Length % 2 == 0 && data_temp_array.Length >= 2)
                {
                    showIndex = data_temp_array.Length - 2;
                }
                else
                {
                    showIndex = Mathf.Max(0, data_temp_array.Length - 1);
                }
            }


            if (data_temp_array.Length == 0)
            {
                //没有条目时隐藏所有按钮
                if (leftBtn != null)
                {
                    NGUITools.SetActive(leftBtn, false);
                }
                if (rightBtn != null)
                {
                    NGUITools.SetActive(rightBtn, false);
                }
            }
            else if (showIndex == 0)
            {
                //在第一个条目是隐藏左，显示右
                if (leftBtn != null)
                {
                    NGUITools.SetActive(leftBtn, false);
                }
                if (rightBtn != null)
                {
                    NGUITools.SetActive(rightBtn, true);
                }
            }
            else if (showIndex == data_temp_array.Length - 1 || showIndex == data_temp_array.Length - 2)
            {
                //在最后一个条目时显示左隐藏右（只有一个条目时无需要条件切换）
                if (leftBtn != null)
                {
                    NGUITools.SetActive(leftBtn, true);
                }
                if (rightBtn != null)
                {
                    NGUITools.SetActive(rightBtn, false);
                }
            }
            else
            {
                if (leftBtn != null)
                {
                    NGUITools.SetActive(leftBtn, true);
                }
                if (rightBtn != null)
                {
                    NGUITools.SetActive(rightBtn, true);
                }
            }

            // Entries are rebuilt only when the index actually changes; UpdateBriefList gets round
            // this by resetting the index to -1 before setting 0.
            if (lastShowIndex != showIndex)
            {
                UpdateBriefListByIndex();
            }
        }
    }

    /// <summary>
    /// 右
    /// </summary>
    public void ShowIndexPlus()
    {
        // Pages move by two entries, matching the two entries shown at a time; the setter clamps
        // past either end.
        ShowIndex += 2;
    }
    /// <summary>
    /// 左
    /// </summary>
    public void ShowIndexMins()
    {
        ShowIndex -= 2;
    }

    /// <summary>
    /// 显示界面
    /// </summary>
    public void show()
    {
        if (UI_Lobby_DayActive_WordBoss_DetailInfo.Instance != null)
        {
            UI_Lobby_DayActive_WordBoss_DetailInfo.Instance.hide();
        }
        // Hides the detail panel and activates the common background before this panel, so the
        // list and detail views are not shown together.
        C_CommMainbgManager.getInstance().go.SetActive(true);
        C_CommMainbgManager.SetShow(0, false);

        transform.localPosition = new Vector3(0, 0, -20);
        this.gameObject.SetActive(true);
        NetworkManager.getInstants().getWorldBoss();
        // Rebuilds at once from the data the manager already holds, without waiting for the server
        // request just sent.
        UpdateUI();

        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "shenmoshow");

    }
    /// <summary>
    /// 隐藏界面
    /// </summary>
    public void hide()
    {

        C_CommMainbgManager.SetHide();
        HideSelf();
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            // hide is removed from the hall's hide action list only when both the level manager
            // and the hall manager exist.
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
    }


    /// <summary>
    /// 隐藏自身
    /// </summary>
    public void HideSelf()
    {
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// 当数据改变时，更新界面
    /// </summary>
    public void UpdateUI()
    {
        UpdateBriefList();
        // The guide check is called by name through Invoke after half a second, so renaming that
        // method stops it from running without any compile error.
        Invoke("CheckNewBie12312313212312313213212", 0.5f);
    }

    public  void UpdateBossInfoFromServer()
    {
        NetworkManager.getInstants().getWorldBoss();
    }

    private void UpdateBriefListByIndex()
    {
        // Entries on the current page: two when at least two remain from ShowIndex, otherwise one
        // or zero; e.g. 5 entries from start 4 gives one.
        int seemLen = 0;
        if (data_temp_array.Length - ShowIndex >= 2)
        {
            seemLen = 2;
        }
        else if (data_temp_array.Length - ShowIndex >= 1)
        {
            seemLen = 1;
        }
        Data_WorldBossLevel[] needToShow = new Data_WorldBossLevel[seemLen];
        for (int i = 0; i < seemLen; i++)
        {
            needToShow[i] = data_temp_array[ShowIndex + i];
        }

        //先销毁所有条目
        for (int i = bossList.Count - 1; i >= 0; i--)
        {
            Destroy(bossList[i].gameObject);
            bossList.RemoveAt(i);
        }
        if (bossList.Count > needToShow.Length)
        {
            //销毁超出个数的条目
            for (int i = bossList.Count - 1; i >= needToShow.Length; i--)
            {
                Destroy(bossList[i].gameObject);
                bossList.RemoveAt(i);
            }
        }
        else if (bossList.Count < needToShow.Length)
        {
            //在条目过少时生成新的条目
            for (int i = bossList.Count; i < needToShow.Length; i++)
            {
                GameObject createdGo = GameObject.Instantiate(prefab_BriefInfo.gameObject) as GameObject;
                createdGo.SetActive(true);
                createdGo.transform.parent = this.grid_BriefInfoGrid.gameObject.transform;
                createdGo.transform.localScale = Vector3.one;
                createdGo.transform.localPosition = Vector3.zero;
                bossList.Add(createdGo.GetComponent<UI_Lobby_DayActive_WordBoss_BriefInfo>());
                bossBriefButtonList.Add(bossList[i].GetEnterButton());
            }
        }

        if (bossList.Count != needToShow.Length)
        {
            UnityEngine.Debug.LogError(bossList.Count + "|||" + needToShow.Length);
        }

        //开始更新所有的界面
        for (int i = 0; i < bossList.Count; i++)
        {
            // The second argument is the boss's index in the full array, e.g. 3 for the second
            // entry of the page starting at 2.
            bossList[i].UpdateBossBriefInfo(needToShow[i], i + ShowIndex);
        }

        // Requests a grid reposition at three short delays after the entries are created this
        // frame.
        Invoke("ResetGrid", 0.01F);
        Invoke("ResetGrid", 0.02F);
        Invoke("ResetGrid", 0.1F);
    }

    private void ResetGrid()
    {
        grid_BriefInfoGrid.repositionNow = true;
    }

    /// <summary>
    /// 更新整个List
    /// </summary>
    public void UpdateBriefList()
    {
        // One wrapper per boss, in the same order as the manager's list.
        data_temp_array = new Data_WorldBossLevel[WorldBossInfoManager.Instance.getWorldInfoList().Count];
        for (int i = 0; i < data_temp_array.Length; i++)
        {
            data_temp_array[i] = new Data_WorldBossLevel(WorldBossInfoManager.Instance.getWorldInfoList()[i]);
        }

        showIndex = -1;
        ShowIndex = 0;
    }

    /// <summary>
    /// Acts only between guide steps 78 and 79. If any entry on the current page can be opened,
    /// checked silently with CheckIfCanOpen(false), the boss guide is shown; otherwise guides 79
    /// and 80 are marked finished and the finishing guide event is shown.
    /// </summary>
    void CheckNewBie12312313212312313213212() 
    {
        if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(78) &&
            !Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(79)) 
        {
            bool ifCanOpen = false;
            for (int i = 0; i < bossList.Count; i++)
            {
                if (bossList[i].Data.CheckIfCanOpen(false) )
                {
                    ifCanOpen = true;
                    break;
                }
            }
          
            if (bossList.Count > 0 && ifCanOpen)
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canboss");
            }
            else
            {
               Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(79);
               Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(80);
               Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("12", "bossfinish");
            
            }
    
        }
    }
}
