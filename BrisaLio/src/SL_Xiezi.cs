/*
 * Shows the equipped item in one equipment slot (part 5) and lets the player drag it into the bag
 * to unequip it. Start caches the child sprites. OnPress works as a toggle: the first call arms a
 * drag, and the next call ends it. While a drag is armed, Update waits a few frames, then attaches
 * a UICursor so the icon and its backgrounds follow the pointer. When a drag ends past the drop
 * threshold and the bag has room, handleBaoguoItems(null) moves the item into the first empty bag
 * cell, requests the unequip and empties the slot through UpdateSpriteBg(false).
 * UpdateSpriteBg(true) rebuilds the slot visuals from m_packMessage.
 */
using UnityEngine;

public class SL_Xiezi : MonoBehaviour {

	[HideInInspector]
	public bool m_bDrag=true;
	/// <summary>
	/// Drag state: 0 is idle, 1 means armed and counting frames, and 2 means the cursor is attached
	/// and the icon follows it. OnPress sets it to 1, Update moves it from 1 to 2, and OnPress sets
	/// it back to 0.
	/// </summary>
	private int m_nDragFlag=0;
	/// <summary>
	/// Counts Update frames while the drag state is 1. It is reset when the cursor attaches and at
	/// the end of every OnPress handled while m_bDrag is true.
	/// </summary>
	private int m_nFrameIndex=0;
	private UISprite m_sprGoodsItem;
	private UISprite m_sprGoodsItemBg1;
	private UISprite m_sprGoodsItemBg2;
	private UISprite m_sprDragGoodsItem;
	public GameObject m_objBaoguoPanel;
	public GameObject m_oBaoguoStatus;
	/// <summary>
	/// Item currently in the slot, or null when the slot is empty. OnClick chooses its branch from
	/// this value, and UpdateSpriteBg(true) dereferences it, so it must be set first.
	/// </summary>
	private S_PackMessage m_packMessage;
	public Transform m_tranRightPanel;
	[HideInInspector]
	public SL_RightPanelManager m_cRightPanelManager;

	public GameObject taozhuang_eff_go;
	public UISprite equip_up_jiantou;


	public Z_ItemRankEff item_rank_eff;

	public Transform strengthNum_tran;

	public UISprite strength_num01;

