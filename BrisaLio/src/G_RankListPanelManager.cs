/*
 * Drives a paged ranking panel for several rank types, from a singleton created on first use.
 * Pages arrive from the server through acceptServerDataList and are cached per rank type and page
 * number in nested Hashtables. Only missing pages are requested, and each drawn page fills 10
 * pooled row items, the top-three banner and the player's own rank summary. Selecting a row runs
 * showPromt, which sets which action buttons show and fetches that player's info. Flags that
 * Update polls then build a 3D model of the selected player and write their duel record, and
 * choose the first row a frame after a page is drawn.
 */
using System;
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// A Unity component on the rank list prefab; getInstance holds one live copy at a time, and hide
/// destroys it.
/// </summary>
public class G_RankListPanelManager : MonoBehaviour
{
    /// <summary>
    /// Rank type ids. They are the keys of rankListTabel, myDataTabel, myPageTabel and
    /// totalPageNumTabel, and the literal values in show, changeBtnState and the tab handlers match
    /// them.
    /// </summary>
    public const int RANK_TYPE_LEVEL = 0;
    public const int RANK_TYPE_FIGHT = 1;
    public const int RANK_TYPE_ARENA = 4;
    public const int RANK_TYPE_CHENG_JIU = 5;
    public const int RANK_TYPE_GONGHUI = 6;
    /// <summary>
    /// Trend codes read from getTrend in refreshForChangeType; 0 to 3 choose the flat, rise,
    /// decline and new icons.
    /// </summary>
    public const int CHANGE_TYPE_FLAT = 0;
    public const int CHANGE_TYPE_RISE = 1;
    public const int CHANGE_TYPE_DECLINE = 2;
    public const int CHANGE_TYPE_NEW = 3;
    /// <summary>
    /// Set by getInstance and cleared by hide, so isExist reports whether a panel object is
    /// currently alive.
    /// </summary>
    private static G_RankListPanelManager instance;
    /// <summary>
    /// posX and posZ are not assigned in this class, so every pooled row is placed at x and z 0
    /// under rankListPanel.
    /// </summary>
    private float posX;
    private float posZ;
    public GameObject rankItemPrefab;
    public G_RankMenuBtnManager levelBtn;
    public G_RankMenuBtnManager fightBtn;
    public G_RankMenuBtnManager arenaBtn;
    public G_RankMenuBtnManager chengJiuBtn;
    public G_RankMenuBtnManager gonghuiBtn;
    public UISprite myRankIcon;
    public UILabel myRankLabelTitle;
    public UILabel myRankLabel;
    public UISprite myChangeIcon;
    public UILabel myChangeLabel;
    public UILabel myLevel;
    public UILabel label_player_name;
    public UISprite linkMyBtnBg;
    public UILabel pageLabel;
    public UILabel tableLevel;
    public UILabel myLevelTitle;
    public Transform rankListPanel;
    public UIDraggablePanel dragPanel;
    public GameObject promptPanel;
    public GameObject promptPanelBody;
    public UISprite applyFriendBtnBg;
    public UILabel applyFriendBtnLabel;
    public GameObject iconSelect;
    public UILabel refreshCountDownLabel;
    public UIScrollBar scroll_bar;
    public UISlider slider;
    public UISprite no1Icon;
    public UILabel no1Name;
    public UISprite no2Icon;
    public UILabel no2Name;
    public UISprite no3Icon;
    public UILabel no3Name;
    /// <summary>
    /// Points at the inner Hashtable of rankListTabel for the current rank type; keys are 1-based
    /// page numbers and values are ArrayLists of PaiHang rows.
    /// </summary>
    private Hashtable currentRankList;
    /// <summary>
    /// Page count of the current type, copied from totalPageNumTabel or from a reply's "sumPage";
    /// the next and last page guards compare against it.
    /// </summary>
    private int currentTotalPageNum;
    private int currentPageNum;
    /// <summary>
    /// Set by onClickLinkMyBtn and cleared in refreshInfoForCurrentPage once the player's own row
    /// has been clicked; while set, the automatic selection of the first row is skipped.
    /// </summary>
    private bool showMyInfo;
    /// <summary>
    /// The entry whose row was last selected; the chat, info, friend and model methods all read
    /// their uid and name from it.
    /// </summary>
    private PaiHang showData;
    private string myUID;
    private FriendManager friendManager;
    private float currentRefreshTime;
    private bool isRequestForCountDown;
    /// <summary>
    /// Top-three entries taken from page 1 and drawn by refreshNo1_3Player; a null slot hides its
    /// icon, and the matching clickNo button then does nothing.
    /// </summary>
    private PaiHang no1Data;
    private PaiHang no2Data;
    private PaiHang no3Data;
    /// <summary>
    /// needShowPrompt and showPromptPlayerIndex carry a top-three click across a page-1 request, so
    /// the row can be clicked once the reply has drawn it.
    /// </summary>
    private bool needShowPrompt;
    private int showPromptPlayerIndex;
    public GameObject info_btn_go;
    public GameObject add_friend_go;
    public GameObject siliao_go;
    public UISprite info_btn_sp;
    public UISprite add_frient_btn_sp;
    /// <summary>
    /// Polled each frame by Update; setting isUpdateSelectFirstData clicks row 0 on the next frame,
    /// and setting isUpdateRightPlayer rebuilds the model of showData.
    /// </summary>
    public bool isUpdateSelectFirstData;
    public bool isUpdateRightPlayer;
    public GameObject other_player_go;
    /// <summary>
    /// Model cache: each profession has its own instance, kept and reused across selections, and
    /// other_model points at the one currently shown.
    /// </summary>
    private Z_Player_Manager other_player;
    private GameObject other_model;
    private GameObject ck_model;
    private GameObject xss_model;
    private GameObject mx_model;
    private GameObject wd_model;
    private Z_OtherRole_Controller otherRole_controller;
    public GameObject pk_info_go;
    public UILabel pk_info_label;
    public GameObject gh_info_go;
    /// <summary>
    /// The panel is hidden by moving it far up on the y axis, not by deactivating it; both vectors
    /// share the z of -15.
    /// </summary>
    public static Vector3 showPos = new Vector3(0f, 0f, -15f);
    public static Vector3 hidePos = new Vector3(0f, 100000f, -15f);
    private Vector3 menuDefaultPos = new Vector3(-250f, 0f, -5f);
    private Vector4 menuDragDefaultClipRange = new Vector4(0f, 100f, 180f, 180f);
    private Vector3 menuPosForChengJiu = new Vector3(-250f, 26f, -5f);
    /// <summary>
    /// Row i sits at y = 27 + i * -40, e.g. row 0 at 27, row 1 at -13 and row 9 at -333.
    /// </summary>
    private float firstPosY = 27f;
    private float increment = -40f;
    /// <summary>
    /// -1 matches no rank type, so the first tab handler called from show never returns early, and
    /// its deselect pass finds no button to reset.
    /// </summary>
    public int currentRankType = -1;
    /// <summary>
    /// Holds the 10 G_RankItemManager rows made by createItemObj, indexed by their position on a
    /// page.
    /// </summary>
    private ArrayList itemObjList = new ArrayList();
    /// <summary>
    /// rankListTabel, myDataTabel, myPageTabel and totalPageNumTabel are all keyed by rank type, so
    /// switching tabs keeps each type's cached pages, own entry, own page and page count.
    /// </summary>
    private Hashtable rankListTabel = new Hashtable();
    private Hashtable myDataTabel = new Hashtable();
    private Hashtable myPageTabel = new Hashtable();
    private Hashtable totalPageNumTabel = new Hashtable();
    /// <summary>
    /// Seconds left until the server refreshes the rankings, taken from "leftTime" in each reply.
    /// </summary>
    private int refreshCountDown = 3600;
    /// <summary>
    /// The minute count last written to refreshCountDownLabel; the label is rewritten only when a
    /// reply gives a different whole minute than this one, and 60 is the starting value.
    /// </summary>
    private int currentShowMinute = 60;
    /// <summary>
    /// Sprite names for the medal icons used for ranks 1 to 3 in the own-rank summary.
    /// </summary>
    public static string RANK_FIRST_ICON = "icon_rank_1";
    public static string RANK_SECOND_ICON = "icon_rank_2";
    public static string RANK_THREE_ICON = "icon_rank_3";
    /// <summary>
    /// Sprite names chosen by trend code in refreshForChangeType.
    /// </summary>
    public static string CHANGE_FLAT_ICON = "icon_rank_line";
    public static string CHANGE_NEW_ICON = "icon_rank_new";
    public static string CHANGE_RISE_ICON = "icon_rank_rise";
    public static string CHANGE_DECLINE_ICON = "icon_rank_decline";
    public static string PLAYER_TYPE_CK_ICON = "com_profession_ico_01";
    public static string PLAYER_TYPE_XSS_ICON = "com_profession_ico_02";
    public static string PLAYER_TYPE_WD_ICON = "com_profession_ico_03";
    public static string PLAYER_TYPE_MX_ICON = "com_profession_ico_04";
    public static string PLAYER_SEX_MALE = "sex_01";
    public static string PLAYER_SEX_FEMALE = "sex_00";
    public static string ITEM_BG_GREY = "bg_item_grey";
    public static string ITEM_BG_BLACK = "bg_item_black";
    /// <summary>
    /// Text keys looked up through Z_Tools.ui_chars_get for the title and column labels of each
    /// rank type.
    /// </summary>
    public static string KEY_MY_LEVEL = "paihangbangmylevel";
    public static string KEY_MY_FIGHT = "paihangbangmyfight";
    public static string KEY_MY_ARENA = "paihangbangmyarena";
    public static string KEY_MY_CHENG_JIU = "paihangbangmychengjiu";
    public static string KEY_ZAN_WU = "paihangbangzanwu";
    public static string KEY_LEVEL = "paihangbanglevel";
    public static string KEY_FIGHT = "paihangbangfight";
    public static string KEY_ARENA = "paihangbangarena";
    public static string KEY_CHENG_JIU = "paihangbangchengjiu";
    /// <summary>
    /// Scale for each medal sprite, set together with its sprite name so the three medals differ in
    /// size.
    /// </summary>
    public static Vector3 RANK_FIRST_ICON_SCALE = new Vector3(45f, 45f, 1f);
    public static Vector3 RANK_SECOND_ICON_SCALE = new Vector3(42f, 42f, 1f);
    public static Vector3 RANK_THREE_ICON_SCALE = new Vector3(39f, 39f, 1f);
    public static Color32 LABEL_ENABLE_COLOR = new Color32(byte.MaxValue, (byte) 201, (byte) 29, byte.MaxValue);
    /// <summary>
    /// linkMyBtnBg takes the enable color when the current type has an own entry and the disable
    /// color when it has none.
    /// </summary>
    public static Color32 BUTTON_ENABLE_COLOR = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
    public static Color32 BUTTON_DISABLE_COLOR = new Color32((byte) 109, (byte) 97, (byte) 81, byte.MaxValue);

