/*
 * Shows one equipped item in an NGUI slot, opens an item tip or the pack view on click, and lets
 * the player drag the item into the pack panel to take it off. OnPress calls take turns: one arms
 * a drag, then Update waits past five frames, attaches a UICursor and keeps the icon and its two
 * backgrounds on it. The next OnPress drops the item. An accepted drop calls handleBaoguoItems,
 * which fills the first empty pack cell, clears this slot, sends Unequip for slot index 15 and
 * hides the slot with UpdateSpriteBg(false). UpdateSpriteBg(true) reads m_packMessage, so
 * setPackMessage has to come first.
 */
using UnityEngine;

public class SL_ShiZhuang_Xiayi : MonoBehaviour
{
    /// <summary>
    /// Drag state: 0 is idle, 1 is armed and counting frames in Update, 2 is dragging with a
    /// UICursor on the cursor sprite.
    /// </summary>
    private int m_nDragFlag = 0;
    /// <summary>
    /// Counts frames while the state is 1. Both OnPress and the switch to state 2 set it back to 0.
    /// </summary>
    private int m_nFrameIndex = 0;

    /// <summary>
    /// Child sprites fetched by name in Start: the item icon, two background layers, and a cursor
    /// sprite that follows the pointer during a drag.
    /// </summary>
    private UISprite m_sprGoodsItem;
    private UISprite m_sprGoodsItemBg1;
    private UISprite m_sprGoodsItemBg2;
    private UISprite m_sprDragGoodsItem;

    /// <summary>
    /// The pack panel. Its SL_BaoguoPanelManager lists the cells a dropped item can fill, and its
    /// DragPanel child is looked up on drop.
    /// </summary>
    public GameObject m_objBaoguoPanel;
    /// <summary>
    /// Gets an UpdateBaoguoStatus message after an item is added to the pack. It is not an error if
    /// nothing receives it.
    /// </summary>
    public GameObject m_oBaoguoStatus;

    /// <summary>
    /// The item now in this slot. Null marks the slot empty, which makes OnClick open the pack
    /// view. It is cleared after an unequip.
    /// </summary>
    private S_PackMessage m_packMessage;

    /// <summary>
    /// Only read in Start, to get m_cRightPanelManager.
    /// </summary>
    public Transform m_tranRightPanel;
    [HideInInspector]
    public SL_RightPanelManager m_cRightPanelManager;
    /// <summary>
    /// Parent of the two digit sprites that show the enhancement level. UpdateSpriteBg places it
    /// and shows it.
    /// </summary>
    public Transform strengthNum_tran;
    public UISprite strength_num01;
    public UISprite strength_num02;

    /// <summary>
    /// When false, OnPress does nothing, so no drag can start or finish.
    /// </summary>
    [HideInInspector]
    public bool m_bDrag = true;

    void Start()
    {
		m_sprGoodsItem = transform.FindChild("Sprite").GetComponent<UISprite>();
		m_sprGoodsItemBg1 = transform.FindChild("iconbg").GetComponent<UISprite>();
		m_sprGoodsItemBg2 = transform.FindChild("iconlv").GetComponent<UISprite>();
		m_sprDragGoodsItem = transform.FindChild("iconcursor").GetComponent<UISprite>();

		m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();

    }

