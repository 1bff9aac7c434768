/*
 * Drives a slot that shows an equipped item: its icon, level frame, enhancement digits and
 * effects. It also lets the player drag the icon so the item moves into the first free entry of
 * the package list. OnPress starts a drag and ends it on the next call. Update waits a few frames,
 * then attaches a UICursor and makes the icon and both background sprites follow it. On a release
 * past x 70 with at least one empty box, handleBaoguoItems hands the pack message to that entry,
 * clears this slot, calls Unequip for part 11 and hides the slot through UpdateSpriteBg(false).
 * m_packMessage is the shared state: null means empty, and it must be set before
 * UpdateSpriteBg(true) reads it.
 */
using UnityEngine;

public class SL_ShiZhuang_Wuqi : MonoBehaviour {
    /// <summary>
    /// Drag state: 0 idle, 1 pressed and counting frames, 2 dragging with a UICursor attached.
    /// OnPress moves 0 to 1 and any nonzero state back to 0; Update moves 1 to 2.
    /// </summary>
    private int m_nDragFlag = 0;
    /// <summary>
    /// Counts Update frames spent in state 1; OnPress resets it, and so does the start of state 2.
    /// </summary>
    private int m_nFrameIndex = 0;
    private UISprite m_sprGoodsItem = null;
    private UISprite m_sprGoodsItemBg1 = null;
    private UISprite m_sprGoodsItemBg2 = null;
    /// <summary>
    /// Sprite that carries the UICursor during a drag; in state 2 the icon and both background
    /// sprites copy its x and y.
    /// </summary>
    private UISprite m_sprDragGoodsItem = null;
    /// <summary>
    /// When false, OnPress does nothing, so the slot cannot be dragged.
    /// </summary>
    [HideInInspector]public bool m_bDrag = true;

    public GameObject m_objBaoguoPanel = null;
    public GameObject m_oBaoguoStatus = null;
	
	public Transform m_tranRightPanel=null;

    /// <summary>
    /// Item in this slot; null means empty, which sends OnClick to the own-info branch, while
    /// handleBaoguoItems and UpdateSpriteBg(true) read fields from it.
    /// </summary>
    private S_PackMessage m_packMessage = null;
	
	//	套装装备背景特效GAMEOBJECT
	public GameObject taozhuang_eff_go;
	/// <summary>
	/// Optional; UpdateSpriteBg checks it for null before use.
	/// </summary>
	public Z_ItemRankEff item_rank_eff;

	//	强化等级TRANSFORM
	public Transform strengthNum_tran;
	//	第一个强化等级
	public UISprite strength_num01;
	//	第二个强化等级
	public UISprite strength_num02;
	
    [HideInInspector]public SL_RightPanelManager m_cRightPanelManager=null;

    void Start()
    {
        // UpdateSpriteBg looks up the other three sprites again itself, so its result does not
        // depend on these cached values.
        m_sprGoodsItem = transform.FindChild("Pos/Sprite").GetComponent<UISprite>();
        m_sprGoodsItemBg1 = transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();
        // m_tranRightPanel must be assigned and hold an SL_RightPanelManager; OnClick uses this
        // cached reference.
        m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
    }

    void Update()
    {
        // State 1 lasts until the sixth Update after the press (index runs 1 to 6, check is > 5),
        // so a release before that ends the drag without ever attaching a cursor.
        if (m_nDragFlag == 1)
        {
            m_nFrameIndex++;
            if (m_nFrameIndex > 5)
            {
				
				SL_RightPanelManager rPanelManager=m_tranRightPanel.GetComponent<SL_RightPanelManager>();
				// Each drag start asks the role manager to show its ShiZhuang view, fetching the
				// panel manager again instead of using m_cRightPanelManager.
				rPanelManager.my_role_manager.ShowShizhuang();
				
                // The cursor sprite takes the icon's atlas and sprite so the moving image matches
                // the slot.
                UICursor cursor = m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();
                m_sprDragGoodsItem.atlas = m_sprGoodsItem.atlas;
                m_sprDragGoodsItem.spriteName = m_sprGoodsItem.spriteName;
                // The UI camera is read from the eighth ancestor of this object, so the hierarchy
                // must keep that depth with a camera there.
                cursor.uiCamera = transform.parent.parent.parent.parent.parent.parent.parent.parent.camera;
                cursor.m_z = -736;
                m_nDragFlag = 2;
                m_nFrameIndex = 0;
            }
        }

        if (m_nDragFlag == 2)
        {
            // Following only happens while both backgrounds are active, i.e. after
            // UpdateSpriteBg(true); each sprite keeps its own z and takes the cursor's x and y.
            if (m_sprGoodsItemBg1.gameObject.activeSelf && m_sprGoodsItemBg2.gameObject.activeSelf)
            {
				m_sprGoodsItemBg1.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg1.transform.position.z);
				m_sprGoodsItemBg2.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg2.transform.position.z);
				m_sprGoodsItem.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItem.transform.position.z);

