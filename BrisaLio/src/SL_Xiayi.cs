/*
 * Shows one equipped item in a character slot and lets it be dragged back into the package panel.
 * Each OnPress call either arms a drag, when the flag is 0, or ends it. Update promotes an armed
 * drag into a cursor-following drag after a few frames and then moves the icon layers with the
 * cursor sprite. handleBaoguoItems places the item's icon into a package slot and unequips it.
 * UpdateSpriteBg redraws or hides the slot from m_packMessage, so the message must be set before
 * it is called with true.
 */
using UnityEngine;

public class SL_Xiayi : MonoBehaviour
{
    /// <summary>
    /// OnPress moves the flag from 0 to 1, Update moves it from 1 to 2, and any OnPress with a
    /// non-zero flag resets it to 0.
    /// </summary>
    private int        m_nDragFlag       = 0;//物体拖动标志。0：未选中；1：选中后，等待松开鼠标(可松开也可继续按住鼠标)；2：选中后，继续按住鼠标。
    /// <summary>
    /// Counted only while the flag is 1, and reset on every OnPress and on promotion to 2.
    /// </summary>
    private int        m_nFrameIndex     = 0;//帧数
    private UISprite   m_sprGoodsItem    = null;
    private UISprite   m_sprGoodsItemBg1 = null;
    private UISprite   m_sprGoodsItemBg2 = null;
    private UISprite   m_sprDragGoodsItem = null;
    public GameObject m_objBaoguoPanel  = null;//包裹界面
    public GameObject m_oBaoguoStatus   = null;//包裹满状态组件
    /// <summary>
    /// A null value means the slot holds nothing to move; handleBaoguoItems clears it after moving
    /// the item out.
    /// </summary>
    private S_PackMessage m_packMessage = null;//数据包
    public Transform m_tranRightPanel   = null;//右边界面

    [HideInInspector]
    public SL_RightPanelManager m_cRightPanelManager = null;

    [HideInInspector]
    public bool m_bDrag = true;

    //标示 套装特效 ：华丽，紫色
    public GameObject taozhuang_eff_go;
    //强化标示
    public UISprite equip_up_jiantou;//强化箭头标示
    //白装/套装标示
    public Z_ItemRankEff item_rank_eff;//白装/套装标示

    //强化等级特效
    public Transform strengthNum_tran;
    public UISprite strength_num01;
    public UISprite strength_num02;

