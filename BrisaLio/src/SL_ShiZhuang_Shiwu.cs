/*
 * Drives a second equipment slot on the role panel, tied to part index 13, whose icon, frames and
 * drag sprite sit directly under this object. m_nDragFlag goes from 0 to 1 when a press finds an
 * icon, and Update moves it to 2 once a UICursor is attached. The next OnPress call returns it to
 * 0 and hands the item to handleBaoguoItems(null) when the package has room and the drop is past x
 * 300 or inside SL_PackageManager.s_v4DragPanelZone. That call puts the item into the first free
 * package cell, sends Unequip for part 13 and empties the slot through UpdateSpriteBg(false).
 * UpdateSpriteBg(true) reads m_packMessage, so setPackMessage must come first.
 */
using UnityEngine;

public class SL_ShiZhuang_Shiwu : MonoBehaviour
{
    //拖拽状态
    private int m_nDragFlag = 0;
    /// <summary>
    /// Counts Update frames in state 1. It is cleared when the drag starts and on each OnPress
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
    /// Null when the slot is empty. OnClick branches on it, and UpdateSpriteBg(true) dereferences
    /// it.
    /// </summary>
    private S_PackMessage m_packMessage;
    [HideInInspector]
    public bool m_bDrag = true;
    public Transform m_tranRightPanel;
    [HideInInspector]
    public SL_RightPanelManager m_cRightPanelManager;


