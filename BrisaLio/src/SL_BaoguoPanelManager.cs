/*
 * Drives a bag panel that lists the player's items in a five-column grid of pooled prefab cells,
 * filtered by one of three page names: "zhuangbei", "shizhuang" or "quanbu". A button handler or
 * the static refresh flag calls loadItemByName. That method records the page, restyles the two tab
 * buttons, resets the scroll area unless a refresh is pending, and then builds the cell list in
 * showItemsObjectByGoodsTypes, which pushes each entry into a SL_BaoguoGoodsItem. Cells are
 * created on the first load and reused on later loads; the pool grows when needed and surplus
 * cells are hidden. Every frame the money labels are redrawn and the slider is kept in step with
 * the scroll bar.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class SL_BaoguoPanelManager : MonoBehaviour
{
  
    // 物品存储的list
    [HideInInspector]
    public List<GameObject> m_listEquipList;
    // label_
    public UILabel m_labelGold;
    public UILabel m_labelBounds;
    public UILabel m_labelDiamonds;

    // RightPanel
    public Transform m_tranRightPanel;
    /// <summary>
    /// Taken from m_tranRightPanel in Awake and handed to every cell during a load.
    /// </summary>
    [HideInInspector]
    public SL_RightPanelManager m_cRightPanelManager;

    // 物品数据预制
    public GameObject m_objEquipObject;
            
    // 装备、识装、全部物品按钮
    public Transform m_tranZhuangBei;
    public Transform m_tranShiZhuang;

    // 物品显示区域
    public Transform m_tranDragPanel;
    [HideInInspector]
    public UIPanel m_panelDrag;
    /// <summary>
    /// Clip range captured from the drag panel in Awake, which ResetEquipItem restores. Because it
    /// is static, every instance shares it, and it holds whatever the last Awake wrote.
    /// </summary>
    public static Vector4 s_v4DragPanelZone;

    // 当前页
    public string m_strCurrentPage = string.Empty;
        
    public UIScrollBar scroll_bar;
    public UISlider slider;
    
    /// <summary>
    /// Static request flag that any code may set. The next Update reloads the current page without
    /// resetting the scroll position, then clears the flag.
    /// </summary>
    public static bool s_bRefresh = false;

    // 初始化
    void Awake()
    {
        // Awake runs before Start and before any button handler, so the panel and right-panel
        // lookups already exist when the first load happens.
        m_listEquipList = new List<GameObject>();
        m_panelDrag = m_tranDragPanel.GetComponent<UIPanel>();
        m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
        s_v4DragPanelZone = m_panelDrag.clipRange;
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is cleared only after the reload. While it is still true, loadItemByName skips
        // ResetEquipItem, so the list stays where the user scrolled it.
        if (s_bRefresh)
        {
            RefreshCurrentPage();
            s_bRefresh = false;
        }

        //刷新结晶、绑定钻石、钻石显示
        UpdateMoneyInfo();

        // Keeps the slider mirroring the scroll bar. OnSliderChange handles the opposite
        // direction.
        if (slider.sliderValue != scroll_bar.scrollValue)
        {
            slider.sliderValue = scroll_bar.scrollValue;
        }
    }

    // 按下装备按钮
    public void OnClickZhuangBei()
    {
        loadItemByName("zhuangbei", true);
        m_cRightPanelManager.ChangeEquipPage(SL_RightPanelManager.ROLEEQUIPPAGE.BASEEQUIP);
    }

    // 按下识装按钮
    public void OnClickShiZhuang()
    {
        loadItemByName("shizhuang", true);
        m_cRightPanelManager.ChangeEquipPage(SL_RightPanelManager.ROLEEQUIPPAGE.SHIZHUANG);

        // 如果在新手指引中，更新新手指引
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "shizhuang");
    }

    // 按下全部按钮
    public void OnClickquanbu()
    {
        loadItemByName("quanbu", true);
    }

    // 刷新当前页
    public void RefreshCurrentPage()
    {
        // Reloads using the stored page name and passes false for the role flag.
        loadItemByName(m_strCurrentPage, false);
    }

    public void OnSliderChange()
    {
        // Pushes the slider value into the scroll bar, the reverse of the sync done in Update.
        scroll_bar.scrollValue = slider.sliderValue;
    }
    // 更新钱显示
    public void UpdateMoneyInfo()
    {
        // All three amounts are re-read from the player info and redrawn on every call, and Update
        // calls this each frame.
        m_labelGold.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold().ToString();
        m_labelBounds.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorBonds().ToString();
        m_labelDiamonds.text = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond().ToString();


        if (slider.sliderValue != scroll_bar.scrollValue)
        {
            slider.sliderValue = scroll_bar.scrollValue;
        }
    }

    // 设置按钮背景
    public void SetButtonBg(string name)
    {
        UISprite sprZhuangBei = m_tranZhuangBei.FindChild("Background").GetComponent<UISprite>();
        UISprite sprShiZhuang = m_tranShiZhuang.FindChild("Background").GetComponent<UISprite>();
        UILabel labZhuangBei = m_tranZhuangBei.FindChild("Label").GetComponent<UILabel>();
        UILabel labShiZhuang = m_tranShiZhuang.FindChild("Label").GetComponent<UILabel>();

        // Both tabs are first put in the unselected look: every "1" in the sprite name becomes
        // "2", the label turns grey, sits at y -3 and is scaled to 15. Then the tab that matches
        // name is switched back. For "quanbu", or any other name, both tabs stay unselected.
        sprZhuangBei.spriteName = sprZhuangBei.spriteName.Replace("1", "2");
        sprShiZhuang.spriteName = sprShiZhuang.spriteName.Replace("1", "2");

        labZhuangBei.color = new Color(0.8f, 0.76f, 0.72f);
        labShiZhuang.color = new Color(0.8f, 0.76f, 0.72f);
        labZhuangBei.gameObject.transform.localPosition = new Vector3(-3.65f, -3f, -3f);
        labShiZhuang.gameObject.transform.localPosition = new Vector3(-3.65f, -3f, -3f);

        labZhuangBei.gameObject.transform.localScale = new Vector3(15, 15, 1);
        labShiZhuang.gameObject.transform.localScale = new Vector3(15, 15, 1);
        // Selected look: "2" goes back to "1" in the sprite name, and the label turns gold, rises
        // to y 0 and is scaled to 16.
        if (name.Equals("zhuangbei"))
        {
            sprZhuangBei.spriteName = sprZhuangBei.spriteName.Replace("2", "1");
            labZhuangBei.color = new Color(1f, 0.79f, 0.23f);
            labZhuangBei.gameObject.transform.localPosition = new Vector3(-3.65f, 0f, -3f);
            labZhuangBei.gameObject.transform.localScale = new Vector3(16, 16, 1);
        }
        else if (name.Equals("shizhuang"))
        {
            sprShiZhuang.spriteName = sprShiZhuang.spriteName.Replace("2", "1");
            labShiZhuang.color = new Color(1f, 0.79f, 0.23f);
            labShiZhuang.gameObject.transform.localPosition = new Vector3(-3.65f, 0f, -3f);
            labShiZhuang.gameObject.transform.localScale = new Vector3(16, 16, 1);
        }
    }

    // 根据 数组 获取 一定属性 的 物品 数组
    public void showItemsObjectByGoodsTypes(int[] types, string name, bool isInMyRole = false)
    {
        // 获取一定属性的列表物品
        ArrayList enabled_list = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(types[0],Z_Player_Manager.getInstants(), new int[] { types[1], -1 });
        // 用来存储背包显示的格子
        ArrayList packageBox_list = new ArrayList();
        // 统计物品的数量   //一类一类的分格子
        for (int i = 0; i < enabled_list.Count; i++)
        {
            // A null entry from the package list becomes an empty cell with propID "-1" and state
            // 0. A real item keeps its propID and gets state 1.
            itemObject io = (enabled_list[i] as itemObject);
            PackageBox pb = new PackageBox();
            if (io != null)
            {
                pb.propID = io.propID;
                pb.boxState = 1;
            } else
            {
                pb.propID = "-1";
                pb.boxState = 0;
            }
            // Page filter: "zhuangbei" keeps items whose equipment part is 0 to 7, and "shizhuang"
            // keeps parts 11 to 18. "quanbu" keeps every entry, empty ones included. Any other
            // name keeps nothing at this step.
            if (name.Equals("zhuangbei"))
            {
                Z_Equip_data temp_zed = Z_Equip_data_Control.getInstants().getEquipDataByID(io.basicID);
                if (temp_zed.getPart() >= 0 && temp_zed.getPart() <= 7)
                {
                    packageBox_list.Add(pb);
                }
            } else if (name.Equals("shizhuang"))
            {
                Z_Equip_data temp_z_e = Z_Equip_data_Control.getInstants().getEquipDataByID(io.basicID);
                if (temp_z_e.getPart() >= 11 && temp_z_e.getPart() <= 18)
                {
                    packageBox_list.Add(pb);
                }
            } else if (name.Equals("quanbu"))
            {
                packageBox_list.Add(pb);
            }
        }
        //增加空物品格子
        int emptyNum = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum();
        // Empty cells, as many as the package's free box count, are appended after the filtered
        // items, so the grid ends with the free slots.
        for (int i = 0; i < emptyNum; i++)
        {
            PackageBox pb = new PackageBox();
            pb.propID = "-1";
            pb.boxState = 0;
            packageBox_list.Add(pb);
        }

        // 处理成显示的packmessage
        List<S_PackMessage> packmessage_list = new List<S_PackMessage>();
        for (int i = 0; i < packageBox_list.Count; i++)
        {
            PackageBox pb = packageBox_list[i] as PackageBox;

            // Each cell descriptor is turned into the display message that the grid cells consume.
            S_PackMessage packmessage = SL_PackageManager.GetPackData(pb, Z_Player_Manager.getInstants());

            packmessage_list.Add(packmessage);
        }

        // The slider appears only when there are more than 25 entries, that is, when a sixth row
        // of five is needed. At exactly 25 entries it stays hidden.
        if (packmessage_list.Count > 25)
        {
            slider.gameObject.SetActive(true);
        }else
        {
            slider.gameObject.SetActive(false);
        }

        // 如果物品早back没有  重新加载预制
        if (m_listEquipList.Count == 0)
        {
            // First load: one prefab is instantiated per entry and fully set up, drag mode
            // included. Later loads take the else branch and reuse these objects.
            for (int i = 0; i < packmessage_list.Count; i++)
            {
                S_PackMessage packmessage = packmessage_list[i];

                GameObject equip = Instantiate(m_objEquipObject) as GameObject;

                // The cell name is the index padded to three digits plus a suffix. Parts 11 to 18
                // give "shizhuang", basicID 220012 to 220016 gives "libao", and anything else
                // gives "goodsItem". For example, index 7 holding a part-12 item becomes
                // 007shizhuang.
                if (getItemPartByPackMessage(packmessage) >= 11 && getItemPartByPackMessage(packmessage) <= 18)
                    equip.name = i.ToString("d3") + "shizhuang";
                else if (packmessage.m_itemobj != null && packmessage.m_itemobj.basicID >= 220012 && packmessage.m_itemobj.basicID <= 220016)
                    equip.name = i.ToString("d3") + "libao";
                else
                    equip.name = i.ToString("d3") + "goodsItem";


                equip.transform.parent = m_tranDragPanel;
                // Grid layout with five columns and 63.5 spacing: x = -312 + (i % 5) * 63.5 and y
                // = 147 - (i / 5) * 63.5, using integer division. Index 7 sits at column 2, row 1,
                // so x = -185 and y = 83.5.
                equip.transform.localPosition = new Vector3(-312 + (i % 5 * 63.5f), 147 - (i / 5 * 63.5f), -1);
                equip.transform.localScale = Vector3.one;
                UISprite spr_ico = equip.transform.FindChild("Main/Icon").GetComponent<UISprite>();
                // A message without a package box is turned into an empty-box message and its icon
                // is cleared. This happens before setPackMessage, so the cell receives the
                // filled-in box.
                if (packmessage.m_packbox == null)
                {
                    packmessage.m_Number = 0;
                    packmessage.m_packbox = new PackageBox();
                    packmessage.m_packbox.boxState = 0;
                    packmessage.m_packbox.propID = "-1";
                    packmessage.m_PID = "-1";
                    spr_ico.atlas = null;
                    spr_ico.spriteName = string.Empty;
                }
                else
                {
                    spr_ico.atlas = Z_Tools.GetUIAtlasByName(packmessage.m_atlasname);
                    spr_ico.spriteName = packmessage.m_IcoName;
                }

                // get item ionComponent
                SL_BaoguoGoodsItem iconitem = equip.GetComponent<SL_BaoguoGoodsItem>();
                iconitem.setAppType(SL_BaoguoGoodsItem.APPTYPE.ROLE);
                iconitem.setPackMessage(packmessage);
                iconitem.setItemIndex(i);
                iconitem.setItemPart(getItemPartByPackMessage(packmessage));
                iconitem.setItemIconSpriteAtlasName(packmessage.m_atlasname);
                iconitem.setItemIconSpriteName(packmessage.m_IcoName);
                // Drag mode 3 is set only when a cell is created. Reused cells keep the value they
                // already have.
                iconitem.m_nCanDragAndEquip = 3;

                //物品等级
                if (packmessage.m_itemobj != null)
                {
                    // Items with an object use its Rank and basicID for the level display. Other
                    // entries use the message's own level with ID 0.
                    iconitem.SetItemLv(packmessage.m_itemobj.Rank, packmessage.m_itemobj.basicID);
                }
                else
                {
                    iconitem.SetItemLv(packmessage.m_itemlv, 0);
                }

                iconitem.m_tranRightPanel = m_tranRightPanel;
                iconitem.m_cRightPanelManager = m_cRightPanelManager;

                UILabel label_number = equip.transform.FindChild("Main/Label_number").GetComponent<UILabel>();

                // Equipment never shows the count label. Other items show it only when m_Number is
                // above 0.
                if (packmessage.m_Type == 1)//装备
                {
                    Z_Equip equip_data = (Z_Equip)packmessage.m_itemobj.Item;
  
                    if (equip_data.EnhancedLevel > 0)
                    {
                        label_number.enabled = false;
                    }
                    else
                    {
                        label_number.enabled = false;
                    }
                }
                else
                {
                    if (packmessage.m_Number > 0)
                    {
                        label_number.enabled = true;
                        label_number.text = packmessage.m_Number.ToString();
                    }
                    else
                    {
                        label_number.enabled = false;
                    }
                }

                m_listEquipList.Add(equip);
            }
        }
        else
        {
            // Reuse path: the pool is grown but never shrunk. When there are more entries than
            // cells, the missing cells are appended at the next grid slots, continuing from the
            // current pool size.
            int moreNum = packmessage_list.Count - m_listEquipList.Count;
            if (moreNum > 0)
            {
                int cnt = m_listEquipList.Count;
                for (int i = 0; i < moreNum; i++)
                {
                    GameObject equip = Instantiate(m_objEquipObject) as GameObject;
                    equip.transform.parent = m_tranDragPanel;
                    equip.transform.localPosition = new Vector3(-312 + (cnt % 5 * 63.5f), 147 - (cnt / 5 * 63.5f), -1);
                    equip.transform.localScale = Vector3.one;
                    equip.GetComponent<SL_BaoguoGoodsItem>().m_nCanDragAndEquip = 3;
                    cnt++;

                    m_listEquipList.Add(equip);
                }
            }


            // 隐藏物品
            for (int i = 0; i < m_listEquipList.Count; i++)
            {
                // Every pooled cell is hidden first. The loop below re-shows only the first
                // packmessage_list.Count cells, so surplus cells from a larger earlier page stay
                // hidden.
                GameObject go_equip = m_listEquipList[i];

                go_equip.SetActive(false);
            }

            // 刷新物品
            for (int i = 0; i < packmessage_list.Count; i++)
            {
                S_PackMessage packmessage = packmessage_list[i];
                // Index i is always in range here, because the pool was grown above to at least
                // the entry count.
                GameObject equip = m_listEquipList[i];

                equip.SetActive(true);

                // 设置名字
                if (getItemPartByPackMessage(packmessage) >= 11 && getItemPartByPackMessage(packmessage) <= 18)
                    equip.name = i.ToString("d3") + "shizhuang";
                else if (packmessage.m_itemobj != null && packmessage.m_itemobj.basicID >= 220012 && packmessage.m_itemobj.basicID <= 220016)
                    equip.name = i.ToString("d3") + "libao";
                else
                    equip.name = i.ToString("d3") + "goodsItem";

                //刷新装备данных
                UISprite spr_ico = equip.transform.FindChild("Main/Icon").GetComponent<UISprite>();
                if (packmessage.m_packbox == null)
                {
                    packmessage.m_Number = 0;
                    packmessage.m_packbox = new PackageBox();
                    packmessage.m_packbox.boxState = 0;
                    packmessage.m_packbox.propID = "-1";
                    packmessage.m_PID = "-1";
                    spr_ico.atlas = null;
                    spr_ico.spriteName = string.Empty;
                }
                else
                {
                    spr_ico.atlas = Z_Tools.GetUIAtlasByName(packmessage.m_atlasname);
                    spr_ico.spriteName = packmessage.m_IcoName;
                }

                // get item ionComponent
                SL_BaoguoGoodsItem iconitem = equip.GetComponent<SL_BaoguoGoodsItem>();
                iconitem.setAppType(SL_BaoguoGoodsItem.APPTYPE.ROLE);
                iconitem.setPackMessage(packmessage);
                iconitem.setItemIndex(i);
                iconitem.setItemPart(getItemPartByPackMessage(packmessage));
                iconitem.setItemIconSpriteAtlasName(packmessage.m_atlasname);
                iconitem.setItemIconSpriteName(packmessage.m_IcoName);

                //物品等级
                if (packmessage.m_itemobj != null)
                {
                    iconitem.SetItemLv(packmessage.m_itemobj.Rank, packmessage.m_itemobj.basicID);
                }
                else
                {
                    iconitem.SetItemLv(packmessage.m_itemlv, 0);
                }

                iconitem.m_tranRightPanel = m_tranRightPanel;
                iconitem.m_cRightPanelManager = m_cRightPanelManager;

                UILabel label_number = equip.transform.FindChild("Main/Label_number").GetComponent<UILabel>();

                if (packmessage.m_Type == 1)//装备
                {
                    Z_Equip equip_data = (Z_Equip)packmessage.m_itemobj.Item;

                    if (equip_data.EnhancedLevel > 0)
                        label_number.enabled = false;
                    else
                        label_number.enabled = false;
                }
                else
                {
                    if (packmessage.m_Number > 0)
                    {
                        label_number.enabled = true;
                        label_number.text = packmessage.m_Number.ToString();
                    }
                    else
                    {
                        label_number.enabled = false;
                    }
                }
            }
        }

        // 读取完毕，开启相应的新手引导迎击框
        if (C_NewbieGuideManager.g_showguide != null &&
            C_NewbieGuideManager.g_showguide.m_ID == 26 &&
            null != C_MiddleGuide.g_guideframe)
            C_MiddleGuide.g_guideframe.SetActive(false);

        if (C_NewbieGuideManager.g_showguide != null &&
            C_NewbieGuideManager.g_showguide.m_ID == 26 &&
            null != C_MiddleGuide.g_guideframe)
            C_MiddleGuide.g_guideframe.SetActive(true);
    }

    // 排序
    private int PackageSort(S_PackMessage pm1, S_PackMessage pm2)
    {
        // Orders by m_Type ascending, with -1 mapped to 9999 so typeless entries sort last; types
        // 2 and -1, for example, compare as 2 against 9999, which puts type 2 first. Equal types
        // fall back to m_itemlv and then m_Number, both descending. When all three match, the
        // result is 0.
        if (pm1.m_Type.CompareTo(pm2.m_Type) != 0)
        {
            int type1 = pm1.m_Type;
            int type2 = pm2.m_Type;
            if (pm1.m_Type == -1)
            {
                type1 = 9999;
            }
            if (pm2.m_Type == -1)
            {
                type2 = 9999;
            }
            return type1.CompareTo(type2);
        }
        else
        {
            if (pm1.m_itemlv.CompareTo(pm2.m_itemlv) != 0)
            {
                return pm2.m_itemlv.CompareTo(pm1.m_itemlv);
            }
            else
            {
                if (pm1.m_Number.CompareTo(pm2.m_Number) != 0)
                {
                    return pm2.m_Number.CompareTo(pm1.m_Number);
                }
                else
                {
                    return pm1.m_itemlv.CompareTo(pm2.m_itemlv);
                }
            }
        }
    }

    // 获取装备的part  如果不是装备返回-1
    public static int getItemPartByPackMessage(S_PackMessage packMessage)
    {
        // Returns the equipment part, read from the item's Z_Equip_data, only for m_Type 1. Every
        // other type gives -1, which lies outside both the 0 to 7 and the 11 to 18 ranges.
        int itemPart = -1;
        if (packMessage.m_Type == 1)
        {
            Z_Equip_data equip = (Z_Equip_data)packMessage.m_itemobj.Data;
            itemPart = equip.getPart();
        }
        return itemPart;
    }

    // 加载装备
    public void loadItemByName(string name, bool isInMyRole = false)
    {
        // 设置当前页的
        m_strCurrentPage = name;

        // 设置按钮背景
        SetButtonBg(name);

        // During a flagged refresh the scroll position and clip are kept. A tab click, with the
        // flag false, always snaps the list back to its starting position.
        if (s_bRefresh == false)
        {
            // 重置位置
            ResetEquipItem();
        }

        // 根据不同的按钮，过滤物品类型
        int[] goodsTypes = new int[2];
        // Only "quanbu" asks the package for goods type -1. Every other name asks for type 1,
        // which getItemPartByPackMessage treats as equipment.
        if (name.Equals("quanbu"))
            goodsTypes[0] = -1;
        else
            //装备
            goodsTypes[0] = 1;

        goodsTypes[1] = -1;
        // 显示物品
        showItemsObjectByGoodsTypes(goodsTypes, name, false);

    }

    // 重置位置 重置剪裁大小
    public void ResetEquipItem()
    {
        // 重置位置
        m_tranDragPanel.localPosition = new Vector3(0, -56, 0);
        // Restoring the clip range saved in Awake, together with the position, undoes any scroll
        // offset.
        m_panelDrag.clipRange = s_v4DragPanelZone;

        // Removing an active SpringPanel stops it from moving the panel again after the reset.
        SpringPanel springPanel = m_tranDragPanel.GetComponent<SpringPanel>();
        if (springPanel != null)
            GameObject.Destroy(springPanel);
    }
}
