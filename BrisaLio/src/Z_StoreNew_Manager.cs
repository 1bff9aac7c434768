/*
 * Drives the shop panel, which shows one of three views: the tabbed item shop, the monthly card or
 * the investment page. Static setters record the chosen view and tab in shared static fields and
 * raise isUpdate. The next Update applies the change by rebuilding the item grid or showing one of
 * the two sub-panels. Update also refreshes the currency labels and the tip counters every frame,
 * and handles the other static request flags. Opening and closing move the panel on or off screen
 * rather than destroying it. A player model built by CreatPlayer previews outfits that are queued
 * through isSetClothes.
 */
using UnityEngine;
using System.Collections;
using System;

/*
 * ********** 商城 总面板  **********
 * 
 * 可以根据 商城类型 存储 判断显示哪个面板
 * */

public class Z_StoreNew_Manager : MonoBehaviour
{
    public enum STORE_PAGE_STATE
    {
        STORE_PAGE_STATE_NONE,
        STORE_PAGE_STATE_XIANSHI,       //限时特卖
        STORE_PAGE_STATE_REXIAO,        //热销商品  
        STORE_PAGE_STATE_CHONGZHI,      //钻石充值
        STORE_PAGE_STATE_SHIZHUANG,     //时装坐骑
        STORE_PAGE_STATE_DAOJU,         //道具材料
        STORE_PAGE_STATE_BIANQIANG,
    }

    public enum STORE_TYPE
    {
        STORE,
        YUEKA,      //月卡
        TOUZI,       //投资返现
        /// <summary>
        /// SHOP has the same underlying value as STORE, so a check against either one matches the
        /// same state.
        /// </summary>
        SHOP = STORE // the store tabs, told apart by STORE_PAGE_STATE
    }

    /// <summary>
    /// These two statics are shared by every instance and written by the static setters, so a tab
    /// change can be requested before the panel exists; the panel applies it on its next Update.
    /// </summary>
    public static STORE_TYPE store_type = STORE_TYPE.STORE;
    public static STORE_PAGE_STATE store_page_state = STORE_PAGE_STATE.STORE_PAGE_STATE_NONE;

    /// <summary>
    /// Replaced by ShowPage on each rebuild with the IDs for the current tab; for
    /// STORE_PAGE_STATE_NONE the switch matches nothing and the previous list is kept.
    /// </summary>
    public ArrayList current_page_item_basicID_list = new ArrayList();     //当前页面显示的物品元素BasicID列表
    public Z_StoreNew_FuncBtns funcBtns;
    /// <summary>
    /// True only after ShowPage has built the diamond top-up tab.
    /// </summary>
    public bool isChongzhi = false;
    //滑动控制
    public UITable page_table;      //物品格子 表格
    public UIScrollBar scroll_bar;
    public UISlider slider;

    //金币 钻石 显示
    public UILabel gold_label;
    public UILabel diamond_label;
    public GameObject buy_gold_btn_go;
    /// <summary>
    /// Item scripts that ShowPage bound on its last rebuild; Update walks this list when it handles
    /// the per-item refresh flags.
    /// </summary>
    private ArrayList item_list = new ArrayList();

    //商店
    public GameObject store_go;
    public Z_StoreNew_TypeBtn[] type_btns;

    public Z_StoreNew_YueKa yueka;
    public Z_StoreNew_TouZi touzi;
    public Z_PayComponent_Vip vip_num;
    public G_NumberTipsPanelManager yuekaNumberTips;
    public G_NumberTipsPanelManager touziNumberTips;

    public UISprite yueka_btn_bg_sp;
    public UISprite touzi_btn_bg_sp;
    public UISprite yueka_des_sp;
    public GameObject touzi_des_go;
    private void Start()
    {

    }

