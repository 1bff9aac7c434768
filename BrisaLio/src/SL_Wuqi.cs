/*
 * Drives one equipment slot of the character panel, the one passed as part 0: it shows the
 * equipped item's icon, level frame, effects and enhancement digits, opens an info tip on click,
 * and lets the item be dragged out to unequip it. OnPress arms a drag in m_nDragFlag, Update makes
 * it live after six frames with a UICursor, and the next OnPress call drops it. Dropping right of
 * x 300 with a free bag box calls handleBaoguoItems(null), which fills the first empty bag cell,
 * sends Unequip and hides the slot via UpdateSpriteBg(false).
 */
using UnityEngine;

public class SL_Wuqi : MonoBehaviour
{
	/// <summary>
	/// Drag state: 0 idle, 1 pressed and counting frames, 2 dragging under a UICursor; reset to 0
	/// when the drag ends.
	/// </summary>
	private int m_nDragFlag = 0;
	/// <summary>
	/// Frames counted in state 1; zeroed by every OnPress call and when the drag goes live.
	/// </summary>
	private int m_nFrameIndex = 0;
	private UISprite m_sprGoodsItem;
	private UISprite m_sprGoodsItemBg1;
	private UISprite m_sprGoodsItemBg2;
	private UISprite m_sprDragGoodsItem;

	public GameObject m_objBaoguoPanel;
	public GameObject m_oBaoguoStatus;
	
	/// <summary>
	/// False makes OnPress a no-op, so drags can neither start nor end.
	/// </summary>
	[HideInInspector] public bool m_bDrag = true; //是否可以拖动
	
	/// <summary>
	/// Item in this slot, or null when empty; UpdateSpriteBg(true) and handleBaoguoItems(null)
	/// dereference it, so setPackMessage has to come first.
	/// </summary>
	private S_PackMessage m_packMessage = null;
	
	public Transform m_tranRightPanel;
	[HideInInspector] public SL_RightPanelManager m_cRightPanelManager;
	
	/** 套装特效的gameobject. */
	public GameObject taozhuang_eff_go;
	
	/** 摩铁提示*/
	public UISprite equip_up_jiantou;
	
	public Z_ItemRankEff item_rank_eff;
	//为每件装备添加强化等级显示
	public Transform strengthNum_tran; //强化数字位置tran
	public UISprite strength_num01;
	public UISprite strength_num02;

	void Start()
	{
		m_sprGoodsItem = transform.FindChild("Pos/Sprite").GetComponent<UISprite>();
		m_sprGoodsItemBg1 = transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
		m_sprGoodsItemBg2 = transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
		m_sprDragGoodsItem = transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();
		
		m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
	}
	