    /// <summary>
    /// Loads the prefab on first use and puts it under m_CommMain at hidePos, so it stays out of
    /// view until show moves it to showPos.
    /// </summary>
    public static G_RankListPanelManager getInstance()
    {
        if (null == (UnityEngine.Object) instance)
        {
            GameObject gameObject = Object.Instantiate(Resources.Load("Prefabs/UI/rankListPanel/rankListPanel")) as GameObject;
            gameObject.transform.parent = G_PanelRoot.instance.m_CommMain;
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.localPosition = hidePos;
            instance = gameObject.GetComponent<G_RankListPanelManager>();
        }
        return instance;
    }

    /// <summary>
    /// Checks for a live panel without creating one, unlike getInstance.
    /// </summary>
    public static bool isExist()
    {
        return (UnityEngine.Object) instance != (UnityEngine.Object) null;
    }

    /// <summary>
    /// Keeps player actor control disabled every frame while the panel exists, and runs the
    /// deferred first-row selection and model refresh.
    /// </summary>
    private void Update()
    {
        Const.setGameActorControl(false);
        this.UpdateSelectFirstData();
        this.UpdateRightPlayer();
        this.UpdateShowPlayerGo();
    }

    /// <summary>
    /// Shows other_player_go while the player's own role is not shown and hides it otherwise,
    /// calling SetActive only when the state has to change.
    /// </summary>
    public void UpdateShowPlayerGo()
    {
        if (!SL_MyRoleManager.isShowMyRole)
        {
            if (!this.other_player_go.activeSelf)
                this.other_player_go.SetActive(true);
        }
        else if (this.other_player_go.activeSelf)
            this.other_player_go.SetActive(false);
    }

    /// <summary>
    /// Opens a private chat with the selected entry by setting C_ChatManager's static fields. The
    /// name from the rank entry is replaced by getName(true) when full show info for that uid is
    /// cached; the panel then hides itself.
    /// </summary>
    public void OnClickSiLiao()
    {
        C_ChatManager.g_userid = this.showData.getU_id();
        C_ChatManager.g_username = this.showData.getName();
        C_Player_showInfo showinfobyUid = C_Player_showInfoManager.getInstants().GetShowinfobyUid(this.showData.getU_id());
        if (showinfobyUid != null && showinfobyUid.getPlayerManager() != null && showinfobyUid.getPlayerManager().getPlayeInfo() != null)
            C_ChatManager.g_username = showinfobyUid.getPlayerManager().getPlayeInfo().getName(true);
        C_ChatManager.g_showprivate = true;
        this.hide();
    }

    /// <summary>
    /// Copies the slider value to the scroll bar, so the slider moves the list.
    /// </summary>
    public void OnSliderChange()
    {
        this.scroll_bar.scrollValue = this.slider.sliderValue;
    }

    /// <summary>
    /// Creates one empty page table per rank type; cleanRankListInfo clears these tables later and
    /// never removes them.
    /// </summary>
    private void initRankListTabel()
    {
        this.rankListTabel.Add(0, new Hashtable());
        this.rankListTabel.Add(1, new Hashtable());
        this.rankListTabel.Add(4, new Hashtable());
        this.rankListTabel.Add(5, new Hashtable());
        this.rankListTabel.Add(6, new Hashtable());
    }