    /// <summary>
    /// Returns early if the type is unchanged. The NONE check reads the type that is being left, so
    /// the Hot tab becomes the default only when leaving the shop with no tab chosen yet.
    /// </summary>
    public static void SetStoreType(STORE_TYPE type)
    {
        if (Z_StoreNew_Manager.store_type == type)
        {
            return;
        }
        if (store_type == STORE_TYPE.STORE)
        {
            if (store_page_state == STORE_PAGE_STATE.STORE_PAGE_STATE_NONE)
            {//初始状态为 物品
                SetPageState(STORE_PAGE_STATE.STORE_PAGE_STATE_REXIAO);
            }
        }
        store_type = type;
        Z_StoreNew_Manager.isUpdate = true;
    }

    /// <summary>
    /// A repeated request for the current tab does nothing, so the top-up click log is sent only
    /// when the tab actually changes. Any tab request also forces the view back to STORE, which is
    /// how a tab button leaves the monthly-card or investment view.
    /// </summary>
    public static void SetPageState(STORE_PAGE_STATE m_store_page_state)
    {
        if (Z_StoreNew_Manager.store_page_state == m_store_page_state)
        {
            return;
        }
        if (m_store_page_state == STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI)
        {
            LogSender.getInstants().sendLog("click;ChongZhiButton");
        }
        store_type = STORE_TYPE.STORE;
        Z_StoreNew_Manager.store_page_state = m_store_page_state;
        Z_StoreNew_Manager.isUpdate = true;
    }

    //界面开启 与 关闭 调用
    public static bool isShow = false;                //商城界面开启关闭标志
    public static bool isUpdate = false;              //需要更新自身界面的时候调用

    public static bool isUpdateAllDesLabel = false;   //需要更新限时时间所有标签时调用
    public static bool isUpdateItemAll = false;       //需要更新限时物品所有标签时调用