	void Update()
	{
		// Promotion to state 2 happens on the sixth Update after the press, when the counter first
		// exceeds 5.
		if (m_nDragFlag == 1)
		{
			m_nFrameIndex++;
			if (m_nFrameIndex > 5)
			{
				SL_RightPanelManager script = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
				script.my_role_manager.ShowZhuangbei();
				// NGUI's UICursor carries the drag sprite along with the pointer; disabling it
				// keeps it invisible while its position drives the other parts.
				UICursor cursor = m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();
				m_sprDragGoodsItem.enabled = false;
				m_sprDragGoodsItem.atlas = m_sprGoodsItemBg1.atlas;
				// The camera is read from the ancestor eight levels up; moving this slot to a
				// different depth breaks that lookup.
				cursor.uiCamera = transform.parent.parent.parent.parent.parent.parent.parent.parent.camera;
				cursor.m_z = -625;
				m_nDragFlag = 2;
				m_nFrameIndex = 0;
			}
		}
		if (m_nDragFlag == 2)
		{
			// Nothing follows unless both backgrounds are active; x and y are copied while each
			// part keeps its own z, and depths 1 and 2 hold until the drop resets them to 0 and 1.
			if (m_sprGoodsItemBg1.gameObject.activeSelf && m_sprGoodsItemBg2.gameObject.activeSelf)
			{
				m_sprGoodsItemBg1.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg1.transform.position.z);
				m_sprGoodsItemBg2.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg2.transform.position.z);
				m_sprGoodsItem.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItem.transform.position.z);
				m_sprGoodsItemBg1.depth = 1;
				m_sprGoodsItemBg2.depth = 2;
			}
		}
	}

	public void OnClick()
	{
        // With an item, the info tip opens for it; an empty slot calls ShowZhuangbei only for
        // s_bIsOwnInfo when the package panel is inactive or m_bInit is set.
        if (m_packMessage != null)
		{
			Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, m_packMessage.m_itemobj, false, true);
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
	
	//按下放手.
	private void OnPress()
	{
		// Each call flips between starting a drag (flag 0) and ending one (any other flag).
		if (m_bDrag)
		{
			if (m_nDragFlag == 0)
			{
				// Only a slot showing an icon can be dragged; z -5 brings the icon to the front.
				if (m_sprGoodsItem.atlas != null && m_sprGoodsItem.spriteName != null)
				{
					m_nDragFlag = 1;
					m_sprGoodsItem.transform.localPosition = new Vector3(m_sprGoodsItem.transform.localPosition.x, m_sprGoodsItem.transform.localPosition.y, -5);
				}
			}
			else
			{
				// Only the x of icon plus parent position is tested: 250 plus 80 gives 330, above
				// 300, so the item is dropped into the bag. This runs even if the drag never went
				// live.
				Vector3 pos = m_sprGoodsItem.transform.localPosition+m_sprGoodsItem.transform.parent.localPosition;
				Vector4 pos2 = new Vector4(pos.x,pos.y,m_sprGoodsItem.transform.localScale.x,m_sprGoodsItem.transform.localScale.y);
				// No free box shows the packageisfull tip and keeps the item on; a free box moves
				// it out.
				if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() == 0 && pos2.x > 300)
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), 0f, false);
				}
				if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() > 0 && pos2.x > 300)
				{
					handleBaoguoItems(null);
				}
				// Dropping the UICursor ends the following, and every part returns to the slot's
				// origin.
				Destroy(m_sprDragGoodsItem.gameObject.GetComponent<UICursor>());
				m_sprDragGoodsItem.transform.localPosition = new Vector3(0, 0, -4);
				m_sprGoodsItem.transform.localPosition = new Vector3(0, 0, -4);
				m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, 0, -1);
				m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, 0, -2);
				// Depths change only in state 2, so only that state restores them.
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
	
	//处理背包物品.
	public void handleBaoguoItems(Transform transOri)
	{
		// Without a target, the first bag cell with a null icon atlas takes the item; with no
		// empty cell nothing moves and only s_bRefresh is set.
		if (transOri == null)
		{
			SL_BaoguoPanelManager script = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();
			foreach (GameObject go in script.m_listEquipList)
			{
				UISprite goodsSprite = go.transform.FindChild("Main/Icon").GetComponent<UISprite>();
				UILabel enhanceLabel = go.transform.FindChild("Main/Label_number").GetComponent<UILabel>();
				SL_BaoguoGoodsItem cell = go.GetComponent<SL_BaoguoGoodsItem>();
				if (goodsSprite.atlas == null)
				{
					// The slot icon's atlas and sprite names are copied here, which must happen
					// before they are cleared below.
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);
							
					//将物品上的东西还原到背包.
					m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus", null, SendMessageOptions.DontRequireReceiver);
					goodsSprite.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
					goodsSprite.spriteName = m_sprGoodsItem.spriteName;
					// The cell gets the pack message before the following getPackMessage reads.
					cell.setPackMessage(m_packMessage);
					cell.setItemPart(0);
					cell.SetItemLv(m_packMessage.m_itemlv, cell.getPackMessage().m_itemobj.basicID);
					cell.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
					cell.setItemIconSpriteName(m_sprGoodsItem.spriteName);
					Z_Equip equip = (Z_Equip)cell.getPackMessage().m_itemobj.Item;
					if(equip.EnhancedLevel>0)
					{
						enhanceLabel.text = "+"+equip.EnhancedLevel;
						enhanceLabel.enabled = false;
					}
					else
					{
						enhanceLabel.enabled = false;
					}
				
					
					//将人物身上的东西脱下来.
					m_sprGoodsItem.atlas = null;
					m_sprGoodsItem.spriteName = null;
					// Entry 0 of s_strPlayerEquipInfo is emptied and Unequip goes out with the PID
					// and part 0; UpdateSpriteBg(false) does not use m_packMessage, so it is
					// nulled afterwards.
					SL_RightPanelManager.s_strPlayerEquipInfo[0] = string.Empty;
					NetworkManager.getInstants().Unequip(cell.getPackMessage().m_PID, 0);
					UpdateSpriteBg(false);			
					m_packMessage = null;
					break;
				}
			}
		}
		else
		{
			// A given cell only has its icon, part and icon names rewritten; it must already hold
			// a pack message, and no unequip is sent.
			UISprite goodsSprite = transOri.FindChild("Main/Icon").GetComponent<UISprite>();
			UILabel enhanceLabel = transOri.FindChild("Main/Label_number").GetComponent<UILabel>();
			SL_BaoguoGoodsItem cell = transOri.GetComponent<SL_BaoguoGoodsItem>();
			
			goodsSprite.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
			goodsSprite.spriteName = m_sprGoodsItem.spriteName;
			cell.setItemPart(0);
			cell.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
			cell.setItemIconSpriteName(m_sprGoodsItem.spriteName);
			Z_Equip equip = (Z_Equip)cell.getPackMessage().m_itemobj.Item;
			if(equip.EnhancedLevel>0)
			{
				enhanceLabel.text = "+"+equip.EnhancedLevel;
				enhanceLabel.enabled = false;
			}
			else
			{
				enhanceLabel.enabled = false;
			}
		}
		// Set on every path, even when no empty cell was found.
		SL_MyRoleManager.s_bRefresh = true;
		
	}
	
	//更新按钮上的标识.
	public void UpdateSpriteBg(bool flag)
	{
		// Fresh lookups keep this independent of Start having run.
		m_sprGoodsItemBg1 = transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
		m_sprGoodsItemBg2 = transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
		m_sprDragGoodsItem = transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();
		UISprite ss = transform.FindChild("Pos/Sprite").GetComponent<UISprite>();

		// This local names the icon sprite's object and hides the component's own gameObject
		// within this method.
		GameObject gameObject = ss.gameObject;
		
		//初始化 装备强化数字显示为不可见 //隐藏魔铁提示
		strengthNum_tran.gameObject.SetActive(false);
		if(equip_up_jiantou)
		{
			equip_up_jiantou.enabled = false;
		}
		
		// true requires m_packMessage and shows its item; false hides all parts.
		if (flag)
		{			
			m_sprGoodsItemBg1.gameObject.SetActive(true);
			m_sprGoodsItemBg2.gameObject.SetActive(true);
			m_sprDragGoodsItem.gameObject.SetActive(true);
			gameObject.SetActive(true);
			
			// Level 4 gives the frame sprite itemstate_4.
			m_sprGoodsItemBg2.spriteName = "itemstate_" + m_packMessage.m_itemlv;
			m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, -1, -1);
			m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, -1, -2);
			
			itemObject o = m_packMessage.m_itemobj;
			if (item_rank_eff != null)
			{
				item_rank_eff.Init(o.basicID, 0);
			}

			Z_Equip_data equip_data = (Z_Equip_data)o.Data;
			
			//With equip frame effect.
			if (o.isAoYi())
			{
				// isAoYi items show the effect object, tinted with equip_aoyi_jihuo_color when
				// isAoYiJiHuo holds, else equip_aoyi_color; others hide it.
				Z_OnlyItem_TaoZhuangEff smooth = taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
				bool flag_jihuo = o.isAoYiJiHuo();
				
				if (smooth != null)
				{
					if (flag_jihuo)
					{
						smooth.Init(Const.equip_aoyi_jihuo_color);
					}else{
						smooth.Init(Const.equip_aoyi_color);
					}
				}
				
				taozhuang_eff_go.SetActive(true);
			}else{
				taozhuang_eff_go.SetActive(false);
			}
			
			// The optional arrow is enabled only for isMoTie items.
			if (m_packMessage.m_itemobj.isMoTie())
			{
				if (equip_up_jiantou)
				{
					equip_up_jiantou.enabled = true;
				}
			}else{
				if (equip_up_jiantou)
				{
					equip_up_jiantou.enabled = false;
				}
			}

			Z_Equip equip = (Z_Equip)o.Item;
			// EnhancedLevel is read only after init with star and enchant rate.
			equip.init(o.nStar, o.nEnchantRate, null);
			if(equip.EnhancedLevel>0)
			{
				string strength = equip.EnhancedLevel.ToString();
				float offset = 0;
				// One digit, as for 7, uses Enhanced_7 in the first sprite at offset 11; two
				// digits, as for 15, use Enhanced_1 and Enhanced_5 at offset 2.
				if(strength.Length == 1)
				{
					offset = 11;
					strength_num01.spriteName = "Enhanced_"+equip.EnhancedLevel.ToString();
					strength_num01.enabled = true;
					strength_num02.enabled = false;
				}
				else
				{
					offset = 2;
					strength_num02.spriteName = "Enhanced_"+equip.EnhancedLevel%10;
					strength_num01.spriteName = "Enhanced_"+equip.EnhancedLevel/10;
					strength_num01.enabled = true;
					strength_num02.enabled = true;
				}
				
				strengthNum_tran.localPosition = new Vector3(offset, strengthNum_tran.localPosition.y , strengthNum_tran.localPosition.z);
				strengthNum_tran.gameObject.SetActive(true);
			}
			else
			{
				strengthNum_tran.gameObject.SetActive(false);
			}
			
			m_sprDragGoodsItem.transform.localPosition = new Vector3(0, -1, -4);
		}
		else
		{
			// Hidden parts are moved far off and deactivated, along with the icon and both effect
			// objects.
			m_sprGoodsItemBg1.transform.localPosition = new Vector3(100000, 100000, 0);
			m_sprGoodsItemBg2.transform.localPosition = new Vector3(100000, 100000, 0);
			m_sprDragGoodsItem.transform.localPosition = new Vector3(10000, 100000, 0);
			m_sprGoodsItemBg1.gameObject.SetActive(false);
			m_sprGoodsItemBg2.gameObject.SetActive(false);
			m_sprDragGoodsItem.gameObject.SetActive(false);
			gameObject.SetActive(false);
			
			taozhuang_eff_go.SetActive(false);
			if (item_rank_eff != null)
			{
				item_rank_eff.gameObject.SetActive(false);
			}
		}
	}
}
