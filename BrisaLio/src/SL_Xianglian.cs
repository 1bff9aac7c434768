/*
 * Drives one equipment slot: it shows the worn item's icon, level frame, enhancement digits and
 * effects, shows a tip on click, and lets the player drag the item onto the bag panel to take it
 * off. Dragging is a small state machine in m_nDragFlag: OnPress arms it, Update attaches a
 * UICursor a few frames later and makes the slot sprites follow it, and the next OnPress drops the
 * item. On a valid drop, handleBaoguoItems copies the item into the first empty bag cell, sends
 * the unequip request and clears the slot through UpdateSpriteBg(false). Start must run first,
 * since it caches the sprites and the right-panel manager that the other methods use.
 */
using UnityEngine;

public class SL_Xianglian : MonoBehaviour
{
	void Start()
	{
		m_sprGoodsItem = transform.FindChild ("Pos/Sprite").GetComponent<UISprite> ();
		m_sprGoodsItemBg1 = transform.FindChild ("Pos/iconbg").GetComponent<UISprite> ();
		m_sprGoodsItemBg2 = transform.FindChild ("Pos/iconlv").GetComponent<UISprite> ();
		m_sprDragGoodsItem = transform.FindChild ("Pos/iconcursor").GetComponent<UISprite> ();
		// m_tranRightPanel has to be assigned in the Inspector before Start runs, or OnClick has
		// no manager to call.
		m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
	}
	