	/// <summary>
	/// Transform toggled and shifted in x for the strengthening digits; it is shown only by
	/// UpdateSpriteBg(true) with a level above 0.
	/// </summary>
	public Transform strengthNum_tran;
	public UISprite strength_num01;
	public UISprite strength_num02;
    // Use this for initialization
    void Start()
    {
        // These children sit directly under this transform, and UpdateSpriteBg looks them up again
        // by the same paths.
        m_sprGoodsItem = transform.FindChild("Sprite").GetComponent<UISprite>();
        m_sprGoodsItemBg1 = transform.FindChild("iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("iconcursor").GetComponent<UISprite>();
        m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (m_nDragFlag == 1)
        {
            m_nFrameIndex++;
            // The drag begins on the sixth frame after the press, when the counter passes 5.
            if (m_nFrameIndex > 5)
            {
                // The drag sprite takes the icon's atlas and sprite and follows the pointer
                // through UICursor. OnPress destroys the component on release.
                UICursor tempCursor = m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();
                m_sprDragGoodsItem.atlas = m_sprGoodsItem.atlas;
                m_sprDragGoodsItem.spriteName = m_sprGoodsItem.spriteName;
                // The camera comes from the eighth ancestor, so the slot's depth in the hierarchy
                // must stay the same.
                tempCursor.uiCamera = transform.parent.parent.parent.parent.parent.parent.parent.parent.camera;
                tempCursor.m_z = -625;
                m_nDragFlag = 2;
                m_nFrameIndex = 0;
            }
        }
        // While dragging, z is set relative to the drag sprite: the backgrounds go 2 and 1 units
        // behind it and the icon level with it, which keeps that stacking order. This step is
        // skipped if either background is inactive.
        if (m_nDragFlag == 2 && m_sprGoodsItemBg1.gameObject.activeSelf && m_sprGoodsItemBg2.gameObject.activeSelf)//修改日期10月15日，解决在拖拽的过程中出现重来
        {
            m_sprGoodsItemBg1.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprDragGoodsItem.transform.position.z + 2);
            m_sprGoodsItemBg2.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprDragGoodsItem.transform.position.z + 1);
            m_sprGoodsItem.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprDragGoodsItem.transform.position.z);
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
        if (m_packMessage != null)
        {
            Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, m_packMessage.m_itemobj, false, true);
        }
        else
        {
            //只有对本人进行的操作才有效！
            if (SL_MyRoleManager.s_bIsOwnInfo)
            {
				// For the player's own info, the equipment view opens when the package is hidden
				// or m_bInit is set. After that, the package manager always switches to its
				// OnClickShiZhuang view.
				if (!m_cRightPanelManager.m_objPackage.activeSelf || m_cRightPanelManager.m_bInit)
				{
					m_cRightPanelManager.OnClickZhuangBei();
				}
				m_cRightPanelManager.m_cBaoGuoManager.OnClickShiZhuang();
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
            // Each handled call toggles the drag: at 0 it arms a drag if the slot has an icon, and
            // otherwise it ends the current drag.
            if (m_nDragFlag == 0)
            {
                //在有背景的时候才可以拖动，这是为了避免检测到没有背景的地方！
                if (m_sprGoodsItem.atlas != null && m_sprGoodsItem.spriteName != null)
                {
                    m_nDragFlag = 1;
                    // The icon is pulled to z -5 while the drag is armed.
                    m_sprGoodsItem.transform.localPosition = new Vector3(m_sprGoodsItem.transform.localPosition.x, m_sprGoodsItem.transform.localPosition.y, -5);
                }

            }
            else
            {
                UIPanel dragPanel = m_objBaoguoPanel.transform.FindChild("DragPanel").GetComponent<UIPanel>();
                // The drop point is the icon's local position plus its parent's, in the parent's
                // space. x, y and the icon's scale make up the Vector4 passed to the zone test.
                Vector3 vec = m_sprGoodsItem.transform.localPosition + m_sprGoodsItem.transform.parent.localPosition;
                Vector4 objpos = new Vector4(vec.x, vec.y, m_sprGoodsItem.transform.localScale.x, m_sprGoodsItem.transform.localScale.y);
                // With no free package cell, the drop is ignored without a message and only the
                // reset below runs.
                if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() > 0)
                {
                    if (objpos.x > 300 || SL_RightPanelManager.isGameObjectInZone(objpos, SL_PackageManager.s_v4DragPanelZone))//判断是否在包裹界面真正屏幕范围
                    {
                        handleBaoguoItems(null);
                    }
                }
                // The reset runs on every release, whether or not a drop happened: the cursor is
                // removed, the icon and drag sprite return to z -4, and the backgrounds return to
                // -1 and -2.
                Destroy(m_sprDragGoodsItem.gameObject.GetComponent<UICursor>());
                m_sprDragGoodsItem.transform.localPosition = new Vector3(0, 0, -4);
                m_sprGoodsItem.transform.localPosition = new Vector3(0, 0, -4);
                m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, 0, -1);
                m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, 0, -2);
                // Depth is restored only when Update raised it in state 2.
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
        // Only stores the reference; the visuals change only through UpdateSpriteBg.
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
        // Null moves this slot's item into the package. A transform instead repaints that package
        // cell with this slot's icon.
        if (transOri == null)
        {
            SL_BaoguoPanelManager baoguoManager = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();
            // The first cell in list order whose icon has no atlas takes the item, and the loop
            // stops there. If no cell is free, nothing moves, but s_bRefresh is still set.
            foreach (GameObject item in baoguoManager.m_listEquipList)
            {
                UISprite itemSprite = item.transform.FindChild("Icon").GetComponent<UISprite>();
                UILabel overLapNum = item.transform.FindChild("Label_number").GetComponent<UILabel>();
                SL_BaoguoGoodsItem baoguoItem = item.GetComponent<SL_BaoguoGoodsItem>();
                if (itemSprite.atlas == null)//代表可以替换
                {
					// Package data is updated first, then the status object is told through
					// SendMessage, which does not fail when nothing handles the message.
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);
					m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus", null, SendMessageOptions.DontRequireReceiver);
					// The icon's atlas and sprite names are copied before this slot's own icon is
					// nulled further down.
					itemSprite.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
                    itemSprite.spriteName = m_sprGoodsItem.spriteName;
                    baoguoItem.setPackMessage(m_packMessage);
                    // 13 is this slot's part and matches the s_strPlayerEquipInfo index and the
                    // Unequip call below.
                    baoguoItem.setItemPart(13);
                    baoguoItem.SetItemLv(m_packMessage.m_itemlv, baoguoItem.getPackMessage().m_itemobj.basicID);
                    baoguoItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
                    baoguoItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);
                    Z_Equip equip = ((Z_Equip)baoguoItem.getPackMessage().m_itemobj.Item);
                    if (equip.EnhancedLevel > 0)
                    {
                        // Level 7 gives the text "+7", though the label is left disabled either
                        // way.
                        overLapNum.text = "+" + equip.EnhancedLevel.ToString();
                        overLapNum.enabled = false;
                    }
                    else
                    {
                        overLapNum.enabled = false;
                    }
                    // Empties the slot in this order: the icon, shared equip info entry 13, the
                    // Unequip sent by PID, the frames, and finally the stored message.
                    m_sprGoodsItem.atlas = null;
                    m_sprGoodsItem.spriteName = null;
                    SL_RightPanelManager.s_strPlayerEquipInfo[13] = string.Empty;
                    NetworkManager.getInstants().Unequip(baoguoItem.getPackMessage().m_PID, 13);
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
            // Only the given cell's icon and part change. The cell must already hold a pack
            // message, since its equip is read from it, and this slot keeps its item.
            UISprite itemSprite = transOri.FindChild("Icon").GetComponent<UISprite>();
            UILabel overLapNum = transOri.FindChild("Label_number").GetComponent<UILabel>();
            SL_BaoguoGoodsItem baoguoItem = transOri.GetComponent<SL_BaoguoGoodsItem>();
            itemSprite.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
            itemSprite.spriteName = m_sprGoodsItem.spriteName;
            baoguoItem.setItemPart(13);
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
        // These are fetched again on each call, so the method does not depend on Start having run.
        m_sprGoodsItemBg1 = transform.FindChild("iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("iconlv").GetComponent<UISprite>();
        m_sprGoodsItemBg1 = transform.FindChild("iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("iconcursor").GetComponent<UISprite>();

        GameObject GoodsItemObj = transform.FindChild("Sprite").GetComponent<UISprite>().gameObject;
		// The digits are hidden up front and shown below only when the level is above 0.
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
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, -1, -2);
			itemObject itemObj = m_packMessage.m_itemobj;
			Z_Equip equip = (Z_Equip)itemObj.Item;
			// init runs with the star and enchant values before EnhancedLevel is read.
			equip.init(itemObj.nStar,itemObj.nEnchantRate);
			
			int strength_level = equip.EnhancedLevel;
			if(strength_level > 0)
			{
				
				string strValue = strength_level.ToString();
				
				float leftX = 0;
				// One digit puts strength_num01 alone at x 11. Two digits put the tens in
				// strength_num01 and the units in strength_num02 at x 2; for example, 23 gives
				// "Enhanced_2" and "Enhanced_3".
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
            // The drag sprite rests at (0, -1, -4), the same x and y as both backgrounds.
            m_sprDragGoodsItem.transform.localPosition = new Vector3(0, -1, -4);
        }
        else
        {
            // For an empty slot, the frames and drag sprite go far off-screen and are deactivated
            // along with the icon, which also blocks the drag-follow step in Update.
            m_sprGoodsItemBg1.transform.localPosition = new Vector3(100000, 100000, 0);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(100000, 100000, 0);
            m_sprDragGoodsItem.transform.localPosition = new Vector3(10000, 100000, 0);
            m_sprGoodsItemBg1.gameObject.SetActive(false);
            m_sprGoodsItemBg2.gameObject.SetActive(false);
            m_sprDragGoodsItem.gameObject.SetActive(false);
            GoodsItemObj.SetActive(false);//2012-8-30添加，用于解决在人物信息页面拖拽没物品的位置产生拖拽出黄条的问题
        }

    }
}
