/*
 * Controls one worn-equipment slot. It displays the item's icon, level frame, rank and set
 * effects, upgrade arrow and enhancement digits, and lets the player drag the item out to return
 * it to the bag. OnPress and Update share the drag state in m_nDragFlag: 0 idle, 1 pressed, 2
 * dragging. A valid drop calls handleBaoguoItems, which places the item in the first empty bag
 * cell, sends Unequip for part 2 and hides the slot through UpdateSpriteBg(false).
 * UpdateSpriteBg(true) reads m_packMessage, so setPackMessage has to run first.
 */
using UnityEngine;

/// <summary>
/// 主界面已穿戴的装备的显示和控制的script，主要控制方法，拖动方向和点击显示详细信息的方法
/// </summary>
public class SL_Shiwu : MonoBehaviour
{
    /// <summary>
    /// 0 idle, 1 pressed and waiting, 2 dragging with a UICursor attached.
    /// </summary>
    private int m_nDragFlag;
    /// <summary>
    /// Counts Update frames in state 1; reset to 0 on every OnPress and when the drag starts.
    /// </summary>
    private int m_nFrameIndex;
    [HideInInspector]
    public bool m_bDrag = true;//是不是可以拖动

    private UISprite m_sprGoodsItem;//物品的贴图
    private UISprite m_sprGoodsItemBg1;//物品周边的背景1
    private UISprite m_sprGoodsItemBg2;
    /// <summary>
    /// Holds the UICursor during a drag; the other sprites copy its x and y each frame.
    /// </summary>
    private UISprite m_sprDragGoodsItem;

    public GameObject m_objBaoguoPanel;
    public GameObject m_oBaoguoStatus;
    public Transform m_tranRightPanel;
	[HideInInspector]
    public SL_RightPanelManager m_cRightPanelManager;

    /// <summary>
    /// Item worn in this slot; null marks an empty slot, which OnClick treats differently.
    /// </summary>
    private S_PackMessage m_packMessage;
    public GameObject taozhuang_eff_go; // 物品奥义套装特效 
    public UISprite equip_up_jiantou;//装备强化总开关
    public Z_ItemRankEff item_rank_eff; // 物品品阶特效 
    public Transform strengthNum_tran;
	public UISprite strength_num01;
	public UISprite strength_num02;

