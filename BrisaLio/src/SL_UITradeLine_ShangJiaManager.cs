/*
 * Runs the panel for putting one bag item up for sale. It lays out the player's tradable bag items
 * as a grid of reusable tiles, shows the chosen item in the right column, checks the buyout and
 * auction prices, and sends the sale request. ShowWindow runs Init and then InitPackgeItemUI,
 * which rebuilds the grid from the player's package data and gives each tile this manager and its
 * S_PackMessage. The count dialog writes the chosen amount into m_nShangJiaCount, and
 * OnClickShangJia reads it there. Tip text for a rejected sale goes to the static fields of
 * SL_UITradeLineManager rather than being shown here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SL_UITradeLine_ShangJiaManager : MonoBehaviour
{
    //装备或物品的挂售UI管理
    public UIScrollBar scroll_bar;
    public UICamera m_cameraMain;     //主UI摄影机

    //挂售商品需要的变量
    public UIInput m_inputOncePrice;        //X一口价
    public UIInput m_inputAuctionPrice;     //X竞拍价

    //包裹物品绑定的变量
    public GameObject m_objPackageItem;     //X包裹物品的预制物体
    public GameObject m_objDragPanel;       //X包裹物品的剪切板
    [HideInInspector]
    public UIDraggablePanel m_panelDrag;    //X包裹物品的剪切板拖拽脚本
    [HideInInspector]
    public Vector4 m_v4DragClipZone;        //X包裹物品的剪切板剪切区域
    [HideInInspector]
    public UIPanel m_panelDragPanel;        //X包裹物品的剪切板拖拽UIPanel
    public GameObject m_objDragGoodsItem;   //X拖拽物品的UItexture
    public Transform m_tranTable;           //X包裹物品的表
    [HideInInspector]
    public UITable m_tablePackge;           //X包裹物品的表脚本
    [HideInInspector]
    public List<GameObject> m_listPackageItem;  //生成的包裹物品列表
    [HideInInspector]
    public S_PackMessage m_cTradePackageMessage;//存储交易包裹中的物品信息
    //右栏UI
    public Transform m_tranEquipQiangHua;   //装备强化等级
    public UISprite m_sprTradeIcon;         //X物品的icon
    public UISprite m_sprGoodsLv;           //物品的品质
    public UILabel m_labelCount;            //X物品的数量
    public UILabel m_labelGoodsTips;        //X物品名称和需求等级的显示

    //数量选择UI
    public Transform m_tranSelectCount;     //X数量选择UI

    //代码获取
    public static GameObject s_objDragGoodsItem = null; //拖拽的装备icon，代码获取，动态变化

    [HideInInspector]
    public SL_UITradeLine_ShangJiaSelectCountManager m_cSelectCountManager;//数量选择U的脚本

    [HideInInspector]
    public int m_nShangJiaCount = 1;

    public GameObject shangjia_put_goods_tao_go;
    public UISprite shangjia_put_goods_equip_up_jiantou;

    public Z_ItemRankEff item_rank_eff;

    //获取灵魂属相图标
    public GameObject ico_soul_go;
    public UISprite soul_ico;
    public UISprite soul_lv_ico;
    public UISprite soul_kind;
    /// <summary>
    /// Looked up on the first soul item that setSoulIcon handles, then kept.
    /// </summary>
    private UISpriteAnimation soul_ico_ani;

    // 面板拖动弹跳
    private SpringPanel m_objDragPanel_sp;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    //初始化挂售UI
    public void Init()
    {
        m_tablePackge = m_tranTable.GetComponent<UITable>();
        if (m_listPackageItem == null) m_listPackageItem = new List<GameObject>();

        m_panelDrag = m_objDragPanel.GetComponent<UIDraggablePanel>();
        m_panelDragPanel = m_objDragPanel.GetComponent<UIPanel>();
        m_v4DragClipZone = m_panelDragPanel.clipRange;
        scroll_bar.scrollValue = 0;
        m_cSelectCountManager = m_tranSelectCount.GetComponent<SL_UITradeLine_ShangJiaSelectCountManager>();

        // Init runs from both Start and ShowWindow, so every lookup here must be safe to repeat.
        // m_listPackageItem is created only once, so tiles built earlier stay in it and are hidden
        // on the next rebuild; they are also found again by name under the table.
        m_cameraMain = G_PanelRoot.instance.uiCamera.GetComponent<UICamera>();
    }
    //显示挂售UI
    public void ShowWindow()
    {
        gameObject.SetActive(true);
        Init();
        // CloseWindow parks the panel far off-screen, so opening moves it back to the origin, in
        // front at z -30.
        transform.localPosition = new Vector3(0, 0, -30);
        // Level 0 keeps the enhancement badge hidden until an item is chosen.
        SetQiangHuaLevel(0);
        InitPackgeItemUI();
    }
    //关闭挂售UI
    public void CloseWindow()
    {
        // Drops the chosen item and blanks the right column before hiding, so the next ShowWindow
        // starts with an empty slot.
        m_cTradePackageMessage = null;
        m_sprTradeIcon.atlas = null;
        m_sprTradeIcon.spriteName = null;
        m_labelCount.text = string.Empty;
        m_sprGoodsLv.gameObject.SetActive(false);
        m_labelGoodsTips.text = Z_Tools.ui_chars_get("dragputgoods");          //"拖拽物品到这"
        // Moves the panel off-screen as well as deactivating it; ShowWindow moves it back.
        transform.localPosition = new Vector3(100000, 100000, 0);
        gameObject.SetActive(false);
        ico_soul_go.SetActive(false);
    }
    //点击关闭
    void OnClickClose()
    {
        CloseWindow();
    }
    //点击增加物品
    void OnClickPutGoods()
    {
        // With nothing chosen there is nothing to put back. Otherwise the selection is dropped and
        // the grid is rebuilt with no pid, so every tile shows its full stack count again.
        if (m_cTradePackageMessage != null)
        {
            ClearSelect();
            InitPackgeItemUI();
        }
    }
    //点击挂售物品
    void OnClickShangJia()
    {
        //上架规则校验
        if (!Z_Tools.StringIsAllNumber(m_inputOncePrice.text))
        {
            // Text that is not all digits becomes 0, which means that price is not offered.
            m_inputOncePrice.text = "0";
        }
        if (!Z_Tools.StringIsAllNumber(m_inputAuctionPrice.text))
        {
            m_inputAuctionPrice.text = "0";
        }

        int nOncePrice = int.Parse(m_inputOncePrice.text);
        int nAuctionPrice = int.Parse(m_inputAuctionPrice.text);
        // nType gets flag 1 for a buyout price and flag 2 for an auction price, each only when the
        // price is within 1..100000000. The tip branches below read nType == 3 as both flags being
        // set.
        int nType = 0;
		if(nOncePrice >0 && nOncePrice <= 100000000)
		{
			nType = Z_Tools.AddFlag(nType, 1);
		}


		if(nAuctionPrice > 0 && nAuctionPrice <= 100000000)
		{
			nType = Z_Tools.AddFlag(nType, 2);
		}

        // Listing needs at least 1000 gold on hand.
        bool bEnoughGold = (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() >= 1000) ? true : false;
        // Every condition must hold: enough gold, at least one flagged price, a chosen item that
        // is not bound, an auction price of 0 or 11..100000000, and a buyout of 0 or above the
        // auction price plus 5% plus 0.5. Example: an auction price of 100 needs a buyout above
        // 105.5, so 106 passes and 105 fails. An auction price of 0 with a buyout of 50 passes as
        // a buyout-only listing.
        if (bEnoughGold &&
			nType > 0 &&
            m_cTradePackageMessage != null &&
            m_cTradePackageMessage.m_itemobj.binding != 1 &&
			(nAuctionPrice == 0 || (nAuctionPrice > 10 && nAuctionPrice <= 100000000)) &&
			(nOncePrice == 0 || (nAuctionPrice <nOncePrice && (nAuctionPrice*1.05f) + 0.5f < nOncePrice))
			)          //拍卖价格大于10且不超过100000000,并且有物品存在，并且一口价的价格大于竞拍价
        {
	        // Sends the item's PID, the price flags, both prices and the count from the count
	        // dialog.
	        Z_Player_Manager.getInstants().getPlayerTradeInfoManager().SaleItem(m_cTradePackageMessage.m_PID, nType, nOncePrice, nAuctionPrice, m_nShangJiaCount);
	        CloseWindow();
        }
        else
        {
            //上架提示信息显示
            if (m_cTradePackageMessage == null)
            {
                // The causes are tested in order and only the first match is reported.
                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("fangruwupin");     //"请放入物品"
                SL_UITradeLineManager.s_colorTipInfo = Color.red;
            }
            else if (m_cTradePackageMessage.m_itemobj.binding == 1)
            {
                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("bindnotbetraded");//"绑定物品不能交易"
                SL_UITradeLineManager.s_colorTipInfo = Color.red;
            }
            else if (!bEnoughGold)
            {
                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("notenoughgold");   //"金币不足"
                SL_UITradeLineManager.s_colorTipInfo = Color.red;
            }
            else if (nType == 0)
            {
                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("shuruguifanjine");  //"请输入规范金额"
                SL_UITradeLineManager.s_colorTipInfo = Color.red;

            }
            else if (nType == 3 && nAuctionPrice >= nOncePrice)     //竞拍价格大于一口价
            {
                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("jingpaixiaoyuyikou");  //"竞拍价格小于一口价"
                SL_UITradeLineManager.s_colorTipInfo = Color.red;
            }
            else if (nType == 3 && nAuctionPrice * 1.05 + 0.5 >= nOncePrice)     //一口价需比竞拍价高5%以上
            {				
                // This is the same 5% margin as the listing check, computed here in double and
                // reported only when both prices are set. Example: an auction price of 200 needs a
                // buyout above 210.5.
                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("jingpaijianotmorethanonceprice");  //"竞拍价最高不能超过一口价的90%"
                SL_UITradeLineManager.s_colorTipInfo = Color.red;
            }
            else if (Z_Tools.IsFlag(nType, 2) && nAuctionPrice <= 10)
            {
                // Reached for an auction price of 1..10, which earns flag 2 but fails the listing
                // check, which needs more than 10.
                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("jingpaijiatooless");  //"竞拍价最低不能低于10"
                SL_UITradeLineManager.s_colorTipInfo = Color.red;
            }

        }
    }
    void OnInPutOncePrice(string strData)
    {
        // Any text that is not all digits is wiped as it is entered.
        if (!Z_Tools.StringIsAllNumber(strData))
        {
            m_inputOncePrice.text = string.Empty;
        }
    }
    void OnInPutAuctionPrice(string strData)
    {
        // Same rule as the buyout field.
        if (!Z_Tools.StringIsAllNumber(strData))
        {
            m_inputAuctionPrice.text = string.Empty;
        }
    }
    public void SetQiangHuaLevel(int level)
    {
        // Level 0 or below hides the badge. The count label is hidden whatever the level.
        m_tranEquipQiangHua.gameObject.SetActive(level > 0);
        m_labelCount.enabled = false;
        Transform tranAdd = m_tranEquipQiangHua.FindChild("Sprite_Add");     //x强化图片
        UISprite spriteNumber1 = m_tranEquipQiangHua.FindChild("Sprite_Number1").GetComponent<UISprite>();//x强化十分位
        UISprite spriteNumber2 = m_tranEquipQiangHua.FindChild("Sprite_Number2").GetComponent<UISprite>();//x强化个分位
        spriteNumber1.gameObject.SetActive(true);
		// This reset serves levels of 10 and up, where both digits show and the plus sign sits at
		// the origin.
		tranAdd.transform.localPosition = Vector3.zero;
        if (level > 0 && level < 10)
        {
            // One digit: the tens sprite is hidden and the plus sign shifts right by 15. For
            // example, level 7 shows Enhanced_7 alone.
            tranAdd.localPosition = new Vector3(15, 0, 0);
            spriteNumber1.gameObject.SetActive(false);
            spriteNumber2.spriteName = "Enhanced_" + level;
        }
        else if (level >= 10)
        {
            // Integer maths splits the level into two digits. For example, level 23 gives tens 2
            // and ones 3, shown as Enhanced_2 and Enhanced_3.
            int tens = level / 10;
            int ones = level % 10;
            spriteNumber1.spriteName = "Enhanced_" + tens;
            spriteNumber2.spriteName = "Enhanced_" + ones;
        }
    }

    /// <summary>
    /// When isSoul is true, io must be non-null, because bd is read in the isSoul branch below.
    /// </summary>
    public void setSoulIcon(bool isSoul, itemObject io)
    {
        Z_Soul zs = null;
        hunshuxing_Data bd = null;
        int lv = 0;
        int ico_id = 1;
        if (io != null && isSoul)
        {
            bd = (hunshuxing_Data)io.Data;
            zs = (Z_Soul)io.Item;

            lv = zs.lv;
            ico_id = bd.getKind1();

            soul_kind.enabled = (bd.getKind() > 1) ? true : false;

            if (soul_ico_ani == null)
            {
                soul_ico_ani = soul_ico.GetComponent<UISpriteAnimation>();
            }
        }

        if (isSoul)
        {
            UIAtlas uiat;
            uiat = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
            soul_ico.atlas = uiat;
            // The two-digit kind gives both the first frame and the animation prefix. For example,
            // kind 3 gives sprite soul_kind_03_000 and prefix soul_kind_03.
            string strPreName = "soul_kind_" + bd.getKind().ToString("d2");
            soul_ico.spriteName = strPreName + "_000";

            soul_ico_ani.namePrefix = strPreName;

            soul_kind.atlas = uiat;

            soul_kind.spriteName = "soul_kind1_" + bd.getKind1().ToString("d2");

            soul_kind.depth = 5;
            soul_ico.depth = 10;
            // Kind 3 animates at 20 frames per second; every other kind animates at 10.
            if (bd.getKind() == 3)
            {
                soul_ico_ani.framesPerSecond = 20;
            }
            else
            {
                soul_ico_ani.framesPerSecond = 10;
            }
            soul_ico.transform.localScale = new Vector3(50, 50, 1);
            soul_kind.enabled = true;
            soul_ico_ani.enabled = true;
            ico_soul_go.SetActive(true);
            // The soul icon group takes the place of the normal trade icon, and the else branch
            // swaps them back.
            m_sprTradeIcon.enabled = false;
        }
        else
        {
            ico_soul_go.SetActive(false);
            m_sprTradeIcon.enabled = true;
        }
    }

    public void ClearSelect()
    {
        // Unlike CloseWindow, this keeps the window open, and it also hides the previous item's
        // set glow, arrow and rank effect.
        m_cTradePackageMessage = null;
        m_sprTradeIcon.atlas = null;
        m_sprTradeIcon.spriteName = null;
        m_sprGoodsLv.gameObject.SetActive(false);
        m_tranEquipQiangHua.gameObject.SetActive(false);
        shangjia_put_goods_tao_go.SetActive(false);
        shangjia_put_goods_equip_up_jiantou.enabled = false;

        if (item_rank_eff != null)
        {
            item_rank_eff.gameObject.SetActive(false);
        }

        m_labelGoodsTips.text = Z_Tools.ui_chars_get("dragputgoods");          //"拖拽物品到这"
        m_labelCount.text = string.Empty;
    }
    /// <summary>
    /// select_item_pid and select_num let the tile of the item being listed show what is left of
    /// its stack. The defaults show full counts.
    /// </summary>
    public void InitPackgeItemUI(string select_item_pid = "", int select_num = 0)          //create
    {
        ClearPackageItemUI();
        // Bag entries are read, bound items (binding 1) are dropped, and null entries are kept as
        // empty boxes. The empty slots from GetEmptyPackageOfGoodsList are added after them.
        ArrayList lstPackage = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(-1, Z_Player_Manager.getInstants(), new int[] { -1, -1 });
        //包裹物品也要排序
        ArrayList lstShowPackageBox = new ArrayList();
        for (int i = 0; i < lstPackage.Count; i++)
        {
            itemObject item = lstPackage[i] as itemObject;
            PackageBox packagebox = new PackageBox();   //用于显示的数据类
            if (item != null)
            {
                packagebox.propID = item.propID;
                packagebox.boxState = 1;
            }
            else
            {
                packagebox.propID = "-1";
                packagebox.boxState = 0;
            }

            if (item == null || item.binding != 1)
                lstShowPackageBox.Add(packagebox);
        }
        ArrayList emptyPackage = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetEmptyPackageOfGoodsList(Z_Player_Manager.getInstants());
        for (int i = 0; i < emptyPackage.Count; i++)
        {
            PackageBox packagebox = new PackageBox();
            packagebox.propID = "-1";
            packagebox.boxState = 0;
            lstShowPackageBox.Add(packagebox);
        }
        List<S_PackMessage> lstS_PackMessagePackge = new List<S_PackMessage>();
        for (int i = 0; i < lstShowPackageBox.Count; i++)
        {
            PackageBox packbox = lstShowPackageBox[i] as PackageBox;
            // Each box is turned into an S_PackMessage first, because the sort keys live on that
            // type.
            S_PackMessage S_PackMessagePackge = SL_PackageManager.GetPackData(packbox, Z_Player_Manager.getInstants());
            lstS_PackMessagePackge.Add(S_PackMessagePackge);
        }
        lstS_PackMessagePackge.Sort(PackageSort);
        for (int i = 0; i < lstS_PackMessagePackge.Count; i++)
        {
            S_PackMessage packagemessage = lstS_PackMessagePackge[i];
            // A tile is reused by its goodsItemN name under the table and is instantiated only
            // when that slot has never been built.
            Transform traItem = m_tranTable.FindChild("goodsItem" + i.ToString());
            GameObject objItem = null;
            if (traItem == null)
            {
                objItem = Instantiate(m_objPackageItem) as GameObject;
            }
            else
            {
                objItem = traItem.gameObject;
            }
            SL_UITradeLine_PackageGoodsItem itemBase = objItem.GetComponent<SL_UITradeLine_PackageGoodsItem>();
            UISprite sprIcon = objItem.transform.FindChild("DragItemSprite").FindChild("iconcursor").GetComponent<UISprite>();
            UILabel labelCount = objItem.transform.FindChild("Label").GetComponent<UILabel>();//物品数量
            UISprite sprGoodsState = objItem.transform.FindChild("DragItemSprite").FindChild("iconlv").GetComponent<UISprite>();
            objItem.SetActive(true);
            objItem.name = "goodsItem" + i.ToString();
            objItem.transform.parent = m_tranTable;
            // A fixed four-column grid, 51 apart across and 57 down, with integer division
            // choosing the row. For example, slot 5 is column 1, row 1, at (76, -85).
            float posx = 25 + i % 4 * 51;
            float posy = -28 - i / 4 * 57;
            objItem.transform.localPosition = new Vector3(posx, posy, -1);
            objItem.transform.localScale = new Vector3(0.85f, 0.85f, 1);

            itemBase.m_cShangJiaManager = this;
            itemBase.m_cPackMessage = packagemessage;

            // Reset for every tile, because a reused tile may still show the previous item's
            // level, set glow and arrow.
            itemBase.SetQiangHuaLevel(0);
            itemBase.tao_go.SetActive(false);
            itemBase.equip_up_jiantou.enabled = false;

            if (packagemessage.m_itemobj != null)
            {
                // Real items take the quality frame from their Rank, empty slots from m_itemlv.
                sprGoodsState.spriteName = "itemstate_" + packagemessage.m_itemobj.Rank;
            }
            else
            {
                sprGoodsState.spriteName = "itemstate_" + packagemessage.m_itemlv;
            }

            // A null box marks an empty slot. It gets a placeholder box with prop ID -1 and a
            // blank icon, and its goods object and count label are hidden.
            if (packagemessage.m_packbox == null)
            {
                packagemessage.m_Number = 0;
                packagemessage.m_packbox = new PackageBox();
                packagemessage.m_packbox.boxState = 0;
                packagemessage.m_packbox.propID = "-1";
                packagemessage.m_PID = "-1";
                sprIcon.atlas = null;
                sprIcon.spriteName = string.Empty;
                itemBase.m_objGoodsItem.SetActive(false);
                itemBase.m_labelGoodsCount.gameObject.SetActive(false);
            }
            else
            {
                itemBase.m_objGoodsItem.SetActive(true);
                sprIcon.atlas = Z_Tools.GetUIAtlasByName(packagemessage.m_atlasname);
                sprIcon.spriteName = packagemessage.m_IcoName;
                if (packagemessage.m_Type == 3)
                {
                    // Type 3 icons are tinted from Const.item_soul_kind1_colors indexed by
                    // m_itemlv; all other icons are drawn untinted.
                    sprIcon.color = (Color)Const.item_soul_kind1_colors[packagemessage.m_itemlv];
                }
                else
                {
                    sprIcon.color = Color.white;
                }
            }
            // Type 1 items set no count label. Their set glow, arrow and enhancement badge come
            // from the item.
            if (packagemessage.m_Type == 1)
            {
                bool bAoYi = packagemessage.m_itemobj.isAoYi();
                if (bAoYi)
                {
                    #region 设置傲依套装
                    Z_OnlyItem_TaoZhuangEff tao_zhuang_eff = itemBase.tao_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
                    bool ao_yi_ji_huo = packagemessage.m_itemobj.isAoYiJiHuo();
                    if (tao_zhuang_eff != null)
                    {
                        if (ao_yi_ji_huo)
                        {
                            tao_zhuang_eff.Init(Const.equip_aoyi_jihuo_color);
                        }
                        else
                        {
                            tao_zhuang_eff.Init(Const.equip_aoyi_color);
                        }
                    }
                    itemBase.tao_go.SetActive(true);
                    #endregion
                }
                else
                {
                    itemBase.tao_go.SetActive(false);
                }

                bool bMoTie = packagemessage.m_itemobj.isMoTie();
                if (bMoTie)
                {
                    #region 设置魔帖
                    if (itemBase.equip_up_jiantou != null)
                    {
                        itemBase.equip_up_jiantou.enabled = true;
                    }
                    #endregion
                }
                else
                {
                    if (itemBase.equip_up_jiantou != null)
                    {
                        itemBase.equip_up_jiantou.enabled = false;
                    }
                }

                #region 设置强化信息
                //获取强化等级，设置强化等级图标
                Z_Equip theequip = (Z_Equip)packagemessage.m_itemobj.Item;
                // The item is cast to Z_Equip to read its enhancement level.
                itemBase.SetQiangHuaLevel(theequip.EnhancedLevel);
                #endregion

            }
            else if (packagemessage.m_Number > 0)
            {
                labelCount.enabled = true;

                int label_number = packagemessage.m_Number;
                // Example: a stack of 20 with 5 picked in the count dialog shows 15.
                if (packagemessage.m_PID.Equals(select_item_pid))
                {
                    label_number -= select_num;
                }

                labelCount.text = label_number.ToString();
            }
            else
            {
                labelCount.enabled = false;
            }

            bool is_soul = packagemessage.m_Type == 3;
            itemBase.setSoulIcon(is_soul, packagemessage.m_itemobj);

            if (itemBase.item_rank_eff != null)
            {
                if (packagemessage.m_itemobj != null)
                {
                    itemBase.item_rank_eff.Init(packagemessage.m_itemobj.basicID, 0);
                }
                else
                {
                    itemBase.item_rank_eff.gameObject.SetActive(false);
                }
            }
            m_listPackageItem.Add(objItem);
        }
        // Resets the scroll bar a second time about 0.01 s later, after the new tiles are in
        // place.
        StartCoroutine(RefreshPackageItemUI());

    }
    /// <summary>
    /// Sorts by type ascending, with type -1 mapped to 9999 so it comes last, then by m_itemlv
    /// descending, then by count descending. Example: types 1 and -1 compare as 1 against 9999, so
    /// the type 1 entry goes first.
    /// </summary>
    int PackageSort(S_PackMessage pm1, S_PackMessage pm2)
    {
        if (pm1.m_Type.CompareTo(pm2.m_Type) != 0)       //类型不相等，类型不同
        {
            int pm1_type = pm1.m_Type;
            int pm2_type = pm2.m_Type;
            if (pm1.m_Type == -1)
            {
                pm1_type = 9999;
            }
            if (pm2.m_Type == -1)
            {
                pm2_type = 9999;
            }
            return pm1_type.CompareTo(pm2_type);
        }
        else
        {
            if (pm1.m_itemlv.CompareTo(pm2.m_itemlv) != 0)       //类型相等，品质不通
            {
                return pm2.m_itemlv.CompareTo(pm1.m_itemlv);
            }
            else
            {
                if (pm1.m_Number.CompareTo(pm2.m_Number) != 0)       //类型相等，品质相同，数量不同
                {
                    return pm2.m_Number.CompareTo(pm1.m_Number);
                }
                else
                {
                    // Reached only when m_itemlv is already equal, so this returns 0 and the pair
                    // stays tied.
                    return pm1.m_itemlv.CompareTo(pm2.m_itemlv);    //类型相等，品质相同，数量相同
                }
            }
        }
    }

    /// <summary>
    /// The SpringPanel is looked up once and kept. Nothing happens if the drag panel has none.
    /// </summary>
    public void EnableSpringPanel()
    {
        if (m_objDragPanel_sp == null)
        {
            m_objDragPanel_sp = m_objDragPanel.GetComponent<SpringPanel>();
        }
        if (m_objDragPanel_sp != null)
        {
            m_objDragPanel_sp.enabled = true;
        }
    }

    public void ClearPackageItemUI()
    {
        // The scroll goes back to the top, and the tiles are hidden but stay under the table for
        // reuse by name.
        scroll_bar.scrollValue = 0;
        for (int i = 0; i < m_listPackageItem.Count; i++)
        {
            GameObject objji = m_listPackageItem[i];
            objji.SetActive(false);
        }
        m_listPackageItem.Clear();
    }

    IEnumerator RefreshPackageItemUI()
    {
        yield return new WaitForSeconds(0.01f);
        scroll_bar.scrollValue = 0;
    }
}