    void Update()
    {
        // Counts Update calls after arming. On the sixth call the count passes 5 and the drag
        // becomes visible. If the press is released sooner, OnPress runs while still in state 1
        // and no cursor is ever added.
        if(m_nDragFlag == 1)
        {
            m_nFrameIndex++;

            if(m_nFrameIndex > 5)
            {
                // The cursor sprite takes the icon's atlas and sprite. The UI camera is read from
                // the transform eight levels up, so this relies on the slot's depth in the
                // hierarchy.
                UICursor cursor = m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();
                m_sprDragGoodsItem.atlas = m_sprGoodsItem.atlas;
                m_sprDragGoodsItem.spriteName = m_sprGoodsItem.spriteName;
                cursor.uiCamera = transform.parent.parent.parent.parent.parent.parent.parent.parent.camera;
                cursor.m_z = -625;
                m_nDragFlag = 2;
                m_nFrameIndex = 0;
            }
        }
        // On each frame of a drag, the icon moves to the cursor's world position and the two
        // backgrounds sit 2 and 1 units behind it in z. Their depths rise to 1 and 2 here and go
        // back to 0 and 1 on drop.
        if(m_nDragFlag == 2 && m_sprGoodsItemBg1.gameObject.activeSelf && m_sprGoodsItemBg2.gameObject.activeSelf)
        {
            m_sprGoodsItemBg1.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x,m_sprDragGoodsItem.transform.position.y,m_sprDragGoodsItem.transform.position.z + 2);
            m_sprGoodsItemBg2.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x,m_sprDragGoodsItem.transform.position.y,m_sprDragGoodsItem.transform.position.z + 1);
            m_sprGoodsItem.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x,m_sprDragGoodsItem.transform.position.y,m_sprDragGoodsItem.transform.position.z);
            m_sprGoodsItemBg1.depth = 1;
            m_sprGoodsItemBg2.depth = 2;
        }
    }

    void OnClick()
    {
        if (m_packMessage != null)
        {
			Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, m_packMessage.m_itemobj, false, true);
        }
        else
        {
            if(SL_MyRoleManager.s_bIsOwnInfo)//只有自身的信息才显示
            {
                // The equipment view opens first when the package object is inactive or m_bInit is
                // set. OnClickShiZhuang then runs in either case.
                if (!m_cRightPanelManager.m_objPackage.activeSelf || m_cRightPanelManager.m_bInit)
                    m_cRightPanelManager.OnClickZhuangBei();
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
                // Arming needs both an atlas and a sprite name on the icon, so an empty slot never
                // starts a drag. The icon is moved forward to z -5.
                if (m_sprGoodsItem.atlas != null && m_sprGoodsItem.spriteName != null)
                {
                    m_nDragFlag = 1;
                    m_sprGoodsItem.transform.localPosition = new Vector3(m_sprGoodsItem.transform.localPosition.x,m_sprGoodsItem.transform.localPosition.y,-5);
                }
            }
            else
            {
                //根据图片坐标判断是否拖入包裹框
                UIPanel panel2 = m_objBaoguoPanel.transform.FindChild("DragPanel").GetComponent<UIPanel>();
                // Adds the parent's local position to get the icon's position one level up, then
                // packs it with the icon's x and y scale for isGameObjectInZone. Example: an icon
                // at local x 50 under a parent at x 260 gives x 310, which is above 300, so the
                // drop counts without the zone test.
                Vector3 vecPos = m_sprGoodsItem.transform.localPosition + m_sprGoodsItem.transform.parent.localPosition;
                Vector4 v4ImagePos = new Vector4(vecPos.x ,vecPos.y , m_sprGoodsItem.transform.localScale.x,m_sprGoodsItem.transform.localScale.y);//缩放x y不一样
                // With no empty pack box, the drop is ignored and the item stays equipped.
                if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() > 0)
                {
                    if (v4ImagePos.x > 300 || SL_RightPanelManager.isGameObjectInZone(v4ImagePos,SL_PackageManager.s_v4DragPanelZone))
                        handleBaoguoItems(null);
                }

                // Every drop, accepted or not, then removes the cursor and puts all four sprites
                // back at their rest local positions. Backgrounds that handleBaoguoItems hid are
                // moved back but stay inactive.
                Destroy(m_sprDragGoodsItem.gameObject.GetComponent<UICursor>());
                m_sprDragGoodsItem.transform.localPosition = new Vector3(0, 0, -4);

                m_sprGoodsItem.transform.localPosition = new Vector3(0,0,-4);
                m_sprGoodsItemBg1.transform.localPosition = new Vector3(0,0,-1);
                m_sprGoodsItemBg2.transform.localPosition = new Vector3(0,0,-2);
                // Depths are only restored after a real drag, because Update raised them only in
                // state 2.
                if (m_nDragFlag == 2)
                {
                    m_sprGoodsItemBg1.depth = 0;
                    m_sprGoodsItemBg2.depth = 1;
                }
                m_nDragFlag = 0;
            }
            // Reset on every handled press, so the next arming counts from zero.
            m_nFrameIndex = 0;
        }
    }

    /// <summary>
    /// Only stores the reference. The slot's sprites change only through UpdateSpriteBg.
    /// </summary>
    public void setPackMessage(S_PackMessage packMessage)
    {
        m_packMessage = packMessage;
    }

    public S_PackMessage getPackMessage()
    {
        return m_packMessage;
    }

    /// <summary>
    /// With null, walks m_listEquipList in order and takes the first cell whose icon has no atlas.
    /// It moves this slot's item there and unequips it; if no cell is empty, nothing moves. With a
    /// cell transform, it copies this slot's icon into that cell and tags it with slot index 15.
    /// The enhancement level comes from the pack message the cell already holds, and neither this
    /// slot nor the server is touched.
    /// </summary>
    public void handleBaoguoItems(Transform transOri)
    {
        if (transOri == null)
        {
            SL_BaoguoPanelManager _BPM = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();
            foreach (GameObject temp in _BPM.m_listEquipList)
            {
                UISprite _SpriteIcon = temp.transform.FindChild("Icon").GetComponent<UISprite>();
                UILabel _LabelNumber = temp.transform.FindChild("Label_number").GetComponent<UILabel>();
                SL_BaoguoGoodsItem _BBGI = temp.GetComponent<SL_BaoguoGoodsItem>();
                if (_SpriteIcon.atlas == null)
                {
                    // m_packMessage must still be set here and through the cell setup below. It is
                    // nulled only at the end, after Unequip has read the PID from the cell's copy.
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);

                    m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus", null, SendMessageOptions.DontRequireReceiver);

                    _SpriteIcon.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
                    _SpriteIcon.spriteName = m_sprGoodsItem.spriteName;
                    _BBGI.setPackMessage(m_packMessage);
                    _BBGI.setItemPart(15);
                    _BBGI.SetItemLv(m_packMessage.m_itemlv, _BBGI.getPackMessage().m_itemobj.basicID);
                    _BBGI.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
                    _BBGI.setItemIconSpriteName(m_sprGoodsItem.spriteName);
                    // The item is cast to Z_Equip. For enhancement level 5 the label text becomes
                    // "+5", and the label is left disabled in both branches.
                    Z_Equip _ZEquip = (Z_Equip)_BBGI.getPackMessage().m_itemobj.Item;
                    if (_ZEquip.EnhancedLevel > 0)
                    {
                        _LabelNumber.text = "+" + (_ZEquip.EnhancedLevel).ToString();
                        _LabelNumber.enabled = false;
                    }
                    else
                    {
                        _LabelNumber.enabled = false;
                    }

                    // With the atlas cleared, OnPress will not arm a drag from this slot until it
                    // is filled again.
                    m_sprGoodsItem.atlas = null;
                    m_sprGoodsItem.spriteName = null;
                    SL_RightPanelManager.s_strPlayerEquipInfo[15] = string.Empty;
                    NetworkManager.getInstants().Unequip(_BBGI.getPackMessage().m_PID, 15);
                    UpdateSpriteBg(false);
                    m_packMessage = null;
                    // Stops at the first empty cell, so the item is placed only once.
                    break;
                }
            }
        }
        else
        {
            UISprite _SpriteIcon = transOri.FindChild("Icon").GetComponent<UISprite>();
            UILabel _LabelNumber = transOri.FindChild("Label_number").GetComponent<UILabel>();
            SL_BaoguoGoodsItem _BBGI = transOri.GetComponent<SL_BaoguoGoodsItem>();
            _SpriteIcon.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
            _SpriteIcon.spriteName = m_sprGoodsItem.spriteName;
            _BBGI.setItemPart(15);
            _BBGI.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
            _BBGI.setItemIconSpriteName(m_sprGoodsItem.spriteName);
            Z_Equip _ZEquip = (Z_Equip)_BBGI.getPackMessage().m_itemobj.Item;

            if (_ZEquip.EnhancedLevel > 0)
            {
                _LabelNumber.text = "+" + (_ZEquip.EnhancedLevel).ToString();
                _LabelNumber.enabled = false;
            }
            else
            {
                _LabelNumber.enabled = false;
            }
        }

        // Set on both paths, including when no empty cell was found.
        SL_MyRoleManager.s_bRefresh = true;
    }

    /// <summary>
    /// Fetches the child sprites again, so it does not depend on Start having run. With true it
    /// shows the slot for m_packMessage, which must not be null; with false it hides the slot.
    /// </summary>
    public void UpdateSpriteBg(bool flag)
    {
        m_sprGoodsItemBg1 = transform.FindChild("iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("iconcursor").GetComponent<UISprite>();

        GameObject go = transform.FindChild("Sprite").GetComponent<UISprite>().gameObject;

        // Hidden first, so the digits show only when the true branch finds a level above 0.
        strengthNum_tran.gameObject.SetActive(false);

        if (flag)
        {
            m_sprGoodsItemBg1.gameObject.SetActive(true);
            m_sprGoodsItemBg2.gameObject.SetActive(true);
            m_sprDragGoodsItem.gameObject.SetActive(true);
            go.SetActive(true);

            // The background sprite is picked by item level; for example, level 2 gives
            // "itemstate_2".
            m_sprGoodsItemBg2.spriteName = "itemstate_" + m_packMessage.m_itemlv;

            m_sprGoodsItemBg1.transform.localPosition = new Vector3(0,-1,-1);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(0,-1,-2);

            itemObject _ItemObject = m_packMessage.m_itemobj;
            Z_Equip _ZEquip = (Z_Equip)_ItemObject.Item;
            // The equipment is set up with the item's star and enchant rate before EnhancedLevel
            // is read.
            _ZEquip.init(_ItemObject.nStar, _ItemObject.nEnchantRate, null);
            if (_ZEquip.EnhancedLevel > 0)
            {
                string str = _ZEquip.EnhancedLevel.ToString();
                float posX = 0;
                // One digit: level 9 shows "Enhanced_9" at x 11, with the second sprite off. Two
                // digits: level 15 shows "Enhanced_1" then "Enhanced_5" at x 2.
                if (str.Length == 1)
                {
                    posX = 11;
                    strength_num01.spriteName = "Enhanced_" + _ZEquip.EnhancedLevel;
                    strength_num01.enabled = true;
                    strength_num02.enabled = false;
                }
                else
                {
                    posX = 2;
                    strength_num02.spriteName = "Enhanced_" + _ZEquip.EnhancedLevel % 10;
                    strength_num01.spriteName = "Enhanced_" + _ZEquip.EnhancedLevel / 10;
                    strength_num01.enabled = true;
                    strength_num02.enabled = true;
                }
                strengthNum_tran.localPosition = new Vector3(posX, strengthNum_tran.localPosition.y, strengthNum_tran.localPosition.z);
                strengthNum_tran.gameObject.SetActive(true);
            }
            else
            {
                strengthNum_tran.gameObject.SetActive(false);
            }

            // The cursor sprite rests at y -1 like the backgrounds, at z -4 in front of them.
            m_sprDragGoodsItem.transform.localPosition = new Vector3(0,-1,-4);
        }
        else
        {
            // The backgrounds and cursor sprite are moved far off screen and switched off, along
            // with the icon's object.
            m_sprGoodsItemBg1.transform.localPosition = new Vector3(100000,100000,0);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(100000,100000,0);
            m_sprDragGoodsItem.transform.localPosition = new Vector3(10000,100000,0);
            m_sprGoodsItemBg1.gameObject.SetActive(false);
            m_sprGoodsItemBg2.gameObject.SetActive(false);
            m_sprDragGoodsItem.gameObject.SetActive(false);
            go.SetActive(false);
        }
    }
}