    void Start()
    {
        // All four child sprites sit under Pos; UpdateSpriteBg looks up the same paths again.
        m_sprGoodsItem = transform.FindChild("Pos/Sprite").GetComponent<UISprite>();
        m_sprGoodsItemBg1 = transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();

        m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
    }
    void Update()
    {
        // On the sixth Update in state 1 (6 > 5), the equipment view is shown first, then the
        // cursor is attached. The cursor sprite is disabled and gets only the frame's atlas, so
        // the moved icon and frames are what the player sees.
        if (m_nDragFlag == 1)
        {
            m_nFrameIndex++;
            if (m_nFrameIndex > 5)
            {
                SL_RightPanelManager righPanel = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
                righPanel.my_role_manager.ShowZhuangbei();

                UICursor uc = m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();
                m_sprDragGoodsItem.enabled = false;
                m_sprDragGoodsItem.atlas = m_sprGoodsItemBg1.atlas;
                // The camera comes from the ancestor eight parents up, tying this to the slot's
                // place in the hierarchy.
                uc.uiCamera = transform.parent.parent.parent.parent.parent.parent.parent.parent.camera;
                uc.m_z = -625f;
                m_nDragFlag = 2;
                m_nFrameIndex = 0;
            }
        }
        // Only x and y track the cursor; each part keeps its own z. Depths 1 and 2 lift the frames
        // above the resting 0 and 1 that OnPress restores.
        if (m_nDragFlag == 2 && m_sprGoodsItemBg1.gameObject.activeSelf && m_sprGoodsItemBg2.gameObject.activeSelf)//拖动基本操作
        {
            m_sprGoodsItemBg1.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg1.transform.position.z);
            m_sprGoodsItemBg2.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg2.transform.position.z);
            m_sprGoodsItem.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItem.transform.position.z);
            m_sprGoodsItemBg1.depth = 1;
            m_sprGoodsItemBg2.depth = 2;
        }
    }
    /// <summary>
    /// 点击后，显示装备详细信息
    /// </summary>
    void OnClick()
    {
        // An empty slot, when the player views their own info, calls ShowZhuangbei only if the
        // package object is hidden or m_bInit is set.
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
                    m_cRightPanelManager.my_role_manager.ShowZhuangbei();
                }
            }
        }
    }
    /// <summary>
    /// With no pressed or released argument, the current state decides: state 0 starts a drag if
    /// the slot has an icon, and state 1 or 2 ends it.
    /// </summary>
    void OnPress ()
    {
        if (m_bDrag)
        {
            if (m_nDragFlag == 0)
            {
                if (m_sprGoodsItem.atlas != null && m_sprGoodsItem.spriteName != null)//判断该位置上是否有装备
                {
                    m_nDragFlag = 1;
                    m_sprGoodsItem.transform.localPosition = new Vector3(m_sprGoodsItem.transform.localPosition.x, m_sprGoodsItem.transform.localPosition.y, -5);
                }
            }
            else
            {
                UIPanel dgp = m_objBaoguoPanel.transform.FindChild("DragPanel").GetComponent<UIPanel>();
                // The drop point is the icon's local position plus its parent's; the Vector4 adds
                // the icon's x and y scale.
                Vector3 v3Temp1 = m_sprGoodsItem.transform.localPosition + m_sprGoodsItem.transform.parent.localPosition;
                Vector4 v4SprGoodsItem = new Vector4(v3Temp1.x, v3Temp1.y, m_sprGoodsItem.transform.localScale.x, m_sprGoodsItem.transform.localScale.y);
				
				//判断背包是否有剩余空间，如果没有则提示发包已满
				if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum()==0 && v4SprGoodsItem.x > 300)
				{
					//发包已满
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), 0f, false);
				}
                // Here only x > 300 counts as a drop onto the bag. For example, x = 320 with 0
                // free cells shows the full-bag tip above and the item snaps back, while with 2
                // free cells it is unequipped. A drop at x <= 300 only snaps back.
                if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() > 0 && v4SprGoodsItem.x > 300)
                {
                    handleBaoguoItems(null);
                }
                // In every case the cursor is removed and the sprites return to rest; depths are
                // reset only after state 2, the only state that raised them.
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
    /// With null, moves the worn item into the first bag cell whose Main/Icon has no atlas. Given a
    /// cell, it copies this slot's icon and part 2 into it, reading that cell's own pack message.
    /// Both paths set s_bRefresh.
    /// </summary>
    public void handleBaoguoItems(Transform transOri)
    {
        if (transOri == null)
        {
            SL_BaoguoPanelManager BPM = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();
            foreach (GameObject g in BPM.m_listEquipList)
            {
                UISprite uis = g.transform.FindChild("Main/Icon").GetComponent<UISprite>();
                UILabel lv_label = g.transform.FindChild("Main/Label_number").GetComponent<UILabel>();
                SL_BaoguoGoodsItem s = g.GetComponent<SL_BaoguoGoodsItem>();
                if (uis.atlas == null)
                {
                    // m_packMessage feeds the package, the status update and the cell before it is
                    // nulled at the end. The break limits this to one cell, and when no cell is
                    // empty nothing changes.
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);
                    m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus", null, SendMessageOptions.DontRequireReceiver);
                    uis.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
                    uis.spriteName = m_sprGoodsItem.spriteName;
                    s.setPackMessage(m_packMessage);
                    s.setItemPart(2);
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
                    // Part 2 is used for both the equip-info index cleared here and the Unequip
                    // request.
                    SL_RightPanelManager.s_strPlayerEquipInfo[2] = string.Empty;
                    NetworkManager.getInstants().Unequip(s.getPackMessage().m_PID, 2);
                    UpdateSpriteBg(false);
                    m_packMessage = null;
                    break;
                }
            }
        }
        else
        {
            UISprite uis = transOri.FindChild("Main/Icon").GetComponent<UISprite>();
            UILabel lv_label = transOri.FindChild("Main/Label_number").GetComponent<UILabel>();
            SL_BaoguoGoodsItem packs = transOri.GetComponent<SL_BaoguoGoodsItem>();
           
            uis.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
           
			uis.spriteName = m_sprGoodsItem.spriteName;

            packs.setItemPart(2);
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
    /// Shows (true) or hides (false) the slot. Both paths start by hiding the digits and the
    /// upgrade arrow. Showing requires m_packMessage and sets the level frame, the rank effect, the
    /// set effect, the arrow and the enhancement digits. Hiding moves the parts far off-screen and
    /// deactivates them with the set and rank effects.
    /// </summary>
    public void UpdateSpriteBg(bool flag)
    {
        m_sprGoodsItemBg1 = transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();
        GameObject go = transform.FindChild("Pos/Sprite").GetComponent<UISprite>().gameObject;
		strengthNum_tran.gameObject.SetActive(false);
        if (equip_up_jiantou)
        {
            equip_up_jiantou.enabled = false;
        }
        if (flag)
        {
            m_sprGoodsItemBg1.gameObject.SetActive(true);
            m_sprGoodsItemBg2.gameObject.SetActive(true);
            m_sprDragGoodsItem.gameObject.SetActive(true);
            go.SetActive(true);
			
            // Frame sprite from the item level; for example, level 3 gives "itemstate_3".
            m_sprGoodsItemBg2.spriteName = "itemstate_" + m_packMessage.m_itemlv;

            m_sprGoodsItemBg1.transform.localPosition = new Vector3(0f, -1f, -1f);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(0f, -1f, -2f);
			
			itemObject itemobj = m_packMessage.m_itemobj;
            // The rank effect is optional and starts from the item's basicID.
            if (item_rank_eff != null)
            {
                item_rank_eff.Init(itemobj.basicID, 0);
            }
			Z_Equip_data tempEquipDate = (Z_Equip_data)itemobj.Data;

            // Set items activate the set effect, coloured with the activated colour when
            // isAoYiJiHuo is true. The object is activated even if it has no
            // Z_OnlyItem_TaoZhuangEff.
            if (itemobj.isAoYi())
            {
                Z_OnlyItem_TaoZhuangEff aoyi_eff = taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
                bool aoyi_jihuo = itemobj.isAoYiJiHuo();
                if (aoyi_eff != null)
                {
                    if (aoyi_jihuo)
                    {
                        aoyi_eff.Init(Const.equip_aoyi_jihuo_color);
                    }
                    else
                    {
                        aoyi_eff.Init(Const.equip_aoyi_color);
                    }
                }
                taozhuang_eff_go.SetActive(true);
            }
            else
            {
                taozhuang_eff_go.SetActive(false);
            }
            // The arrow, switched off above, is switched back on only for isMoTie items.
            if (itemobj.isMoTie())
            {
                if (equip_up_jiantou)
                {
                    equip_up_jiantou.enabled = true;
                }
            }
            else if (equip_up_jiantou)
            {
                equip_up_jiantou.enabled = false;
            }
			Z_Equip temp_equip = (Z_Equip)itemobj.Item;
			// The equip is initialised from star and enchant values before EnhancedLevel is read.
			temp_equip.init(itemobj.nStar, itemobj.nEnchantRate , null );//装备初始化
			if (temp_equip.EnhancedLevel > 0)
			{
				string enhanceText = temp_equip.EnhancedLevel.ToString();
				float x = 0;
                // One digit shows only strength_num01 at x = 11, so 7 gives "Enhanced_7". Two
                // digits put tens in strength_num01 and units in strength_num02 at x = 2, so 12
                // gives "Enhanced_1" and "Enhanced_2".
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
			//物品奥义特效设置为false
			taozhuang_eff_go.SetActive(false);
            // The rank effect is optional, so it is hidden only when assigned.
            if (item_rank_eff != null)
            {
                item_rank_eff.gameObject.SetActive(false);
            }
        }
    }
}