                // Depths raised here are set back to 0 and 1 by OnPress when a drag ends from
                // state 2.
                m_sprGoodsItemBg1.depth = 1;
                m_sprGoodsItemBg2.depth = 2;
            }
        }
    }

    void OnClick()
    {

        // A filled slot opens an equipment tip for its item; an empty one opens the ShiZhuang
        // view, only for one's own info and only when the package panel is hidden or m_bInit is
        // set.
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

    void OnPress()
    {
        if (m_bDrag)
        {
            // The first call starts a drag only when the slot shows an icon; any later call ends
            // it, whether in state 1 or 2.
            if (m_nDragFlag == 0)
            {
                if (m_sprGoodsItem.atlas != null && m_sprGoodsItem.spriteName != null)
                {
                    m_nDragFlag = 1;
                    // The icon is pushed to z -5 while dragged; the end branch puts it back to -4.
                    m_sprGoodsItem.transform.localPosition = new Vector3(m_sprGoodsItem.transform.localPosition.x, m_sprGoodsItem.transform.localPosition.y, -5);
                }
            }
            else
            {
                UIPanel tempClipPanel = m_objBaoguoPanel.transform.FindChild("DragPanel").GetComponent<UIPanel>();
                // The drop point is the icon's local position plus its parent's; the Vector4 packs
                // that x and y with the icon's scale.
                Vector3 tempPos = m_sprGoodsItem.transform.localPosition + m_sprGoodsItem.transform.parent.localPosition;
                Vector4 tmp_Rect_temp = new Vector4(tempPos.x, tempPos.y, m_sprGoodsItem.transform.localScale.x, m_sprGoodsItem.transform.localScale.y);
				// x above 70 counts as a drop toward the package. For example, x 120 with 0 empty
				// boxes shows the full-package tip, x 120 with 3 moves the item, and x 40 does
				// neither.
				if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() == 0 && tmp_Rect_temp.x > 70)
                {
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"),0, false);
                }
				
				if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() > 0 && tmp_Rect_temp.x > 70)
                {
                        handleBaoguoItems(null);
                }
                // Teardown runs on every release: the cursor component is removed and all four
                // sprites return to their resting local positions.
                Object.Destroy(m_sprDragGoodsItem.gameObject.GetComponent<UICursor>());
                m_sprDragGoodsItem.transform.localPosition = new Vector3(0, 0, -4);
                m_sprGoodsItem.transform.localPosition = new Vector3(0, 0, -4);
                m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, 0, -1);
                m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, 0, -2);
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
    /// Must be set before UpdateSpriteBg(true), which reads the message's level and item object.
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
    /// With null, moves this slot's item into the first m_listEquipList entry whose icon has no
    /// atlas; with a transform, only copies this slot's icon onto that entry. Both paths read
    /// m_sprGoodsItem.atlas.name, so the icon must still have an atlas, and both set s_bRefresh.
    /// </summary>
    public void handleBaoguoItems(Transform transOri)
    {
        if (transOri == null)
        {
            SL_BaoguoPanelManager baoguoPanelManager = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();

            foreach (GameObject equiList in baoguoPanelManager.m_listEquipList)
            {
                UISprite uisprite = equiList.transform.FindChild("Main/Icon").GetComponent<UISprite>();
                UILabel uiLabel = equiList.transform.FindChild("Main/Label_number").GetComponent<UILabel>();
                SL_BaoguoGoodsItem baoguoGoodsItem = equiList.GetComponent<SL_BaoguoGoodsItem>();

                // An entry without an atlas counts as empty; the break below fills only the first
                // one, and if none is empty nothing moves.
                if (uisprite.atlas == null)
                {
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);
                    // DontRequireReceiver lets this pass silently when m_oBaoguoStatus has no
                    // UpdateBaoguoStatus handler.
                    m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus", null, SendMessageOptions.DontRequireReceiver);

                    // The entry's atlas is looked up by name through Z_Tools rather than taken
                    // directly from the icon.
                    uisprite.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
                    uisprite.spriteName = m_sprGoodsItem.spriteName;
                    baoguoGoodsItem.setPackMessage(m_packMessage);
                    // Part 11 matches the index cleared in s_strPlayerEquipInfo and the part
                    // passed to Unequip below.
                    baoguoGoodsItem.setItemPart(11);
                    baoguoGoodsItem.SetItemLv(m_packMessage.m_itemlv, baoguoGoodsItem.getPackMessage().m_itemobj.basicID);
                    baoguoGoodsItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
                    baoguoGoodsItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);

                    Z_Equip tmp_data_second_equip = (Z_Equip)baoguoGoodsItem.getPackMessage().m_itemobj.Item;
                    // The label gets "+N" text only for an enhanced item; it is left disabled in
                    // both branches.
                    if (tmp_data_second_equip.EnhancedLevel > 0)
                    {
                        uiLabel.text = "+" + tmp_data_second_equip.EnhancedLevel;
                        uiLabel.enabled = false;
                    }else{
                        uiLabel.enabled = false;
					}
					
                    // The slot is cleared only after the entry holds the message, because Unequip
                    // reads the PID back from the entry; m_packMessage is nulled last, and
                    // UpdateSpriteBg(false) does not read it.
                    m_sprGoodsItem.atlas = null;
                    m_sprGoodsItem.spriteName = null;
                    SL_RightPanelManager.s_strPlayerEquipInfo[11] = string.Empty;
                    NetworkManager.getInstants().Unequip(baoguoGoodsItem.getPackMessage().m_PID, 11);
                    UpdateSpriteBg(false);
                    m_packMessage = null;
                    break;
                }
            }
        }
        else
        {
            UISprite uisprite = transOri.FindChild("Main/Icon").GetComponent<UISprite>();
            UILabel uiLabel = transOri.FindChild("Main/Label_number").GetComponent<UILabel>();
            // The enhancement level comes from the pack message this entry already holds; this
            // path assigns none.
            SL_BaoguoGoodsItem baoguoGoodsItem = transOri.GetComponent<SL_BaoguoGoodsItem>();

            uisprite.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
            uisprite.spriteName = m_sprGoodsItem.spriteName;
            baoguoGoodsItem.setItemPart(11);
            baoguoGoodsItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
            baoguoGoodsItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);

            Z_Equip tmp_data_second_equip = (Z_Equip)baoguoGoodsItem.getPackMessage().m_itemobj.Item;
            if (tmp_data_second_equip.EnhancedLevel > 0)
            {
                uiLabel.text = "+" + tmp_data_second_equip.EnhancedLevel;
                uiLabel.enabled = false;
            }else{
                uiLabel.enabled = false;
			}
        }
        SL_MyRoleManager.s_bRefresh = true;
    }


    /// <summary>
    /// true shows the icon, level frame, effects and enhancement digits for m_packMessage, which
    /// must not be null; false hides all of them.
    /// </summary>
    public void UpdateSpriteBg(bool flag)
    {
        // Child sprites are resolved again here, so this also works when called before Start.
        m_sprGoodsItemBg1 = transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();
        GameObject tempSpriteGoodsItemObj = transform.FindChild("Pos/Sprite").GetComponent<UISprite>().gameObject;
		//	隐藏强化等级
		strengthNum_tran.gameObject.SetActive(false);

        if (flag)
        {
            m_sprGoodsItemBg1.gameObject.SetActive(true);
            m_sprGoodsItemBg2.gameObject.SetActive(true);
            m_sprDragGoodsItem.gameObject.SetActive(true);
            tempSpriteGoodsItemObj.SetActive(true);

            // The level frame name is built from the item level; level 3 gives "itemstate_3".
            m_sprGoodsItemBg2.spriteName = "itemstate_" + m_packMessage.m_itemlv;
            m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, -1, -1);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, 0, -2);
			
			itemObject tmpIObj = m_packMessage.m_itemobj;
			if(item_rank_eff!=null){
	            item_rank_eff.Init(tmpIObj.basicID,0);
			}
			Z_Equip_data tmp_data_first = (Z_Equip_data)tmpIObj.Data;
			
			bool tmpIObjAoYi=tmpIObj.isAoYi();
			// The effect object is shown whenever isAoYi is true; its colour depends on
			// isAoYiJiHuo, and Init is skipped if the component is missing.
			if(tmpIObjAoYi){
				Z_OnlyItem_TaoZhuangEff equip_aoyi_eff = taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
				bool tmpIObjAoYiJiHuo=tmpIObj.isAoYiJiHuo();
				if(equip_aoyi_eff!=null)
				{
					if(tmpIObjAoYiJiHuo){
						equip_aoyi_eff.Init(Const.equip_aoyi_jihuo_color);
					}else{
						equip_aoyi_eff.Init(Const.equip_aoyi_color);
					}
				}
				taozhuang_eff_go.SetActive(true);
			}else{
				taozhuang_eff_go.SetActive(false);
			}
			
			//	强化等级
			Z_Equip tmpIObjItem = (Z_Equip)tmpIObj.Item;
			// init runs with the star count and enchant rate before EnhancedLevel is read.
			tmpIObjItem.init(tmpIObj.nStar, tmpIObj.nEnchantRate, null);
			if(tmpIObjItem.EnhancedLevel>0)
			{
				// The digit count picks the layout. Level 7 shows only strength_num01 as
				// "Enhanced_7" at x 11; level 12 shows strength_num01 "Enhanced_1" and
				// strength_num02 "Enhanced_2" at x 2.
				string tmpStrenghtNumStr = tmpIObjItem.EnhancedLevel.ToString();
				float tmpStrenghtNumTranX=0;
				//	强化等级数量为一位
				if(tmpStrenghtNumStr.Length == 1)
				{
					tmpStrenghtNumTranX = 11;
					strength_num01.spriteName = "Enhanced_"+tmpIObjItem.EnhancedLevel;
					strength_num01.enabled=true;
					strength_num02.enabled=false;
				}else{//	强化等级数量为两位
					tmpStrenghtNumTranX = 2;
					strength_num02.spriteName = "Enhanced_"+(tmpIObjItem.EnhancedLevel%10);
					//	取十位数
					strength_num01.spriteName = "Enhanced_"+(tmpIObjItem.EnhancedLevel/10);
					strength_num01.enabled=true;
					strength_num02.enabled=true;
				}
				// Only x changes; the digit group keeps its y and z.
				strengthNum_tran.localPosition = new Vector3(tmpStrenghtNumTranX, strengthNum_tran.localPosition.y, strengthNum_tran.localPosition.z);
				strengthNum_tran.gameObject.SetActive(true);
			}else{
				strengthNum_tran.gameObject.SetActive(false);
			}
			
            // The cursor sprite rests at y -1, z -4.
            m_sprDragGoodsItem.transform.localPosition = new Vector3(0, -1, -4);
        }
        else
        {
            // The sprites are moved far away and then deactivated; once the backgrounds are
            // inactive, Update no longer moves them during a drag.
            m_sprGoodsItemBg1.transform.localPosition = new Vector3(100000, 100000, 0);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(100000, 100000, 0);
            m_sprDragGoodsItem.transform.localPosition = new Vector3(10000, 100000, 0);
            m_sprGoodsItemBg1.gameObject.SetActive(false);
            m_sprGoodsItemBg2.gameObject.SetActive(false);
            m_sprDragGoodsItem.gameObject.SetActive(false);
            tempSpriteGoodsItemObj.SetActive(false);
			
			if(item_rank_eff!=null){
				item_rank_eff.gameObject.SetActive(false);
			}
			taozhuang_eff_go.SetActive(false);
        }
    } 
}
