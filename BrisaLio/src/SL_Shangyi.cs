/*
 * Drives one equipment slot: it shows the item held in m_packMessage, opens an info tip on click,
 * and lets the player drag the item out to the bag. A press arms a drag. Update promotes it after
 * six frames by attaching a UICursor to a hidden sprite, then makes the icon and its frames follow
 * that sprite. The next press ends the drag. Releasing far enough right with a free bag slot calls
 * handleBaoguoItems, which moves the item into the first empty bag slot, sends Unequip and clears
 * this slot through UpdateSpriteBg(false). setPackMessage must be called before
 * UpdateSpriteBg(true), which reads the item from it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SL_Shangyi : MonoBehaviour {
	#region var
    /// <summary>
    /// Moves 0 to 1 on a press over an icon, 1 to 2 in Update once enough frames pass, and back to
    /// 0 on the next press from either 1 or 2.
    /// </summary>
    private int m_nDragFlag = 0;	// 0 not drag, 1 ready to drag, 2 dragging
    /// <summary>
    /// Counts Update frames while in state 1; reset by every handled press and on reaching state 2.
    /// </summary>
    private int m_nFrameIndex = 0;
    [HideInInspector]
    public bool m_bDrag = true;
    private UISprite m_sprGoodsItem;
    private UISprite m_sprGoodsItemBg1;
    private UISprite m_sprGoodsItemBg2;
    private UISprite m_sprDragGoodsItem;
    public GameObject m_objBaoguoPanel;
    public GameObject m_oBaoguoStatus;
    /// <summary>
    /// Item shown in this slot; null makes OnClick fall through to the equipment-view branch.
    /// </summary>
    S_PackMessage m_packMessage;
    public Transform m_tranRightPanel;
    [HideInInspector]
    public SL_RightPanelManager m_cRightPanelManager;
    public GameObject taozhuang_eff_go;

    public UISprite equip_up_jiantou;
    public Z_ItemRankEff item_rank_eff;
    public Transform strengthNum_tran;
    public UISprite strength_num01;
    public UISprite strength_num02;

    #endregion

    #region voids
    

    // Use this for initialization
	void Start () {
        // Child sprites are found by path under Pos; UpdateSpriteBg repeats these lookups, so it
        // also fills the fields if called before Start.
        m_sprGoodsItem = transform.FindChild("Pos/Sprite").GetComponent<UISprite>();
        m_sprGoodsItemBg1 = transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();
        m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if (m_nDragFlag == 1) 
		{
			m_nFrameIndex++;
			// With the test > 5 the drag starts on the sixth Update after the press: counts 1 to 5
			// wait, 6 triggers.
			if(m_nFrameIndex > 5)
			{
                SL_RightPanelManager rightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
				rightPanelManager.my_role_manager.ShowZhuangbei();

				// imitate cursor

				UICursor cursor = m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();
				// The UICursor sits on a hidden sprite, so only its position matters; the block
				// below copies that position onto the visible icon and frames.
				m_sprDragGoodsItem.enabled = false;
				m_sprDragGoodsItem.atlas = m_sprGoodsItemBg1.atlas;
				// The camera comes from the ancestor eight levels up, so this depends on that
				// exact hierarchy depth.
				cursor.uiCamera = transform.parent.parent.parent.parent.parent.parent.parent.parent.camera;
				cursor.m_z = -625f;

				// State 2 enables the follow block below and makes the release path restore
				// depths.
				m_nDragFlag = 2;
				m_nFrameIndex = 0;
			}
		}

		// Following runs only while both frame sprites are active, i.e. after UpdateSpriteBg(true)
		// showed the slot; each sprite keeps its own z.
		if (m_nDragFlag == 2 && m_sprGoodsItemBg1.gameObject.activeSelf && m_sprGoodsItemBg2.gameObject.activeSelf) 
		{
			m_sprGoodsItemBg1.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y,m_sprGoodsItemBg1.transform.position.z);
			m_sprGoodsItemBg2.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y,m_sprGoodsItemBg2.transform.position.z);
			m_sprGoodsItem.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y,m_sprGoodsItem.transform.position.z);
            // Depths are raised for the drag and put back to 0 and 1 by OnPress when it ends.
            m_sprGoodsItemBg1.depth = 1;
            m_sprGoodsItemBg2.depth = 2;
		}
	}
    
	private void OnClick()
	{
        // A filled slot shows the item's info tip and skips the equipment-view branch.
        if (m_packMessage != null)
        {
            Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, m_packMessage.m_itemobj, false, true);
            return;
        }
        if (SL_MyRoleManager.s_bIsOwnInfo)
        {
            // With no item, the equipment view opens only for one's own role, and only when the
            // package panel is hidden or m_bInit is set.
            if (m_cRightPanelManager.m_objPackage.activeSelf == false || m_cRightPanelManager.m_bInit == true)
            {
                m_cRightPanelManager.my_role_manager.ShowZhuangbei();
            }
        }
        
	}

	private void OnPress()
	{
		if (m_bDrag == false) 
			return;

		if(m_nDragFlag == 0)
		{
			// ready to drag
			if(m_sprGoodsItem.atlas != null && m_sprGoodsItem.spriteName != null)
			{
				// A drag is armed only when the icon has both an atlas and a sprite name; z -5
				// puts the icon in front of the frames at -1 and -2.
				m_nDragFlag = 1;
                m_sprGoodsItem.transform.localPosition = new Vector3(m_sprGoodsItem.transform.localPosition.x, m_sprGoodsItem.transform.localPosition.y, -5);
				
			}
		}else
		{
            UIPanel dragPanel = m_objBaoguoPanel.transform.FindChild("DragPanel").GetComponent<UIPanel>();

            
			// Any second press ends the drag, from state 1 or 2. The drop point is the icon's
			// local position plus its parent's, so it reflects where the cursor moved the icon.
			Vector3 dragItemPos = m_sprGoodsItem.transform.localPosition + m_sprGoodsItem.transform.parent.localPosition;
			Vector4 dragItemPosScale = new Vector4(dragItemPos.x, dragItemPos.y, m_sprGoodsItem.transform.localScale.x, m_sprGoodsItem.transform.localScale.y);

			// Only a release with x beyond 300 counts as a drop on the bag; a full bag shows a tip
			// and leaves the item in this slot.
			if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum()==0 
				&& dragItemPosScale.x > 300)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), 0, false);
			}

			// With at least one free bag box the item is moved there.
			if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum()>0 
				&& dragItemPosScale.x > 300)
			{
				handleBaoguoItems(null);
			}

			// destroy cursor
			Destroy(m_sprDragGoodsItem.gameObject.GetComponent<UICursor>());

			// Everything snaps back to the slot origin; if the item was moved, these sprites were
			// already deactivated and only their positions change.
			m_sprDragGoodsItem.transform.localPosition = new Vector3(0, 0, (float)-4);
			m_sprGoodsItem.transform.localPosition = new Vector3(0, 0, (float)-4);
			m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, 0, (float)-1);
			m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, 0, (float)-2);

			// Depths were raised only in state 2, so only then are they reset.
			if(m_nDragFlag == 2)
			{
                m_sprGoodsItemBg1.depth = 0;
                m_sprGoodsItemBg2.depth = 1;
			}

			m_nDragFlag = 0;
		}

		// The frame counter is cleared on every handled press.
		m_nFrameIndex = 0;
		
	}

	/// <summary>
	/// Only stores the item; nothing is redrawn until UpdateSpriteBg(true) is called.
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
	/// With null, moves this slot's item into the bag; with a bag slot's transform, copies this
	/// slot's icon onto that slot and changes nothing else.
	/// </summary>
	public void handleBaoguoItems(Transform transOri)
	{
		if(transOri == null)
		{
			// hanld baoguo drag

            SL_BaoguoPanelManager cBaoguoPanelManager = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();
			List<GameObject> goods = cBaoguoPanelManager.m_listEquipList;
			// Stops at the first bag slot whose icon has no atlas; if none is empty nothing moves,
			// yet s_bRefresh is still set.
			foreach(GameObject item in goods)
			{
			    UISprite itemSprIcon = item.transform.FindChild("Main/Icon").GetComponent<UISprite>();

			    UILabel itemLabelNum = item.transform.FindChild("Main/Label_number").GetComponent<UILabel>();

			    SL_BaoguoGoodsItem itemGoods = item.GetComponent<SL_BaoguoGoodsItem>();
                
				if(itemSprIcon.atlas == null)
				{
					// already handle
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);
					// DontRequireReceiver keeps Unity from logging an error when nothing handles
					// UpdateBaoguoStatus.
					m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus", null, SendMessageOptions.DontRequireReceiver);

					itemSprIcon.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
					itemSprIcon.spriteName = m_sprGoodsItem.spriteName;

					itemGoods.setPackMessage(m_packMessage);
					// The same value 1 is used for the index cleared in s_strPlayerEquipInfo and
					// for the second argument of Unequip below.
					int oriPart = 1;
					itemGoods.setItemPart(oriPart);
					itemGoods.SetItemLv(m_packMessage.m_itemlv, itemGoods.getPackMessage().m_itemobj.basicID);
					itemGoods.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
					itemGoods.setItemIconSpriteName(m_sprGoodsItem.spriteName);

					Z_Equip equip = (Z_Equip)itemGoods.getPackMessage().m_itemobj.Item;
					if(equip.EnhancedLevel > 0)
					{
						// An enhanced equip gets text such as "+3" for level 3, but the label
						// stays disabled in both branches.
						itemLabelNum.text = "+" + equip.EnhancedLevel;
                        itemLabelNum.enabled = false;
					}else
					{
						itemLabelNum.enabled = false;
					}

					// Clearing this icon means a later OnPress will not arm a drag until an item
					// is shown again.
					m_sprGoodsItem.atlas = null;
					m_sprGoodsItem.spriteName = null;
					
					SL_RightPanelManager.s_strPlayerEquipInfo[1] = string.Empty;

					// unequip goods
					NetworkManager.getInstants().Unequip(itemGoods.getPackMessage().m_PID, 1);

					UpdateSpriteBg(false);
					// Cleared only after Unequip and UpdateSpriteBg(false), neither of which reads
					// it here.
					m_packMessage = null;
					break;
				}
			}
		}else
		{
			// hanld unequip drag
            UISprite itemSprIcon = transOri.FindChild("Main/Icon").GetComponent<UISprite>();

            UILabel itemLabelNum = transOri.FindChild("Main/Label_number").GetComponent<UILabel>();

            SL_BaoguoGoodsItem itemGoods = transOri.GetComponent<SL_BaoguoGoodsItem>();
			
			// Unlike the null path, this leaves this slot, m_packMessage and the server call
			// untouched.
			itemSprIcon.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
			itemSprIcon.spriteName = m_sprGoodsItem.spriteName;
			int oriPart = 1;
			itemGoods.setItemPart(oriPart);
			itemGoods.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
			itemGoods.setItemIconSpriteName(m_sprGoodsItem.spriteName);
			
			// The equip is read from the target slot's own pack message, not from this slot's.
			Z_Equip equip = (Z_Equip)(itemGoods.getPackMessage().m_itemobj.Item);
			if(equip.EnhancedLevel > 0)
			{
			    itemLabelNum.text = "+" + equip.EnhancedLevel;
			    itemLabelNum.enabled = false;
			}else
			{
                itemLabelNum.enabled = false;
			}
		}

		// Both paths flag SL_MyRoleManager to refresh.
		SL_MyRoleManager.s_bRefresh = true;
	}

	/// <summary>
	/// true redraws the slot from m_packMessage, which must be non-null; false hides every part of
	/// the slot.
	/// </summary>
	public void UpdateSpriteBg(bool flag)
	{
        m_sprGoodsItemBg1 = transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();
        GameObject eqSprite = transform.FindChild("Pos/Sprite").GetComponent<UISprite>().gameObject;
        // Strength digits and arrow start hidden so the true branch turns on only what applies.
        strengthNum_tran.gameObject.SetActive(false);
        if (equip_up_jiantou) equip_up_jiantou.enabled = false;
		if(flag)
		{
            m_sprGoodsItemBg1.gameObject.SetActive(true);
            m_sprGoodsItemBg2.gameObject.SetActive(true);
            m_sprDragGoodsItem.gameObject.SetActive(true);
            eqSprite.SetActive(true);

			// For example, item level 3 selects "itemstate_3".
			m_sprGoodsItemBg2.spriteName = "itemstate_" + m_packMessage.m_itemlv;

            m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, -1, -1);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, -1, -2);

			itemObject item = m_packMessage.m_itemobj;

            if (item_rank_eff != null)
            {
                item_rank_eff.Init(item.basicID, 0);
            }
            Z_Equip equip = (Z_Equip)item.Item;
            // The equip is initialised from the item's star and enchant rate before its
            // EnhancedLevel is read below.
            equip.init(item.nStar, item.nEnchantRate, null);
            Z_Equip_data item_data = (Z_Equip_data)item.Data;

            bool ret = item.isAoYi();
            // Items passing isAoYi show the set effect, coloured by whether isAoYiJiHuo also
            // holds; other items hide it.
            if (ret)
            {
                Z_OnlyItem_TaoZhuangEff o_eff = taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
                bool ret2 = item.isAoYiJiHuo();
                if(o_eff != null)
                {
                    if(ret2)
                    {
                        o_eff.Init(Const.equip_aoyi_jihuo_color);
                    }else
                    {
                        o_eff.Init(Const.equip_aoyi_color);
                    }
                }
                
                taozhuang_eff_go.SetActive(true);
            }
            else
            {
                taozhuang_eff_go.SetActive(false);
            }
            bool bo = m_packMessage.m_itemobj.isMoTie();
            // The arrow sprite is shown only when isMoTie holds, and only if it is assigned.
            if (bo)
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

			if(equip.EnhancedLevel > 0)
			{

				string stre_num_str = equip.EnhancedLevel.ToString();
				float stre_num_x =0.0f;
				// Level 7 uses one digit sprite "Enhanced_7" with x 11; level 15 uses "Enhanced_1"
				// then "Enhanced_5" with x 2.
				if(stre_num_str.Length == 1)
				{
					stre_num_x = 11.0f;
					strength_num01.spriteName = "Enhanced_" + equip.EnhancedLevel;
					strength_num01.enabled = true;
					strength_num02.enabled = false;
				}else
				{
					stre_num_x = 2.0f;
					strength_num02.spriteName = "Enhanced_" + equip.EnhancedLevel % 10;
					strength_num01.spriteName = "Enhanced_" + (equip.EnhancedLevel / 10);
					strength_num01.enabled = true;
					strength_num02.enabled = true ;

				}
				strengthNum_tran.localPosition = new Vector3(stre_num_x,strengthNum_tran.localPosition.y,strengthNum_tran.localPosition.z);
				strengthNum_tran.gameObject.SetActive(true);
			}else
			{
				
				strengthNum_tran.gameObject.SetActive(false);
				
			}          
			
			   
            
            // The drag sprite sits at z -4, in front of both frames.
            m_sprDragGoodsItem.transform.localPosition = new Vector3(0, -1, -4);
            
        }
		else
		{
            // The false path moves the frames and drag sprite far away, then deactivates them with
            // the icon and set effect; the rank effect object is deactivated only if assigned.
            m_sprGoodsItemBg1.transform.localPosition = new Vector3(100000, 100000, 0);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(100000, 100000, 0);
            m_sprDragGoodsItem.transform.localPosition = new Vector3(10000, 100000, 0);

            m_sprGoodsItemBg1.gameObject.SetActive(false);
            m_sprGoodsItemBg2.gameObject.SetActive(false);
            m_sprDragGoodsItem.gameObject.SetActive(false);
            eqSprite.SetActive(false);
            taozhuang_eff_go.SetActive(false);
            if (item_rank_eff != null)
            {
                 item_rank_eff.gameObject.SetActive(false);
            }
        }

        
       
	}
    #endregion
}