    // Use this for initialization
    void Start()
    {
        // These child paths under "Pos" must exist, or GetComponent is reached on null;
        // m_tranRightPanel must be assigned in the inspector.
        m_sprGoodsItem = transform.FindChild("Pos/Sprite").GetComponent<UISprite>();
        m_sprGoodsItemBg1 = transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();
        m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (1 == m_nDragFlag)
        {
            m_nFrameIndex++;
            // The counter reaches 6 on the sixth Update after the arming press, so the drag
            // switches to cursor mode only then.
            if (5 < m_nFrameIndex)
            {
                SL_RightPanelManager objRpm = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
                objRpm.my_role_manager.ShowZhuangbei();

                // A new UICursor is added on each promotion and destroyed again when OnPress ends
                // the drag.
                UICursor objCursor = m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();

                m_sprDragGoodsItem.enabled = false;
                m_sprDragGoodsItem.atlas = m_sprGoodsItemBg1.atlas;
                // Takes the camera from the eighth ancestor, so this depends on the slot's exact
                // depth in the UI hierarchy.
                objCursor.uiCamera = transform.parent.parent.parent.parent.parent.parent.parent.parent.camera;
                objCursor.m_z = -625.0f;
                m_nDragFlag = 2;
                m_nFrameIndex = 0;
            }
        }
        // Following happens only while both background layers are active, which
        // UpdateSpriteBg(true) ensures; each layer takes the cursor sprite's x and y but keeps its
        // own z.
        if ((2 == m_nDragFlag) && (true == m_sprGoodsItemBg1.gameObject.activeSelf) && (true == m_sprGoodsItemBg2.gameObject.activeSelf))
        {
            m_sprGoodsItemBg1.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg1.transform.position.z);
            m_sprGoodsItemBg2.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg2.transform.position.z);
            m_sprGoodsItem.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItem.transform.position.z);
            // Raised depths during the drag; OnPress restores them to 0 and 1, but only when the
            // flag was 2.
            m_sprGoodsItemBg1.depth = 1;
            m_sprGoodsItemBg2.depth = 2;
        }
    }

    void OnClick()
    {
        // When an item is present, a click shows its info tip and nothing else.
        if (null != m_packMessage)
        {
            Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, m_packMessage.m_itemobj, false, true);
            return;
        }

        if (SL_MyRoleManager.s_bIsOwnInfo)
        {
            // The equipment view is reshown when the package object is hidden or the right panel
            // reports m_bInit.
            if ((!m_cRightPanelManager.m_objPackage.activeSelf) || (true == m_cRightPanelManager.m_bInit))
            {
                m_cRightPanelManager.my_role_manager.ShowZhuangbei();
            }
        }
    }

    void OnPress()
    {
        if (true == m_bDrag)
        {
            if (0 == m_nDragFlag)
            {
                // Arms only when the icon actually shows a sprite, so an empty slot cannot start a
                // drag.
                if ((null != m_sprGoodsItem.atlas) && (null != m_sprGoodsItem.spriteName))
                {
                    m_nDragFlag = 1;
                    // Moves the icon to z -5, ahead of the layers at -1, -2 and -4.
                    m_sprGoodsItem.transform.localPosition = new Vector3(m_sprGoodsItem.transform.localPosition.x, m_sprGoodsItem.transform.localPosition.y, -5.0f);
                }
            }
            else
            {
                UIPanel panelBaoguo = m_objBaoguoPanel.transform.FindChild("DragPanel").GetComponent<UIPanel>();
                // Icon offset plus its parent's offset gives the position in the grandparent's
                // space; for example, an icon at x 60 under a parent at x 20 gives 80, which
                // passes the 70 test below.
                Vector3 pos = m_sprGoodsItem.transform.localPosition + m_sprGoodsItem.transform.parent.localPosition;
                Vector4 vec = new Vector4(pos.x, pos.y, m_sprGoodsItem.transform.localScale.x, m_sprGoodsItem.transform.localScale.y);

                // A drop past x 70 with no free package box only shows the package-full tip; a
                // drop at x 70 or less moves nothing.
                if ((0 == Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum()) && (vec.x > 70.0f))
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), 0.0f, false);
                }

                // Queried separately from the check above; with free boxes, a drop past x 70 moves
                // the item into the first empty package slot.
                if ((0 < Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum()) && (vec.x > 70.0f))
                {
                    handleBaoguoItems(null);
                }

                // The item snaps back to its resting positions after every drag end, whether or
                // not it was moved; the z values restore the -1, -2, -4 layer order.
                Destroy(m_sprDragGoodsItem.gameObject.GetComponent<UICursor>());
                m_sprDragGoodsItem.transform.localPosition = new Vector3(0.0f, 0.0f, -4.0f);
                m_sprGoodsItem.transform.localPosition = new Vector3(0.0f, 0.0f, -4.0f);
                m_sprGoodsItemBg1.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
                m_sprGoodsItemBg2.transform.localPosition = new Vector3(0.0f, 0.0f, -2.0f);
                if (2 == m_nDragFlag)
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
    /// Null means find an empty package slot and move the item there; a given transform only copies
    /// this slot's icon and part into that slot.
    /// </summary>
    public void handleBaoguoItems(Transform transOri)
    {
        if (null == transOri)
        {
            SL_BaoguoPanelManager objBaoguoPanelManager = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();
            // Scans the package panel's list in order; an icon with no atlas marks an empty slot.
            foreach (GameObject goodsItem in objBaoguoPanelManager.m_listEquipList)
            {
                UISprite sprEquipItem = goodsItem.transform.FindChild("Main/Icon").GetComponent<UISprite>();
                UILabel labelNumber = goodsItem.transform.FindChild("Main/Label_number").GetComponent<UILabel>();
                SL_BaoguoGoodsItem objBaoguoGoodsItem = goodsItem.GetComponent<SL_BaoguoGoodsItem>();
                if (null == sprEquipItem.atlas)
                {
                    // The package counter and its status display are updated before the slot's
                    // visuals are filled.
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);
                    m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus", null, SendMessageOptions.DontRequireReceiver);
                    sprEquipItem.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
                    sprEquipItem.spriteName = m_sprGoodsItem.spriteName;
                    objBaoguoGoodsItem.setPackMessage(m_packMessage);
                    // Part 4 matches the equipment info index cleared and the part passed to
                    // Unequip below.
                    objBaoguoGoodsItem.setItemPart(4);
                    // Reads the message back from the slot just given it, so setPackMessage must
                    // come first.
                    objBaoguoGoodsItem.SetItemLv(m_packMessage.m_itemlv, objBaoguoGoodsItem.getPackMessage().m_itemobj.basicID);
                    objBaoguoGoodsItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
                    objBaoguoGoodsItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);
                    Z_Equip objEquip = (Z_Equip)objBaoguoGoodsItem.getPackMessage().m_itemobj.Item;
                    // For level 3 the label text becomes "+3", but the label stays disabled in
                    // both branches.
                    if (objEquip.EnhancedLevel > 0)
                    {
                        labelNumber.text = "+" + objEquip.EnhancedLevel.ToString();
                        labelNumber.enabled = false;
                    }
                    else
                    {
                        labelNumber.enabled = false;
                    }
                    // Clears this slot, sends the unequip request with the item's PID, and hides
                    // the visuals; m_packMessage is nulled last because the calls before it still
                    // read it.
                    m_sprGoodsItem.atlas = null;
                    m_sprGoodsItem.spriteName = null;
                    SL_RightPanelManager.s_strPlayerEquipInfo[4] = string.Empty;
                    NetworkManager.getInstants().Unequip(objBaoguoGoodsItem.getPackMessage().m_PID, 4);
                    UpdateSpriteBg(false);
                    m_packMessage = null;
                    // Only the first empty slot receives the item; when none is empty, nothing
                    // moves, but the refresh flag is still set.
                    break;
                }
            }
        }
        else
        {
            // This path requires transOri to already carry a pack message whose item is a Z_Equip,
            // since it is read below.
            UISprite sprEquipItem = transOri.FindChild("Main/Icon").GetComponent<UISprite>();
            UILabel labelNumber = transOri.FindChild("Main/Label_number").GetComponent<UILabel>();
            SL_BaoguoGoodsItem objBaoguoGoodsItem = transOri.GetComponent<SL_BaoguoGoodsItem>();
            sprEquipItem.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
            sprEquipItem.spriteName = m_sprGoodsItem.spriteName;
            objBaoguoGoodsItem.setItemPart(4);
            objBaoguoGoodsItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
            objBaoguoGoodsItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);
            // The cast throws if the slot's item is not a Z_Equip.
            Z_Equip objEquip = (Z_Equip)objBaoguoGoodsItem.getPackMessage().m_itemobj.Item;
            if (objEquip.EnhancedLevel > 0)
            {
                labelNumber.text = "+" + objEquip.EnhancedLevel.ToString();
                labelNumber.enabled = false;
            }
            else
            {
                labelNumber.enabled = false;
            }
        }
        // Set on both paths so the role view can pick up the change.
        SL_MyRoleManager.s_bRefresh = true;
    }

    /// <summary>
    /// Children are looked up again here, so this works even when called before Start has cached
    /// them.
    /// </summary>
    public void UpdateSpriteBg(bool flag)
    {
        m_sprGoodsItemBg1 = transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();
        UISprite sprite = transform.FindChild("Pos/Sprite").GetComponent<UISprite>();
        GameObject goChuqi = sprite.gameObject;
        // The strength digits and arrow are hidden first and shown again only by the branches
        // below.
        strengthNum_tran.gameObject.SetActive(false);
        if (equip_up_jiantou)
        {
            equip_up_jiantou.enabled = false;
        }
        if (true == flag)
        {
            m_sprGoodsItemBg1.gameObject.SetActive(true);
            m_sprGoodsItemBg2.gameObject.SetActive(true);
            m_sprDragGoodsItem.gameObject.SetActive(true);
            goChuqi.SetActive(true);
            // The level frame sprite is chosen by name from the item's level.
            m_sprGoodsItemBg2.spriteName = "itemstate_" + m_packMessage.m_itemlv;
            m_sprGoodsItemBg1.transform.localPosition = new Vector3(0.0f, -1.0f, -1.0f);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(0.0f, -1.0f, -2.0f);

            itemObject itemObj = m_packMessage.m_itemobj;

            if (item_rank_eff != null)
            {
                // Called before the cast below, so the effect is set up even if that cast fails.
                item_rank_eff.Init(itemObj.basicID, 0);
            }
            Z_Equip_data equipData = (Z_Equip_data)itemObj.Data;

            bool isAoYi = itemObj.isAoYi();
            // The effect color depends on whether the special set is activated; the effect object
            // is shown whenever the item has it.
            if (isAoYi)
            {
                Z_OnlyItem_TaoZhuangEff aoYieff = taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();

                bool isJiHuo = itemObj.isAoYiJiHuo();
                if (aoYieff != null)
                {
                    if (isJiHuo)
                    {
                        aoYieff.Init(Const.equip_aoyi_jihuo_color);
                    }
                    else
                    {
                        aoYieff.Init(Const.equip_aoyi_color);
                    }
                }
                taozhuang_eff_go.SetActive(true);
            }
            else
            {
                taozhuang_eff_go.SetActive(false);
            }

            bool isMoTie = m_packMessage.m_itemobj.isMoTie();
            if (isMoTie)
            {
                if (equip_up_jiantou)
                {
                    equip_up_jiantou.enabled = true;
                }
            }
            else
            {
                if (equip_up_jiantou)
                {
                    equip_up_jiantou.enabled = false;
                }
            }

            Z_Equip equip = (Z_Equip)itemObj.Item;
            // Initialised from the item's star and enchant values before EnhancedLevel is read.
            equip.init(itemObj.nStar, itemObj.nEnchantRate, null);

            if (equip.EnhancedLevel > 0)
            {
                string strEquipEnhanceLevel = equip.EnhancedLevel.ToString();
                float offsetX = 0f;
                // Level 7 uses one digit sprite "Enhanced_7" at x offset 11; level 12 uses
                // "Enhanced_1" and "Enhanced_2" at offset 2.
                if (1 == strEquipEnhanceLevel.Length)
                {
                    offsetX = 11f;
                    strength_num01.spriteName = "Enhanced_" + equip.EnhancedLevel;
                    strength_num01.enabled = true;
                    strength_num02.enabled = false;
                }
                else//强化等级>9
                {
                    offsetX = 2f;
                    strength_num02.spriteName = "Enhanced_" + (equip.EnhancedLevel % 10);
                    strength_num01.spriteName = "Enhanced_" + (equip.EnhancedLevel / 10);
                    strength_num01.enabled = true;
                    strength_num02.enabled = true;
                }
                strengthNum_tran.localPosition = new Vector3(offsetX, strengthNum_tran.localPosition.y, strengthNum_tran.localPosition.z);
                strengthNum_tran.gameObject.SetActive(true);
            }
            else
            {
                strengthNum_tran.gameObject.SetActive(false);
            }

            // The cursor sprite sits at z -4, matching where OnPress returns it.
            m_sprDragGoodsItem.transform.localPosition = new Vector3(0.0f, -1.0f, -4.0f);
        }
        else
        {
            // The layers are moved far off-screen and then deactivated, so Update's drag-follow
            // condition fails while the slot is empty.
            m_sprGoodsItemBg1.transform.localPosition = new Vector3(100000.0f, 100000.0f, 0.0f);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(100000.0f, 100000.0f, 0.0f);
            m_sprDragGoodsItem.transform.localPosition = new Vector3(10000.0f, 100000.0f, 0.0f);
            m_sprGoodsItemBg1.gameObject.SetActive(false);
            m_sprGoodsItemBg2.gameObject.SetActive(false);
            m_sprDragGoodsItem.gameObject.SetActive(false);
            goChuqi.SetActive(false);
            taozhuang_eff_go.SetActive(false);
            if (null != item_rank_eff)
            {
                item_rank_eff.gameObject.SetActive(false);
            }
        }
    }
}