	void Update()
	{
		// State 1 means the press was armed but the cursor is not attached yet. OnPress resets the
		// counter to 0, so the cursor is attached on the sixth Update after the press (index 6 >
		// 5).
		if (m_nDragFlag == 1)
		{
			++m_nFrameIndex;
			if (m_nFrameIndex > 5)
			{
				SL_RightPanelManager cPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
				cPanelManager.my_role_manager.ShowZhuangbei();
				UICursor cCursor = m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();
				m_sprDragGoodsItem.enabled = false;
				m_sprDragGoodsItem.atlas = m_sprGoodsItemBg1.atlas;
				// The camera comes from the ancestor eight levels up, so moving this object in the
				// hierarchy changes which object is read here.
				cCursor.uiCamera = transform.parent.parent.parent.parent.parent.parent.parent.parent.camera;
				cCursor.m_z = -625.0f;
				m_nDragFlag = 2;
				m_nFrameIndex = 0;
			}
		}
		
		// The sprites follow the cursor only while the slot is shown. UpdateSpriteBg(false)
		// deactivates both backgrounds, which stops the following after a drop.
		if (m_nDragFlag == 2 && m_sprGoodsItemBg1.gameObject.activeSelf && m_sprGoodsItemBg2.gameObject.activeSelf)
		{
			m_sprGoodsItemBg1.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg1.transform.position.z);
			m_sprGoodsItemBg2.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg2.transform.position.z);
			m_sprGoodsItem.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItem.transform.position.z);
			// Both background depths go up for the drag; OnPress puts them back to 0 and 1 when
			// the drag ends.
			m_sprGoodsItemBg1.depth = 1;
			m_sprGoodsItemBg2.depth = 2;
		}
	}

	void OnClick()
	{
		// When the slot holds an item, a click only shows its tip. handleBaoguoItems sets the
		// message to null after unequipping, so an empty slot falls through to the branch below.
		if (m_packMessage != null)	//穿戴装备点击显示
		{
			Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, m_packMessage.m_itemobj, false, true);
			return;
		}
		if (SL_MyRoleManager.s_bIsOwnInfo)
		{
			// This only runs when viewing one's own role, and only if the package panel is hidden
			// or the manager reports m_bInit.
			if (!m_cRightPanelManager.m_objPackage.activeSelf || m_cRightPanelManager.m_bInit)
				m_cRightPanelManager.my_role_manager.ShowZhuangbei();
		}
	}

	void OnPress()
	{
		if (m_bDrag)
		{
			if (m_nDragFlag == 0)
			{
				// An empty slot has its atlas and sprite name set to null when it is cleared, so
				// it cannot start a drag.
				if (m_sprGoodsItem.atlas != null && m_sprGoodsItem.spriteName != null)
				{
					m_nDragFlag = 1;
					m_sprGoodsItem.transform.localPosition = new Vector3(m_sprGoodsItem.transform.localPosition.x, m_sprGoodsItem.transform.localPosition.y, -5.0f);
				}
			}
			else
			{
				// The call after arming ends the drag, whether it is still in state 1 or already
				// in state 2.
				UIPanel cPanel = m_objBaoguoPanel.transform.FindChild("DragPanel").GetComponent<UIPanel>();
				Vector3 position = m_sprGoodsItem.transform.localPosition + m_sprGoodsItem.transform.parent.localPosition;
				Vector4 vec = new Vector4(position.x, position.y, m_sprGoodsItem.transform.localScale.x, m_sprGoodsItem.transform.localScale.y);
				// The drop counts only to the right of x = 70, measured as the icon's local
				// position plus its parent's. A full bag shows a tip, free space moves the item,
				// and a drop at x ≤ 70 only resets the sprites below.
				if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() == 0 && vec.x > 70.0f)
			    {
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"));
			    }
				if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() > 0 && vec.x > 70.0f)
				{
					handleBaoguoItems(null);
				}
				Destroy(m_sprDragGoodsItem.gameObject.GetComponent<UICursor>());
				m_sprDragGoodsItem.transform.localPosition = new Vector3(0.0f, 0.0f, -4.0f);
				m_sprGoodsItem.transform.localPosition = new Vector3(0.0f, 0.0f, -4.0f);
				m_sprGoodsItemBg1.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
				m_sprGoodsItemBg2.transform.localPosition = new Vector3(0.0f, 0.0f, -2.0f);
				// Depths were raised only in state 2, so a drag ended before the cursor attached
				// leaves them alone.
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

	public void handleBaoguoItems(Transform transOri)
	{
		// With a null argument, the target is the first bag cell whose icon atlas is null. The
		// loop breaks after one cell, so exactly one item is moved, or none if no such cell
		// exists.
		if (transOri == null)
		{
			SL_BaoguoPanelManager cPanelManager = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();
			foreach (GameObject go in cPanelManager.m_listEquipList)
			{
				UISprite sprGuoods = go.transform.FindChild("Main/Icon").GetComponent<UISprite>();
				UILabel lblNumber = go.transform.FindChild("Main/Label_number").GetComponent<UILabel>();
				SL_BaoguoGoodsItem cGoodsItem = go.GetComponent<SL_BaoguoGoodsItem>();
				if (sprGuoods.atlas == null)
				{
					// The package data and the status listener are updated before the cell is
					// filled from this slot's current icon, so m_sprGoodsItem.atlas must still be
					// set here.
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);
					m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus", null, SendMessageOptions.DontRequireReceiver);
					sprGuoods.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
					sprGuoods.spriteName = m_sprGoodsItem.spriteName;
					cGoodsItem.setPackMessage(m_packMessage);
					cGoodsItem.setItemPart(6);
					cGoodsItem.SetItemLv(m_packMessage.m_itemlv, cGoodsItem.getPackMessage().m_itemobj.basicID);
					cGoodsItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
					cGoodsItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);
					
					Z_Equip equip = (Z_Equip)cGoodsItem.getPackMessage().m_itemobj.Item;
					if (equip.EnhancedLevel > 0)
					{
						lblNumber.text = "+" + equip.EnhancedLevel.ToString();
						lblNumber.enabled = false;
					} 
					else
					{
						lblNumber.enabled = false;
					}
					
					// The slot is cleared only after its icon has been copied. m_packMessage is
					// nulled last, because UpdateSpriteBg(false) does not read it and the unequip
					// call reads the cell's copy of the message.
					m_sprGoodsItem.atlas = null;
					m_sprGoodsItem.spriteName = null;
					SL_RightPanelManager.s_strPlayerEquipInfo[6] = string.Empty;
					NetworkManager.getInstants().Unequip(cGoodsItem.getPackMessage().m_PID, 6);
					UpdateSpriteBg(false);
					m_packMessage = null;
					break;
				}
			}
		}
		else
		{
			// This path copies only the icon into the given cell. It reads the equipment from the
			// cell's own pack message, so that message must already be set.
			UISprite sprGuoods = transOri.FindChild("Main/Icon").GetComponent<UISprite>();
			UILabel lblNumber = transOri.FindChild("Main/Label_number").GetComponent<UILabel>();
			SL_BaoguoGoodsItem cGoodsItem = transOri.GetComponent<SL_BaoguoGoodsItem>();
			sprGuoods.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
			sprGuoods.spriteName = m_sprGoodsItem.spriteName;
			cGoodsItem.setItemPart(6);
			cGoodsItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
			cGoodsItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);
			Z_Equip equip = (Z_Equip)cGoodsItem.getPackMessage().m_itemobj.Item;
			if (equip.EnhancedLevel > 0)
			{
				lblNumber.text = "+" + equip.EnhancedLevel.ToString();
				lblNumber.enabled = false;
			}
			else
			{
				lblNumber.enabled = false;
			}
		}
		// Both paths flag the role view for refresh.
		SL_MyRoleManager.s_bRefresh = true;
	}

	public void UpdateSpriteBg(bool flag)
	{
		// The sprites are looked up again, so this works even if it is called before Start.
		m_sprGoodsItemBg1 = transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
		m_sprGoodsItemBg2 = transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
		m_sprDragGoodsItem = transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();
		GameObject tempGO = transform.FindChild("Pos/Sprite").GetComponent<UISprite>().gameObject;
		strengthNum_tran.gameObject.SetActive(false);
		if(equip_up_jiantou)
		{
			equip_up_jiantou.enabled = false;
		}		
		// Showing needs a non-null m_packMessage, because the level frame, effects and enhancement
		// all come from its item object.
		if (flag)
		{
			m_sprGoodsItemBg1.gameObject.SetActive(true);
			m_sprGoodsItemBg2.gameObject.SetActive(true);
			m_sprDragGoodsItem.gameObject.SetActive(true);
			tempGO.SetActive(true);
			// The level frame sprite name is the prefix plus the item level; for example, level 3
			// gives "itemstate_3".
			m_sprGoodsItemBg2.spriteName = "itemstate_" + m_packMessage.m_itemlv;
			m_sprGoodsItemBg1.transform.localPosition = new Vector3(0.0f, -1.0f, -1.0f);
			m_sprGoodsItemBg2.transform.localPosition = new Vector3(0.0f, -1.0f, -2.0f);
			
			itemObject tmpItemObject = m_packMessage.m_itemobj;
			
			if (item_rank_eff != null) {
				item_rank_eff.Init (tmpItemObject.basicID, 0);
			}
			
			//临时代码：奥义代码
			Z_Equip_data Data = (Z_Equip_data)tmpItemObject.Data;
			bool tmp_is_aoyi = tmpItemObject.isAoYi();
			if(tmp_is_aoyi)
			{
				Z_OnlyItem_TaoZhuangEff taozhaung_eff = taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
				
				bool tmp_is_light = tmpItemObject.isAoYiJiHuo();
				if(taozhaung_eff!=null)
				{
					if(tmp_is_light)
					{
						taozhaung_eff.Init(Const.equip_aoyi_jihuo_color);
					}
					else
					{
						taozhaung_eff.Init(Const.equip_aoyi_color);
					}
				}
				
				taozhuang_eff_go.SetActive (true);
			}
			else
			{
				taozhuang_eff_go.SetActive (false);
			}
			
			bool tmp_can_enhance = m_packMessage.m_itemobj.isMoTie();	
			if(tmp_can_enhance)
			{
				if(equip_up_jiantou)
				{
					equip_up_jiantou.enabled = true;
				}
			}
			else
			{
				if(equip_up_jiantou)
				{
					equip_up_jiantou.enabled = false;
				}
			}
			
			Z_Equip tmpEquip = (Z_Equip)tmpItemObject.Item;
			tmpEquip.init(tmpItemObject.nStar, tmpItemObject.nEnchantRate);
			
			//强化数字显示
			if(tmpEquip.EnhancedLevel > 0)
			{
				string strEnhancelevel = tmpEquip.EnhancedLevel.ToString();
				float offsetx = 0.0f;
				
				// Level 7 has one character, so it gets offset 11 and a single digit sprite
				// "Enhanced_7". Level 12 gets offset 2, with "Enhanced_1" in num01 and
				// "Enhanced_2" in num02.
				if(strEnhancelevel.Length == 1)
				{
					offsetx = 11;
					strength_num01.spriteName = "Enhanced_" + tmpEquip.EnhancedLevel;
					strength_num01.enabled = true;
					strength_num02.enabled = false;
				}
				else
				{
					offsetx = 2;
					strength_num02.spriteName = "Enhanced_" + tmpEquip.EnhancedLevel % 10;
					strength_num01.spriteName = "Enhanced_" + tmpEquip.EnhancedLevel /10;
					strength_num01.enabled = true;
					strength_num02.enabled = true;
				}

				strengthNum_tran.localPosition = new Vector3(offsetx, strengthNum_tran.localPosition.y, strengthNum_tran.localPosition.z);
				strengthNum_tran.gameObject.SetActive(true);
			}
			else
			{
				strengthNum_tran.gameObject.SetActive(false);
			}
			
			m_sprDragGoodsItem.transform.localPosition = new Vector3(0.0f, -1.0f, -4.0f);
		}
		else
		{
			// Hiding moves the parts far off-screen and also deactivates them, which also ends the
			// cursor-following in Update.
			m_sprGoodsItemBg1.transform.localPosition = new Vector3(100000.0f, 100000.0f, 0.0f);
			m_sprGoodsItemBg2.transform.localPosition = new Vector3(100000.0f, 100000.0f, 0.0f);
			m_sprDragGoodsItem.transform.localPosition = new Vector3(10000.0f, 100000.0f, 0.0f);
			m_sprGoodsItemBg1.gameObject.SetActive(false);
			m_sprGoodsItemBg2.gameObject.SetActive(false);
			m_sprDragGoodsItem.gameObject.SetActive(false);
			tempGO.SetActive(false);
			taozhuang_eff_go.SetActive (false);
			if(item_rank_eff!=null)
				item_rank_eff.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Drag state: 0 is idle, 1 is armed and counting frames, 2 means the cursor is attached and
	/// the sprites follow it.
	/// </summary>
	private int m_nDragFlag = 0;
	private int m_nFrameIndex = 0;
	private UISprite m_sprGoodsItem;
	private UISprite m_sprGoodsItemBg1;
	private UISprite m_sprGoodsItemBg2;
	private UISprite m_sprDragGoodsItem;
	public GameObject m_objBaoguoPanel;
	public GameObject m_oBaoguoStatus;
	/// <summary>
	/// When false, OnPress ignores presses, so the slot cannot be dragged.
	/// </summary>
	[HideInInspector]
	public bool m_bDrag = true;
	/// <summary>
	/// Null means the slot is empty; UpdateSpriteBg(true) and handleBaoguoItems both dereference
	/// it.
	/// </summary>
	private S_PackMessage m_packMessage;							//这件物品的包袱消息
	public Transform m_tranRightPanel;
	[HideInInspector]
	public SL_RightPanelManager m_cRightPanelManager;
	
	public GameObject taozhuang_eff_go;             //奥义和稀有特效
	public UISprite equip_up_jiantou;
	public Z_ItemRankEff item_rank_eff;
	public Transform strengthNum_tran;              //装备强化数字显示模块
	public UISprite strength_num01;
	public UISprite strength_num02;
}
