/*
 * Drives one equipped-item slot on the role screen. It shows the item's icon, level frame and
 * enhancement digits, opens an item tip on click, and lets the player drag the item out to send it
 * back to the bag. OnPress and Update share a three-state drag machine in m_nDragFlag: 0 idle, 1
 * pressed and waiting, 2 following the cursor. A drop that passes the bag checks calls
 * handleBaoguoItems, which fills the first empty bag cell, sends Unequip for slot 16 and clears
 * this slot through UpdateSpriteBg(false). setPackMessage has to run before UpdateSpriteBg(true),
 * because that call reads the stored message.
 */
using UnityEngine;

public class SL_ShiZhuang_Xiezi : MonoBehaviour
{
    /// <summary>
    /// Drag state: 0 idle, 1 pressed but not yet dragging, 2 dragging with a UICursor on the cursor
    /// sprite.
    /// </summary>
    private int m_nDragFlag;
    /// <summary>
    /// Counts Update frames while in state 1; it is reset to 0 on every OnPress and when dragging
    /// starts.
    /// </summary>
    private int m_nFrameIndex;
    [HideInInspector]
    public bool m_bDrag = true;
    private UISprite m_sprGoodsItem;
    private UISprite m_sprGoodsItemBg1;
    private UISprite m_sprGoodsItemBg2;
    /// <summary>
    /// Carries the UICursor during a drag; the icon and both backgrounds are moved to its position
    /// each frame.
    /// </summary>
    private UISprite m_sprDragGoodsItem;
    public GameObject m_objBaoguoPanel;
    public GameObject m_oBaoguoStatus;
    /// <summary>
    /// Item shown in this slot; null means the slot is empty, which changes what OnClick does.
    /// </summary>
    private S_PackMessage m_packMessage;
    public Transform m_tranRightPanel;
	[HideInInspector]
    public SL_RightPanelManager m_cRightPanelManager;
	
	public Transform strengthNum_tran;
	public UISprite strength_num01;
	public UISprite strength_num02;
	