    /// <summary>
    /// Opening defaults the tab to Hot if none is set. It moves the panel back to the origin and
    /// raises isUpdate so the next frame builds the content. Channel "apple_ios" gets its own
    /// button and description sprites, and the investment description is hidden for that channel.
    /// </summary>
    public void show()
    {
        isShow = true;
        C_CommMainbgManager.SetShow(0, false);
        if (store_type == STORE_TYPE.STORE)
        {
            if (store_page_state == STORE_PAGE_STATE.STORE_PAGE_STATE_NONE)
            {//初始状态为 物品
                SetPageState(STORE_PAGE_STATE.STORE_PAGE_STATE_REXIAO);
            }
        }
        transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
        player_go.SetActive(true);
        // Cancels any outfit preview that was queued before the panel opened.
        isSetClothes = false;
        isUpdate = true;
        vip_num.isUpdate = true;

        if (PlayerDevID.getInstants().channelID.Equals("apple_ios"))
        {
            yueka_btn_bg_sp.spriteName = "btn_yuka_ios";
            touzi_btn_bg_sp.spriteName = "btn_touzi_ios";
            yueka_des_sp.spriteName = "yueka_des_ios";
            touzi_des_go.SetActive(false);
        }
        else
        {
            yueka_btn_bg_sp.spriteName = "btn_yuka";
            touzi_btn_bg_sp.spriteName = "btn_touzi";
            yueka_des_sp.spriteName = "yueka_des";
            touzi_des_go.SetActive(true);
        }
    }
    /// <summary>
    /// 显示页面
    /// </summary>
    public void ShowPage()
    {
        switch (store_page_state)
        {
            case STORE_PAGE_STATE.STORE_PAGE_STATE_XIANSHI:
                current_page_item_basicID_list = Store_Data_Control.getInstance().GetIDListByWhere1(1);    //商品类型  限时特卖
                isChongzhi = false;
                break;
            case STORE_PAGE_STATE.STORE_PAGE_STATE_REXIAO:
                current_page_item_basicID_list = Store_Data_Control.getInstance().GetIDListByWhere1(2);    //商品类型  热销  在这里显示当前页面商品的ID
                isChongzhi = false;
                break;
            case STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI:
                string channelId = PlayerDevID.getInstants().channelID;
                current_page_item_basicID_list = DemonStore_Data_Control.getInstance().GetIDListByChannel(channelId, "diamond");    //钻石充值 按渠道获取商品ID
                isChongzhi = true;
                break;
            case STORE_PAGE_STATE.STORE_PAGE_STATE_SHIZHUANG:
                current_page_item_basicID_list = Store_Data_Control.getInstance().GetIDListByWhere1(4);    //商品类型  时装坐骑
                isChongzhi = false;
                break;
            case STORE_PAGE_STATE.STORE_PAGE_STATE_DAOJU:
                current_page_item_basicID_list = Store_Data_Control.getInstance().GetIDListByWhere1(5);    //商品类型  道具材料
                isChongzhi = false;
                break;
            case STORE_PAGE_STATE.STORE_PAGE_STATE_BIANQIANG:
                current_page_item_basicID_list = Store_Data_Control.getInstance().GetIDListByWhere1(6);
                isChongzhi = false;
                break;
        }
        //根据 current_page_item_basicID_list 显示元素
        ArrayList item_go_list = new ArrayList();
        // Cleared so that item_list matches only the items shown by this rebuild.
        item_list.Clear();

        //先隐藏掉 商店界面的所有元素
        for (int i = 0; i < page_table.transform.childCount; i++)
        {
            // The children are copied out first because instantiated items are added under
            // page_table during the loop below.
            item_go_list.Add(page_table.transform.GetChild(i));
        }

        foreach (Transform go in item_go_list)
        {
            go.gameObject.SetActive(false);
        }

        for (int i = 0; i < current_page_item_basicID_list.Count; i++)
        {
            Transform tf = null;
            int item_basic_id = (int)current_page_item_basicID_list[i];
            if ( i < item_go_list.Count )
            {
                tf = (Transform)item_go_list[i];
                Z_StoreNew_Item item = tf.GetComponent<Z_StoreNew_Item>();
                item.Init(item_basic_id,this);
                item_list.Add(item);
            }
            else
            {
                GameObject item_go = Instantiate(Resources.Load("Prefabs/UI/StoreNew/StoreNewItem")) as GameObject;
                tf = item_go.transform;
                tf.parent = page_table.transform;
                tf.localPosition = Vector3.zero;
                tf.localScale = Vector3.one;
                Z_StoreNew_Item item = tf.GetComponent<Z_StoreNew_Item>();
                item.Init(item_basic_id,this);
                item_go_list.Add(tf);
                item_list.Add(item);
                item_go = null;
            }
            tf.gameObject.SetActive(true);
        }

        gameObject.SetActive(true);
        funcBtns.Init();
        // Repositioned after all items are active and initialized, so the table lays out only the
        // shown entries.
        page_table.Reposition();
        
        if (isShow)
        {
            this.transform.localPosition = new Vector3(0, 0, this.transform.localPosition.z);
        }
    }



    /// <summary>
    /// Hides the panel by moving it far off screen while keeping it active, so its Update keeps
    /// running and its state is kept.
    /// </summary>
    public void hide()
    {
        isShow = false;
        C_CommMainbgManager.SetHide();
        if (null != this.transform)
        {
            this.transform.localPosition = new Vector3(10000, 10000, this.transform.localPosition.z);
        }
        
        player_go.SetActive(false);
        // Deregisters from the hall's hide-action list only when both singletons exist.
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
    }

