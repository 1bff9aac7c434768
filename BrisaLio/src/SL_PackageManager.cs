/*
 * Drives the backpack window: it turns the player's package data into a five-column grid of cells,
 * and it manages category tabs, a batch-sell mode, a sort request and countdowns on locked slots.
 * A tab click or a refresh goes through loadItemByName to showItemsObjectByGoodsTypes. That method
 * gathers the items of one category and pads them with empty and locked boxes. GetPackData
 * converts each box to an S_PackMessage, and the cells are then created once or reused by index.
 * Update consumes the static s_bRefresh flag, ticks the locked-slot timers, keeps the slider and
 * scroll bar in step and runs a delayed scroll and clip adjustment. ShowWindow must run before the
 * grid is usable, because it resets click_index and sets the refresh flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SL_PackageManager : MonoBehaviour
{
    /// <summary>
    /// Awake hands this manager the same list instance as m_listGoodsItem, so both see the cells as
    /// they are created.
    /// </summary>
    public SL_BaoguoPanelManager baoguo_panel_manager;
    public GameObject FastTipGo;

    /// <summary>
    /// Tab background sprites. SetButtonBg marks the selected one by swapping the digits 1 and 2 in
    /// its sprite name and widening it.
    /// </summary>
    public UISprite m_sprQuanBu;
    public UISprite m_sprZhuangBei;
    public UISprite m_sprCaiLiao;
    public UISprite m_sprDaoJu;
    public UISprite m_sprHun;

    public UILabel m_labelQuanBu;
    public UILabel m_labelZhuangBei;
    public UILabel m_labelCaiLiao;
    public UILabel m_labelDaoJu;
    public UILabel m_labelHun;

    public UILabel m_labelGold;
    public UILabel m_labelBound;
    public UILabel m_labelDiamond;
    /// <summary>
    /// Tab text sprites. SetButtonBg moves the selected tab's text to the origin and offsets the
    /// others by 3 on x.
    /// </summary>
    public UISprite m_wzQuanBu;
    public UISprite m_wzZhuangBei;
    public UISprite m_wzCaiLiao;
    public UISprite m_wzDaoJu;
    public UISprite m_wzHun;

    /// <summary>
    /// The page key is one of "quanbu", "zhuangbei", "cailiao", "daoju" or "hun". It picks
    /// loadItemByName's type filter, and OnClickFastSort sends it with the sort request.
    /// </summary>
    [HideInInspector]
    public string m_strSelectPage = "quanbu";

    /// <summary>
    /// OnClickFastSell and ResetFastSell toggle these between the normal and confirm looks of the
    /// batch-sell button.
    /// </summary>
    public UISprite fast_sell_sp;
    public UISprite fast_sell_wz_sp;
    public UILabel fast_sell_label;

    public Transform m_tranDragPanel;
    [HideInInspector]
    public UIPanel m_panelDrag;
    [HideInInspector]
    public UIDraggablePanel m_panelAbleDrag;
    public GameObject m_ObjGoodsItem;
    /// <summary>
    /// Clip range captured in Awake. ResetGoodsItemContainer restores it, so each fresh tab load
    /// starts from the same view.
    /// </summary>
    private Vector4 m_v4DragClipZone;
    [HideInInspector]
    public List<GameObject> m_listGoodsItem;
    /// <summary>
    /// Filled alongside m_listGoodsItem. The batch-sell loops walk this list to switch selection
    /// mode and read selections.
    /// </summary>
    public List<SL_BaoguoGoodsItem> m_baoguoGoodsItemList;
    /// <summary>
    /// VIP slots already unlocked and VIP slots still locked. Update calls the matching method on
    /// each of them every frame, and each reload rebuilds both lists.
    /// </summary>
    List<SL_BaoguoGoodsItem> vip_unlock_pack_list = new List<SL_BaoguoGoodsItem>();
    List<SL_BaoguoGoodsItem> vip_locked_pack_list = new List<SL_BaoguoGoodsItem>();

    public GameObject noItemLabel_go;

    /// <summary>
    /// A pending scroll position, applied once when the wait_time timer fires and then cleared. 0
    /// means nothing pending.
    /// </summary>
    public float scroll_open_v = 0;
    public UIScrollBar scroll_bar;
    public UISlider slider;

    /// <summary>
    /// Seconds left until the first ordinary locked slot opens. It is read from package info on
    /// each load and reduced by the frame time in Update.
    /// </summary>
    float locked_to_unlock_time;
    SL_BaoguoGoodsItem first_locked_pack;
    private Transform myTransform;
    public Animation ui_anim;

    public bool isMyRole;

    public Transform m_tranRightPanel;//右边的UI区域
    public SL_RightPanelManager m_cRightPanelManager;
    /// <summary>
    /// Static, so any code can request a reload. Update consumes it on the next frame, and while it
    /// is true loadItemByName keeps the drag panel's current scroll and clip.
    /// </summary>
    public static bool s_bRefresh = false;
    /// <summary>
    /// Clip range captured by ShowWindow, only when a right panel is assigned.
    /// </summary>
    public static Vector4 s_v4DragPanelZone;
    /// <summary>
    /// Last tab loaded: 1 all, 2 equipment, 3 materials, 4 props, 5 souls, 6 fashion. A repeat
    /// click on the same tab is ignored, and 0 means none, so the next tab click always loads.
    /// </summary>
    private int click_index = 0;
    /// <summary>
    /// 0 is normal mode and 1 is batch-sell selection mode.
    /// </summary>
    private int fast_sell_state = 0;
    /// <summary>
    /// Fashion and regular equipment share the "zhuangbei" page, and this flag tells them apart in
    /// the part filter and in OnClickFastSortUpdata.
    /// </summary>
    public bool isShizhuang = false;

    void Awake()
    {
        m_listGoodsItem = new List<GameObject>();
        // Assigns the reference, not a copy, so cells added to m_listGoodsItem later are visible
        // to the panel manager too.
        baoguo_panel_manager.m_listEquipList = m_listGoodsItem;
        m_panelDrag = m_tranDragPanel.GetComponent<UIPanel>();
        m_panelAbleDrag = m_tranDragPanel.GetComponent<UIDraggablePanel>();
        // Saves the designed clip range before any scrolling changes it.
        m_v4DragClipZone = m_panelDrag.clipRange;
    }
    // Use this for initialization
    void Start()
    {
    }
    /// <summary>
    /// Timer for a one-off layout step. ShowWindow sets it to 0.3, so the step fires about 0.2 s
    /// after opening, once the total passes 0.5.
    /// </summary>
    private float wait_time = 0.3f;
    void Update()
    {
        // The reload happens before the flag is cleared. loadItemByName checks s_bRefresh, so this
        // reload keeps the current scroll position instead of resetting the container.
        if (s_bRefresh)
        {
            UpdateInfo();
            // Each tab handler returns early when click_index already matches, so this only
            // reloads when the stored tab differs from the current page.
            OnClickFastSortUpdata();
            s_bRefresh = false;
        }
        if (first_locked_pack != null)
        {
            locked_to_unlock_time -= Time.deltaTime;
            first_locked_pack.UpdateLockedTime(locked_to_unlock_time);
        }

        if (vip_unlock_pack_list.Count > 0)
        {
            for (int i = 0; i < vip_unlock_pack_list.Count; i++)
            {
                SL_BaoguoGoodsItem item = vip_unlock_pack_list[i];
                item.UpdateVipUnLock();
            }
        }
        if (vip_locked_pack_list.Count > 0)
        {
            for (int i = 0; i < vip_locked_pack_list.Count; i++)
            {
                SL_BaoguoGoodsItem item = vip_locked_pack_list[i];
                item.UpdateVipLock();
            }
        }
        // The slider mirrors the scroll bar every frame, and OnSliderChange handles the reverse
        // direction.
        if (slider.sliderValue != scroll_bar.scrollValue)
        {
            slider.sliderValue = scroll_bar.scrollValue;
        }
        wait_time += Time.deltaTime;
        if (wait_time > 0.5f)
        {
            // Pushing the timer to -10 means it fires again only after about another 10.5 s, not
            // every frame.
            wait_time = -10f;
            if (scroll_open_v != 0)
            {
                scroll_bar.scrollValue = scroll_open_v;
                scroll_open_v = 0;
            }
            ResetPanelCenterX();
        }
    }

    /// <summary>
    /// 打开背包的时候perferb 触动message.cs的 s_bRefresh 为true
    /// </summary>
    public void ShowWindow(bool m_isMyRole = false)
    {
        if (m_tranRightPanel != null)
        {
            // Looks up the panel again and captures the clip range into the static field before
            // any tab load alters it.
            m_panelDrag = m_tranDragPanel.GetComponent<UIPanel>();
            m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
            s_v4DragPanelZone = m_panelDrag.clipRange;
        }
        isMyRole = m_isMyRole;
        // Clears the last-tab guard so OnClickQuanBu below always loads, even if "all" was the
        // last tab shown.
        click_index = 0;

        // The window is shown by moving it into view, and CloseWindow hides it by moving it far
        // off-screen. It stays active throughout.
        transform.localPosition = new Vector3(0, 8, -200);
        // Set before OnClickQuanBu, so that load skips the container reset. The next Update
        // reloads again through UpdateInfo, which also fills the currency labels.
        s_bRefresh = true;

        OnClickQuanBu();
        ui_anim.Play("UI_In");
        G_MusicManager.playEffectMusic("sys104", true, false, 0, 0);
        // Restarts the delayed scroll and clip step in Update.
        wait_time = 0.3f;

    }

    public void OnSliderChange()
    {
        // Reverse of the sync in Update, so dragging the slider scrolls the panel.
        scroll_bar.scrollValue = slider.sliderValue;
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void CloseWindow()
    {
        transform.localPosition = new Vector3(100000, 100000, 0);
        Const.setGameActorControl(true);
        // Leaving the window clears any half-made batch-sell selection.
        ResetFastSell();
        // Both singletons must exist before this window's close callback is removed from the
        // hall's hide list.
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(CloseWindow);
        }
    }

    void OnClickClose()
    {
        CloseWindow();
    }
    public void OnClickQuanBu()
    {
        // Each tab handler follows the same pattern: return on a repeat click, record the tab,
        // highlight its button, then load its page.
        if (click_index == 1) return;
        click_index = 1;
        SetButtonBg(0);
        loadItemByName("quanbu");

    }
    public void OnClickZhuangBei()
    {
        if (click_index == 2) return;
        click_index = 2;
        SetButtonBg(1);
        // Must be set before loading, because the "zhuangbei" filter in
        // showItemsObjectByGoodsTypes reads it.
        isShizhuang = false;
        loadItemByName("zhuangbei");
    }
    public void OnClickShiZhuang()
    {
        if (click_index == 6) return;
        click_index = 6;
        // Fashion shares button index 1 and the "zhuangbei" page with equipment, and only
        // isShizhuang differs.
        SetButtonBg(1);
        isShizhuang = true;
        loadItemByName("zhuangbei");
    }
    public void OnClickCaiLiao()
    {
        if (click_index == 3) return;
        click_index = 3;
        SetButtonBg(2);
        loadItemByName("cailiao");
    }
    public void OnClickDaoJu()
    {
        if (click_index == 4) return;
        click_index = 4;
        SetButtonBg(3);
        loadItemByName("daoju");
    }
    public void OnClickHun()
    {
        if (click_index == 5) return;
        click_index = 5;
        SetButtonBg(4);
        loadItemByName("hun");
    }
    /// <summary>
    /// 防止退出去再回来 ，背包没刷新
    /// </summary>
    public void OnClickFastSort()
    {
        // Sorting is refused while cells are in selection mode, and a tip is shown instead.
        if (fast_sell_state == 1)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("piliangchushouwufazhengli"), 0f, false);
            return;
        }
        // Asks the server for the package of the current page and shows a waiting dialog until a
        // reply arrives.
        NetworkManager.getInstants().OrderplayerPackage(m_strSelectPage);
        C_WaiteControl.ShowDialog();
    }
    public void OnClickFastSell()
    {
        // The first press switches every cell to selection mode and turns the button into a
        // confirm button.
        if (fast_sell_state == 0)
        {
            for (int i = 0; i < m_baoguoGoodsItemList.Count; i++)
            {
                SL_BaoguoGoodsItem item = m_baoguoGoodsItemList[i];
                item.SetFastSell(true);
            }
            fast_sell_state = 1;
            fast_sell_sp.spriteName = "new_ui_btn_bgA_02";
            fast_sell_wz_sp.spriteName = "wz_querenchushou";

            FastTipGo.SetActive(true);
        }
        else if (fast_sell_state == 1)
        {
            // The second press collects the selections. Each selected cell returns a string split
            // by Z_Tools.SplitStringToArray, and its third field is parsed as gold, so a
            // non-integer there throws. For example, two selected cells worth 30 and 50 give a
            // total of 80.
            sell_list.Clear();
            int gold = 0;
            for (int i = 0; i < m_baoguoGoodsItemList.Count; i++)
            {
                SL_BaoguoGoodsItem item = m_baoguoGoodsItemList[i];
                string str = item.GetFastSelectedStr();
                if (str != null)
                {
                    string[] astr = Z_Tools.SplitStringToArray(str);
                    int cur_gold = int.Parse(astr[2]);
                    gold += cur_gold;
                    sell_list.Add(str);
                    item.SetFastSell(false);
                }
            }
            //s发送出去
            if (gold > 0)
            {
                Z_Tip_SellSecond.ShowSellSecond(FastSell_OKBtn, FastSell_CancelBtn, Z_Tools.ui_chars_get("querenchushouquanbu"), gold);
            }
            else
            {
                FastSell_CancelBtn();
            }
            // The button returns to normal mode whatever the outcome. sell_list keeps the
            // collected strings for FastSell_OKBtn.
            fast_sell_state = 0;
            fast_sell_sp.spriteName = "new_ui_btn_bgA_01";
            fast_sell_wz_sp.spriteName = "wz_piliangchushou";
            FastTipGo.SetActive(false);
        }
    }
    /// <summary>
    /// Strings of the selected cells from the last confirm press. ResetFastSell clears it, which
    /// loadItemByName triggers on every load.
    /// </summary>
    ArrayList sell_list = new ArrayList();

    public void FastSell_OKBtn()
    {
        // Sends the collected strings under the "sellGoods" event and shows a waiting dialog.
        NetworkManager.getInstants().sellGoodsShopEvent("sellGoods", sell_list);
        C_WaiteControl.ShowDialog();
    }
    public void FastSell_CancelBtn()
    {
        ResetFastSell();
    }

    /// <summary>
    /// Returns to normal mode: empties the selection, turns off selection on every cell and
    /// restores the button look and tip.
    /// </summary>
    public void ResetFastSell()
    {
        sell_list.Clear();
        fast_sell_state = 0;
        for (int i = 0; i < m_baoguoGoodsItemList.Count; i++)
        {
            SL_BaoguoGoodsItem item = m_baoguoGoodsItemList[i];
            item.SetFastSell(false);
        }
        fast_sell_sp.spriteName = "new_ui_btn_bgA_01";
        fast_sell_wz_sp.spriteName = "wz_piliangchushou";
        FastTipGo.SetActive(false);
    }
    public void OnClickFastSortUpdata()
    {
        // Re-runs the tab handler that matches the stored page. For "zhuangbei", isShizhuang picks
        // between the equipment and fashion handlers.
        if (m_strSelectPage.Equals("quanbu"))
        {
            OnClickQuanBu();
        }
        else if (m_strSelectPage.Equals("zhuangbei"))
        {
            if (!isShizhuang)
            {
                OnClickZhuangBei();
            }
            else
            {
                OnClickShiZhuang();
            }
        }
        else if (m_strSelectPage.Equals("cailiao"))
        {
            OnClickCaiLiao();
        }
        else if (m_strSelectPage.Equals("daoju"))
        {
            OnClickDaoJu();
        }
        else if (m_strSelectPage.Equals("hun"))
        {
            OnClickHun();
        }
    }
    /// <summary>
    /// 重置拖动panel的位置 和剪裁域
    /// </summary>
    public void ResetGoodsItemContainer()
    {
        // Puts the drag panel back at its origin with the clip range saved in Awake.
        m_tranDragPanel.transform.localPosition = Vector3.zero;
        m_panelDrag.clipRange = m_v4DragClipZone;
        // Any SpringPanel left from an earlier drag is destroyed so it cannot pull the panel away
        // from the reset position.
        SpringPanel sp = m_tranDragPanel.GetComponent<SpringPanel>();
        if (sp != null)
        {
            Destroy(sp);
        }
    }
    public void ResetPanelCenterX()
    {
        // Only the clip centre's x is forced to 5. Its y and its size stay unchanged.
        m_panelDrag.clipRange = new Vector4(5, m_panelDrag.clipRange.y, m_panelDrag.clipRange.z, m_panelDrag.clipRange.w);
    }

    /// <summary>
    /// Converts a PackageBox into display data. boxState 1 is a real item, -1 is a locked slot and
    /// anything else is an empty slot.
    /// </summary>
    public static S_PackMessage GetPackData(PackageBox temp, Z_Player_Manager player)
    {
        S_PackMessage packmessage = new S_PackMessage();
        if (temp.boxState == 1)
        {
            // The item is found by propID in the player's item info, and its resource string is
            // split into atlas name (first entry) and icon name (second).
            itemObject item = player.getPlayer_ItemInfo().GetItemObjectByPropID(temp.propID);
            packmessage.m_PID = temp.propID;
            packmessage.m_Type = item.type;
            packmessage.m_Number = item.num;

            ArrayList resource = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(item.basicID));
            packmessage.m_atlasname = resource[0].ToString();
            packmessage.m_IcoName = resource[1].ToString();
            // Default status overlay, replaced only for equipment that is currently worn.
            packmessage.m_StatusName = "Transparent";
            // The level shown depends on the type: rank for types 1, 2 and 4, the kind1 value for
            // type 3 and nothing for type 5. Type 3 also overrides the icon and atlas with fixed
            // soul sprites.
            switch (packmessage.m_Type)
            {
                case 1:
                    {
                        Z_Equip equip = (Z_Equip)item.Item;
                        if (equip.Is_Equiped > 0)
                        {
                            packmessage.m_StatusName = "wz_equiped";
                        }
                        Z_Equip_data data = (Z_Equip_data)item.Data;
                        packmessage.m_itemlv = System.Convert.ToInt32(data.getRank());
                    } break;
                case 2:
                    {
                        Z_Item_data data = (Z_Item_data)item.Data;
                        packmessage.m_itemlv = System.Convert.ToInt32(data.getRank());
                    } break;
                case 5:
                    {
                    } break;
                case 3:
                    {
                        hunshuxing_Data data = (hunshuxing_Data)item.Data;
                        packmessage.m_itemlv = data.getKind1();
                        packmessage.m_IcoName = "soul_ani_1";
                        packmessage.m_atlasname = "Atlas_soul_1";
                    }
                    break;
                case 4:
                    {
                        Z_Item_data data = (Z_Item_data)item.Data;
                        packmessage.m_itemlv = System.Convert.ToInt32(data.getRank());
                    }
                    break;
            }
            packmessage.m_packbox = temp;
            packmessage.m_itemobj = item;
        }
        else if (temp.boxState == -1)
        {
            // A locked slot gets the lock icon and keeps its PackageBox, but it has no item
            // object.
            packmessage.m_PID = "-1";
            packmessage.m_Type = -1;
            packmessage.m_Number = 0;
            packmessage.m_StatusName = "Transparent";
            packmessage.m_IcoName = "box_suo";
            packmessage.m_atlasname = "Atlas_soul_1";
            packmessage.m_itemlv = -1;
            packmessage.m_packbox = temp;
        }
        else
        {
            // An empty slot leaves m_packbox unassigned and the atlas null. The grid builders
            // below treat a null m_packbox as the sign of an empty cell.
            packmessage.m_PID = "-1";
            packmessage.m_Type = -1;
            packmessage.m_Number = 0;
            packmessage.m_StatusName = "Transparent";
            packmessage.m_IcoName = "";
            packmessage.m_atlasname = null;
            packmessage.m_itemlv = -1;
        }

        return packmessage;
    }

    public static int getItemPartByPackMessage(S_PackMessage packMessage)
    {
        // Only type 1 (equipment) has a part. Every other type returns -1. Parts 11 to 18 count as
        // fashion in this file, and 0 to 7 count as regular equipment on the equipment page.
        int part = -1;
        if (packMessage.m_Type == 1)
        {
            Z_Equip_data data = (Z_Equip_data)packMessage.m_itemobj.Data;
            part = data.getPart();
        }
        return part;
    }

    public void loadItemByName(string name)
    {
        m_strSelectPage = name;
        // During a refresh the scroll position is kept. Otherwise a tab switch starts from the
        // top.
        if (false == s_bRefresh)
        {
            ResetGoodsItemContainer();
        }
        ResetFastSell();
        // types[0] is the goods type to list and types[1] is a sub-filter that is always -1 here.
        // An unknown name leaves types[0] at 0 and isShowOther false.
        int[] types = new int[2];
        types[1] = -1;

        bool isShowOther = false;

        if (name.Equals("quanbu"))
        {
            // "All" uses -1 for every type and also shows empty and locked cells, which the
            // category tabs hide.
            types[0] = -1;
            isShowOther = true;
        }
        else if (name.Equals("zhuangbei"))
        {
            types[0] = 1;
        }
        else if (name.Equals("cailiao"))
        {
            types[0] = 2;
        }
        else if (name.Equals("daoju"))
        {
            types[0] = 5;
        }
        else if (name.Equals("hun"))
        {
            types[0] = 3;
        }
        showItemsObjectByGoodsTypes(types, isShowOther);
    }

    public void showItemsObjectByGoodsTypes(int[] types, bool isShowOther)
    {
        // Goods lists come from the player's package info. The materials tab also gets the soul
        // (type 3) goods appended after its own.
        SL_BaoguoGoodsItem.isShowUnLockPack = false;
        ArrayList arr_tar = new ArrayList();
        arr_tar = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(types[0], Z_Player_Manager.getInstants(), new int[2] { types[1], -1 });

        if (types[0] == 2)
        {
            ArrayList hun_arr = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(3, Z_Player_Manager.getInstants(), new int[2] { types[1], -1 });
            for (int j = 0; j < hun_arr.Count; j++)
            {
                itemObject hun = hun_arr[j] as itemObject;
                arr_tar.Add(hun);
            }
        }

        #region 装备整理 ppackage 没有item的就为空 市装会自动去掉 得到的operata_num
        ArrayList operate_num = new ArrayList();
        for (int i = 0; i < arr_tar.Count; i++)
        {
            itemObject item = arr_tar[i] as itemObject;
            PackageBox temp = new PackageBox();
            // A null entry becomes an empty box with state 0, and a real item becomes state 1 with
            // its propID.
            if (item != null)
            {
                temp.propID = item.propID;
                temp.boxState = 1;
            }
            else
            {
                temp.propID = "-1";
                temp.boxState = 0;
            }
            // On the equipment page only parts 0 to 7 are kept, or parts 11 to 18 when isShizhuang
            // is set. Every other page keeps all entries.
            if (m_strSelectPage.Equals("zhuangbei"))
            {
                Z_Equip_data eqd = Z_Equip_data_Control.getInstants().getEquipDataByID(item.basicID);
                if (!isShizhuang)
                {
                    if (eqd.getPart() >= 0 && eqd.getPart() <= 7)
                    {
                        operate_num.Add(temp);
                    }
                }
                else
                {
                    eqd = Z_Equip_data_Control.getInstants().getEquipDataByID(item.basicID);
                    if (eqd.getPart() >= 11 && eqd.getPart() <= 18)
                    {
                        operate_num.Add(temp);
                    }
                }
            }
            else
            {
                operate_num.Add(temp);
            }
        }
        #endregion
        //已用的格子
        int operate_num_count = operate_num.Count;
        //最大可用的格子数量
        int max_operate_num_count = Z_Player_Manager.getInstants().getPlayer_PackageInfo().ppackage.Count;
        int unlocked_pack_count = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getUnlockPackageCount();
        int locked_pack_count = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getlockedPackageCount();
        //vip带解锁，已经解锁
        int vip_unlock_count = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getVipUnlockedPackageCount(Z_Player_Manager.getInstants());
        //vip带解锁，还未解锁
        int vip_locked_count = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getVipLockedPackageCout(Z_Player_Manager.getInstants());
        //非vip的锁在container中的index  
        int nv_lock_count = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getNoViplockedPackageCount();
        #region 背包解锁时间
        locked_to_unlock_time = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getPackageUnLockedTimeLeft(Z_Player_Manager.getInstants());
        #endregion
        //多余默认为空的格子
        for (int i = 0; i < unlocked_pack_count - operate_num_count; i++)
        {
            PackageBox temp = new PackageBox();
            temp.propID = "-1";
            temp.boxState = 0;
            operate_num.Add(temp);
        }
        //只显示的物品背包个数
        List<S_PackMessage> ppackage = new List<S_PackMessage>();

        List<S_PackMessage> noZhuangBeiPackMessageList = new List<S_PackMessage>();
        for (int i = 0; i < operate_num.Count; i++)
        {
            PackageBox tmpPackageBox = operate_num[i] as PackageBox;
            S_PackMessage tmp_packmessage = GetPackData(tmpPackageBox, Z_Player_Manager.getInstants());
            // basicID 111009 is moved to the front of the grid while guide step 24 is not
            // finished, and otherwise keeps its normal place.
            if (tmp_packmessage.m_itemobj != null && tmp_packmessage.m_itemobj.basicID == 111009)
            {
                if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(24))
                {
                    ppackage.Insert(0, tmp_packmessage);
                }
                else
                {
                    ppackage.Add(tmp_packmessage);
                }
            }
            else
            {
                ppackage.Add(tmp_packmessage);
            }
        }
        // 此动作是为了：待解锁包把服务器送的 -1的不全乱序排序好，放到packmassage
        for (int i = 0; i < locked_pack_count; i++)
        {
            PackageBox tmp = new PackageBox();
            tmp.propID = "-1";
            tmp.boxState = -1;
            S_PackMessage tmp_packmessage = GetPackData(tmp, Z_Player_Manager.getInstants());
            ppackage.Add(tmp_packmessage);
        }
        //  计每000-------查看装备 个数用
        int packindex0_temp_count = 0;
        // Running index of locked cells. The first locked_pack_count minus VIP cells are ordinary
        // locks, and the ones after them are VIP locks.
        int count_for_list = 0;
        first_locked_pack = null;
        vip_unlock_pack_list.Clear();
        vip_locked_pack_list.Clear();
        // Starts at the full cell count and drops by one for each cell hidden below, so it ends as
        // the number of visible cells.
        int cur_locked_count = ppackage.Count;//当前button数量 不用除去锁定的
        //当list个数为0

        if (m_listGoodsItem.Count == 0)
        {
            for (int n = 0; n < ppackage.Count; n++)
            {
                S_PackMessage item_packmessage = ppackage[n];
                GameObject item = GameObject.Instantiate(m_ObjGoodsItem) as GameObject;
                SL_BaoguoGoodsItem goodsItem = item.GetComponent<SL_BaoguoGoodsItem>();
                goodsItem.isVipLockPack = false;
                goodsItem.isVipUnLockPack = false;
                goodsItem.LockedPackIndex = -1;
                // Fashion items, gift IDs 220012 to 220016 and basicID 111009 each get a name
                // suffix and count as item cells.
                if (getItemPartByPackMessage(item_packmessage) >= 11 && getItemPartByPackMessage(item_packmessage) <= 18)//这里特别注意了  装备的部位 >=11 <=18 是时装
                {
                    // The name starts with the grid index padded to three digits, so cell 7
                    // becomes "007shizhuang".
                    item.name = n.ToString("d3") + "shizhuang";
                    packindex0_temp_count++;
                }
                else if (item_packmessage.m_itemobj != null && item_packmessage.m_itemobj.basicID >= 220012 && item_packmessage.m_itemobj.basicID <= 220016)
                {
                    item.name = n.ToString("d3") + "libao";
                    packindex0_temp_count++;
                }
                else if (item_packmessage.m_itemobj != null && item_packmessage.m_itemobj.basicID == 111009)
                {
                    item.name = n.ToString("d3") + "wuqi";
                    packindex0_temp_count++;
                }
                else if (item_packmessage.m_packbox != null && item_packmessage.m_packbox.boxState == -1)
                {
                    // Locked-cell example: with nv_lock_count 2, one VIP slot unlocked, three VIP
                    // slots locked and six locked cells, index 0 becomes first_locked_pack, index
                    // 1 stays a plain lock, index 2 joins vip_unlock_pack_list and indices 3 to 5
                    // join vip_locked_pack_list. When nv_lock_count is 0, index 0 already counts
                    // as VIP.
                    goodsItem.LockedPackIndex = count_for_list;
                    if (count_for_list == 0 && nv_lock_count > 0)
                    {
                        first_locked_pack = goodsItem;
                    }
                    else if (count_for_list >= nv_lock_count)//vip背包
                    {
                        goodsItem.LockedPackIndex = -1;
                        if (vip_unlock_count > 0)
                        {
                            this.vip_unlock_pack_list.Add(goodsItem);
                            vip_unlock_count -= 1;
                        }
                        else if (vip_locked_count > 0)
                        {
                            this.vip_locked_pack_list.Add(goodsItem);
                            vip_locked_count -= 1;
                        }
                    }
                    // Grid index and lock index are each three digits, for example "012003locked"
                    // for cell 12 and lock 3.
                    item.name = n.ToString("d3") + count_for_list.ToString("d3") + "locked";
                    count_for_list++;
                    if (false == isShowOther)
                    {
                        item.SetActive(false);
                        cur_locked_count--;
                    }
                }
                else
                {
                    item.name = n.ToString("d3") + "goodsItem";
                    if (item_packmessage.m_packbox != null)
                    {
                        // Here a non-null box means a real item, since empty slots carry a null
                        // m_packbox at this point.
                        packindex0_temp_count++;
                    }
                }
                item.transform.parent = m_tranDragPanel;
                // Five columns 63.5 units apart, with rows going downward. For example, cell 7 is
                // in column 2 and row 1, giving x = -132 + 127 = -5 and y = 65 - 63.5 = 1.5.
                item.transform.localPosition = new Vector3(-132 + (float)(n % 5) * 63.5f, 65 - (float)(n / 5) * 63.5f, -7);
                item.transform.localScale = Vector3.one;
                UISprite package_icon = item.transform.FindChild("Main/Icon").GetComponent<UISprite>();
                // An empty slot gets a state-0 placeholder box so later code receives a non-null
                // box. Its icon is cleared, and the cell is hidden on category tabs.
                if (item_packmessage.m_packbox == null)
                {
                    item_packmessage.m_Number = 0;
                    item_packmessage.m_packbox = new PackageBox();
                    item_packmessage.m_packbox.boxState = 0;
                    item_packmessage.m_packbox.propID = "-1";
                    item_packmessage.m_PID = "-1";
                    package_icon.atlas = null;
                    package_icon.spriteName = "";
                    if (false == isShowOther)
                    {
                        item.SetActive(false);
                        cur_locked_count--;
                    }
                }
                else
                {
                    package_icon.atlas = Z_Tools.GetUIAtlasByName(item_packmessage.m_atlasname);
                    // The icon changes only when the atlas contains the named sprite. Otherwise
                    // the sprite name already set stays.
                    if (package_icon.atlas.GetSprite(item_packmessage.m_IcoName) != null)
                    {
                        package_icon.spriteName = item_packmessage.m_IcoName;
                    }
                }
                SL_BaoguoGoodsItem package_item = item.GetComponent<SL_BaoguoGoodsItem>();
                package_item.hideLockedTime();
                package_item.setAppType(SL_BaoguoGoodsItem.APPTYPE.ROLE);
                package_item.setPackMessage(item_packmessage);
                package_item.setItemIndex(n);
                package_item.setItemPart(getItemPartByPackMessage(item_packmessage));
                package_item.setItemIconSpriteAtlasName(item_packmessage.m_atlasname);
                package_item.setItemIconSpriteName(item_packmessage.m_IcoName);

                // Real items show their own Rank and basicID. Placeholders pass m_itemlv, which is
                // -1 for them, and 0 as the ID.
                if (item_packmessage.m_itemobj != null)
                {
                    package_item.SetItemLv(item_packmessage.m_itemobj.Rank, item_packmessage.m_itemobj.basicID);
                }
                else
                {
                    package_item.SetItemLv(item_packmessage.m_itemlv, 0);
                }

                UILabel package_label = item.transform.FindChild("Main/Label_number").GetComponent<UILabel>();
                UILabel enhance_number = item.transform.FindChild("Main/qh_number").GetComponent<UILabel>();
                enhance_number.enabled = false;

                // Equipment never shows a count. It shows "+N" only when its enhance level is
                // above 0, and only the player's own role gets a link to the right panel for
                // drag-to-equip.
                if (item_packmessage.m_Type == 1)
                {
                    if (isMyRole)
                    {
                        package_item.m_tranRightPanel = m_tranRightPanel;
                        package_item.m_cRightPanelManager = m_cRightPanelManager;
                        package_item.m_nCanDragAndEquip = 3;
                    }
                    Z_Equip equip = (Z_Equip)item_packmessage.m_itemobj.Item;
                    if (equip.EnhancedLevel > 0)
                    {
                        enhance_number.text = "+" + equip.EnhancedLevel;
                        enhance_number.enabled = true;
                        package_label.enabled = false;
                    }
                    else
                    {
                        enhance_number.enabled = false;
                        package_label.enabled = false;
                    }
                }
                else if (item_packmessage.m_Number > 0)
                {
                    package_label.enabled = true;
                    package_label.text = item_packmessage.m_Number.ToString();
                }
                else
                {
                    package_label.enabled = false;
                }
                m_listGoodsItem.Add(item);
                m_baoguoGoodsItemList.Add(package_item);
            }
        }
        else
        {
            // Reuse path: the same steps as above on existing cells, matched by index, without
            // repositioning or adding to the lists.
            for (int i = 0; i < ppackage.Count; i++)
            {
                S_PackMessage item_packmessage = ppackage[i];
                GameObject item = m_listGoodsItem[i];
                SL_BaoguoGoodsItem goodsItem = item.GetComponent<SL_BaoguoGoodsItem>();
                goodsItem.isVipLockPack = false;
                goodsItem.isVipUnLockPack = false;
                goodsItem.LockedPackIndex = -1;
                // Reused cells are turned on first, because a previous category tab may have
                // hidden them.
                item.SetActive(true);
                if (getItemPartByPackMessage(item_packmessage) >= 11 && getItemPartByPackMessage(item_packmessage) <= 18)
                {
                    item.name = i.ToString("d3") + "shizhuang";
                    packindex0_temp_count++;
                }
                else if (item_packmessage.m_itemobj != null && item_packmessage.m_itemobj.basicID >= 220012 && item_packmessage.m_itemobj.basicID <= 220016)
                {
                    item.name = i.ToString("d3") + "libao";
                    packindex0_temp_count++;
                }
                else if (item_packmessage.m_itemobj != null && item_packmessage.m_itemobj.basicID == 111009)
                {
                    item.name = i.ToString("d3") + "wuqi";
                    packindex0_temp_count++;
                }
                else if (item_packmessage.m_packbox != null && item_packmessage.m_packbox.boxState == -1)
                {
                    goodsItem.LockedPackIndex = count_for_list;
                    if (count_for_list == 0 && nv_lock_count > 0)
                    {
                        first_locked_pack = goodsItem;
                    }
                    else if (count_for_list >= nv_lock_count)//vip背包
                    {
                        goodsItem.LockedPackIndex = -1;
                        if (vip_unlock_count > 0)
                        {
                            this.vip_unlock_pack_list.Add(goodsItem);
                            vip_unlock_count -= 1;
                        }
                        else if (vip_locked_count > 0)
                        {
                            this.vip_locked_pack_list.Add(goodsItem);
                            vip_locked_count -= 1;
                        }
                    }
                    item.name = i.ToString("d3") + count_for_list.ToString("d3") + "locked";
                    count_for_list++;

                    if (false == isShowOther)
                    {
                        item.SetActive(false);
                        cur_locked_count--;
                    }
                }
                else
                {
                    item.name = i.ToString("d3") + "goodsItem";
                    if (item_packmessage.m_packbox != null)
                    {
                        packindex0_temp_count++;
                    }

                }

                UISprite package_icon = item.transform.FindChild("Main/Icon").GetComponent<UISprite>();
                if (item_packmessage.m_packbox == null)
                {
                    item_packmessage.m_Number = 0;
                    item_packmessage.m_packbox = new PackageBox();
                    item_packmessage.m_packbox.boxState = 0;
                    item_packmessage.m_packbox.propID = "-1";
                    item_packmessage.m_PID = "-1";
                    package_icon.atlas = null;
                    package_icon.spriteName = "";
                    if (false == isShowOther)
                    {
                        item.SetActive(false);
                        cur_locked_count--;
                    }
                }
                else
                {
                    package_icon.atlas = Z_Tools.GetUIAtlasByName(item_packmessage.m_atlasname);
                    if (package_icon.atlas.GetSprite(item_packmessage.m_IcoName) != null)
                    {
                        package_icon.spriteName = item_packmessage.m_IcoName;
                    }
                }
                SL_BaoguoGoodsItem package_item = item.GetComponent<SL_BaoguoGoodsItem>();
                package_item.hideLockedTime();
                package_item.setAppType(SL_BaoguoGoodsItem.APPTYPE.ROLE);
                package_item.setPackMessage(item_packmessage);
                package_item.setItemIndex(i);
                package_item.setItemPart(getItemPartByPackMessage(item_packmessage));
                package_item.setItemIconSpriteAtlasName(item_packmessage.m_atlasname);
                package_item.setItemIconSpriteName(item_packmessage.m_IcoName);
                if (item_packmessage.m_itemobj != null)
                {
                    package_item.SetItemLv(item_packmessage.m_itemobj.Rank, item_packmessage.m_itemobj.basicID);
                }
                else
                {
                    package_item.SetItemLv(item_packmessage.m_itemlv, 0);
                }

                UILabel package_label = item.transform.FindChild("Main/Label_number").GetComponent<UILabel>();
                UILabel enhance_number = item.transform.FindChild("Main/qh_number").GetComponent<UILabel>();
                enhance_number.enabled = false;
                if (item_packmessage.m_Type == 1)
                {
                    if (isMyRole)
                    {
                        package_item.m_tranRightPanel = m_tranRightPanel;
                        package_item.m_cRightPanelManager = m_cRightPanelManager;
                        package_item.m_nCanDragAndEquip = 3;
                    }
                    Z_Equip equip = (Z_Equip)item_packmessage.m_itemobj.Item;
                    if (equip.EnhancedLevel > 0)
                    {
                        enhance_number.text = "+" + equip.EnhancedLevel;
                        enhance_number.enabled = true;
                        package_label.enabled = false;
                    }
                    else
                    {
                        enhance_number.enabled = false;
                        package_label.enabled = false;
                    }
                }
                else if (item_packmessage.m_Number > 0)
                {
                    package_label.enabled = true;
                    package_label.text = item_packmessage.m_Number.ToString();
                }
                else
                {
                    package_label.enabled = false;
                }
            }
        }


        noItemLabel_go.SetActive(false);
        // The "no items" label appears only on category tabs, never on the "all" tab.
        if (false == isShowOther && packindex0_temp_count <= 0)
        {
            noItemLabel_go.SetActive(true);
        }
        //是否显示滑块
        if (cur_locked_count > 25)
        {
            slider.gameObject.SetActive(true);
        }
        else
        {
            slider.gameObject.SetActive(false);
        }

        // While guide step 26 is showing, the middle guide frame is hidden after each reload.
        if (C_NewbieGuideManager.g_showguide != null && C_NewbieGuideManager.g_showguide.m_ID == 26)
        {
            if (null != C_MiddleGuide.g_guideframe)
                C_MiddleGuide.g_guideframe.SetActive(false);
        }
    }


    void SetButtonBg(int type)
    {
        // Returns every tab to its normal look. string.Replace swaps every occurrence of the digit
        // in the sprite name, not only a suffix.
        m_sprQuanBu.spriteName = m_sprQuanBu.spriteName.Replace("2", "1");
        m_sprZhuangBei.spriteName = m_sprZhuangBei.spriteName.Replace("2", "1");
        m_sprCaiLiao.spriteName = m_sprCaiLiao.spriteName.Replace("2", "1");
        m_sprDaoJu.spriteName = m_sprDaoJu.spriteName.Replace("2", "1");
        m_sprHun.spriteName = m_sprHun.spriteName.Replace("2", "1");

        m_sprQuanBu.transform.localScale = new Vector3(34, 72, 1);
        m_sprZhuangBei.transform.localScale = new Vector3(34, 72, 1);
        m_sprCaiLiao.transform.localScale = new Vector3(34, 72, 1);
        m_sprDaoJu.transform.localScale = new Vector3(34, 72, 1);
        m_sprHun.transform.localScale = new Vector3(34, 72, 1);

        m_wzQuanBu.transform.localScale = new Vector3(28, 49, 1);
        m_wzZhuangBei.transform.localScale = new Vector3(28, 49, 1);
        m_wzCaiLiao.transform.localScale = new Vector3(28, 49, 1);
        m_wzDaoJu.transform.localScale = new Vector3(28, 49, 1);
        m_wzHun.transform.localScale = new Vector3(28, 49, 1);

        m_wzQuanBu.transform.localPosition = new Vector3(3, 0, 0);
        m_wzZhuangBei.transform.localPosition = new Vector3(3, 0, 0);
        m_wzCaiLiao.transform.localPosition = new Vector3(3, 0, 0);
        m_wzDaoJu.transform.localPosition = new Vector3(3, 0, 0);
        m_wzHun.transform.localPosition = new Vector3(3, 0, 0);
        // Only the chosen tab gets the "2" sprite, a width of 40 and its text at the origin.
        switch (type)
        {
            case 0:
                m_sprQuanBu.spriteName = m_sprQuanBu.spriteName.Replace("1", "2");
                m_sprQuanBu.transform.localScale = new Vector3(40, 72, 1);
                m_wzQuanBu.transform.localPosition = new Vector3(0, 0, 0);
                break;
            case 1:
                m_sprZhuangBei.spriteName = m_sprZhuangBei.spriteName.Replace("1", "2");
                m_sprZhuangBei.transform.localScale = new Vector3(40, 72, 1);
                m_wzZhuangBei.transform.localPosition = new Vector3(0, 0, 0);
                break;
            case 2:
                m_sprCaiLiao.spriteName = m_sprCaiLiao.spriteName.Replace("1", "2");
                m_sprCaiLiao.transform.localScale = new Vector3(40, 72, 1);

                m_wzCaiLiao.transform.localPosition = new Vector3(0, 0, 0);
                break;
            case 3:
                m_sprDaoJu.spriteName = m_sprDaoJu.spriteName.Replace("1", "2");
                m_sprDaoJu.transform.localScale = new Vector3(40, 72, 1);

                m_wzDaoJu.transform.localPosition = new Vector3(0, 0, 0);
                break;
            case 4:
                m_sprHun.spriteName = m_sprHun.spriteName.Replace("1", "2");
                m_sprHun.transform.localScale = new Vector3(40, 72, 1);
                m_wzHun.transform.localPosition = new Vector3(0, 0, 0);
                break;
        }
    }

    /// <summary>
    /// Comparison for sorting pack messages: type ascending with -1 treated as 9999, so empty and
    /// locked cells go last, then level descending, then count descending. For example, types 1, -1
    /// and 2 sort to 1, 2, -1.
    /// </summary>
    int PackageSort(S_PackMessage pm1, S_PackMessage pm2)
    {
        if (pm1.m_Type.CompareTo(pm2.m_Type) != 0)
        {
            int order_first = pm1.m_Type;
            int order_second = pm2.m_Type;
            if (pm1.m_Type == -1)
            {
                order_first = 9999;
            }
            if (pm2.m_Type == -1)
            {
                order_second = 9999;
            }
            return order_first.CompareTo(order_second);
        }
        if (pm1.m_itemlv.CompareTo(pm2.m_itemlv) != 0)
        {
            return pm2.m_itemlv.CompareTo(pm1.m_itemlv);
        }

        if (pm1.m_Number.CompareTo(pm2.m_Number) != 0)
        {
            return pm2.m_Number.CompareTo(pm1.m_Number);
        }

        // Levels are already equal at this point, so this returns 0 and ties keep no further
        // order.
        return pm1.m_itemlv.CompareTo(pm2.m_itemlv);
    }

    /// <summary>
    /// Refreshes the gold, bond and diamond labels from player info, then reloads the current page.
    /// </summary>
    public void UpdateInfo()
    {
        m_labelGold.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold().ToString();
        m_labelBound.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorBonds().ToString();
        m_labelDiamond.text = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond().ToString();

        loadItemByName(m_strSelectPage);

    }
}
