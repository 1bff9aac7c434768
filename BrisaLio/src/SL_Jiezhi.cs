/*
 * Runs one equipped-item slot in the role panel. The first press on an item arms a drag, and a few
 * frames later Update attaches a UICursor to the cursor sprite and makes the icon and its two
 * backgrounds follow it. The next press ends the drag: if the drop point is past the threshold and
 * the pack has a free box, handleBaoguoItems moves the item into the first empty pack entry and
 * sends an unequip request. m_packMessage holds the slot's item and is shared by OnClick, the drag
 * code and UpdateSpriteBg, which redraws or hides the slot.
 */
using UnityEngine;

public class SL_Jiezhi : MonoBehaviour
{
	#region 变量
	/// <summary>
	/// Drag state: 0 idle, 1 pressed and counting frames in Update, 2 cursor attached. The next
	/// OnPress sets it back to 0.
	/// </summary>
	private int m_nDragFlag = 0;
	/// <summary>
	/// Frames counted while m_nDragFlag is 1. It is reset whenever OnPress runs with dragging
	/// allowed.
	/// </summary>
	private int m_nFrameIndex = 0;
	private UISprite m_sprGoodsItem;
	private UISprite m_sprGoodsItemBg1;
	private UISprite m_sprGoodsItemBg2;
	private UISprite m_sprDragGoodsItem;
	public GameObject m_objBaoguoPanel;
	public GameObject m_oBaoguoStatus;
	[HideInInspector]
	public bool m_bDrag = true;
	/// <summary>
	/// Item shown in this slot. Null makes OnClick open the own equipment view instead of an item
	/// tip, and handleBaoguoItems sets it back to null after moving the item out.
	/// </summary>
	private S_PackMessage m_packMessage = null;
	public Transform m_tranRightPanel;
	[HideInInspector]
	public SL_RightPanelManager m_cRightPanelManager;

	public GameObject taozhuang_eff_go;

	public UISprite equip_up_jiantou;

	public Z_ItemRankEff item_rank_eff;

	public Transform strengthNum_tran;
	public UISprite strength_num01;
	public UISprite strength_num02;
	#endregion 变量
	
	#region 自定义函数
	// Use this for initialization
	void Start ()
	{
		m_sprGoodsItem = transform.FindChild ("Pos/Sprite").GetComponent<UISprite>();
		m_sprGoodsItemBg1 = transform.FindChild ("Pos/iconbg").GetComponent<UISprite>();
		m_sprGoodsItemBg2 = transform.FindChild ("Pos/iconlv").GetComponent<UISprite>();
		m_sprDragGoodsItem = transform.FindChild ("Pos/iconcursor").GetComponent<UISprite>();
		m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(m_nDragFlag == 1)
		{
			// The index goes 1, 2, … 6, so the cursor is attached on the sixth Update after the
			// press.
			m_nFrameIndex ++;
			if(m_nFrameIndex > 5)
			{
				SL_RightPanelManager rightPanel = m_tranRightPanel.GetComponent<SL_RightPanelManager>();
				rightPanel.my_role_manager.ShowZhuangbei();

				// The cursor sprite stays disabled; only its position is used, copied below onto
				// the visible sprites.
				UICursor uicCursor = m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();
				m_sprDragGoodsItem.enabled = false;
				m_sprDragGoodsItem.atlas = m_sprGoodsItemBg1.atlas;
				uicCursor.uiCamera = G_PanelRoot.instance.uiCamera;
				uicCursor.m_z = -625;
				m_nDragFlag = 2;
				m_nFrameIndex = 0;
			}
		}
		// Runs every frame while both backgrounds are active, not only during a drag. After a drop
		// the cursor sprite is put back at the slot centre, so this copy snaps the icon back with
		// it. Each z is kept so the layering doesn't change.
		if(m_sprGoodsItemBg1.gameObject.activeSelf && m_sprGoodsItemBg2.gameObject.activeSelf)
		{
			m_sprGoodsItemBg1.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg1.transform.position.z);
			m_sprGoodsItemBg2.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItemBg2.transform.position.z);
			m_sprGoodsItem.transform.position = new Vector3(m_sprDragGoodsItem.transform.position.x, m_sprDragGoodsItem.transform.position.y, m_sprGoodsItem.transform.position.z);
		
