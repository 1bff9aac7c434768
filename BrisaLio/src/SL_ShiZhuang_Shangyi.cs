/*
 * Drives one equipment slot on the role panel, tied to part index 12: it shows the equipped item's
 * icon, grade frame, strengthening digits and effects, opens the item tip on click, and lets the
 * player drag the item back into the package. A press with an icon arms a drag in m_nDragFlag, and
 * Update turns it into a cursor-following drag after a few frames. The next OnPress call ends the
 * drag and calls handleBaoguoItems(null) when the drop lands past x 300 and the package has room.
 * handleBaoguoItems puts the item into the first package cell with no icon, sends Unequip for slot
 * 12 and calls UpdateSpriteBg(false). UpdateSpriteBg(true) needs m_packMessage set first through
 * setPackMessage.
 */
using UnityEngine;

public class SL_ShiZhuang_Shangyi : MonoBehaviour
{
    //拖拽状态
    private int m_nDragFlag = 0;
    /// <summary>
    /// Counts frames while the flag is 1. It is reset when the drag starts and on each OnPress
    /// handled with m_bDrag set.
    /// </summary>
    private int m_nFrameIndex;
    //sprite的一些属性
    private UISprite m_sprGoodsItem;
    private UISprite m_sprGoodsItemBg1;//物品背景
    private UISprite m_sprGoodsItemBg2;//物品背景2,主要是用于当前品阶
    private UISprite m_sprDragGoodsItem;//拖拽时一开始的大背景
    public GameObject m_objBaoguoPanel;//包裹面板
    public GameObject m_oBaoguoStatus;
    /// <summary>
    /// Item held in this slot, or null when empty. OnClick picks its branch on this, and
    /// UpdateSpriteBg(true) dereferences it, so it must be set before that call.
    /// </summary>
    private S_PackMessage m_packMessage;
    [HideInInspector]
    public bool m_bDrag = true;
    public Transform m_tranRightPanel;
    [HideInInspector]
    public SL_RightPanelManager m_cRightPanelManager;
	public GameObject taozhuang_eff_go;
	public Z_ItemRankEff item_rank_eff;
	/// <summary>
	/// Transform that is shown, hidden and shifted in x for the strengthening digits; only
	/// UpdateSpriteBg(true) with a level above 0 shows it.
	/// </summary>
	public Transform strengthNum_tran;
	public UISprite strength_num01;
	public UISprite strength_num02;
	
    // Use this for initialization
    void Start()
    {
        // Children are looked up under "Pos", and UpdateSpriteBg looks up the backgrounds and the
        // drag sprite again by the same paths.
        m_sprGoodsItem = transform.FindChild("Pos/Sprite").GetComponent<UISprite>();
        m_sprGoodsItemBg1 = transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();
        m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
    }

