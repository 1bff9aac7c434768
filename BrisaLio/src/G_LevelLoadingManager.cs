/*
 * Drives a single loading overlay that sits in the prompt layer and is parked far off-screen when
 * idle. Callers show it with showLoading, showBaseLoading or showLoadingForDuration, which pick
 * one of three child panels (normal, PK, team) and route progress to it by uid; server progress
 * and disconnect reports arrive through acceptServerResponse and acceptPlayerLeftBattle. Hiding
 * happens in two steps: hideLoading only raises a flag, and Update waits out max_wait_time_to_hide
 * before it runs the finish callback, resets shared state in G_GameDataCentre and
 * G_NormalLoadingPanel, and tears the overlay down. The static instance, isLoading and
 * isShowLoadingBar tell other code whether a load is showing.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class G_LevelLoadingManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy or DestroyHandler; getInstance rebuilds it from the
    /// prefab when it is null.
    /// </summary>
    public static G_LevelLoadingManager instance;

    /// <summary>
    /// True from any show call until Update finishes hiding; acceptServerResponse ignores reports
    /// while it is false.
    /// </summary>
    public static bool isLoading;

    public enum LoadingType
    {
        NormalLoading,
        PKLoading,
        TeamLoading
    }

    /// <summary>
    /// True only from the end of showLoading until the hide delay in Update elapses.
    /// </summary>
    public static bool isShowLoadingBar = false;

    static Color32 showColor = new Color32(255, 255, 255, 255);

    public GameObject normalPanelPrefab;
    public GameObject pkPanelPrefab;
    public GameObject teamPanelPrefab;

    /// <summary>
    /// Chosen in showLoading; showLoadingForDuration and the progress routing read whatever value
    /// the last show left, which starts as NormalLoading.
    /// </summary>
    public LoadingType type;

    public G_AnchorLocalPosition logoAnchor;
    public UILabel loadingTips;
    public UILabel all_loading_tips;
    public UISprite logo;
    public UISprite normalBg;
    public UISprite meinv_sp;

    public Transform promptPanel;
    public UIAnchor promptAnchor;
    public UIAnchor lpos_anchor;
    public UIAnchor rpos_anchor;

    /// <summary>
    /// The overlay is shown and hidden by moving it rather than deactivating it; z stays at -6000
    /// in both positions.
    /// </summary>
    private Vector3 showPos = new Vector3(0.0f, -0.5f, -6000);
    private Vector3 hidePos = new Vector3(-10000.0f, -10000.0f, -6000);

    /// <summary>
    /// Last progress step per uid reported by the server; entries are dropped when that player is
    /// reported lost.
    /// </summary>
    Hashtable userProgress = new Hashtable();
    /// <summary>
    /// Uids reported as disconnected during the current load, without duplicates; showBaseLoading
    /// clears it.
    /// </summary>
    List<string> lostConnectionUser = new List<string>();
    string currentIconAtlas = string.Empty;
    string currentIconSpriteName = string.Empty;

    public GameObject icon_panel;

    /// <summary>
    /// Panel created by the last show call and parented under this overlay.
    /// </summary>
    GameObject currentLoading;

    G_NormalLoadingPanel normalLoadingPanel;
    G_PKLoadingPanel pkLoadingPanel;
    G_TeamLoadingPanel teamLoadingPanel;

    /// <summary>
    /// Callback given to showLoadingWaitAnim, run whenever a child panel reports that its intro is
    /// done.
    /// </summary>
    System.Action loadingAnimFinish;
    /// <summary>
    /// Callback passed to loadFinishByClient, run once when the delayed hide completes.
    /// </summary>
    System.Action loadFinishHandler;

    /// <summary>
    /// Callback from showLoadingForDuration; loadFinishByClient runs it once and clears it.
    /// </summary>
    System.Action loadingForDurationFinish;

    /// <summary>
    /// When true, hiding destroys the child panel and this overlay; when false, both are only
    /// deactivated.
    /// </summary>
    public bool isHideDestroy = true;

    /// <summary>
    /// Used plus one in the two-digit sprite names; RandomTxtIndex rerolls it after every hide.
    /// </summary>
    public static int random_txt_index = 1;//打开界面的时候要随机一个提示文字

    const string defaultSpriteName = "icon_default";
    const string xssSpriteName = "icon_xss";
    const string ckSpriteName = "icon_ck";
    const string mxSpriteName = "icon_mx";
    const string wdSpriteName = "icon_wd";

    /// <summary>
    /// Delay in seconds before the PK or team panel's intro animator is enabled.
    /// </summary>
    const float hideCommonBgTime = 0.3f;

    const float showColorAlpha = 1.0f;

    const float hideColorAlpha = 0.0f;

    /// <summary>
    /// Cleared when the timeout in Update fires, so the timeout runs only once per overlay
    /// instance.
    /// </summary>
    bool isConnection = true;

    /// <summary>
    /// DateTime ticks recorded by showBaseLoadingHandler, the reference point for the timeout.
    /// </summary>
    long startTime;
    const string iconCkAtlas = "IconCKAtlas";
    const string iconXSSAtlas = "IconXSSAtlas";
    const string iconMXAtlas = "IconMXAtlas";

    /// <summary>
    /// Seconds that Update has accumulated since hideLoading; G_NormalLoadingPanel reads it with
    /// max_wait_time_to_hide to animate the last stretch of the bar.
    /// </summary>
    public float wait_time_to_hide = 0;

    public float max_wait_time_to_hide = 0;

    public bool isHideLoading = false;

    /// <summary>
    /// Timeout in DateTime ticks: there are 10,000 ticks per millisecond, so 60 * 1000 * 10000
    /// ticks is 60 seconds.
    /// </summary>
    long totalTime = 60 * 1000 * 10000;

    /// <summary>
    /// Lazily creates the overlay from the LoadingPanel prefab. With a prompt root, the overlay is
    /// placed there at the origin with unit scale and its three anchors use the tip camera. In the
    /// MainMenu scene it is created even without a panel root, and its logo anchor uses the main
    /// menu camera. Otherwise null is returned.
    /// </summary>
    public static G_LevelLoadingManager getInstance()
    {
        if (null == instance)
        {
            if (null != G_PanelRoot.instance && null != G_PanelRoot.instance.promptRoot)
            {
                GameObject gameObj = Instantiate(Resources.Load("Prefabs/UI/loading/LoadingPanel")) as GameObject;
                gameObj.transform.parent = G_PanelRoot.instance.promptRoot;
                gameObj.transform.localPosition = Vector3.zero;
                gameObj.transform.localScale = Vector3.one;

                instance = gameObj.GetComponent<G_LevelLoadingManager>();
                instance.promptAnchor.uiCamera = G_PanelRoot.instance.tipCamera;
                instance.lpos_anchor.uiCamera = G_PanelRoot.instance.tipCamera;
                instance.rpos_anchor.uiCamera = G_PanelRoot.instance.tipCamera;
            }
            else if(Application.loadedLevelName.Equals("MainMenu"))
            {
                GameObject gameObj = Instantiate(Resources.Load("Prefabs/UI/loading/LoadingPanel")) as GameObject;
                if (null != G_PanelRoot.instance)
                    gameObj.transform.parent = G_PanelRoot.instance.promptRoot;
                instance = gameObj.GetComponent<G_LevelLoadingManager>();
                instance.logoAnchor.useCamera = MainMenuManager.getInstance().useCamera;
            }
        }
        return instance;
    }

    public static bool isExist()
    {
        return null != instance;
    }

    /// <summary>
    /// Registers itself as the singleton and starts parked at hidePos with the bar flag cleared, so
    /// a new overlay stays invisible until a show call.
    /// </summary>
    void Awake()
    {
        instance = this;
        transform.localPosition = hidePos;
        isShowLoadingBar = false;

        SetAllLoadingText();
    }

    /// <summary>
    /// Joins the loading prompt with every stage text, using the base-data list when
    /// G_GameDataCentre.isLoadBaseData is set, so all_loading_tips holds all texts at once.
    /// </summary>
    void SetAllLoadingText()
    {
        string str = Z_Tools.getLoadingPromptStr();
        List<string> list = new List<string>();

        if (G_GameDataCentre.isLoadBaseData)
            list = Z_Tools.getLoadingBaseDataProgressText();
        else
            list = Z_Tools.getLoadingProgressText();

        foreach (var progressText in list)        
            str += progressText;
        all_loading_tips.text = str;
    }

    void OnDestroy()
    {
        // Clears the static only while this object is still the registered one, so destroying a
        // stale duplicate does not drop the live instance.
        if (this == instance)
        {
            instance = null;
        }
    }

	/// <summary>
	/// Works only in normal loading; normalLoadingPanel is null in the other modes and after a
	/// hide.
	/// </summary>
	public void setCurrentTextIndex(int textIndex)
	{
		normalLoadingPanel.setCurrentTextIndex(textIndex);
	}

    /// <summary>
    /// Sends a progress value to the panel that matches the current type; only the team case checks
    /// for a missing panel, because that panel is not built in the Loading scene.
    /// </summary>
    public void setProgressForUID(string uid, float progress)
    {
        switch (type)
        {
            case LoadingType.NormalLoading:
                normalLoadingPanel.setProgressForUID(uid, progress);
                break;
            case LoadingType.PKLoading:
                pkLoadingPanel.setProgressForUID(uid, progress);
                break;
            case LoadingType.TeamLoading:
                if (null != teamLoadingPanel)
                    teamLoadingPanel.setProgressForUID(uid, progress);
                break;
        }
    }

    /// <summary>
    /// Only the normal panel takes incremental progress; the other types ignore it.
    /// </summary>
    public void addProgressForUID(string uid, float progress)
    {
        switch (type)
        {
            case LoadingType.NormalLoading:
                normalLoadingPanel.addProgressForUID(uid, progress);
                break;
        }
    }

    /// <summary>
    /// Shows the basic overlay and, by default, loads the Const.LoadName scene 0.5 s later via
    /// Invoke, so the overlay is on screen before the scene switch.
    /// </summary>
    public void showBaseLoading(bool isChangeLevel = true)
    {
        showBaseLoadingHandler();
        lostConnectionUser.Clear();
        isLoading = true;
        if (isChangeLevel)
            Invoke("ChangeLevel", 0.5f);
    }

    public void ChangeLevel()
    {
        Application.LoadLevel(Const.LoadName);
    }

    /// <summary>
    /// Setup shared by every show path. The tip and player icon index are rolled only while the
    /// shared tip is empty, so repeated shows in one load keep the same text until Update clears
    /// it. Example: random_txt_index 2 gives load_icon_03 and wz_03, and (2 + 1) % 2 = 1 gives
    /// meinv_01. Actor control stays off until the hide completes.
    /// </summary>
    public void showBaseLoadingHandler()
    {
        gameObject.SetActive(true);
        startTime = System.DateTime.Now.Ticks;
        if(G_GameDataCentre.loadingTips.Equals(string.Empty))
        {
            G_GameDataCentre.loadingTips = Z_Tools.randomLoadingPrompt(random_txt_index).Trim();
            G_GameDataCentre.loadPlayerIconIndex = UnityEngine.Random.Range(1, 4);
        }
        loadingTips.text = G_GameDataCentre.loadingTips;
        normalBg.enabled = true;
        normalBg.spriteName = "load_icon_" + (random_txt_index + 1).ToString("d2");
        int randomIndex = (random_txt_index + 1) % 2;//这里写2是因为美女现在只有2张
        meinv_sp.spriteName = "meinv_" + randomIndex.ToString("d2");
        logo.spriteName = "wz_" + (random_txt_index + 1).ToString("d2");
        Const.setGameActorControl(false);
        transform.localPosition = showPos;
    }

    /// <summary>
    /// Hiding only deactivates the icon panel; the background colour is reset to opaque white only
    /// on show.
    /// </summary>
    void changeCommonBgState(bool isShow)
    {
        if (isShow)
        {
            icon_panel.SetActive(true);
            normalBg.color = showColor;
        }
        else
        {
            icon_panel.SetActive(false);
        }
    }

    /// <summary>
    /// The callback fires when the chosen panel calls showAnimFinishHandler: at once from the
    /// normal panel's init, or when the PK or team intro ends.
    /// </summary>
    public void showLoadingWaitAnim(System.Action loadingAnimFinish)
    {
        this.loadingAnimFinish = loadingAnimFinish;

        showLoading();
    }

    /// <summary>
    /// Non-battle levels, and battles with isServerMode 0, get the normal panel with the common
    /// background. isServerMode 1 gets the team panel and 3 gets the PK panel; both hide the common
    /// background. Any other value keeps the previous type.
    /// </summary>
    public void showLoading()
    {
        showBaseLoadingHandler();

        if (G_GameDataCentre.currentLevelType != G_GameDataCentre.ENUM_LEVEL_TYPE.BATTLE)
        {
            type = LoadingType.NormalLoading;
            changeCommonBgState(true);
        }
        else if (BattleZoneManager.getInstants().isServerMode == 0)
        {
            type = LoadingType.NormalLoading;
            changeCommonBgState(true);
        }
        else if (BattleZoneManager.getInstants().isServerMode == 1)
        {
            type = LoadingType.TeamLoading;
            changeCommonBgState(false);
        }
        else if (BattleZoneManager.getInstants().isServerMode == 3)
        {
            type = LoadingType.PKLoading;
            changeCommonBgState(false);
        }

        switch (type)
        {
            case LoadingType.NormalLoading:
                currentLoading = Instantiate(normalPanelPrefab) as GameObject;
                normalLoadingPanel = currentLoading.GetComponent<G_NormalLoadingPanel>();
                normalLoadingPanel.init();
                break;
            case LoadingType.PKLoading:
                currentLoading = Instantiate(pkPanelPrefab) as GameObject;
                pkLoadingPanel = currentLoading.GetComponent<G_PKLoadingPanel>();
                pkLoadingPanel.init();
                pkLoadingPanel.showAnim(hideCommonBgTime);
                break;
            case LoadingType.TeamLoading:
                // No team panel is built in the Loading scene, so teamLoadingPanel stays null,
                // which setProgressForUID checks for.
                if (!Application.loadedLevelName.Equals("Loading"))
                {
                    currentLoading = Instantiate(teamPanelPrefab) as GameObject;
                    teamLoadingPanel = currentLoading.GetComponent<G_TeamLoadingPanel>();
                    teamLoadingPanel.init();
                    teamLoadingPanel.showAnim(hideCommonBgTime);
                }
                break;
        }
        // Parents the panel under the overlay so that moving or destroying the overlay carries the
        // panel with it.
        if (null != currentLoading)
        {
            currentLoading.transform.parent = transform;
            currentLoading.transform.localPosition = Vector3.zero;
        }
        isLoading = true;
        isShowLoadingBar = true;
    }

    /// <summary>
    /// Acts only when the current type is NormalLoading; otherwise nothing happens and
    /// finishBackCall is not stored. The normal panel fakes progress for duration seconds, then
    /// calls loadFinishByClient, which runs finishBackCall and hides after 2 s.
    /// </summary>
    public void showLoadingForDuration(float duration, System.Action finishBackCall)
    {
        if (type == LoadingType.NormalLoading)
        {
            showBaseLoadingHandler();

            // Reuses an existing normal panel instead of creating a second one.
            if (null == normalLoadingPanel)
            {
                currentLoading = Instantiate(normalPanelPrefab) as GameObject;
                normalLoadingPanel = currentLoading.GetComponent<G_NormalLoadingPanel>();
                normalLoadingPanel.init();
                currentLoading.transform.parent = transform;
                currentLoading.transform.localPosition = Vector3.zero;
            }

            normalLoadingPanel.showLoadingForDuration(duration, loadFinishByClient);

            loadingForDurationFinish = finishBackCall;

            isLoading = true;
        }
    }

    public void showAnimFinishHandler()
    {
        if (null != loadingAnimFinish)
        {
            loadingAnimFinish();
        }
    }

    /// <summary>
    /// Starts a 2-second delayed hide. loadFinishHandler runs when that delay ends, while the
    /// duration callback runs immediately and is cleared so it fires only once.
    /// </summary>
    public void loadFinishByClient(System.Action loadFinishHandler = null)
    {
        this.loadFinishHandler = loadFinishHandler;
        hideLoading(2.0f);
        if (null != loadingForDurationFinish)
        {
            loadingForDurationFinish();
            loadingForDurationFinish = null;
        }
    }

    /// <summary>
    /// Only flags the hide; Update does the work once wait_time_to_hide exceeds wait_time. A second
    /// call before then replaces the delay but keeps the time already accumulated.
    /// </summary>
    public void hideLoading(float wait_time = 2)
    {
        isHideLoading = true;
        max_wait_time_to_hide = wait_time;
    }

    /// <summary>
    /// Drops every panel reference so later routing calls find no panel, then removes or
    /// deactivates the child and parks the overlay off-screen.
    /// </summary>
    void hideLoadingHandler()
    {
        normalLoadingPanel = null;
        pkLoadingPanel = null;
        teamLoadingPanel = null;

        if (isHideDestroy )
        {
            if (null != currentLoading)
                Destroy(currentLoading);
        }
        else
        {
            currentLoading.SetActive(false);
        }

        transform.localPosition = hidePos;
        
    }

    /// <summary>
    /// With isHideDestroy the whole overlay is destroyed at once and the static cleared, so the
    /// next getInstance builds a new overlay from the prefab.
    /// </summary>
    void DestroyHandler()
    {
        if (isHideDestroy)
        {
            instance = null;
            DestroyImmediate(gameObject, true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Maps a profession value to its icon sprite name; any value outside the four ENUM_TYPE cases
    /// gets icon_default.
    /// </summary>
    public static string getSpriteNameForType(int type)
    {
        string spriteName = defaultSpriteName;

        switch (type)
        {
            case ENUM_TYPE.TYPE_DISPENSER:
                spriteName = xssSpriteName;
                break;
            case ENUM_TYPE.TYPE_CK:
                spriteName = ckSpriteName;
                break;
            case ENUM_TYPE.TYPE_MX:
                spriteName = mxSpriteName;
                break;
            case ENUM_TYPE.TYPE_WD:
                spriteName = wdSpriteName;
                break;
        }

        return spriteName;
    }

    /// <summary>
    /// Server progress counts only for PK and team loading while a load is showing. The panel gets
    /// the step times 25, so a report of 3 shows 75%, while userProgress keeps the raw step.
    /// </summary>
    public void acceptServerResponse(string uid, int progress)
    {
        if (!isLoading
            || type == LoadingType.NormalLoading)
        {
            return;
        }

        setProgressForUID(uid, progress * 25.0f);
        if (userProgress.ContainsKey(uid))
        {
            if (progress != (int)userProgress[uid])
            {
                userProgress[uid] = progress;
            }
        }
        else
        {
            userProgress.Add(uid, progress);
        }
    }

    /// <summary>
    /// With useUid, uidStr is one uid that has left. Otherwise uidStr holds the players still
    /// present, and each team member whose uid is not a substring of it counts as lost. The team
    /// comes from the PK zone, or for team loading from the fast team in the mini substate and the
    /// current team otherwise; if there is no team, nothing happens.
    /// </summary>
    public void acceptPlayerLeftBattle(bool useUid, string uidStr)
    {
        List<string> lostConnectionList = new List<string>();
        if (useUid)
        {
            lostConnectionList.Add(uidStr);

            if (!lostConnectionUser.Contains(uidStr))
            {
                lostConnectionUser.Add(uidStr);
            }
        }
        else
        {
            List<C_Player_showInfo> teamList = null;

            if (type == LoadingType.PKLoading)
            {
                if (ChatManager.getInstance().m_pkZone != null)
                {
                    teamList = ChatManager.getInstance().m_pkZone.listTeamPlayer;
                }
            }
            else if (type == LoadingType.TeamLoading)
            {
                if (BattleZoneManager.getInstants().subState == BattleZone_Manage.SUBSTATE_LOADING_MINI)
                {
                    //mini
                    if (ChatManager.getInstance().m_fastTeam != null)
                    {
                        teamList = ChatManager.getInstance().m_fastTeam.listTeamPlayer;
                    }
                }
                else
                {
                    //team
                    if (ChatManager.getInstance().m_teamCurrent != null)
                    {
                        teamList = ChatManager.getInstance().m_teamCurrent.listTeamPlayer;
                    }
                }
            }

            if (teamList == null)
            {
                return;
            }

            foreach (C_Player_showInfo p in teamList)
            {
                string tempUid = p.getM_uid();
                if (!uidStr.Contains(tempUid))
                {
                    lostConnectionList.Add(tempUid);

                    if (!lostConnectionUser.Contains(tempUid))
                    {
                        lostConnectionUser.Add(tempUid);
                    }
                }
            }
        }

        // Team loading greys out each lost player's slot, and both modes forget that player's
        // stored progress; in normal loading the uids are only recorded.
        switch (type)
        {
            case LoadingType.TeamLoading:
                foreach (string key in lostConnectionList)
                {
                    teamLoadingPanel.playerLostConnection(key);
                    userProgress.Remove(key);
                }
                break;
            case LoadingType.PKLoading:
                foreach (string key in lostConnectionList)
                {
                    userProgress.Remove(key);
                }
                break;
        }
    }

    /// <summary>
    /// Each frame this enforces the 60-second timeout for PK and team loads, copies the shared tip
    /// into the label, and advances a pending hide.
    /// </summary>
    void Update()
    {
        if (isLoading && isConnection)
        {
            switch (type)
            {
                case LoadingType.PKLoading:
                case LoadingType.TeamLoading:
                    {
                        // Fires only once, because isConnection stays false afterwards; the hide
                        // uses the usual 2-second delay.
                        if (System.DateTime.Now.Ticks - startTime > totalTime)
                        {
                            isConnection = false;
                            hideLoading(2.0f);

                            //隐藏新手引导
                            C_NewbieGuideManager.SetBreakLine(1, "32");
                        }
                    }
                    break;
            }
        }
        loadingTips.text = G_GameDataCentre.loadingTips;

        // When the delay ends, the finish callback runs first. Then the shared tip, icon index and
        // normal-panel stage text are reset, actor control comes back, and a new tip index is
        // rolled before the overlay is torn down.
        if (isHideLoading)
        {
            wait_time_to_hide += Time.deltaTime;
            if (wait_time_to_hide > max_wait_time_to_hide)
            {
                wait_time_to_hide = 0;
                isHideLoading = false;
                isShowLoadingBar = false;
                
                if (null != loadFinishHandler)
                {
                    loadFinishHandler();
                }

                G_GameDataCentre.loadingTips = string.Empty;
                G_GameDataCentre.loadPlayerIconIndex = 1;
                G_NormalLoadingPanel.loadingProgressText.Clear();
                G_NormalLoadingPanel.currenTextIndex = 0;
                Const.setGameActorControl(true);
                isLoading = false;

                RandomTxtIndex();

                hideLoadingHandler();

                DestroyHandler();
            }
        }
    }

    //这个逻辑很蛋疼，但又避免不了，所以放在这里处理
    public void RandomTxtIndex()
    {
        int count = Const.loading_prompt.Count;
        int random_prob = UnityEngine.Random.Range(0, 100);
        if (random_prob < 30)
        {
            random_txt_index = 2;
            return;
        }
        //正常情况下抽
        random_txt_index = UnityEngine.Random.Range(0, count);
    }
}