    /// <summary>
    /// Handles each static request flag at most once per frame and then clears it, so several
    /// requests made in one frame cause a single rebuild.
    /// </summary>
    private void Update()
    {
        if (isUpdate)
        {
            if (store_type == Z_StoreNew_Manager.STORE_TYPE.STORE)
            {//商店
                // store_go is activated before ShowPage so the rebuilt grid is under an active
                // parent.
                store_go.SetActive(true);
                ShowPage();
                yueka.hide();
                touzi.hide();
            }
            else if (store_type == Z_StoreNew_Manager.STORE_TYPE.YUEKA)
            {//月卡
                yueka.show();
                touzi.hide();
                store_go.SetActive(false);
            }
            else if (store_type == Z_StoreNew_Manager.STORE_TYPE.TOUZI)
            {//投资返现
                yueka.hide();
                touzi.show();
                store_go.SetActive(false);
            }

            foreach (Z_StoreNew_TypeBtn btn in type_btns)
            {
                btn.Select();
            }

            // Every view change scrolls the list back to the top.
            scroll_bar.scrollValue = 0;

            isUpdate = false;
        }

        if (isUpdateAllDesLabel)//限时时间标签更新
        {
            foreach (Z_StoreNew_Item item_script in item_list)
            {
                item_script.UpdateDesLabel();
            }
            isUpdateAllDesLabel = false;
        }

        if (isUpdateItemAll)//价格，VIP要求更新
        {
            foreach (Z_StoreNew_Item item_script in item_list)
            {
                item_script.UpdateAll();
            }
            isUpdateItemAll = false;
        }

        UpdateSetClothes();


        UpdateNumberTips();

        //更新金币钻石数量
        gold_label.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() + string.Empty;
        diamond_label.text = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() + string.Empty;
        // The buy-gold button is shown only while the VIP manager reports a value above zero.
        if (Z_Player_Manager.getInstants().GetVIPManager().getBuyGold_Open() <= 0)
        {
            buy_gold_btn_go.SetActive(false);
        }
        else
        {
            buy_gold_btn_go.SetActive(true);
        }
    }

    /// <summary>
    /// Starts at 0, so the first UpdateNumberTips call refreshes at once.
    /// </summary>
    float update_number_tips_time = 0;
    /// <summary>
    /// 每秒更新一次
    /// </summary>
    public void UpdateNumberTips()
    {
        // Counts down by frame time and refreshes both tip badges when it goes below zero, then
        // resets to 1 second, so the counts are recomputed about once per second instead of every
        // frame.
        update_number_tips_time -= Time.deltaTime;
        if (update_number_tips_time < 0)
        {
            yuekaNumberTips.refreshNumber(Z_StoreNew_YueKa.getYuekaTipNum(), true);
            touziNumberTips.refreshNumber(Z_StoreNew_TouZi.getTouziTipNum(), true);
            update_number_tips_time = 1f;
        }
    }

    public GameObject player_go;
    private GameObject player_model;
    private Z_MyRole_Controller role_controller;