    // Update is called once per frame
    void Update()
    {
        // State 1 waits before turning the press into a drag, so a quick press and release never
        // creates a cursor.
        if (m_nDragFlag == 1)
        {
            m_nFrameIndex++;
            // The drag starts on the sixth Update after the press, when the counter goes from 5 to
            // 6.
            if (m_nFrameIndex > 5)
            {
                // The role manager shows its ShowShizhuang view before the cursor appears.
                SL_RightPanelManager tran = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
                tran.my_role_manager.ShowShizhuang();

                // The drag sprite gets a UICursor and the slot's icon so that it follows the
                // pointer. OnPress destroys this component when the drag ends.
                UICursor tempCursor = m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();
                m_sprDragGoodsItem.atlas = m_sprGoodsItem.atlas;
                m_sprDragGoodsItem.spriteName = m_sprGoodsItem.spriteName;
                // The cursor camera is taken from the eighth ancestor, so the slot must stay
                // exactly that deep under the camera's object.
                tempCursor.uiCamera = transform.parent.parent.parent.parent.parent.parent.parent.parent.camera;
                tempCursor.m_z = -736;
                m_nDragFlag = 2;
                m_nFrameIndex = 0;
            }
        }
        // In state 2, each frame places the icon and both backgrounds at the drag sprite's x and y
        // while they keep their own z. This step is skipped while either background is inactive,
        // as it is after UpdateSpriteBg(false).
        if (m_nDragFlag == 2 && m_sprGoodsItemBg1.gameObject.activeSelf && m_sprGoodsItemBg2.gameObject.activeSelf)//修改日期10月15日，解决在拖拽的过程中出现重来
        {
            m_sprGoodsItemBg1.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg1.transform.position.z);
            m_sprGoodsItemBg2.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg2.transform.position.z);
            m_sprGoodsItem.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItem.transform.position.z);
            //拖动的时候改成最上层！
            m_sprGoodsItemBg1.depth = 1;
            m_sprGoodsItemBg2.depth = 2;
        }
    }
    /// <summary>
    /// 点击已装备位置弹出装备详细信息
    /// </summary>
    void OnClick()
    {
        // A filled slot opens the item tip. An empty slot acts only on the player's own info and
        // shows the ShowShizhuang view when the package is hidden or m_bInit is set.
        if (m_packMessage != null)
        {
            Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, m_packMessage.m_itemobj, false, true);
        }
        else
        {
			if(SL_MyRoleManager.s_bIsOwnInfo)
			{
				if (!m_cRightPanelManager.m_objPackage.activeSelf || m_cRightPanelManager.m_bInit)
				{
					m_cRightPanelManager.my_role_manager.ShowShizhuang();
				}
			}
        }
        
    }
    /// <summary>
    /// 鼠标按下事件，用于拖拽
    /// </summary>
    void OnPress()
    {
        if (m_bDrag)
        {
            // Each handled call toggles the drag: with the flag at 0 it arms a drag, and with 1 or
            // 2 it ends one.
            if (m_nDragFlag == 0)
            {
                //在有背景的时候才可以拖动，这是为了避免检测到没有背景的地方！
                if (m_sprGoodsItem.atlas != null && m_sprGoodsItem.spriteName != null)
                {
                    m_nDragFlag = 1;
                    // Pulls the icon to z -5, in front of its rest depth of -4.
                    m_sprGoodsItem.transform.localPosition = new Vector3(m_sprGoodsItem.transform.localPosition.x, m_sprGoodsItem.transform.localPosition.y, -5);
                }

            }
            else
            {
                UIPanel dragPanel = m_objBaoguoPanel.transform.FindChild("DragPanel").GetComponent<UIPanel>();
                // The drop point is the icon's local position plus its parent's local position.
                // Only x is tested, and anything right of 300 counts as a drop onto the package.
                Vector3 vec = m_sprGoodsItem.transform.localPosition + m_sprGoodsItem.transform.parent.localPosition;
                Vector4 objpos = new Vector4(vec.x, vec.y, m_sprGoodsItem.transform.localScale.x, m_sprGoodsItem.transform.localScale.y);
                // When the package is full, the package-full tip is shown and the item stays
                // equipped.
                if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() == 0 && objpos.x > 300)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"),0,false);
                }
                
                if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() > 0 && objpos.x > 300)
                {
                    // Moves the item to the first empty package cell and unequips it.
                    handleBaoguoItems(null);
                }
                // Cleanup runs on every release, whether or not a drop happened: the cursor is
                // removed, the icon and drag sprite return to z -4, and the backgrounds return to
                // -1 and -2.
                Destroy(m_sprDragGoodsItem.gameObject.GetComponent<UICursor>());
                m_sprDragGoodsItem.transform.localPosition = new Vector3(0, 0, -4);
                m_sprGoodsItem.transform.localPosition = new Vector3(0, 0, -4);
                m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, 0, -1);
                m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, 0, -2);
                // Depths are restored only when Update raised them, which happens only in state 2.
                if (m_nDragFlag == 2)
                {
                    m_sprGoodsItemBg1.depth = 0;
                    m_sprGoodsItemBg2.depth = 1;
                }
                m_nDragFlag = 0;
            }
            m_nFrameIndex = 0;
        }
    }
    /// <summary>
    /// 设置此位置的物品信息
    /// </summary>
    public void setPackMessage(S_PackMessage packMessage)
    {
        // Only stores the reference; the icon and frames change only through UpdateSpriteBg.
        m_packMessage = packMessage;
    }
    /// <summary>
    /// 返回该次数的物品信息
    /// </summary>
    public S_PackMessage getPackMessage()
    {
        return m_packMessage;
    }
    /// <summary>
    ///处理背包Item,transOri是用来判断从包裹拿到装备位置，还是从装备位置拿回包裹，两者情况不一样
    /// </summary>
    public void handleBaoguoItems(Transform transOri)
    {
        #region 包裹拿到区域位置
        // Null means the item leaves this slot for the package. A transform means that package
        // cell is to be painted with this slot's icon.
        if(transOri==null)
        {
            SL_BaoguoPanelManager baoguoManager = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();
            // Cells are tried in list order, and the loop breaks after the first whose icon has no
            // atlas, so only one cell is filled. If no cell is free, nothing moves, but the
            // refresh flag below is still set.
            foreach (GameObject item in baoguoManager.m_listEquipList)
            {
                UISprite itemSprite = item.transform.FindChild("Main/Icon").GetComponent<UISprite>();
                UILabel overLapNum = item.transform.FindChild("Main/Label_number").GetComponent<UILabel>();
                SL_BaoguoGoodsItem baoguoItem = item.GetComponent<SL_BaoguoGoodsItem>();
                if (itemSprite.atlas == null)//代表可以替换
                {
					// Package data and the status object are updated before the visuals.
					// DontRequireReceiver keeps SendMessage from raising an error when nothing
					// handles UpdateBaoguoStatus.
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);
					m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus",null,SendMessageOptions.DontRequireReceiver);
					// The atlas and sprite names must be read here, before this slot's icon is
					// cleared further down.
					itemSprite.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
                    itemSprite.spriteName = m_sprGoodsItem.spriteName;
                    baoguoItem.setPackMessage(m_packMessage);
                    // 12 is this slot's part index, and the same value is used for
                    // s_strPlayerEquipInfo and Unequip below.
                    baoguoItem.setItemPart(12);
                    baoguoItem.SetItemLv(m_packMessage.m_itemlv,baoguoItem.getPackMessage().m_itemobj.basicID);
                    baoguoItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
                    baoguoItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);
                    Z_Equip equip = ((Z_Equip)baoguoItem.getPackMessage().m_itemobj.Item);
                    if (equip.EnhancedLevel > 0)
                    {
                        // Level 7 gives the text "+7", but the label stays disabled in both
                        // branches.
                        overLapNum.text = "+"+equip.EnhancedLevel.ToString();
                        overLapNum.enabled = false;
                    }
                    else
                    {
                        overLapNum.enabled = false;
                    }
                    // Empties the slot in this order: the icon is cleared, the shared equip info
                    // entry is cleared, Unequip is sent with the item's PID, the frames are
                    // hidden, and the stored message is dropped.
                    m_sprGoodsItem.atlas = null;
                    m_sprGoodsItem.spriteName = null;
                    SL_RightPanelManager.s_strPlayerEquipInfo[12] = string.Empty;
                    NetworkManager.getInstants().Unequip(baoguoItem.getPackMessage().m_PID,12);
                    UpdateSpriteBg(false);
                    m_packMessage = null;
                    break;
                }
            }
        }
        #endregion
        #region 区域位置到空格
        else
        {
            // This path only repaints the given cell from this slot's icon. It reads the cell's
            // existing pack message and leaves this slot's item and icon unchanged.
            UISprite itemSprite = transOri.FindChild("Main/Icon").GetComponent<UISprite>();
            UILabel overLapNum = transOri.FindChild("Main/Label_number").GetComponent<UILabel>();
            SL_BaoguoGoodsItem baoguoItem = transOri.GetComponent<SL_BaoguoGoodsItem>();
            itemSprite.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
            itemSprite.spriteName = m_sprGoodsItem.spriteName;
            baoguoItem.setItemPart(12);
            baoguoItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
            baoguoItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);
            Z_Equip equip = ((Z_Equip)baoguoItem.getPackMessage().m_itemobj.Item);
            if (equip.EnhancedLevel > 0)
            {
                overLapNum.text = "+" + equip.EnhancedLevel.ToString();
                overLapNum.enabled = false;
            }
            else
            {
                overLapNum.enabled = false;
            }
        }
        #endregion
        //这里需要设置标志人物属性需要刷新
        SL_MyRoleManager.s_bRefresh = true;
    }
    /// <summary>
    /// 根据是否有物品，来修改背景状态
    /// </summary>
    public void UpdateSpriteBg(bool flag)
    {
        // These are looked up again on each call, so the method does not rely on Start having
        // cached them.
        m_sprGoodsItemBg1 = transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();

        GameObject GoodsItemObj = transform.FindChild("Pos/Sprite").GetComponent<UISprite>().gameObject;
        // The digits are hidden first and shown again below only for a level above 0.
        strengthNum_tran.gameObject.SetActive(false);
        if (flag)
        {
            m_sprGoodsItemBg1.gameObject.SetActive(true);
            m_sprGoodsItemBg2.gameObject.SetActive(true);
            m_sprDragGoodsItem.gameObject.SetActive(true);
            GoodsItemObj.SetActive(true);//2012-8-30添加，用于解决在人物信息页面拖拽没物品的位置产生拖拽出黄条的问题

            //根据物品的品阶来修改边框
            m_sprGoodsItemBg2.spriteName = "itemstate_" + m_packMessage.m_itemlv;
            //从上往下依次是背景，状态，拖拽背景
            m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, -1, -1);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, 0, -2);
			
			itemObject itemObj = m_packMessage.m_itemobj;
				
			// The rank effect is optional and may be null. The set effect is shown only when
			// isAoYi holds, in one of two colours chosen by isAoYiJiHuo.
			if(item_rank_eff != null)
			{
				item_rank_eff.Init(itemObj.basicID,0);
			}
			
			Z_Equip_data equip_data = (Z_Equip_data)itemObj.Data;
			
			if(itemObj.isAoYi())
			{
				Z_OnlyItem_TaoZhuangEff taozhuang_eff = taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
				
				bool is_active = itemObj.isAoYiJiHuo();
				if(taozhuang_eff != null)
				{
					if(is_active)
					{
						taozhuang_eff.Init(Const.equip_aoyi_jihuo_color);
					}
					else
					{
						taozhuang_eff.Init(Const.equip_aoyi_color);
					}
				}
				taozhuang_eff_go.SetActive(true);
			}
			else
			{
				taozhuang_eff_go.SetActive(false);
			}
			
			//强化等级 和 七彩石情况
			Z_Equip equip = (Z_Equip)itemObj.Item;
			
			// init runs with the star and enchant values before EnhancedLevel is read, so the
			// level shown comes after that call.
			equip.init(itemObj.nStar,itemObj.nEnchantRate);
			
			int strength_level = equip.EnhancedLevel;
			if(strength_level > 0)
			{
				
				string strValue = strength_level.ToString();
				
				float leftX = 0;
				// One digit goes into strength_num01 alone at x 11. Two digits are split across
				// both sprites at x 2; for example, 15 gives "Enhanced_1" then "Enhanced_5".
				if(strValue.Length == 1)
				{
					
					leftX = 11;
					
					strength_num01.spriteName = "Enhanced_"+equip.EnhancedLevel;
					
					strength_num01.enabled = true;
					strength_num02.enabled = false;
				}
				else
				{
					leftX = 2;
					
					strength_num02.spriteName = "Enhanced_"+strength_level % 10;
					strength_num01.spriteName = "Enhanced_"+strength_level / 10;
					
					strength_num01.enabled = true;
					strength_num02.enabled = true;
				}
				
				strengthNum_tran.localPosition = new Vector3(leftX,strengthNum_tran.localPosition.y,strengthNum_tran.localPosition.z);
				
				strengthNum_tran.gameObject.SetActive(true);
				
				
			}
			else
			{
				
				strengthNum_tran.gameObject.SetActive(false);
			}
			
            m_sprDragGoodsItem.transform.localPosition = new Vector3(0, -1, -4);
        }
        else
        {
            // For an empty slot, the frames and drag sprite are moved far off-screen and
            // deactivated along with the icon and both effects. This also stops the drag-follow
            // step in Update.
            m_sprGoodsItemBg1.transform.localPosition = new Vector3(100000, 100000, 0);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(100000, 100000, 0);
            m_sprDragGoodsItem.transform.localPosition = new Vector3(10000, 100000, 0);
            m_sprGoodsItemBg1.gameObject.SetActive(false);
            m_sprGoodsItemBg2.gameObject.SetActive(false);
            m_sprDragGoodsItem.gameObject.SetActive(false);
            GoodsItemObj.SetActive(false);
			
			if (item_rank_eff != null)
			{
				item_rank_eff.gameObject.SetActive(false);
			}
			taozhuang_eff_go.SetActive(false);
			
        }
            
    }
}