			// These depths are lowered back to 0 and 1 by OnPress only when the drag had reached
			// state 2.
			m_sprGoodsItemBg1.depth = 1;
			m_sprGoodsItemBg2.depth = 2;
		}

	}
	
	void OnClick()
	{
		if(m_packMessage != null)
		{
			Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo (1, m_packMessage.m_itemobj,false,true);
		}
		else
		{
			if(SL_MyRoleManager.s_bIsOwnInfo)
			{
				// Opens the equipment view only when the package panel is hidden or m_bInit is
				// set.
				if(!m_cRightPanelManager.m_objPackage.activeSelf || m_cRightPanelManager.m_bInit)
					m_cRightPanelManager.my_role_manager.ShowZhuangbei();
			}
		}
	}
	
	void OnPress()
	{
		if(m_bDrag)
		{
			if(m_nDragFlag == 0)
			{
				// A drag can start only when the slot shows an icon. handleBaoguoItems clears the
				// atlas and sprite name after moving the item out.
				if(m_sprGoodsItem.atlas != null && m_sprGoodsItem.spriteName != null)
				{
					m_nDragFlag = 1;
					m_sprGoodsItem.transform.localPosition = new Vector3(m_sprGoodsItem.transform.localPosition.x, m_sprGoodsItem.transform.localPosition.y, -5);
				}
			}
			else
			{
				UIPanel uipPanel = m_objBaoguoPanel.transform.FindChild("DragPanel").GetComponent<UIPanel>();
				// Drop point is the icon's local position plus its parent's, and only x is tested.
				// Example: icon at x 40 under a parent at x 50 gives 90, past 70, so the item is
				// taken off if there is room.
				Vector3 goodsItemWorldPos = (m_sprGoodsItem.transform.localPosition + m_sprGoodsItem.transform.parent.localPosition);
				Vector4 goodsItemWorld = new Vector4 (goodsItemWorldPos.x, goodsItemWorldPos.y, m_sprGoodsItem.transform.localScale.x, m_sprGoodsItem.transform.localScale.y);
				// With no empty box, the drop only shows the full-pack tip, and the item stays
				// equipped while the visuals are reset below.
				if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() == 0 && goodsItemWorld.x > 70)
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"),0,false);
				}
				if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() > 0 && goodsItemWorld.x > 70)
				{
					handleBaoguoItems(null);
					
				}
				// This reset runs after every drop. The cursor component is removed and all four
				// sprites return to the slot centre with fixed z order.
				Destroy(m_sprDragGoodsItem.gameObject.GetComponent<UICursor>());
				m_sprDragGoodsItem.transform.localPosition = new Vector3(0, 0, -4);
				m_sprGoodsItem.transform.localPosition = new Vector3(0, 0, -4);
				m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, 0, -1);
				m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, 0, -2);
				// A release while still counting frames leaves the depths as they were.
				if(m_nDragFlag == 2)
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
	/// 处理背包装备的操作
	/// </summary>
	/// <param name="transOri">Trans ori.</param>
	public void handleBaoguoItems(Transform transOri)
	{
		// With null, the equipped item goes into the first pack entry whose icon has no atlas,
		// which marks an empty box. With a transform, only that entry's icon and label are
		// refreshed from this slot's sprite, and nothing is unequipped.
		if(transOri == null)
		{
			SL_BaoguoPanelManager bpmBaoguoPanelManager = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();
			foreach(GameObject goListItem in bpmBaoguoPanelManager.m_listEquipList)
			{
				UISprite uisIconSprite = goListItem.transform.FindChild("Main/Icon").GetComponent<UISprite>();
				UILabel uilNumberLabel = goListItem.transform.FindChild ("Main/Label_number").GetComponent<UILabel>();
				SL_BaoguoGoodsItem bgiBaoguoGoodsItem = goListItem.GetComponent<SL_BaoguoGoodsItem>();
				if(uisIconSprite.atlas == null)
				{
					// The slot's atlas, sprite name and m_packMessage are still read below, so
					// they are cleared only after the entry has been filled.
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);
					m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus",null,SendMessageOptions.DontRequireReceiver);
					uisIconSprite.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
					uisIconSprite.spriteName = m_sprGoodsItem.spriteName;
					bgiBaoguoGoodsItem.setPackMessage(m_packMessage);
					bgiBaoguoGoodsItem.setItemPart(7);
					// SetItemLv reads back through getPackMessage, so setPackMessage must come
					// first.
					bgiBaoguoGoodsItem.SetItemLv(m_packMessage.m_itemlv,bgiBaoguoGoodsItem.getPackMessage().m_itemobj.basicID);
					bgiBaoguoGoodsItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
					bgiBaoguoGoodsItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);
					// The cast throws unless the item object holds a Z_Equip.
					Z_Equip equip = (Z_Equip)bgiBaoguoGoodsItem.getPackMessage().m_itemobj.Item;
					if(equip.EnhancedLevel > 0)
					{
						uilNumberLabel.text = "+"+equip.EnhancedLevel.ToString();
						uilNumberLabel.enabled = false ;
					}
					else
					{
						uilNumberLabel.enabled = false;
					}
					m_sprGoodsItem.atlas = null;
					m_sprGoodsItem.spriteName = null;
					
					
					// The same index 7 is used as the entry's item part, as the cleared entry of
					// the shared equip-info table and in the unequip request.
					SL_RightPanelManager.s_strPlayerEquipInfo[7] = string.Empty;
					NetworkManager.getInstants().Unequip(bgiBaoguoGoodsItem.getPackMessage().m_PID, 7);
					UpdateSpriteBg(false);
					m_packMessage = null;
					
					// Stops at the first empty entry, so the item lands in a single box. If no
					// entry is empty, nothing changes apart from the refresh flag.
					break;
				}
			}
		}
		else
		{
			// Reads the enhancement level from the entry's own pack message, so that entry must
			// already hold one. This slot's m_packMessage is left unchanged.
			UISprite uisIconSprite = transOri.FindChild("Main/Icon").GetComponent<UISprite>();
			UILabel uilNumberLabel = transOri.FindChild ("Main/Label_number").GetComponent<UILabel>();
			SL_BaoguoGoodsItem bgiBaoguoGoodsItem = transOri.GetComponent<SL_BaoguoGoodsItem>();
			uisIconSprite.atlas = Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
			uisIconSprite.spriteName = m_sprGoodsItem.spriteName;
			bgiBaoguoGoodsItem.setItemPart(7);
			bgiBaoguoGoodsItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
			bgiBaoguoGoodsItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);
			Z_Equip equip = (Z_Equip)bgiBaoguoGoodsItem.getPackMessage().m_itemobj.Item;
			if(equip.EnhancedLevel > 0)
			{
				uilNumberLabel.text = "+"+equip.EnhancedLevel.ToString();
				uilNumberLabel.enabled = false ;
			}
			else
			{
				uilNumberLabel.enabled = false;
			}
		}
		
		// Set on both paths, including when no empty entry was found.
		SL_MyRoleManager.s_bRefresh = true;
	}
	
	/// <summary>
	/// true draws the slot from m_packMessage, so setPackMessage must come first. false hides every
	/// part and moves the sprites far from the slot.
	/// </summary>
	public void UpdateSpriteBg(bool flag)
	{

		// The sprites are looked up again here rather than taken from the fields that Start fills.
		m_sprGoodsItemBg1 = transform.FindChild ("Pos/iconbg").GetComponent<UISprite>();
		m_sprGoodsItemBg2 = transform.FindChild ("Pos/iconlv").GetComponent<UISprite>();
		m_sprDragGoodsItem = transform.FindChild ("Pos/iconcursor").GetComponent<UISprite>();

		GameObject itemGo = transform.FindChild ("Pos/Sprite").GetComponent<UISprite>().gameObject;
		// The enhancement digits and the arrow are hidden first and shown again below only when
		// they apply.
		strengthNum_tran.gameObject.SetActive (false);

		if(equip_up_jiantou){
			equip_up_jiantou.enabled = false;
		}

		if(flag)
		{
			m_sprGoodsItemBg1.gameObject.SetActive(true);
			m_sprGoodsItemBg2.gameObject.SetActive(true);
			m_sprDragGoodsItem.gameObject.SetActive(true);
			itemGo.SetActive(true);
			// The frame sprite name is built from the item level, for example level 3 gives
			// "itemstate_3".
			m_sprGoodsItemBg2.spriteName = "itemstate_"+m_packMessage.m_itemlv;
			m_sprGoodsItemBg1.transform.localPosition = new Vector3(0, -1, -1);
			m_sprGoodsItemBg2.transform.localPosition = new Vector3(0, -1, -2);

			itemObject item = (m_packMessage.m_itemobj);

			if (item_rank_eff != null) {
				item_rank_eff.Init(item.basicID,0);
			}

			Z_Equip_data equip_data = (Z_Equip_data)item.Data;
			bool isTaoZhuang = item.isAoYi();
			if (isTaoZhuang) {
				Z_OnlyItem_TaoZhuangEff taoZhuangEff = taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
				bool ajihuo = item.isAoYiJiHuo();
				if (taoZhuangEff != null) {
					if (ajihuo) {
						taoZhuangEff.Init (Const.equip_aoyi_jihuo_color);
					} else {
						taoZhuangEff.Init (Const.equip_aoyi_color);
					}
				}
				taozhuang_eff_go.SetActive(true);
			} else {
				taozhuang_eff_go.SetActive(false);
			}

			bool isMoTie = m_packMessage.m_itemobj.isMoTie();
			if (isMoTie) {
				if (equip_up_jiantou) {
					equip_up_jiantou.enabled = true;
				}
			}else {
				if (equip_up_jiantou) {
					equip_up_jiantou.enabled = false;
				}
			}

			Z_Equip equip = ((Z_Equip)item.Item);
			// init is called with the item's star and enchant rate before EnhancedLevel is read.
			equip.init(item.nStar,item.nEnchantRate,null);
			if (equip.EnhancedLevel>0) {
				string enhance_num = equip.EnhancedLevel.ToString();
				float offset_x = 0;
				// One digit uses only strength_num01, shifted to x 11. Two digits put the tens in
				// strength_num01 and the units in strength_num02, at x 2. Example: level 12 gives
				// Enhanced_1 and Enhanced_2, and level 7 gives Enhanced_7 alone.
				if (enhance_num.Length == 1) {
					offset_x = 11f;
					strength_num01.spriteName = "Enhanced_"+equip.EnhancedLevel;
					strength_num01.enabled = true;
					strength_num02.enabled = false;
				}else {
					offset_x = 2f;
					strength_num02.spriteName = "Enhanced_"+equip.EnhancedLevel%10;
					strength_num01.spriteName = "Enhanced_"+equip.EnhancedLevel/10;
					strength_num01.enabled = true;
					strength_num02.enabled = true;
				}

				strengthNum_tran.localPosition = new Vector3(offset_x,strengthNum_tran.localPosition.y,strengthNum_tran.localPosition.z);
				strengthNum_tran.gameObject.SetActive(true);


			}else {
				strengthNum_tran.gameObject.SetActive(false);
			}

			m_sprDragGoodsItem.transform.localPosition = new Vector3(0, -1, -4);
		}
		else
		{
			m_sprGoodsItemBg1.transform.localPosition = new Vector3(100000, 100000, 0);
			m_sprGoodsItemBg2.transform.localPosition = new Vector3(100000, 100000, 0);
			m_sprDragGoodsItem.transform.localPosition = new Vector3(10000, 100000, 0);
			m_sprGoodsItemBg1.gameObject.SetActive(false);
			m_sprGoodsItemBg2.gameObject.SetActive(false);
			m_sprDragGoodsItem.gameObject.SetActive(false);
			itemGo.SetActive(false);
			taozhuang_eff_go.SetActive(false);
			if (item_rank_eff != null) {
				item_rank_eff.gameObject.SetActive(false);
			}
		}
	}
	#endregion 自定义函数
}