	void Start()
    {
        // Children are found by name, so the prefab must contain Sprite, iconbg, iconlv and
        // iconcursor; UpdateSpriteBg repeats three of these lookups itself.
        m_sprGoodsItem = transform.FindChild("Sprite").GetComponent<UISprite>();
        m_sprGoodsItemBg1 = transform.FindChild("iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("iconcursor").GetComponent<UISprite>();

        m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
    }
	
	void Update()
    {
        // State 1 delays the drag. m_nFrameIndex counts 1, 2, and so on, and on the sixth Update
        // (6 > 5) the cursor is attached, given the icon's atlas and sprite, and the state becomes
        // 2.
        if (m_nDragFlag == 1)
        {
            m_nFrameIndex++;
            if (m_nFrameIndex > 5)
            {
                UICursor uc = m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();
                m_sprDragGoodsItem.atlas = m_sprGoodsItem.atlas;
                m_sprDragGoodsItem.spriteName = m_sprGoodsItem.spriteName;
                // The UI camera is taken from the ancestor eight parents up, so this depends on
                // the slot's depth in the hierarchy.
                uc.uiCamera = transform.parent.parent.parent.parent.parent.parent.parent.parent.camera;
                uc.m_z = -625f;
                m_nDragFlag = 2;
                m_nFrameIndex = 0;
            }
        }
        // Only while dragging and with both backgrounds active, the icon and backgrounds follow
        // the cursor sprite, stacked 2 and 1 units behind it in z. Depths 1 and 2 lift the
        // backgrounds above the resting depths 0 and 1 that OnPress restores.
        if (m_nDragFlag == 2 && m_sprGoodsItemBg1.gameObject.activeSelf && m_sprGoodsItemBg2.gameObject.activeSelf)
        {
            m_sprGoodsItemBg1.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprDragGoodsItem.transform.position.z + 2f);
            m_sprGoodsItemBg2.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprDragGoodsItem.transform.position.z + 1f);
            m_sprGoodsItem.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprDragGoodsItem.transform.position.z);
            m_sprGoodsItemBg1.depth = 1;
            m_sprGoodsItemBg2.depth = 2;
        }
    }

    void OnClick()
    {
        // A filled slot opens the equipment tip for its item. An empty slot, when the player views
        // their own info, opens the equipment panel if the condition below holds and then calls
        // the bag manager's OnClickShiZhuang.
        if (m_packMessage != null)
        {
            Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1,m_packMessage.m_itemobj, false, true);
        }
        else
        {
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

    /// <summary>
    /// Takes no pressed or released argument, so the current state decides the action: from state 0
    /// a call starts a drag, and from state 1 or 2 it ends one. Starting needs an icon atlas and
    /// sprite name, so an empty slot cannot be dragged. The icon is also pulled to z -5.
    /// </summary>
    void OnPress ()
    {
        if (m_bDrag)
        {
            if (m_nDragFlag == 0)
            {
                if (m_sprGoodsItem.atlas != null && m_sprGoodsItem.spriteName != null)
                {
                    m_nDragFlag = 1;
                    m_sprGoodsItem.transform.localPosition = new Vector3(m_sprGoodsItem.transform.localPosition.x, m_sprGoodsItem.transform.localPosition.y, -5);
                }
            }
            else
            {
                UIPanel dgp = m_objBaoguoPanel.transform.FindChild("DragPanel").GetComponent<UIPanel>();
                // The drop point is the icon's local position plus its parent's, packed with the
                // icon's x and y scale into the Vector4 passed to isGameObjectInZone.
                Vector3 v3Temp1 = m_sprGoodsItem.transform.localPosition + m_sprGoodsItem.transform.parent.localPosition;
                Vector4 v4SprGoodsItem = new Vector4(v3Temp1.x, v3Temp1.y, m_sprGoodsItem.transform.localScale.x, m_sprGoodsItem.transform.localScale.y);
                // The item returns to the bag only if a bag cell is free and the drop lands right
                // of x = 300 or inside the drag panel zone. For example, x = 320 with 3 free cells
                // unequips the item, while any drop with 0 free cells just snaps back.
                if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() > 0 && (v4SprGoodsItem.x > 300 || SL_RightPanelManager.isGameObjectInZone(v4SprGoodsItem, SL_PackageManager.s_v4DragPanelZone)))
                {
                    handleBaoguoItems(null);
                }
                // Whatever the outcome, the cursor is removed and all sprites return to rest
                // positions. The depth reset is needed only after a real drag, since only state 2
                // raised the depths.
                Destroy(m_sprDragGoodsItem.gameObject.GetComponent<UICursor>());
                m_sprDragGoodsItem.transform.localPosition = new Vector3(0f, 0f, -4);
                m_sprGoodsItem.transform.localPosition = new Vector3(0f, 0f, -4);
                m_sprGoodsItemBg1.transform.localPosition = new Vector3(0f, 0f, -1f);
                m_sprGoodsItemBg2.transform.localPosition = new Vector3(0f, 0f, -2f);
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
    /// With null, moves this slot's item into the first bag cell whose icon atlas is null. With a
    /// cell transform, it only copies this slot's icon, atlas name and part 16 into that cell. That
    /// cell must already hold a pack message, because its equip is read. Both paths set s_bRefresh.
    /// </summary>
    public void handleBaoguoItems(Transform transOri)
    {
        if (transOri == null)
        {
            SL_BaoguoPanelManager BPM = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();
            foreach (GameObject g in BPM.m_listEquipList)
            {
                UISprite uis = g.transform.FindChild("Icon").GetComponent<UISprite>();
                UILabel lv_label = g.transform.FindChild("Label_number").GetComponent<UILabel>() ;
                SL_BaoguoGoodsItem s = g.GetComponent<SL_BaoguoGoodsItem>();
                if (uis.atlas == null)
                {
                    // Order matters here. The package, status and cell are filled from
                    // m_packMessage before it is cleared at the end, and the break stops after one
                    // cell so the item is placed once. If no cell is empty, nothing moves.
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);
                    m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus", null, SendMessageOptions.DontRequireReceiver);
                    uis.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
                    uis.spriteName = m_sprGoodsItem.spriteName;
                    s.setPackMessage(m_packMessage);
                    s.setItemPart(16);
                    s.SetItemLv(m_packMessage.m_itemlv,s.getPackMessage().m_itemobj.basicID);
                    s.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
                    s.setItemIconSpriteName(m_sprGoodsItem.spriteName);
                    Z_Equip temp_equip = (Z_Equip)s.getPackMessage().m_itemobj.Item;
                    if (temp_equip.EnhancedLevel > 0)
                    {
                        lv_label.text = "+" + temp_equip.EnhancedLevel;
                        lv_label.enabled = false;
                    }
                    else
                    {
                        lv_label.enabled = false;
                    }
                    
                    m_sprGoodsItem.atlas = null;
                    m_sprGoodsItem.spriteName = null;
                    // Index 16 is both the entry cleared in the equip-info table and the part sent
                    // to the server with Unequip.
                    SL_RightPanelManager.s_strPlayerEquipInfo[16] = string.Empty;
                    NetworkManager.getInstants().Unequip(s.getPackMessage().m_PID, 16);
                    UpdateSpriteBg(false);
                    m_packMessage = null;
                    break;
                }
            }
        }
        else
        {
            UISprite uis = transOri.FindChild("Icon").GetComponent<UISprite>();
            UILabel lv_label = transOri.FindChild("Label_number").GetComponent<UILabel>();
            SL_BaoguoGoodsItem packs = transOri.GetComponent<SL_BaoguoGoodsItem>();
           
            uis.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
           
			uis.spriteName = m_sprGoodsItem.spriteName;

            packs.setItemPart(16);
            packs.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
            packs.setItemIconSpriteName(m_sprGoodsItem.spriteName);
            Z_Equip temp_equip = (Z_Equip)packs.getPackMessage().m_itemobj.Item;
            if (temp_equip.EnhancedLevel > 0)
            {
                lv_label.text = "+" + temp_equip.EnhancedLevel;
                lv_label.enabled = false;
            }
            else
            {
                lv_label.enabled = false;
            }
           
        }
        SL_MyRoleManager.s_bRefresh = true;
    }

    /// <summary>
    /// Shows (true) or hides (false) the frame, icon and cursor sprite. Both paths first hide the
    /// enhancement digits. Showing requires m_packMessage and redraws the digits if the item is
    /// enhanced. Hiding moves the parts far off-screen, then deactivates them.
    /// </summary>
    public void UpdateSpriteBg(bool flag)
    {
        m_sprGoodsItemBg1 = transform.FindChild("iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("iconcursor").GetComponent<UISprite>();
        GameObject go = transform.FindChild("Sprite").GetComponent<UISprite>().gameObject;
		strengthNum_tran.gameObject.SetActive(false);
        if (flag)
        {
            m_sprGoodsItemBg1.gameObject.SetActive(true);
            m_sprGoodsItemBg2.gameObject.SetActive(true);
            m_sprDragGoodsItem.gameObject.SetActive(true);
            go.SetActive(true);
			
            // The item level picks the frame sprite; for example, level 3 gives "itemstate_3".
            m_sprGoodsItemBg2.spriteName = "itemstate_" + m_packMessage.m_itemlv;

            m_sprGoodsItemBg1.transform.localPosition = new Vector3(0f, -1f, -1f);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(0f, -1f, -2f);
			
			itemObject itemobj = m_packMessage.m_itemobj;
			Z_Equip temp_equip = (Z_Equip)itemobj.Item;
			
			// init runs on the item's star and enchant values before EnhancedLevel is read.
			temp_equip.init(itemobj.nStar, itemobj.nEnchantRate , null );//装备初始化
			if (temp_equip.EnhancedLevel > 0)
			{
				string enhanceText = temp_equip.EnhancedLevel.ToString();
				float x = 0;
                // A single digit uses only strength_num01 at x = 11; for example, 7 gives
                // "Enhanced_7". Otherwise tens go to strength_num01 and units to strength_num02 at
                // x = 2; for example, 12 gives "Enhanced_1" and "Enhanced_2".
                if (enhanceText.Length == 1)
                {
                    x = 11f;
                    strength_num01.spriteName = "Enhanced_" + temp_equip.EnhancedLevel;
                    strength_num01.enabled = true;
                    strength_num02.enabled = false;
                }
                else
                {
                    x = 2f;
                    strength_num02.spriteName = "Enhanced_" + temp_equip.EnhancedLevel % 10;
                    strength_num01.spriteName = "Enhanced_" + temp_equip.EnhancedLevel / 10;
                    strength_num01.enabled = true;
                    strength_num02.enabled = true;
                }
				strengthNum_tran.localPosition = new Vector3(x, strengthNum_tran.localPosition.y, strengthNum_tran.localPosition.z);
                strengthNum_tran.gameObject.SetActive(true);
			}
			else
			{
				strengthNum_tran.gameObject.SetActive(false);
			}
			
            m_sprDragGoodsItem.transform.localPosition = new Vector3(0f, -1f, -4f);
        }
        else
        {
            m_sprGoodsItemBg1.transform.localPosition = new Vector3(100000f, 100000f, 0f);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(100000f, 100000f, 0f);
            m_sprDragGoodsItem.transform.localPosition = new Vector3(10000f, 100000f, 0f);
            m_sprGoodsItemBg1.gameObject.SetActive(false);
            m_sprGoodsItemBg2.gameObject.SetActive(false);
            m_sprDragGoodsItem.gameObject.SetActive(false);
            go.SetActive(false);
        }
    }
}
