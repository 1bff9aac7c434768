/*
 * Runs one equipment slot of the character screen. It draws the equipped item with its quality
 * frame and enhancement digits. A press held for more than five frames becomes a drag that follows
 * the cursor, and a release over the backpack moves the item into the first free backpack slot and
 * sends an unequip request. OnPress and Update share the drag flag and frame counter.
 * UpdateSpriteBg(true) reads m_packMessage, so the message must be set before it is called. The
 * static tables on SL_RightPanelManager and SL_MyRoleManager pass the cleared equip entry and a
 * refresh request to the role screen.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Costume ring slot (part 18), built like the upper-garment slot but with children directly under
/// this object.
/// </summary>
public class SL_ShiZhuang_Jiezhi : MonoBehaviour
{
    #region var
    /// <summary>
    /// Moves from 0 to 1 on a press over a shown item, from 1 to 2 in Update after the wait, and
    /// back to 0 on any release.
    /// </summary>
    private int m_nDragFlag = 0;	// 0 not drag, 1 ready to drag, 2 dragging
    /// <summary>
    /// Counts frames spent in state 1. It is reset on every press and release and when the drag
    /// begins.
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
    /// The item in this slot, or null when empty. OnClick, UpdateSpriteBg(true) and the unequip
    /// path all read it.
    /// </summary>
    S_PackMessage m_packMessage;
    public Transform m_tranRightPanel;
    [HideInInspector]
    public SL_RightPanelManager m_cRightPanelManager;

    public Transform strengthNum_tran;
    public UISprite strength_num01;
    public UISprite strength_num02;

    #endregion

    #region voids
    
	// Use this for initialization
	void Start()
	{
		// UpdateSpriteBg looks up the frames and the cursor again itself, so calling it before
		// Start does not meet null fields.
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
			// The counter reaches 6 on the sixth Update in state 1, so the drag starts then;
			// counts 1 to 5 keep waiting.
			if(m_nFrameIndex > 5)
			{
				// Unlike the upper-garment slot, the cursor sprite itself shows the item icon.
				UICursor cursor = m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();
				// Copies the slot's icon onto the cursor sprite, so the dragged image matches the
				// equipped item.
				m_sprDragGoodsItem.atlas = m_sprGoodsItem.atlas;
				m_sprDragGoodsItem.spriteName = m_sprGoodsItem.spriteName;
				cursor.uiCamera = transform.parent.parent.parent.parent.parent.parent.parent.parent.camera;
                cursor.m_z = -625f;

				m_nDragFlag = 2;
				m_nFrameIndex = 0;
			}
		}

		// Not limited to drag state 2: while an item is shown the frames follow the cursor sprite
		// every frame, at z one and two units behind it.
		if(m_sprGoodsItemBg1.gameObject.activeSelf && m_sprGoodsItemBg2.gameObject.activeSelf)
		{
			// Example: with the cursor at world z -4, the outer frame goes to z -2, the quality
			// frame to -3 and the icon to -4, all at the cursor's x and y.
			m_sprGoodsItemBg1.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x,m_sprDragGoodsItem.transform.position.y,m_sprDragGoodsItem.transform.position.z+2);
			m_sprGoodsItemBg2.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x,m_sprDragGoodsItem.transform.position.y,m_sprDragGoodsItem.transform.position.z+1);
			m_sprGoodsItem.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x,m_sprDragGoodsItem.transform.position.y,m_sprDragGoodsItem.transform.position.z);
            // Keeps the quality frame above the outer frame. OnPress sets them back to 0 and 1
            // only when a drag was running.
            m_sprGoodsItemBg1.depth = 1;
            m_sprGoodsItemBg2.depth = 2;
		}
	}
    
	private void OnClick()
	{
        // A tap on an item shows its details and returns, so the code below runs only for an empty
        // slot.
        if (m_packMessage != null)
        {
            Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, m_packMessage.m_itemobj, false, true);
            return;
        }

		// Runs only while the player's own role is shown; for another player's role an empty slot
		// does nothing.
		if(SL_MyRoleManager.s_bIsOwnInfo)
		{
		    if (m_cRightPanelManager.m_objPackage.activeSelf == false || m_cRightPanelManager.m_bInit == true)
			{
				// Opens the equipment view if needed, then always switches the backpack to its
				// costume tab.
				m_cRightPanelManager.OnClickZhuangBei();
			}
			m_cRightPanelManager.m_cBaoGuoManager.OnClickShiZhuang();
		}
	}

	private void OnPress()
	{
		if (m_bDrag == false) 
			return;

		// Flag 0 marks this call as the press. The else branch treats any other flag as the
		// release, including state 1 when the hold was too short to start a drag.
		if(m_nDragFlag == 0)
		{
			// ready to drag
			if(m_sprGoodsItem.atlas != null && m_sprGoodsItem.spriteName != null)
			{
				m_nDragFlag = 1;
                // Only z changes, to -5; x and y stay where they are.
                m_sprGoodsItem.transform.localPosition = new Vector3(m_sprGoodsItem.transform.localPosition.x, m_sprGoodsItem.transform.localPosition.y, -5);

			}
		}else
		{
		    UIPanel dragPanel = m_objBaoguoPanel.transform.FindChild("DragPanel").GetComponent<UIPanel>();

		    // Example: an icon at local x 320 under a parent at x 0 gives x 320, which is above
		    // 300 and counts as a drop.
		    Vector3 dragItemPos = m_sprGoodsItem.transform.localPosition + m_sprGoodsItem.transform.parent.localPosition;
		    // Position and scale are packed together so they can go as one value to the zone test.
		    Vector4 dragItemPosScale = new Vector4(dragItemPos.x, dragItemPos.y, m_sprGoodsItem.transform.localScale.x, m_sprGoodsItem.transform.localScale.y);

			// A full backpack drops silently here with no tip shown.
			if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() > 0){
				
				// A drop counts if x is above 300 or the position lies in the backpack's drag
				// panel zone.
				if(dragItemPosScale.x > 300 || SL_RightPanelManager.isGameObjectInZone(dragItemPosScale, SL_PackageManager.s_v4DragPanelZone)){
					handleBaoguoItems(null);
				}
				
			}

			// destroy cursor
			Destroy(m_sprDragGoodsItem.gameObject.GetComponent<UICursor>());

			// Update keeps the frames and the icon on the cursor sprite while they are active, so
			// resetting the cursor here is what holds them in place on the next frame.
			m_sprDragGoodsItem.transform.localPosition = new Vector3(0, 0, (float)-4);
			m_sprGoodsItem.transform.localPosition = new Vector3(0, 0, (float)-4);
			m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, 0, (float)-1);
			m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, 0, (float)-2);
			
			// Only a release that ended a real drag restores the depths.
			if(m_nDragFlag == 2)
			{
				m_sprGoodsItemBg1.depth = 0;
				m_sprGoodsItemBg2.depth = 1;
			}
			
			// Going back to 0 lets the next press start a new drag.
			m_nDragFlag = 0;
		}
		
		m_nFrameIndex = 0;
		
	}

	/// <summary>
	/// Only stores the message, with no redraw; UpdateSpriteBg(true) reads it to draw the slot.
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
	/// With null, unequips this item into the first free backpack slot. With a backpack slot, only
	/// copies this slot's icon and part 18 onto it, with no package change and no request. Both
	/// paths set the refresh flag.
	/// </summary>
	public void handleBaoguoItems(Transform transOri)
	{
		if(transOri == null)
		{
			// hanld baoguo drag
		    SL_BaoguoPanelManager cBaoguoPanelManager = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();
			List<GameObject> goods = cBaoguoPanelManager.m_listEquipList;
			// Scans in list order, so the item lands in the earliest free slot. If no slot has a
			// null atlas, nothing changes except the refresh flag.
			foreach(GameObject item in goods)
			{
			    UISprite itemSprIcon = item.transform.FindChild("Icon").GetComponent<UISprite>();

			    UILabel itemLabelNum = item.transform.FindChild("Label_number").GetComponent<UILabel>();

			    SL_BaoguoGoodsItem itemGoods = item.GetComponent<SL_BaoguoGoodsItem>();
				
				if(itemSprIcon.atlas == null)
				{
					// already handle
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);
					m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus", null, SendMessageOptions.DontRequireReceiver);
					
					// The atlas is looked up again by name, and the sprite name is copied.
					itemSprIcon.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
					itemSprIcon.spriteName = m_sprGoodsItem.spriteName;
					
					itemGoods.setPackMessage(m_packMessage);
					// Part 18 is this ring slot; the same index is used for the equip info entry
					// and the unequip request.
					int oriPart = 18;

					itemGoods.setItemPart(oriPart);
					itemGoods.SetItemLv(m_packMessage.m_itemlv, itemGoods.getPackMessage().m_itemobj.basicID);
					itemGoods.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
					itemGoods.setItemIconSpriteName(m_sprGoodsItem.spriteName);

                    // The cast requires the item to be a Z_Equip; any other type throws
                    // InvalidCastException.
                    Z_Equip equip = (Z_Equip)itemGoods.getPackMessage().m_itemobj.Item;
					if(equip.EnhancedLevel > 0)
					{
						// Example: level 7 writes "+7". The label is left disabled in both
						// branches.
						itemLabelNum.text =  "+" + equip.EnhancedLevel;
						itemLabelNum.enabled = false;
					}else
					{
						itemLabelNum.enabled = false;
					}

					// Read above for the backpack icon, so cleared only afterwards.
					m_sprGoodsItem.atlas = null;
					m_sprGoodsItem.spriteName = null;
					
					// Clears entry 18 of the shared equip info table before the unequip request
					// goes out.
					SL_RightPanelManager.s_strPlayerEquipInfo[18] = string.Empty;

					// unequip goods
					NetworkManager.getInstants().Unequip(itemGoods.getPackMessage().m_PID, 18);
					
					UpdateSpriteBg(false);
					m_packMessage = null;
					break;
				}
			}
		}else
		{
			// hanld unequip drag
		    UISprite itemSprIcon = transOri.FindChild("Icon").GetComponent<UISprite>();

		    UILabel itemLabelNum = transOri.FindChild("Label_number").GetComponent<UILabel>();

		    SL_BaoguoGoodsItem itemGoods = transOri.GetComponent<SL_BaoguoGoodsItem>();
			
			// Reads this slot's atlas, so it must still be set when this branch runs.
			itemSprIcon.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
			itemSprIcon.spriteName = m_sprGoodsItem.spriteName;
			int oriPart = 18;
			itemGoods.setItemPart(oriPart);
			itemGoods.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
			itemGoods.setItemIconSpriteName(m_sprGoodsItem.spriteName);
			
            // Reads the pack message the backpack slot already holds, so transOri must carry one.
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

		// Set on both paths, including a scan that found no free slot.
		SL_MyRoleManager.s_bRefresh = true;
	}
	
	/// <summary>
	/// Like the upper-garment version but with no set effect, rank effect or arrow handling.
	/// </summary>
	public void UpdateSpriteBg(bool flag)
	{
        m_sprGoodsItemBg1 = transform.FindChild("iconbg").GetComponent<UISprite>();
        m_sprGoodsItemBg2 = transform.FindChild("iconlv").GetComponent<UISprite>();
        m_sprDragGoodsItem = transform.FindChild("iconcursor").GetComponent<UISprite>();
        GameObject eqSprite = transform.FindChild("Sprite").GetComponent<UISprite>().gameObject;
        // The digits start hidden and are shown again only when the enhancement is above 0.
        strengthNum_tran.gameObject.SetActive(false);
		if(flag)
		{
            m_sprGoodsItemBg1.gameObject.SetActive(true);
            m_sprGoodsItemBg2.gameObject.SetActive(true);
            m_sprDragGoodsItem.gameObject.SetActive(true);
            eqSprite.SetActive(true);
			
			m_sprGoodsItemBg2.spriteName = "itemstate_" + m_packMessage.m_itemlv;

            m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, -1, -1);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, -1, -2);

			itemObject item = m_packMessage.m_itemobj;
            Z_Equip equip = (Z_Equip)item.Item;
            // EnhancedLevel is read only after this init, which receives the star count and the
            // enchant rate.
            equip.init(item.nStar, item.nEnchantRate, null);


			if(equip.EnhancedLevel > 0)
			{
				
				// Example: level 25 puts "Enhanced_2" in the first sprite and "Enhanced_5" in the
				// second, with x = 2.
				string stre_num_str = equip.EnhancedLevel.ToString();
				float stre_num_x =0.0f;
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
				// Only x changes; y and z keep their current values.
				strengthNum_tran.localPosition = new Vector3(stre_num_x,strengthNum_tran.localPosition.y,strengthNum_tran.localPosition.z);
				strengthNum_tran.gameObject.SetActive(true);
			}else
			{
				
				strengthNum_tran.gameObject.SetActive(false);
				
			}          
			
			
			
            // The cursor rests at z -4, the same z that OnPress gives the icon on release.
            m_sprDragGoodsItem.transform.localPosition = new Vector3(0, -1, -4);
            
        }
		else
		{
            // Moved far off-screen as well as deactivated below.
            m_sprGoodsItemBg1.transform.localPosition = new Vector3(100000, 100000, 0);
            m_sprGoodsItemBg2.transform.localPosition = new Vector3(100000, 100000, 0);
            m_sprDragGoodsItem.transform.localPosition = new Vector3(10000, 100000, 0);

            m_sprGoodsItemBg1.gameObject.SetActive(false);
            m_sprGoodsItemBg2.gameObject.SetActive(false);
            m_sprDragGoodsItem.gameObject.SetActive(false);
            eqSprite.SetActive(false);
		}
	}
    #endregion
}
