/*
 * Drives a slot that shows an equipped item of part 14: its icon, level frame and enhancement
 * digits. It also supports a drag that moves the item into the first free entry of the package
 * list. OnPress begins a drag and ends it on the next call. Update waits a few frames, attaches a
 * UICursor, then keeps the icon and both background sprites on it at fixed z offsets. A release
 * past x 300, or inside the drag panel zone, with at least one empty box calls handleBaoguoItems,
 * which hands the pack message to that entry, calls Unequip for part 14 and hides the slot.
 * m_packMessage is shared state: null means empty, and it must be set before UpdateSpriteBg(true).
 */
using UnityEngine;

public class SL_ShiZhuang_Shouwan : MonoBehaviour {

    /// <summary>
    /// 0 idle, 1 pressed and counting frames, 2 dragging; Update only advances 1 to 2, and OnPress
    /// returns any nonzero state to 0.
    /// </summary>
    private int m_nDragFlag = 0;
    private int m_nFrameIndex = 0;
    private UISprite m_sprGoodsItem = null;
    private UISprite m_sprGoodsItemBg1 = null;
    private UISprite m_sprGoodsItemBg2 = null;
    /// <summary>
    /// Carries the UICursor while dragging; the icon and backgrounds copy its world position.
    /// </summary>
    private UISprite m_sprDragGoodsItem = null;
    [HideInInspector]public bool m_bDrag = true;
	
    public GameObject m_objBaoguoPanel = null;
    public GameObject m_oBaoguoStatus = null;
	public Transform m_tranRightPanel=null;

    /// <summary>
    /// null marks an empty slot; handleBaoguoItems clears both this and the icon atlas, so the slot
    /// cannot be dragged again until it is refilled.
    /// </summary>
    private S_PackMessage m_packMessage = null;
	
    [HideInInspector]public SL_RightPanelManager m_cRightPanelManager=null;
	