	public UISprite strength_num02;
	// Use this for initialization
	void Start () {
		// These child paths must match the slot prefab, or GetComponent is called on a missing
		// transform.
		m_sprGoodsItem=transform.FindChild("Pos/Sprite").GetComponent<UISprite>();
		m_sprGoodsItemBg1=transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
		m_sprGoodsItemBg2=transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
		m_sprDragGoodsItem=transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();

		m_cRightPanelManager = m_tranRightPanel.GetComponent<SL_RightPanelManager> ();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (m_nDragFlag == 1) {
			m_nFrameIndex ++;
			// The counter starts at 0 and grows by one per frame, so the cursor attaches on the
			// sixth Update after the press (the counter reaches 6, which is > 5).
			if (m_nFrameIndex > 5)
			{
				SL_RightPanelManager manager=m_tranRightPanel.GetComponent<SL_RightPanelManager>();
				manager.my_role_manager.ShowZhuangbei();
				
				// A new UICursor is added for each drag and destroyed in OnPress when the drag
				// ends. The cursor sprite itself stays hidden; it only carries the atlas and the
				// position.
				UICursor uiCursor=m_sprDragGoodsItem.gameObject.AddComponent<UICursor>();
				m_sprDragGoodsItem.enabled=false;
				m_sprDragGoodsItem.atlas=m_sprGoodsItemBg1.atlas;
				// Gets the UI camera by climbing eight parents, so this depends on the slot's
				// exact depth in the hierarchy.
				uiCursor.uiCamera=transform.parent.parent.parent.parent.parent.parent.parent.parent.camera;
				uiCursor.m_z=-625;
				m_nDragFlag=2;
				m_nFrameIndex=0;

			}
		}
		
		// During a drag, the icon and both backgrounds take the cursor's x and y but keep their
		// own z. Depths are raised to 1 and 2 here and restored to 0 and 1 when OnPress ends the
		// drag.
		if (m_nDragFlag == 2 && m_sprGoodsItemBg1.gameObject.activeSelf && m_sprGoodsItemBg2.gameObject.activeSelf) {
			m_sprGoodsItemBg1.transform.position=new Vector3(m_sprDragGoodsItem.transform.position.x,m_sprDragGoodsItem.transform.position.y,m_sprGoodsItemBg1.transform.position.z);
			m_sprGoodsItemBg2.transform.position=new Vector3(m_sprDragGoodsItem.transform.position.x,m_sprDragGoodsItem.transform.position.y,m_sprGoodsItemBg2.transform.position.z);
			m_sprGoodsItem.transform.position=new Vector3(m_sprDragGoodsItem.transform.position.x,m_sprDragGoodsItem.transform.position.y,m_sprGoodsItem.transform.position.z);
			m_sprGoodsItemBg1.depth=1;
			m_sprGoodsItemBg2.depth=2;
		}
	}
	void OnClick()
	{
		// A filled slot shows the item tip. An empty slot opens the equipment view only for the
		// player's own info, and only when the package panel is inactive or the manager is still
		// initialising.
		if (m_packMessage != null) {
			Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1,m_packMessage.m_itemobj,false,true);
		} else {
			if(SL_MyRoleManager.s_bIsOwnInfo){
				if(!m_cRightPanelManager.m_objPackage.activeSelf || m_cRightPanelManager.m_bInit){
					m_cRightPanelManager.my_role_manager.ShowZhuangbei();
				}
			}


		}
	}
	void OnPress()
	{
		if(m_bDrag) {
			if (m_nDragFlag == 0) {
				// A drag can be armed only when the icon has both an atlas and a sprite name, so
				// an emptied slot cannot be dragged. Setting z to -5 lifts the icon in front of
				// the other layers.
				if (m_sprGoodsItem.atlas != null && m_sprGoodsItem.spriteName != null) {
					m_nDragFlag = 1;
					m_sprGoodsItem.transform.localPosition = new Vector3 (m_sprGoodsItem.transform.localPosition.x, m_sprGoodsItem.transform.localPosition.y, -5);
				}
			}
			else {
				UIPanel uipanel=m_objBaoguoPanel.transform.FindChild("DragPanel").GetComponent<UIPanel>();
				// The drop position is the icon's local position plus its parent's. For example, a
				// parent at x 40 and an icon at local x 50 give 90, which is past the 70
				// threshold. At 70 or less neither branch runs, and the item simply snaps back.
				Vector3 posGoodsItem=m_sprGoodsItem.transform.localPosition+m_sprGoodsItem.transform.parent.localPosition;
				Vector4 rectGoodsItem=new Vector4(posGoodsItem.x,posGoodsItem.y,m_sprGoodsItem.transform.localScale.x,m_sprGoodsItem.transform.localScale.y);
				if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() == 0 && rectGoodsItem.x > 70)
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), 0f, false);
				}
				if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum() > 0 && rectGoodsItem.x > 70)
				{
					handleBaoguoItems(null);
				}
				// Ending a drag removes the cursor and puts every sprite back at the local origin,
				// keeping the z layering -4, -4, -1, -2. Depths are restored only if state 2 was
				// reached, because only state 2 raised them.
				Destroy(m_sprDragGoodsItem.gameObject.GetComponent<UICursor>());
				m_sprDragGoodsItem.transform.localPosition=new Vector3(0,0,-4);
				m_sprGoodsItem.transform.localPosition=new Vector3(0,0,-4);
				m_sprGoodsItemBg1.transform.localPosition=new Vector3(0,0,-1);
				m_sprGoodsItemBg2.transform.localPosition=new Vector3(0,0,-2);
				if (m_nDragFlag == 2)
				{
					m_sprGoodsItemBg1.depth=0;
					m_sprGoodsItemBg2.depth=1;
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
	/// With null, finds the first empty bag cell and moves this slot's item into it, including the
	/// package and network updates. With a transform, only paints this slot's icon onto that bag
	/// cell, using the pack message the cell already holds. Both paths set
	/// SL_MyRoleManager.s_bRefresh.
	/// </summary>
	public void handleBaoguoItems(Transform transOri)
	{
		if (transOri == null)
		{
			SL_BaoguoPanelManager baoguoManager = m_objBaoguoPanel.GetComponent<SL_BaoguoPanelManager>();

			foreach (GameObject go in baoguoManager.m_listEquipList)
			{
				UISprite baoguoSprite = go.transform.FindChild("Main/Icon").GetComponent<UISprite>();
				UILabel baoguoEnhancedLabel = go.transform.FindChild("Main/Label_number").GetComponent<UILabel>();
				SL_BaoguoGoodsItem baoguoGoodsItem = go.GetComponent<SL_BaoguoGoodsItem>();
				// A bag cell counts as empty when its icon has no atlas.
				if (baoguoSprite.atlas == null)
				{
					//后台数据处理
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(m_packMessage.m_PID);
					// DontRequireReceiver lets the status object lack an UpdateBaoguoStatus
					// handler without raising an error.
					m_oBaoguoStatus.SendMessage("UpdateBaoguoStatus",null,SendMessageOptions.DontRequireReceiver);
					baoguoSprite.atlas=Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
					baoguoSprite.spriteName=m_sprGoodsItem.spriteName;

					baoguoGoodsItem.setPackMessage(m_packMessage);
					// Part 5 is the slot this component serves. The same index is used for
					// s_strPlayerEquipInfo and for the Unequip request below.
					baoguoGoodsItem.setItemPart(5);
					baoguoGoodsItem.SetItemLv(m_packMessage.m_itemlv,baoguoGoodsItem.getPackMessage().m_itemobj.basicID);

					baoguoGoodsItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
					baoguoGoodsItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);

					Z_Equip equip = (Z_Equip)baoguoGoodsItem.getPackMessage().m_itemobj.Item;
					if (equip.EnhancedLevel > 0)
					{
						// The text takes the form "+N"; for example, an enhanced level of 7 gives
						// "+7".
						baoguoEnhancedLabel.text = "+" + equip.EnhancedLevel.ToString ();
						baoguoEnhancedLabel.enabled = false;
					}
					else
					{
						baoguoEnhancedLabel.enabled = false;
					}
						
					// Clearing the atlas and sprite name marks the slot empty. This also stops
					// OnPress from arming another drag.
					m_sprGoodsItem.atlas = null;
					m_sprGoodsItem.spriteName=null;

					//脱下装备
					SL_RightPanelManager.s_strPlayerEquipInfo[5]=string.Empty;
					NetworkManager.getInstants().Unequip(baoguoGoodsItem.getPackMessage().m_PID,5);
				
					
					UpdateSpriteBg(false);
					m_packMessage = null;
					// Only the first empty cell is filled. If the bag has no empty cell, nothing
					// in the loop runs.
					break;
				}
			}
		}
		else
		{
			UISprite baoguoSprite = transOri.FindChild("Main/Icon").GetComponent<UISprite>();
			UILabel baoguoEnhancedLabel = transOri.FindChild("Main/Label_number").GetComponent<UILabel>();
			SL_BaoguoGoodsItem baoguoGoodsItem = transOri.GetComponent<SL_BaoguoGoodsItem>();
			//后台数据处理
			baoguoSprite.atlas=Z_Tools.GetUIAtlasByName(m_sprGoodsItem.atlas.name);
			baoguoSprite.spriteName=m_sprGoodsItem.spriteName;

			baoguoGoodsItem.setItemPart(5);
			baoguoGoodsItem.setItemIconSpriteAtlasName(m_sprGoodsItem.atlas.name);
			baoguoGoodsItem.setItemIconSpriteName(m_sprGoodsItem.spriteName);

			Z_Equip equip = (Z_Equip)baoguoGoodsItem.getPackMessage().m_itemobj.Item;
			if (equip.EnhancedLevel > 0)
			{
				baoguoEnhancedLabel.text = "+" + equip.EnhancedLevel.ToString ();
				baoguoEnhancedLabel.enabled = false;
			}
			else
			{
				baoguoEnhancedLabel.enabled = false;
			}
		}

		SL_MyRoleManager.s_bRefresh = true;
	}
	/// <summary>
	/// Looks up the child sprites again on every call, so it also works when called before Start
	/// has cached them. The strength digits and the arrow are hidden first, and the true branch
	/// turns them back on as needed.
	/// </summary>
	public void UpdateSpriteBg(bool flag)
	{
		m_sprGoodsItemBg1=transform.FindChild("Pos/iconbg").GetComponent<UISprite>();
		m_sprGoodsItemBg2=transform.FindChild("Pos/iconlv").GetComponent<UISprite>();
		m_sprDragGoodsItem=transform.FindChild("Pos/iconcursor").GetComponent<UISprite>();
		GameObject item_go=transform.FindChild("Pos/Sprite").GetComponent<UISprite>().gameObject;

		strengthNum_tran.gameObject.SetActive(false);

		if(equip_up_jiantou)
		{
			equip_up_jiantou.enabled=false;
		}
		if(flag)
		{
			m_sprGoodsItemBg1.gameObject.SetActive(true);
			m_sprGoodsItemBg2.gameObject.SetActive(true);
			m_sprDragGoodsItem.gameObject.SetActive(true);
			item_go.SetActive(true);
			// The grade frame is named from the item level; for example, level 3 gives
			// "itemstate_3".
			m_sprGoodsItemBg2.spriteName="itemstate_"+m_packMessage.m_itemlv;
			m_sprGoodsItemBg1.transform.localPosition=new Vector3(0,-1,-1);
			m_sprGoodsItemBg2.transform.localPosition=new Vector3(0,-1,-2);
			//仙尊徽记
			itemObject item=m_packMessage.m_itemobj;
						
			if(item_rank_eff!=null)
			{
				item_rank_eff.Init(item.basicID);
			}

			Z_Equip_data equip_data=(Z_Equip_data)item.Data;
			bool is_taozhuang_equip=item.isAoYi();
			// The set effect object is activated even when it has no Z_OnlyItem_TaoZhuangEff
			// component. Only the colour setup depends on the component being there.
			if(is_taozhuang_equip)
			{
				Z_OnlyItem_TaoZhuangEff taozhuang_eff=taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
				bool yoyi_is_jihuo=item.isAoYiJiHuo();
				if(taozhuang_eff!=null)
				{
					if(yoyi_is_jihuo)
					{
						taozhuang_eff.Init(Const.equip_aoyi_jihuo_color);
					}
					else
					{
						taozhuang_eff.Init(Const.equip_aoyi_color);
					}
				}
				taozhuang_eff_go.SetActive(true);
			}
			else
			{
				taozhuang_eff_go.SetActive(false);
			}

			bool is_motie_equip=m_packMessage.m_itemobj.isMoTie();
			if(is_motie_equip)
			{
				if(equip_up_jiantou)
				{
					equip_up_jiantou.enabled=true;
				}
			}
			else
			{
				if(equip_up_jiantou)
				{
					equip_up_jiantou.enabled=false;
				}
			}
			
			
			
			Z_Equip equip=(Z_Equip)item.Item;

			// The equip is initialised from the item's star and enchant rate before EnhancedLevel
			// is read.
			equip.init(item.nStar,item.nEnchantRate);
			
			if(equip.EnhancedLevel>0)
			{
				string enhanced_lv_str=equip.EnhancedLevel.ToString();
				float strengthNumX=0;
				// A one-digit level uses only strength_num01, placed at x 11. Two digits are split
				// into tens and units and placed at x 2. For example, level 12 gives "Enhanced_1"
				// followed by "Enhanced_2".
				if(enhanced_lv_str.Length==1)
				{
					strengthNumX=11;
					strength_num01.spriteName="Enhanced_"+equip.EnhancedLevel;
					strength_num01.enabled=true;
					strength_num02.enabled=false;
				}
				else
				{
					strengthNumX=2;
					strength_num02.spriteName="Enhanced_"+equip.EnhancedLevel%10;
					strength_num01.spriteName="Enhanced_"+equip.EnhancedLevel/10;
					strength_num01.enabled=true;
					strength_num02.enabled=true;
				}
				strengthNum_tran.localPosition=new Vector3(strengthNumX,strengthNum_tran.localPosition.y,strengthNum_tran.localPosition.z);
				strengthNum_tran.gameObject.SetActive(true);
			}
			else
			{
				strengthNum_tran.gameObject.SetActive(false);
			}


		
			m_sprDragGoodsItem.transform.localPosition=new Vector3(0,-1,-4);
		}
		else
		{
			// An empty slot moves its sprites far off-screen, then deactivates them along with the
			// icon and the effects.
			m_sprGoodsItemBg1.transform.localPosition=new Vector3(100000,100000,0);
			m_sprGoodsItemBg2.transform.localPosition=new Vector3(100000,100000,0);
			m_sprDragGoodsItem.transform.localPosition=new Vector3(10000,100000,0);
			
			m_sprGoodsItemBg1.gameObject.SetActive(false);
			m_sprGoodsItemBg2.gameObject.SetActive(false);
			m_sprDragGoodsItem.gameObject.SetActive(false);

			item_go.SetActive(false);
			taozhuang_eff_go.SetActive(false);
			if(item_rank_eff!=null)
			{
				item_rank_eff.gameObject.SetActive(false);
			}

		}
	}
}