    /// <summary>
    /// 每次打开商店创建人物
    /// </summary>
    public void CreatPlayer()
    {
        // The model is named "MyStoreRoleModel" below, so this lookup makes repeat calls return
        // without building a second model.
        if (player_go.transform.FindChild("MyStoreRoleModel"))
        {
            return;
        }
        const int XSS = 2;
        const int CK = 1;
        const int MX = 4;
        const int WD = 3;
        // Const.PLAYER_KIND 2, 1, 4 and 3 pick the Xingshushi, Chikuang, Moxia and Wudao prefabs.
        switch (Const.PLAYER_KIND)
        {
            case XSS:
                player_model = Instantiate(
                    Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
                break;
            case CK:
                player_model = Instantiate(
                    Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
                break;
            case MX:
                player_model = Instantiate(
                    Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
                break;
            case WD:
                player_model = Instantiate(
                    Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
                break;
        }
        role_controller = player_model.AddComponent<Z_MyRole_Controller>();
        player_model.transform.parent = player_go.transform;
        player_model.transform.localPosition = Vector3.zero;
        player_model.transform.localScale = Vector3.one;
        player_model.transform.name = "MyStoreRoleModel";
        Z_Collider_Manager col = player_model.GetComponent<Z_Collider_Manager>();
        // Marks the model's collider manager for skill-scene use while it is shown in the shop.
        col.isSkillScene = true;
    }

    /// <summary>
    /// Static so that other code can queue an outfit preview; set_clothes_id holds the equipment ID
    /// to apply.
    /// </summary>
    public static bool isSetClothes = false;
    public int set_clothes_id = 0;
    /// <summary>
    /// Applies the queued equipment to the preview model only when its data exists and its part is
    /// 11 or higher. In every case it hides the wait dialog and clears the flag, so a failed lookup
    /// still ends the request.
    /// </summary>
    public void UpdateSetClothes()
    {
        if (isSetClothes)
        {
            itemObject data = new itemObject();
            Z_Equip_data equipData = Z_Equip_data_Control.getInstants().getEquipDataByID(set_clothes_id);
            if (equipData != null)
            {
                data.Data = equipData;
                if (equipData.getPart() >= 11)
                {
                    role_controller.SetOneEquipClothes(Const.PLAYER_KIND, data, 0);
                }
            }
            C_WaiteControl.HideDialog();
            isSetClothes = false;
        }
    }

    private void ResetPlayerButton()
    {
        role_controller.ResetAllMyClothes();
    }

    public void OnSliderChange()
    {
        // Copies the slider value into the scroll bar so that the slider drives the list's scroll
        // position.
        scroll_bar.scrollValue = slider.sliderValue;
    }

    /// <summary>
    /// Returns false only if the ID is in the stored list under "Store_Item_Affirm"; if nothing is
    /// stored, every item counts as affirmed.
    /// </summary>
    public bool IsItemAffirm(int basic_id)
    {
        string _IDList = G_PlayerPrefsHandler.getInstance().getStringValue ("Store_Item_Affirm");

        if (_IDList == null)
            return true;

        ArrayList id_list = Z_Tools.createIntListFromString (_IDList);

        if (id_list.Contains(basic_id))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Appends the ID to the stored list, separated by ";": nothing stored plus 5 gives "5", and
    /// "3" plus 5 gives "3;5". No duplicate check is made, so calling it twice for one ID stores
    /// that ID twice.
    /// </summary>
    public void SetItemNoAffirm(int basic_id)
    {
        string _IDList = G_PlayerPrefsHandler.getInstance().getStringValue ("Store_Item_Affirm");

        if (_IDList == null)
            _IDList = basic_id+"";
        else
            _IDList = _IDList + ";" + basic_id;

        G_PlayerPrefsHandler.getInstance().updateStringValue ("Store_Item_Affirm", _IDList);
    }

    /// <summary>
    /// Removes every entry equal to the ID from the semicolon-separated list and leaves the other
    /// IDs as they are.
    /// </summary>
    public void ClearItemNoAffirm(int basic_id)
    {
        G_PlayerPrefsHandler.getInstance().RemoveStoreItemNoAffirm(basic_id);
    }

    

    //==========================================================================

    public void BackButton()
    {
        hide();
    }

    public void XianShiBtn()
    {
        Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_XIANSHI);
    }

    public void ReXiaoBtn()
    {
        Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_REXIAO);
    }

    public void ShiZhuangBtn()
    {
        Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_SHIZHUANG);
    }

    public void DaoJuBtn()
    {
        Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_DAOJU);
    }

    /// <summary>
    /// SetPageState would switch back to STORE by itself; calling SetStoreType first also raises
    /// isUpdate when coming from another view while the top-up tab is already selected.
    /// </summary>
    public void ChongZhiBtn()
    {
        Z_StoreNew_Manager.SetStoreType(Z_StoreNew_Manager.STORE_TYPE.STORE);
        Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI);
    }

    public void BianQiangBtn()
    {
        Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_BIANQIANG);
    }

    private void ShowVIP()
    {
        Z_Hall_MonoManager.Instance.ShowVip(0);
    }
}