	//	强化等级TRANSFORM
	public Transform strengthNum_tran;
	//	第一个强化等级
	public UISprite strength_num01;
	//	第二个强化等级
	public UISprite strength_num02;
    void Start()
    {
        // Children are found directly under this transform; UpdateSpriteBg repeats the same
        // lookups.
        m_sprGoodsItem = transform.FindChild("Sprite").GetComponent<UISprite>();
        m_sprGoodsItemBg1 = transform.FindChild("iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("iconcursor").GetComponent<UISprite>();
        m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
    }

    void Update()
    {
        if (m_nDragFlag == 1) //初始拖动
        {
            m_nFrameIndex++;
            // The index reaches 6 on the sixth Update in state 1, and only then is the cursor
            // created.
            if (m_nFrameIndex > 5)
            {
                // The cursor sprite copies the icon's atlas and sprite so the moving image
                // matches.
                UICursor cursor = m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();
                m_sprDragGoodsItem.atlas = m_sprGoodsItem.atlas;
                m_sprDragGoodsItem.spriteName = m_sprGoodsItem.spriteName;
                // The camera is read from the eighth ancestor up the hierarchy.
                cursor.uiCamera = transform.parent.parent.parent.parent.parent.parent.parent.parent.camera;
                cursor.m_z = -625;
                m_nDragFlag = 2;
                m_nFrameIndex = 0;
            }
        }
		
        if (m_nDragFlag == 2)   //拖动
        {
            // The backgrounds are placed 2 and 1 units behind the cursor in z, with the icon level
            // with it, so their stacking holds while moving; the raised depths are reset when the
            // drag ends.
            if (m_sprGoodsItemBg1.gameObject.activeSelf && m_sprGoodsItemBg2.gameObject.activeSelf)
            {
                m_sprGoodsItemBg1.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprDragGoodsItem.transform.position.z+2);
                m_sprGoodsItemBg2.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprDragGoodsItem.transform.position.z + 1);
                m_sprGoodsItem.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprDragGoodsItem.transform.position.z);
                m_sprGoodsItemBg1.depth = 1;
                m_sprGoodsItemBg2.depth = 2;
            }
        }
    }

    void OnClick()
    {
        if (m_packMessage != null)  //显示他人装备属性
        {
            Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, m_packMessage.m_itemobj, false, true);
        }
        else    //显示发放面板
        {
            // Only for one's own info. The ZhuangBei view opens when the package panel is hidden
            // or m_bInit is set, and OnClickShiZhuang runs on the package manager in either case.
            if (SL_MyRoleManager.s_bIsOwnInfo)
            {
                if (!m_cRightPanelManager.m_objPackage.activeSelf || m_cRightPanelManager.m_bInit)
                {
                    m_cRightPanelManager.OnClickZhuangBei();
                }
                m_cRightPanelManager.m_cBaoGuoManager.OnClickShiZhuang();
            }
        }
    }

    void OnPress()
    {
        if (m_bDrag)
        {
            if (m_nDragFlag == 0)
            {
                // Both atlas and sprite name must be set; an empty slot ignores the press.
                if (m_sprGoodsItem.atlas != null && m_sprGoodsItem.spriteName != null)
                {
                    m_nDragFlag = 1;
                    m_sprGoodsItem.transform.localPosition = new Vector3(m_sprGoodsItem.transform.localPosition.x, m_sprGoodsItem.transform.localPosition.y, -5);
                }
            }
            else
            {
                UIPanel tempClipPanel = m_objBaoguoPanel.transform.FindChild("DragPanel").GetComponent<UIPanel>();
                Vector3 tempPos = m_sprGoodsItem.transform.localPosition + m_sprGoodsItem.transform.parent.localPosition;
                Vector4 tmp_Rect_temp = new Vector4(tempPos.x, tempPos.y, m_sprGoodsItem.transform.localScale.x, m_sprGoodsItem.transform.localScale.y);
                // A release counts as a drop only with a free box and either x above 300 or the
                // rect inside s_v4DragPanelZone. For example, x 150 inside the zone moves the
                // item, and x 150 outside it does not; no tip is shown when the package is full.
                if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() > 0)
                {
                    if ((tmp_Rect_temp.x > 300 || SL_RightPanelManager.isGameObjectInZone(tmp_Rect_temp,SL_PackageManager.s_v4DragPanelZone)))//背包为空且有拖实际
                    {
                        handleBaoguoItems(null);
                    }
                }
                // Runs on every release, drop or not, restoring the resting layout without a
                // cursor.
                Object.Destroy(m_sprDragGoodsItem.gameObject.GetComponent<UICursor>());
                m_sprDragGoodsItem.transform.localPosition = new Vector3(0, 0, -4);
                m_sprGoodsItem.transform.localPosition = new Vector3(0, 0, -4);
                m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, 0, -1);
                m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, 0, -2);
                // Depths are restored only when the drag actually reached state 2.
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

    public void setPackMessage(S_PackMessage packMessage)
    {
        m_packMessage = packMessage;
    }

    public S_PackMessage getPackMessage()
    {
        return m_packMessage;
    }

    /// <summary>
    /// null moves the item into the first entry with an empty icon; a transform only copies the
    /// icon onto that entry. The icon must still have an atlas, because atlas.name is read on both
    /// paths.
    /// </summary>
    public void handleBaoguoItems(Transform transOri)
    {
        if (transOri == null)//发放背包空位置
        {
            SL_BaoguoPanelManager baoguoPanelManager = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();

            foreach (GameObject equiList in baoguoPanelManager.m_listEquipList)
            {
                UISprite uisprite = equiList.transform.FindChild("Icon").GetComponent<UISprite>();
                UILabel uiLabel = equiList.transform.FindChild("Label_number").GetComponent<UILabel>();
                SL_BaoguoGoodsItem baoguoGoodsItem = equiList.GetComponent<SL_BaoguoGoodsItem>();

                // The first entry without an atlas is taken as free; break stops after one, and
                // with none free the slot keeps its item.
                if (uisprite.atlas == null)
                {
                    // The entry receives the message before the slot clears it, because Unequip
                    // reads the PID back through the entry.
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);
                    m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus", null, SendMessageOptions.DontRequireReceiver);

                    uisprite.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
                    uisprite.spriteName = m_sprGoodsItem.spriteName;
                    baoguoGoodsItem.setPackMessage(m_packMessage);
                    // 14 is also the index cleared in s_strPlayerEquipInfo and the part given to
                    // Unequip.
                    baoguoGoodsItem.setItemPart(14);
                    baoguoGoodsItem.SetItemLv(m_packMessage.m_itemlv, baoguoGoodsItem.getPackMessage().m_itemobj.basicID);
                    baoguoGoodsItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
                    baoguoGoodsItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);

                    Z_Equip tmp_data_second_equip = (Z_Equip)baoguoGoodsItem.getPackMessage().m_itemobj.Item;
                    // "+N" is written only for enhanced items; the label stays disabled either
                    // way.
                    if (tmp_data_second_equip.EnhancedLevel > 0)
                    {
                        uiLabel.text = "+" + tmp_data_second_equip.EnhancedLevel;
                        uiLabel.enabled = false;
                    }
                    else
                    {
                        uiLabel.enabled = false;
                    }

                    m_sprGoodsItem.atlas = null;
                    m_sprGoodsItem.spriteName = null;
                    SL_RightPanelManager.s_strPlayerEquipInfo[14] = string.Empty;//取消数据服装数据
                    NetworkManager.getInstants().Unequip(baoguoGoodsItem.getPackMessage().m_PID, 14);
                    UpdateSpriteBg(false);
                    // Cleared after UpdateSpriteBg(false), which does not read it.
                    m_packMessage = null;
                    break;
                }
            }
        }
        else
        {
            UISprite uisprite = transOri.FindChild("Icon").GetComponent<UISprite>();
            UILabel uiLabel = transOri.FindChild("Label_number").GetComponent<UILabel>();
            SL_BaoguoGoodsItem baoguoGoodsItem = transOri.GetComponent<SL_BaoguoGoodsItem>();

            uisprite.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
            uisprite.spriteName = m_sprGoodsItem.spriteName;
            baoguoGoodsItem.setItemPart(14);
            baoguoGoodsItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
            baoguoGoodsItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);

            // The enhancement level comes from the pack message the target entry already holds;
            // this path assigns none.
            Z_Equip tmp_data_second_equip = (Z_Equip)baoguoGoodsItem.getPackMessage().m_itemobj.Item;
            if (tmp_data_second_equip.EnhancedLevel > 0)
            {
                uiLabel.text = "+" + tmp_data_second_equip.EnhancedLevel;
                uiLabel.enabled = false;
            }
            else
            {
                uiLabel.enabled = false;
            }
        }
        // Set on both paths.
        SL_MyRoleManager.s_bRefresh = true;
    }
	
    /// <summary>
    /// true draws the slot from m_packMessage, which must not be null; false hides it.
    /// </summary>
    public void UpdateSpriteBg(bool flag)
    {
        m_sprGoodsItemBg1 = transform.FindChild("iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("iconcursor").GetComponent<UISprite>();
        GameObject tempSpriteGoodsItemObj = transform.FindChild("Sprite").GetComponent<UISprite>().gameObject;
		//	隐藏强化等级
		strengthNum_tran.gameObject.SetActive(false);
		
        if (flag)   //设置背景状态
        {
            m_sprGoodsItemBg1.gameObject.SetActive(true);
            m_sprGoodsItemBg2.gameObject.SetActive(true);
            m_sprDragGoodsItem.gameObject.SetActive(true);
            tempSpriteGoodsItemObj.SetActive(true);

            // Item level 5 gives "itemstate_5".
            m_sprGoodsItemBg2.spriteName = "itemstate_" + m_packMessage.m_itemlv;
            m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, -1, -1);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, -1, -2);
			
			itemObject tmpIObj = m_packMessage.m_itemobj;
			//	强化等级
			Z_Equip tmpIObjItem = (Z_Equip)tmpIObj.Item;
			// init runs with the star count and enchant rate before EnhancedLevel is read.
			tmpIObjItem.init(tmpIObj.nStar, tmpIObj.nEnchantRate, null);
			if(tmpIObjItem.EnhancedLevel>0)
			{
				// Level 9 shows strength_num01 as "Enhanced_9" at x 11; level 15 shows
				// "Enhanced_1" then "Enhanced_5" at x 2.
				string tmpStrenghtNumStr = tmpIObjItem.EnhancedLevel.ToString();
				float tmpStrenghtNumTranX=0;
				//	强化等级数量为一位
				if(tmpStrenghtNumStr.Length == 1)
				{
					tmpStrenghtNumTranX = 11;
					strength_num01.spriteName = "Enhanced_"+tmpIObjItem.EnhancedLevel;
					strength_num01.enabled=true;
					strength_num02.enabled=false;
				}else//	强化等级数量为两位
				{
					tmpStrenghtNumTranX = 2;
					strength_num02.spriteName = "Enhanced_"+(tmpIObjItem.EnhancedLevel%10);
					//	取十位数
					strength_num01.spriteName = "Enhanced_"+(tmpIObjItem.EnhancedLevel/10);
					strength_num01.enabled=true;
					strength_num02.enabled=true;
				}
				strengthNum_tran.localPosition = new Vector3(tmpStrenghtNumTranX, strengthNum_tran.localPosition.y, strengthNum_tran.localPosition.z);
				strengthNum_tran.gameObject.SetActive(true);
			}else{
				strengthNum_tran.gameObject.SetActive(false);
			}
            m_sprDragGoodsItem.transform.localPosition = new Vector3(0, -1, -4);
        }
        else
        {
            // The sprites are moved far away and then deactivated; Update follows the backgrounds
            // only while both are active, so it stops acting on them.
            m_sprGoodsItemBg1.transform.localPosition = new Vector3(100000, 100000, 0);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(100000, 100000, 0);
            m_sprDragGoodsItem.transform.localPosition = new Vector3(10000, 100000, 0);
            m_sprGoodsItemBg1.gameObject.SetActive(false);
            m_sprGoodsItemBg2.gameObject.SetActive(false);
            m_sprDragGoodsItem.gameObject.SetActive(false);
            tempSpriteGoodsItemObj.SetActive(false);
        }
    } 
}