    /// <summary>
    /// Clears the inner page tables in place instead of replacing them, so currentRankList still
    /// points at the live table of the current type after an "isUpdate" reply.
    /// </summary>
    public void cleanRankListInfo()
    {
        (this.rankListTabel[0] as Hashtable).Clear();
        (this.rankListTabel[1] as Hashtable).Clear();
        (this.rankListTabel[4] as Hashtable).Clear();
        (this.rankListTabel[5] as Hashtable).Clear();
        (this.rankListTabel[6] as Hashtable).Clear();
        this.myDataTabel.Clear();
        this.myPageTabel.Clear();
        this.totalPageNumTabel.Clear();
    }

    private void resetMenuDrag()
    {
    }

    private void refreshMenuPos(Vector3 target)
    {
    }

    /// <summary>
    /// Opens on the level tab, the same as showLevel.
    /// </summary>
    public void showDefault()
    {
        this.show(0);
    }

    public void showLevel()
    {
        this.show(0);
    }

    public void showFight()
    {
        this.show(1);
    }

    public void showArena()
    {
        this.show(4);
    }

    public void showChengJiu()
    {
        this.show(5);
    }

    public void showGongHui()
    {
        this.show(6);
    }

    /// <summary>
    /// Builds the panel state: it allocates the per-type page caches and the 10 row items, then
    /// selects the requested type. The type buttons return early when the type is already current,
    /// and currentRankType starts at -1 so the first switch always runs.
    /// </summary>
    private void show(int type)
    {
        // Paired with C_CommMainbgManager.SetHide in hide.
        C_CommMainbgManager.SetShow(1, false);
        Z_UI_OpenAni component = this.gameObject.GetComponent<Z_UI_OpenAni>();
        // The opening animation is optional; the panel works without the component.
        if ((bool) component)
            component.ShowUIAnim();
        // In the city scene, hide is registered with the hall manager so that manager can close
        // the panel; hide removes the registration again.
        if ((UnityEngine.Object) null != (UnityEngine.Object) G_CityManager.getInstance())
            Z_Hall_MonoManager.Instance.AddHideActionToList(new Action(this.hide));
        // Adds fixed keys to a Hashtable, which throws on a duplicate key, so show may run only
        // once per instance; hide destroys the instance, and getInstance creates a new one.
        this.initRankListTabel();
        this.createItemObj();
        this.resetMenuDrag();
        // Each known type sets an analytics channel name and switches to its tab; any other value
        // leaves the name empty and selects no tab.
        string channel_name = string.Empty;
        if (type == 0)
        {
            channel_name = Z_Tools.getTalkingdataChars("dengjipaihang");
            this.onClickLevelBtn();
        }
        else if (type == 1)
        {
            channel_name = Z_Tools.getTalkingdataChars("zhanlipaihang");
            this.onClickFightBtn();
        }
        else if (type == 4)
        {
            channel_name = Z_Tools.getTalkingdataChars("jingjipaihang");
            this.onClickArenaBtn();
        }
        else if (type == 5)
        {
            channel_name = Z_Tools.getTalkingdataChars("chengjiupaihang");
            this.onClickChengJiuBtn();
        }
        else if (type == 6)
        {
            channel_name = Z_Tools.getTalkingdataChars("gonghuipaihang");
            this.onClickGongHuiBtn();
        }
        SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("paihangbang"), channel_name);
        // Makes the panel visible by moving it from hidePos to showPos.
        this.transform.localPosition = G_RankListPanelManager.showPos;
        Const.setGameActorControl(false);
        // myUID and friendManager are set after the first type switch, yet
        // refreshInfoForCurrentPage and showPromt read myUID; a page already cached at that point
        // would use a null myUID.
        this.myUID = PlayerDevID.getInstants().u_id;
        this.friendManager = Z_Player_Manager.getInstants().getFriendManager();
    }

    /// <summary>
    /// Clears the singleton and destroys the object, so the next getInstance loads a new copy of
    /// the prefab with empty caches.
    /// </summary>
    public void hide()
    {
        // Moves the panel out of view at once, because Destroy only removes the object at the end
        // of the frame.
        this.transform.position = G_RankListPanelManager.hidePos;
        instance = null;
        UnityEngine.Object.Destroy((UnityEngine.Object) this.gameObject);
        // Restores actor control, which Update had turned off every frame while the panel was
        // alive.
        Const.setGameActorControl(true);
        if ((UnityEngine.Object) null != (UnityEngine.Object) G_CityManager.getInstance())
            Z_Hall_MonoManager.Instance.ClearHideActionList(new Action(this.hide));
        C_CommMainbgManager.SetHide();
    }

    /// <summary>
    /// Clears the list and builds 10 fresh rows; each one starts inactive until a page fills it.
    /// </summary>
    public void createItemObj()
    {
        this.itemObjList.Clear();
        // Always exactly 10 pooled rows; the page loops assume this count.
        for (int index = 0; index < 10; ++index)
        {
            GameObject gameObject = Object.Instantiate((UnityEngine.Object) this.rankItemPrefab) as GameObject;
            gameObject.transform.parent = this.rankListPanel;
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.localPosition = new Vector3(this.posX, this.firstPosY + (float) index * this.increment, this.posZ);
            G_RankItemManager component = gameObject.GetComponent<G_RankItemManager>();
            // Each row gets this manager and its own index, so a click on row i can report back
            // here with its data and height.
            component.init(this, index, this.dragPanel);
            gameObject.SetActive(false);
            this.itemObjList.Add((object) component);
        }
    }

    /// <summary>
    /// Selects an entry: it sets which action buttons show, starts loading that player's model and
    /// moves the selection marker to height y. The player's own entry shows no buttons, a friend
    /// gets info and chat, and anyone else also gets add friend.
    /// </summary>
    public void showPromt(PaiHang data, float y)
    {
        this.showData = data;
        this.GetOtherPlayerInfo();
        if (myUID.Equals(this.showData.getU_id()))
        {
            this.info_btn_go.SetActive(false);
            this.add_friend_go.SetActive(false);
            this.siliao_go.SetActive(false);
        }
        else if (this.friendManager.ismyfriend(this.showData.getU_id()))
        {
            this.info_btn_go.SetActive(true);
            this.siliao_go.SetActive(true);
            this.add_friend_go.SetActive(false);
        }
        else
        {
            this.info_btn_go.SetActive(true);
            this.siliao_go.SetActive(true);
            this.add_friend_go.SetActive(true);
        }
        Vector3 localPosition1 = this.promptPanelBody.transform.localPosition;
        Vector3 localPosition2 = this.iconSelect.transform.localPosition;
        // Only the marker's y changes; its x and z stay where they were in the prefab.
        this.iconSelect.transform.localPosition = new Vector3(localPosition2.x, y, localPosition2.z);
        this.iconSelect.SetActive(true);
    }

    /// <summary>
    /// Draws the cached current page into the pooled rows, resets the scroll position and writes
    /// the page label, e.g. "3/7"; a total of 0 or less is shown as "1/1".
    /// </summary>
    public void refreshInfoForCurrentPage()
    {
        int index1 = 0;
        this.scroll_bar.scrollValue = 0.0f;
        this.pageLabel.text = (this.currentPageNum.ToString() + "/" + (this.currentTotalPageNum <= 0 ? 1 : this.currentTotalPageNum));
        // Assumes the current page is already cached; both callers check ContainsKey or fill the
        // cache first, otherwise dataList is null here.
        ArrayList dataList = this.currentRankList[(object) this.currentPageNum] as ArrayList;
        int count = dataList.Count;
        // Rows map one-to-one onto the 10 pooled items. A page of more than 10 entries would index
        // past itemObjList.
        for (int index2 = 0; index2 < count; ++index2)
        {
            G_RankItemManager rankItemManager = this.itemObjList[index2] as G_RankItemManager;
            PaiHang data = dataList[index2] as PaiHang;
            // An entry with an empty name is hidden but still refreshed, so the row keeps its
            // index.
            if (string.IsNullOrEmpty(data.getName()))
                rankItemManager.gameObject.SetActive(false);
            else
                rankItemManager.gameObject.SetActive(true);
            rankItemManager.refreshInfo(data);
            // index1 stays 0 when the own uid is not on this page, so jumping to "my rank" then
            // selects the first row.
            if (this.myUID.Equals(data.getU_id()))
                index1 = index2;
        }
        // Rows past the page's entry count are hidden, e.g. a last page of 4 entries hides rows 4
        // to 9.
        for (int index2 = count; index2 < 10; ++index2)
            (this.itemObjList[index2] as G_RankItemManager).gameObject.SetActive(false);
        // The top-three banner is rebuilt only from page 1; other pages keep whatever it held
        // before.
        if (this.currentPageNum == 1)
        {
            this.no1Data = null;
            this.no2Data = null;
            this.no3Data = null;
            // Missing places stay null, e.g. a page 1 with 2 entries leaves no3Data null, so the
            // third banner slot is hidden.
            if (count >= 3)
            {
                this.no1Data = dataList[0] as PaiHang;
                this.no2Data = dataList[1] as PaiHang;
                this.no3Data = dataList[2] as PaiHang;
            }
            else if (count >= 2)
            {
                this.no1Data = dataList[0] as PaiHang;
                this.no2Data = dataList[1] as PaiHang;
            }
            else if (count >= 1)
                this.no1Data = dataList[0] as PaiHang;
        }
        // When jumping to the player's own rank, the row holding their uid is clicked, which also
        // selects that entry and loads its model.
        if (this.showMyInfo)
        {
            (this.itemObjList[index1] as G_RankItemManager).OnClick();
            // Own rows past index 5 lie below the visible area, so the list scrolls to the bottom;
            // the slider shows only for more than 7 rows.
            if (index1 > 5)
                this.scroll_bar.scrollValue = 1f;
            this.showMyInfo = false;
            this.isUpdateSelectFirstData = false;
        }
        else
            this.iconSelect.SetActive(false);
        // Eight or more rows show the slider; seven or fewer hide it.
        this.slider.gameObject.SetActive(count > 7);
        this.refreshNo1_3Player();
        // Set by the top-three buttons; a page-1 reply re-selects row showPromptPlayerIndex once
        // it has been drawn.
        if (!this.needShowPrompt)
            return;
        (this.itemObjList[this.showPromptPlayerIndex] as G_RankItemManager).OnClick();
        this.needShowPrompt = false;
        this.isUpdateSelectFirstData = false;
    }

    /// <summary>
    /// Fills the three banner slots; the icon sprite is "icon_0" followed by the profession, e.g.
    /// profession 2 gives "icon_02".
    /// </summary>
    private void refreshNo1_3Player()
    {
        if (this.no1Data == null)
        {
            this.no1Icon.gameObject.SetActive(false);
            this.no1Name.text = string.Empty;
        }
        else
        {
            this.no1Icon.gameObject.SetActive(true);
            this.no1Icon.spriteName = "icon_0" + this.no1Data.getProfession();
            this.no1Name.text = this.no1Data.getName();
        }
        if (this.no2Data == null)
        {
            this.no2Icon.gameObject.SetActive(false);
            this.no2Name.text = string.Empty;
        }
        else
        {
            this.no2Icon.gameObject.SetActive(true);
            this.no2Icon.spriteName = "icon_0" + this.no2Data.getProfession();
            this.no2Name.text = this.no2Data.getName();
        }
        if (this.no3Data == null)
        {
            this.no3Icon.gameObject.SetActive(false);
            this.no3Name.text = string.Empty;
        }
        else
        {
            this.no3Icon.gameObject.SetActive(true);
            this.no3Icon.spriteName = "icon_0" + this.no3Data.getProfession();
            this.no3Name.text = this.no3Data.getName();
        }
    }

    /// <summary>
    /// Called with false for the old type and then with true for the new one. The true call resets
    /// to page 1, sets the labels for that type and loads its data. It also queues the first row to
    /// be selected unless a jump to the player's own rank is pending.
    /// </summary>
    public void changeBtnState(bool isShow)
    {
        // The duel record and guild info widgets are reset on every call; only the arena and guild
        // cases turn them on again.
        pk_info_go.SetActive(false);
        this.pk_info_label.enabled = false;
        this.gh_info_go.SetActive(false);
        if (isShow)
        {
            // Every tab switch starts on page 1 with no row selected.
            this.currentPageNum = 1;
            this.iconSelect.SetActive(false);
            this.label_player_name.text = Z_Tools.ui_chars_get("wanjiaxinxi");
            switch (this.currentRankType)
            {
                case 0:
                    this.levelBtn.changeState(true);
                    this.myLevelTitle.text = Z_Tools.ui_chars_get(KEY_MY_LEVEL) + ":";
                    this.tableLevel.text = Z_Tools.ui_chars_get(KEY_LEVEL);
                    // Each case sets the player's own value for that ranking next to the title,
                    // then loads the list through changeDataList.
                    this.myLevel.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv().ToString() + string.Empty;
                    this.changeDataList();
                    break;
                case 1:
                    this.fightBtn.changeState(true);
                    this.myLevelTitle.text = Z_Tools.ui_chars_get(KEY_MY_FIGHT) + ":";
                    this.tableLevel.text = Z_Tools.ui_chars_get(KEY_FIGHT);
                    this.myLevel.text = Z_Player_Manager.getInstants().getPlayeInfo().getTotalScore().ToString() + string.Empty;
                    this.changeDataList();
                    break;
                case 4:
                    this.pk_info_label.enabled = true;
                    this.pk_info_go.SetActive(true);
                    this.arenaBtn.changeState(true);
                    this.myLevelTitle.text = Z_Tools.ui_chars_get(KEY_MY_ARENA) + ":";
                    this.tableLevel.text = Z_Tools.ui_chars_get(KEY_ARENA);
                    this.myLevel.text = Z_Player_Manager.getInstants().getPlayeInfo().getArenaPoint().ToString() + string.Empty;
                    this.changeDataList();
                    break;
                case 5:
                    this.chengJiuBtn.changeState(true);
                    this.myLevelTitle.text = Z_Tools.ui_chars_get(KEY_MY_CHENG_JIU) + ":";
                    this.tableLevel.text = Z_Tools.ui_chars_get(KEY_CHENG_JIU);
                    this.myLevel.text = Z_Player_Manager.getInstants().getPlayerChengJiuManager().GetTotalPoint().ToString() + string.Empty;
                    this.changeDataList();
                    break;
                case 6:
                    this.gh_info_go.SetActive(true);
                    this.gonghuiBtn.changeState(true);
                    this.label_player_name.text = Z_Tools.ui_chars_get("gonghuixinxi");
                    // The guild tab reuses the achievement title key and total point for the
                    // player's own value.
                    this.myLevelTitle.text = Z_Tools.ui_chars_get(KEY_MY_CHENG_JIU) + ":";
                    this.tableLevel.text = Z_Tools.ui_chars_get("gongxian");
                    this.myLevel.text = Z_Player_Manager.getInstants().getPlayerChengJiuManager().GetTotalPoint().ToString() + string.Empty;
                    this.changeDataList();
                    break;
            }
            // Skips the automatic first-row selection while a jump to the player's own rank is
            // pending.
            if (this.showMyInfo)
                return;
            this.isUpdateSelectFirstData = true;
        }
        else
        {
            // Deselects the old tab's button; this branch changes no data.
            switch (this.currentRankType)
            {
                case 0:
                    this.levelBtn.changeState(false);
                    break;
                case 1:
                    this.fightBtn.changeState(false);
                    break;
                case 4:
                    this.arenaBtn.changeState(false);
                    break;
                case 5:
                    this.chengJiuBtn.changeState(false);
                    break;
                case 6:
                    this.gonghuiBtn.changeState(false);
                    break;
            }
        }
    }

    /// <summary>
    /// Clicks row 0 a frame after it was requested, once the page rows have their data; it is
    /// cleared whether or not a row existed.
    /// </summary>
    public void UpdateSelectFirstData()
    {
        if (!this.isUpdateSelectFirstData)
            return;
        if (this.itemObjList != null && this.itemObjList.Count > 0)
            (this.itemObjList[0] as G_RankItemManager).OnClick();
        this.isUpdateSelectFirstData = false;
    }

    /// <summary>
    /// Redraws the current page and the own-rank summary; it is used after a tab switch or a full
    /// refresh, when the page count and own entry may have changed.
    /// </summary>
    private void refreshForChangeType()
    {
        // Throws if no page count is cached for this type; it is only reached after a reply or
        // from a page found in the cache, and both imply the count was stored.
        this.currentTotalPageNum = (int) this.totalPageNumTabel[(object) this.currentRankType];
        this.refreshInfoForCurrentPage();
        if (this.myDataTabel.ContainsKey((object) this.currentRankType))
        {
            PaiHang paiHang = this.myDataTabel[(object) this.currentRankType] as PaiHang;
            // getPosition is zero-based, so position 0 becomes rank 1. Ranks 1 to 3 get a medal
            // icon and higher ranks get the "XXX" text.
            int num = paiHang.getPosition() + 1;
            if (num > 3)
            {
                this.myRankIcon.gameObject.SetActive(false);
                this.myRankLabel.gameObject.SetActive(true);
                this.myRankLabel.text = Z_Tools.ui_chars_get("dinming").Replace("XXX", num.ToString());
            }
            else
            {
                this.myRankIcon.gameObject.SetActive(true);
                this.myRankLabel.gameObject.SetActive(false);
                switch (num)
                {
                    case 1:
                        this.myRankIcon.spriteName = G_RankListPanelManager.RANK_FIRST_ICON;
                        this.myRankIcon.transform.localScale = G_RankListPanelManager.RANK_FIRST_ICON_SCALE;
                        break;
                    case 2:
                        this.myRankIcon.spriteName = G_RankListPanelManager.RANK_SECOND_ICON;
                        this.myRankIcon.transform.localScale = G_RankListPanelManager.RANK_SECOND_ICON_SCALE;
                        break;
                    case 3:
                        this.myRankIcon.spriteName = G_RankListPanelManager.RANK_THREE_ICON;
                        this.myRankIcon.transform.localScale = G_RankListPanelManager.RANK_THREE_ICON_SCALE;
                        break;
                }
            }
            // A trend outside 0 to 3 keeps whatever sprite the icon had before.
            this.myChangeIcon.gameObject.SetActive(true);
            this.myChangeLabel.gameObject.SetActive(false);
            switch (paiHang.getTrend())
            {
                case 0:
                    this.myChangeIcon.spriteName = G_RankListPanelManager.CHANGE_FLAT_ICON;
                    break;
                case 1:
                    this.myChangeIcon.spriteName = G_RankListPanelManager.CHANGE_RISE_ICON;
                    break;
                case 2:
                    this.myChangeIcon.spriteName = G_RankListPanelManager.CHANGE_DECLINE_ICON;
                    break;
                case 3:
                    this.myChangeIcon.spriteName = G_RankListPanelManager.CHANGE_NEW_ICON;
                    break;
            }
            this.linkMyBtnBg.color = G_RankListPanelManager.BUTTON_ENABLE_COLOR;
        }
        else
        {
            // With no own entry for this type, the "my rank" fields show the placeholder text and
            // the jump button is greyed. onClickLinkMyBtn also returns early in this case.
            this.myRankIcon.gameObject.SetActive(false);
            this.myRankLabel.gameObject.SetActive(true);
            this.myRankLabel.text = Z_Tools.ui_chars_get(G_RankListPanelManager.KEY_ZAN_WU);
            this.myChangeIcon.gameObject.SetActive(false);
            this.myChangeLabel.gameObject.SetActive(true);
            this.myChangeLabel.text = Z_Tools.ui_chars_get(G_RankListPanelManager.KEY_ZAN_WU);
            this.linkMyBtnBg.color = G_RankListPanelManager.BUTTON_DISABLE_COLOR;
        }
    }

    /// <summary>
    /// Looks up the current type's page table and draws the page on a cache hit, so switching back
    /// to a tab already visited sends no request.
    /// </summary>
    public void changeDataList()
    {
        // Pages are cached per rank type; a miss asks the server for this type with cmd 131073.
        this.currentRankList = this.rankListTabel[(object) this.currentRankType] as Hashtable;
        if (this.currentRankList.ContainsKey((object) this.currentPageNum))
        {
            this.refreshForChangeType();
        }
        else
        {
            // The wait overlay stays until acceptServerDataList hides it.
            C_WaiteControl.mInstance.show();
            NetworkManager.getInstants().getPaiHangData(131073, this.currentRankType, this.currentPageNum);
        }
    }

    /// <summary>
    /// Handles both rank request replies: 131073 for a type switch or a jump to page 1, and other
    /// cmds for page requests. It caches the page and any own entry and page count, redraws the
    /// list and updates the refresh countdown label.
    /// </summary>
    public void acceptServerDataList(ISFSObject data)
    {
        // Hides the wait overlay first, so it is cleared whatever kind of reply arrives; every
        // branch below assumes the reply belongs to currentRankType as it stands now.
        C_WaiteControl.mInstance.hide();
        this.isRequestForCountDown = false;
        // A reply queues the first-row selection unless a jump to the player's own rank is
        // pending; refreshInfoForCurrentPage may then cancel it when it clicks a row itself.
        if (!this.showMyInfo)
            this.isUpdateSelectFirstData = true;
        int cmd = data.GetInt("cmd");
        // 131073 answers a rank-type switch and carries page 1 ("firstPageData"); any other cmd
        // carries the page named by "responsePage".
        if (cmd == 131073)
        {
            // "ownData" is parsed as the player's own entry from index 0, and "ownPage" is the
            // page holding it; onClickLinkMyBtn jumps to that page. A reply without it keeps any
            // earlier own entry for this type.
            if (data.ContainsKey("ownData"))
            {
                ISFSArray sfsArray = data.GetSFSArray("ownData");
                int key = data.GetInt("ownPage");
                PaiHang paiHang = new PaiHang();
                paiHang.getData(sfsArray, 0);
                if (this.myDataTabel.ContainsKey((object) this.currentRankType))
                {
                    this.myDataTabel[(object) this.currentRankType] = (object) paiHang;
                    this.myPageTabel[(object) this.currentRankType] = (object) key;
                }
                else
                {
                    this.myDataTabel.Add((object) this.currentRankType, (object) paiHang);
                    this.myPageTabel.Add((object) this.currentRankType, (object) key);
                }
            }
            int sumPage = data.GetInt("sumPage");
            ISFSArray sfsArray1 = data.GetSFSArray("firstPageData");
            // A sumPage of 0 (an empty ranking) is stored as 1, so the page label reads "1/1" and
            // the next/last guards compare against a page that exists.
            if (sumPage == 0)
                sumPage = 1;
            this.currentTotalPageNum = sumPage;
            if (this.totalPageNumTabel.ContainsKey((object) this.currentRankType))
                this.totalPageNumTabel[(object) this.currentRankType] = (object) sumPage;
            else
                this.totalPageNumTabel.Add((object) this.currentRankType, (object) sumPage);
            // The rows are parsed from index 0 of the array.
            ArrayList paihangList = PaiHangManager.getInstance().getPaihangList(sfsArray1, 0);
            // The first-page payload is always stored under key 1, whatever currentPageNum is when
            // the reply arrives.
            if (this.currentRankList.ContainsKey((object) 1))
                this.currentRankList[(object) 1] = (object) paihangList;
            else
                this.currentRankList.Add((object) 1, (object) paihangList);
            // Draws page 1 only if currentPageNum is 1; refreshInfoForCurrentPage reads the page
            // named by currentPageNum.
            this.refreshForChangeType();
        }
        else
        {
            bool refreshTable = data.GetBool("isUpdate");
            // With "isUpdate" the server has rebuilt the rankings, so every cached page, own entry
            // and page count of every type is dropped before the fresh page is stored.
            if (refreshTable)
            {
                // Clearing here drops even the other types' caches, so switching to another tab
                // afterwards requests its pages again.
                this.cleanRankListInfo();
                if (data.ContainsKey("ownData"))
                {
                    ISFSArray sfsArray = data.GetSFSArray("ownData");
                    int key = data.GetInt("ownPage");
                    PaiHang paiHang = new PaiHang();
                    paiHang.getData(sfsArray, 0);
                    if (this.myDataTabel.ContainsKey((object) this.currentRankType))
                    {
                        this.myDataTabel[(object) this.currentRankType] = (object) paiHang;
                        this.myPageTabel[(object) this.currentRankType] = (object) key;
                    }
                    else
                    {
                        this.myDataTabel.Add((object) this.currentRankType, (object) paiHang);
                        this.myPageTabel.Add((object) this.currentRankType, (object) key);
                    }
                }
                int sumPage = data.GetInt("sumPage");
                if (sumPage == 0)
                    sumPage = 1;
                this.currentTotalPageNum = sumPage;
                if (this.totalPageNumTabel.ContainsKey((object) this.currentRankType))
                    this.totalPageNumTabel[(object) this.currentRankType] = (object) sumPage;
                else
                    this.totalPageNumTabel.Add((object) this.currentRankType, (object) sumPage);
                // After the clear, the fresh page and its number come from "responsePage" and
                // "responseData", as in the branch below.
                int responsePage = data.GetInt("responsePage");
                ISFSArray sfsArray1 = data.GetSFSArray("responseData");
                // currentPageNum follows the server's "responsePage", which can differ from the
                // page that was asked for.
                this.currentPageNum = responsePage;
                ArrayList paihangList = PaiHangManager.getInstance().getPaihangList(sfsArray1, 0);
                if (this.currentRankList.ContainsKey((object) this.currentPageNum))
                    this.currentRankList[(object) this.currentPageNum] = (object) paihangList;
                else
                    this.currentRankList.Add((object) this.currentPageNum, (object) paihangList);
                // A full refresh redraws the own-rank summary as well, since the own entry and
                // page count may have changed.
                this.refreshForChangeType();
            }
            else
            {
                // A normal page reply caches one more page and redraws only the list; the own-rank
                // summary and page count are left as they were.
                int responsePage = data.GetInt("responsePage");
                ISFSArray sfsArray1 = data.GetSFSArray("responseData");
                this.currentPageNum = responsePage;
                ArrayList paihangList = PaiHangManager.getInstance().getPaihangList(sfsArray1, 0);
                if (this.currentRankList.ContainsKey((object) this.currentPageNum))
                    this.currentRankList[(object) this.currentPageNum] = (object) paihangList;
                else
                    this.currentRankList.Add((object) this.currentPageNum, (object) paihangList);
                this.refreshInfoForCurrentPage();
            }
        }
        // "leftTime" is in milliseconds, e.g. 1,830,000 ms gives 1830 s and 30 minutes. The label
        // is rewritten only when the whole minute changes, and below one minute it shows "<1".
        this.refreshCountDown = (int) data.GetLong("leftTime") / 1000;
        int num = this.refreshCountDown / 60;
        if (num == this.currentShowMinute)
            return;
        this.currentShowMinute = num;
        // e.g. 1830 seconds gives 30 whole minutes and a label of 30 followed by the two text
        // keys; 45 seconds gives 0, shown as "<1".
        if (this.currentShowMinute > 0)
            this.refreshCountDownLabel.text = this.currentShowMinute + Z_Tools.ui_chars_get("fen") + Z_Tools.ui_chars_get("houshuaxin");
        else
            this.refreshCountDownLabel.text = "<1" + Z_Tools.ui_chars_get("fen") + Z_Tools.ui_chars_get("houshuaxin");
    }

    /// <summary>
    /// The top-three entries are rows 0 to 2 of page 1. On another page, page 1 is requested with
    /// 131073, and that reply clicks the row through needShowPrompt.
    /// </summary>
    private void clickPlayerIconHandler()
    {
        // On page 1 the top-three rows are already drawn, so the row is clicked at once.
        if (this.currentPageNum == 1)
        {
            (this.itemObjList[this.showPromptPlayerIndex] as G_RankItemManager).OnClick();
            this.needShowPrompt = false;
        }
        else
        {
            this.currentPageNum = 1;
            // This request shows no wait overlay, unlike changeDataList and changePageHandler; the
            // reply is handled by the 131073 branch of acceptServerDataList.
            NetworkManager.getInstants().getPaiHangData(131073, this.currentRankType, this.currentPageNum);
        }
    }

    public void onClickCancelBtn()
    {
        this.hide();
    }

    /// <summary>
    /// Each tab handler keeps the same order: deselect the old type while currentRankType still
    /// names it, set the new type, then select it, which loads its data.
    /// </summary>
    public void onClickLevelBtn()
    {
        if (this.currentRankType == 0)
            return;
        this.changeBtnState(false);
        this.currentRankType = 0;
        this.changeBtnState(true);
        this.refreshMenuPos(this.menuDefaultPos);
    }

    public void onClickFightBtn()
    {
        if (this.currentRankType == 1)
            return;
        this.changeBtnState(false);
        this.currentRankType = 1;
        this.changeBtnState(true);
    }

    public void onClickArenaBtn()
    {
        if (this.currentRankType == 4)
            return;
        this.changeBtnState(false);
        this.currentRankType = 4;
        this.changeBtnState(true);
    }

    public void onClickChengJiuBtn()
    {
        if (this.currentRankType == 5)
            return;
        this.changeBtnState(false);
        this.currentRankType = 5;
        this.changeBtnState(true);
        this.refreshMenuPos(this.menuPosForChengJiu);
    }

    public void onClickGongHuiBtn()
    {
        if (this.currentRankType == 6)
            return;
        this.changeBtnState(false);
        this.currentRankType = 6;
        this.changeBtnState(true);
        this.refreshMenuPos(this.menuPosForChengJiu);
    }

    /// <summary>
    /// Draws the target page from the cache or requests it with cmd 131074; that reply takes the
    /// non-131073 branch of acceptServerDataList.
    /// </summary>
    private void changePageHandler()
    {
        if (this.currentRankList.ContainsKey((object) this.currentPageNum))
        {
            this.refreshInfoForCurrentPage();
        }
        else
        {
            C_WaiteControl.mInstance.show();
            NetworkManager.getInstants().getPaiHangData(131074, this.currentRankType, this.currentPageNum);
        }
    }

    /// <summary>
    /// The page number is changed before loading, so a cache miss requests the new page.
    /// </summary>
    public void onClickPrevPageBtn()
    {
        if (this.currentPageNum == 1)
            return;
        --this.currentPageNum;
        this.changePageHandler();
    }

    /// <summary>
    /// The same change-then-load pattern as onClickPrevPageBtn, bounded by currentTotalPageNum.
    /// </summary>
    public void onClickNextPageBtn()
    {
        // The guards use equality only; currentTotalPageNum is at least 1 once a reply has
        // arrived.
        if (this.currentTotalPageNum == this.currentPageNum)
            return;
        ++this.currentPageNum;
        this.changePageHandler();
    }

    /// <summary>
    /// Jumps to page 1 through the same cache-or-request path.
    /// </summary>
    public void onClickFirstPageBtn()
    {
        if (this.currentPageNum == 1)
            return;
        this.currentPageNum = 1;
        this.changePageHandler();
    }

    /// <summary>
    /// Jumps to the last page, e.g. on page 3 of 7 it loads page 7.
    /// </summary>
    public void onClickLastPageBtn()
    {
        if (this.currentTotalPageNum == this.currentPageNum)
            return;
        this.currentPageNum = this.currentTotalPageNum;
        this.changePageHandler();
    }

    /// <summary>
    /// Returns at once when no own page is known for this type; otherwise it moves to that page,
    /// flags showMyInfo so the own row is clicked once drawn, and loads the page from the cache or
    /// the server.
    /// </summary>
    public void onClickLinkMyBtn()
    {
        if (!this.myPageTabel.ContainsKey((object) this.currentRankType))
            return;
        this.currentPageNum = (int) this.myPageTabel[(object) this.currentRankType];
        this.showMyInfo = true;
        if (this.currentRankList.ContainsKey((object) this.currentPageNum))
        {
            this.refreshInfoForCurrentPage();
        }
        else
        {
            C_WaiteControl.mInstance.show();
            NetworkManager.getInstants().getPaiHangData(131074, this.currentRankType, this.currentPageNum);
        }
    }

    /// <summary>
    /// Runs from Update once isUpdateRightPlayer is set, for the player's own entry at once, and
    /// for others once the player info reply has set the flag. If no show info is cached for that
    /// uid, the model is left unchanged but the wait dialog still closes.
    /// </summary>
    public void UpdateRightPlayer()
    {
        if (!this.isUpdateRightPlayer)
            return;
        // The player's own model is built from the local Z_Player_Manager, with no request.
        if (this.showData.getU_id().Equals(Z_Player_Manager.getInstants().getU_id()))
        {
            this.CreatOtherPlayer(Z_Player_Manager.getInstants());
        }
        else
        {
            C_Player_showInfo showinfobyUid = C_Player_showInfoManager.getInstants().GetShowinfobyUid(this.showData.getU_id());
            if (showinfobyUid != null)
            {
                Z_Player_Manager playerManager = showinfobyUid.getPlayerManager();
                this.CreatOtherPlayer(playerManager);
            }
        }
        // The wait dialog is closed even for the player's own entry, for which none was opened.
        C_WaiteControl.HideDialog();
        this.isUpdateRightPlayer = false;
    }

    /// <summary>
    /// Own data is local; for another player it requests info tagged "paihang_single" and shows a
    /// wait dialog until UpdateRightPlayer runs.
    /// </summary>
    public void GetOtherPlayerInfo()
    {
        // Compares uids as strings with Equals.
        if (this.showData.getU_id().Equals(Z_Player_Manager.getInstants().getU_id()))
        {
            this.isUpdateRightPlayer = true;
        }
        else
        {
            C_WaiteControl.ShowDialog();
            // The "paihang_single" tag is passed along with the uid in the player info request.
            NetworkManager.getInstants().getTheOtherPlayerInfo(this.showData.getU_id(), "paihang_single");
        }
    }

    /// <summary>
    /// Hands the selected entry to the team panel through its static fields, closes the prompt and
    /// hides the 3D model.
    /// </summary>
    public void onClickShowInfoBtn()
    {
        this.promptPanel.SetActive(false);
        C_TeamPanelManager.g_waibuuserid = this.showData.getU_id();
        C_TeamPanelManager.g_waibuusername = this.showData.getName();
        C_TeamPanelManager.g_waibudeatiluser = true;
        C_TeamPanelManager.MyRole_no_ActorControl = true;
        this.other_player_go.SetActive(false);
    }

    /// <summary>
    /// Does nothing for the player's own entry or an existing friend; otherwise it closes the
    /// prompt and sends a friend request for the selected uid.
    /// </summary>
    public void onClickApplyFriendBtn()
    {
        if (this.myUID.Equals(this.showData.getU_id()) || this.friendManager.isFriend(this.showData.getU_id()))
            return;
        this.promptPanel.SetActive(false);
        Z_Player_Manager.getInstants().getFriendManager().sendFriendApplyMessage(this.showData.getU_id());
    }

    /// <summary>
    /// Closes the prompt panel only; the selection and the model stay as they are.
    /// </summary>
    public void onClickPromptBtn()
    {
        this.promptPanel.SetActive(false);
    }

    /// <summary>
    /// clickNo1Btn, clickNo2Btn and clickNo3Btn differ only in the slot they check and the row
    /// index 0, 1 or 2 they pass on.
    /// </summary>
    public void clickNo1Btn()
    {
        if (this.no1Data == null)
            return;
        this.needShowPrompt = true;
        this.showPromptPlayerIndex = 0;
        this.clickPlayerIconHandler();
    }

    public void clickNo2Btn()
    {
        if (this.no2Data == null)
            return;
        this.needShowPrompt = true;
        this.showPromptPlayerIndex = 1;
        this.clickPlayerIconHandler();
    }

    public void clickNo3Btn()
    {
        if (this.no3Data == null)
            return;
        this.needShowPrompt = true;
        this.showPromptPlayerIndex = 2;
        this.clickPlayerIconHandler();
    }

    /// <summary>
    /// Each profession's model is created once and reused. All children whose name contains
    /// "_model" are hidden first, so only the chosen profession shows. A profession other than 1 to
    /// 4 keeps the previous other_model.
    /// </summary>
    public void CreatOtherPlayer(Z_Player_Manager m_other_player)
    {
        this.other_player = m_other_player;
        // Child names are checked rather than the cached fields, so every model under
        // other_player_go is hidden, whichever profession it belongs to.
        for (int index = 0; index < this.other_player_go.transform.childCount; ++index)
        {
            Transform child = this.other_player_go.transform.GetChild(index);
            if (child.name.Contains("_model"))
                child.gameObject.SetActive(false);
        }
        if (this.other_player != null)
        {
            switch (this.other_player.getPlayeInfo().getProfession())
            {
                case Const.PLAYER_KIND_CK:
                    // The model is instantiated only on the first use of each profession and
                    // reused afterwards.
                    if ((UnityEngine.Object) this.ck_model == (UnityEngine.Object) null)
                        this.ck_model = Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
                    this.other_model = this.ck_model;
                    // Renaming gives the model a name containing "_model", so the hiding loop
                    // catches it on the next call.
                    this.other_model.transform.name = "other_ck_model";
                    break;
                case Const.PLAYER_KIND_XSS:
                    if ((UnityEngine.Object) this.xss_model == (UnityEngine.Object) null)
                        this.xss_model = Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
                    this.other_model = this.xss_model;
                    this.other_model.transform.name = "other_xss_model";
                    break;
                case Const.PLAYER_KIND_WD:
                    if ((UnityEngine.Object) this.wd_model == (UnityEngine.Object) null)
                        this.wd_model = Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
                    this.other_model = this.wd_model;
                    this.other_model.transform.name = "other_wd_model";
                    break;
                case Const.PLAYER_KIND_MX:
                    if ((UnityEngine.Object) this.mx_model == (UnityEngine.Object) null)
                        this.mx_model = Object.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
                    this.other_model = this.mx_model;
                    this.other_model.transform.name = "other_mx_model";
                    break;
            }
            if ((UnityEngine.Object) this.other_model != (UnityEngine.Object) null)
            {
                this.other_model.SetActive(true);
                // The controller is reused if present and added if not, so repeated selections do
                // not stack controllers.
                this.otherRole_controller = this.other_model.GetComponent<Z_OtherRole_Controller>();
                if ((UnityEngine.Object) this.otherRole_controller == (UnityEngine.Object) null)
                    this.otherRole_controller = this.other_model.AddComponent<Z_OtherRole_Controller>();
                // The model is parented under other_player_go and its position and scale are
                // reset, placing it at the anchor's origin.
                this.other_model.transform.parent = this.other_player_go.transform;
                this.other_model.transform.localPosition = Vector3.zero;
                this.other_model.transform.localScale = Vector3.one;
                Z_Collider_Manager component = this.other_model.GetComponent<Z_Collider_Manager>();
                // isSkillScene is set on the model's Z_Collider_Manager before the controller is
                // initialised with the player data.
                component.isSkillScene = true;
                this.otherRole_controller.InitOtherInfo(this.other_player, true, true);
            }
        }
        // The duel record is refreshed on every call, even when the profession matched no model.
        this.UpdatePkInfo(m_other_player);
    }

    /// <summary>
    /// Fills pk_info_label from the "myrolepkinfo" text, where XX is the win rate, YY the wins and
    /// ZZ the losses.
    /// </summary>
    public void UpdatePkInfo(Z_Player_Manager player_manager)
    {
        // The player's own record comes from local counters and another player's from the win and
        // fail counts sent by the server.
        if (player_manager.Equals(Z_Player_Manager.getInstants()))
        {
            int getTotalPkWinNum = player_manager.getPlayerinfoCount().GetTotalPKWinNum();
            int totalPkNum = player_manager.getPlayerinfoCount().GetTotalPKNum();
            // Losses are derived from the totals, e.g. 12 duels with 7 wins gives 5 losses.
            int failNum = totalPkNum - getTotalPkWinNum;
            string tools1 = Z_Tools.ui_chars_get("myrolepkinfo");
            // The win rate is shown only from 10 duels up, cut down to a whole percent, e.g. 7
            // wins of 12 is 58%. Below that, "--" is shown.
            if (totalPkNum >= 10)
            {
                float winRate = (float) getTotalPkWinNum / (float) totalPkNum;
                string tools2 = tools1.Replace("XX", (int) (winRate * 100f) + "%");
                string tools3 = tools2.Replace("YY", getTotalPkWinNum + string.Empty);
                tools1 = tools3.Replace("ZZ", failNum + string.Empty);
            }
            else
            {
                string tools2 = tools1.Replace("XX", "--");
                string tools3 = tools2.Replace("YY", getTotalPkWinNum + string.Empty);
                tools1 = tools3.Replace("ZZ", failNum + string.Empty);
            }
            this.pk_info_label.text = tools1;
        }
        else
        {
            int pkWinNum = player_manager.getPlayeInfo().other_pk_win_num;
            int failNum = player_manager.getPlayeInfo().other_pk_fail_num;
            // For another player the total is the sum, e.g. 3 wins and 8 losses makes 11 duels.
            int totalPkNum = pkWinNum + failNum;
            string tools1 = Z_Tools.ui_chars_get("myrolepkinfo");
            if (totalPkNum >= 10)
            {
                float winRate = (float) pkWinNum / (float) totalPkNum;
                // The rate is cut down, not rounded, e.g. 3 of 11 is 27.27, shown as 27%; below 10
                // duels "--" is shown as above.
                string tools2 = tools1.Replace("XX", (int) (winRate * 100f) + "%");
                string tools3 = tools2.Replace("YY", pkWinNum + string.Empty);
                tools1 = tools3.Replace("ZZ", failNum + string.Empty);
            }
            else
            {
                string tools2 = tools1.Replace("XX", "--");
                string tools3 = tools2.Replace("YY", pkWinNum + string.Empty);
                tools1 = tools3.Replace("ZZ", failNum + string.Empty);
            }
            this.pk_info_label.text = tools1;
        }
    }
}
