/*
 * Drives one slot of an NGUI bag grid. setPackMessage fills the slot from an S_PackMessage and
 * picks the icon, bind, strengthen and effect overlays by the message's m_Type (1, 2 or 3). Input
 * runs through OnPress, Update and OnClick. A press held past ten frames spawns a floating copy of
 * the icon that follows the cursor and, on release, is tested against the right panel's equipment
 * slots; a single or double click instead opens tips or may equip directly. A fast-sell mode turns
 * clicks into selection and builds a sell string that GetFastSelectedStr returns. Empty slots show
 * locked-pack states and route clicks to unlock or store flows, and a static flag keeps only one
 * unlock dialog open at a time.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Unity calls Update every frame. OnPress and OnClick are the message names NGUI sends to the
/// widget under the pointer, so nothing in this class calls them.
/// </summary>
public class SL_BaoguoGoodsItem : MonoBehaviour
{
	/// <summary>
	/// The APPTYPE decides which camera and z depth the drag cursor uses and how tip popups are
	/// parented. ROLE is also the only type whose drag release tries to drop the item into an
	/// equipment slot.
	/// </summary>
	public void setAppType(SL_BaoguoGoodsItem.APPTYPE type)
	{
		this.m_enumAppType = type;
	}

	public SL_BaoguoGoodsItem.APPTYPE getAppType()
	{
		return this.m_enumAppType;
	}

	public void setItemIndex(int index)
	{
		this.m_nItemIndex = index;
	}

	public int getItemIndex()
	{
		return this.m_nItemIndex;
	}

	public void setItemIconSpriteAtlasName(string spriteAtlasName)
	{
		this.m_strIconSpriteAtlasName = spriteAtlasName;
	}

	public string getItemIconSpriteAtlasName()
	{
		return this.m_strIconSpriteAtlasName;
	}

	public void setItemIconSpriteName(string spriteName)
	{
		this.m_strIconSpriteName = spriteName;
	}

	public string getItemIconSpriteName()
	{
		return this.m_strIconSpriteName;
	}

	/// <summary>
	/// Set to the matched equipment slot just before this item is handed to PutDragGoodsItem, both
	/// on drag release and in WareEquip.
	/// </summary>
	public void setDestTransform(Transform trans)
	{
		this.m_transDesItem = trans;
	}

	public Transform getDesTransform()
	{
		return this.m_transDesItem;
	}

	/// <summary>
	/// Values 0 to 7 map to the base equipment slot names and 11 to 18 to the shizhuang slot names
	/// in isInMatchPart; -1 disables dragging in OnPress.
	/// </summary>
	public void setItemPart(int itemType)
	{
		this.m_nItemPart = itemType;
	}

	public int getItemPart()
	{
		return this.m_nItemPart;
	}

	/// <summary>
	/// Every overlay is reset first, so a reused slot keeps none of the previous item's marks; the
	/// branch for the message type then turns the relevant overlays back on.
	/// </summary>
	public void setPackMessage(S_PackMessage packMessage)
	{
		this.main_go.SetActive(true);
		this.m_packMessage = packMessage;
		this.m_icosoulv.enabled = false;
		this.m_icosoulkind.enabled = false;
		this.icon_ani.enabled = false;
		this.icon_soul_lv_ani.enabled = false;
		this.m_ico_soul.enabled = false;
		this.equip_item_sp.enabled = false;
		this.m_ico.gameObject.SetActive(true);
		this.m_ico.enabled = true;
		this.isFastSell = false;
		this.bangding_sp.enabled = false;
		this.no_enough_lv_sp.enabled = false;
		this.taozhuang_eff_go.SetActive(false);
		this.strengthNum_tran.gameObject.SetActive(false);
		if (this.equip_up_jiantou)
		{
			this.equip_up_jiantou.enabled = false;
		}
		// With no message the main icon is hidden. Every type branch below also tests for null, so
		// only the final rescale still runs.
		if (this.m_packMessage == null)
		{
			this.m_ico.gameObject.SetActive(false);
			this.m_ico.enabled = false;
		}
		if (this.m_packMessage != null && this.m_packMessage.m_itemobj != null)
		{
			int goodsItemLvByID = Z_Tools.GetGoodsItemLvByID(this.m_packMessage.m_itemobj.basicID);
			int itemType = Player_ItemInfo.getItemType(this.m_packMessage.m_itemobj.basicID);
			if (goodsItemLvByID > Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
			{
				if (itemType == 1)
				{
					this.no_enough_lv_sp.enabled = false;
				}
				else if (itemType == 2)
				{
					Z_Item_data itemDataByID = Z_Item_data_Control.getInstants().getItemDataByID(this.m_packMessage.m_itemobj.basicID);
					if (itemDataByID.getItem_type() == 0)
					{
						this.no_enough_lv_sp.enabled = false;
					}
				}
			}
		}
		// For type 3 the item's Data is a hunshuxing_Data and its Item is a Z_Soul. The rank is
		// copied onto itemobj.Rank, which Update later uses to index Const.item_effect_rank_colors
		// when it highlights a drop slot.
		if (this.m_packMessage != null && this.m_packMessage.m_Type == 3)
		{
			itemObject itemobj = this.m_packMessage.m_itemobj;
			hunshuxing_Data hunshuxing_Data = (hunshuxing_Data)itemobj.Data;
			Z_Soul z_Soul = (Z_Soul)itemobj.Item;
			itemobj.Rank = hunshuxing_Data.getRank();
			int rank = hunshuxing_Data.getRank();
			UIAtlas uiatlasByName = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
			this.m_ico.gameObject.SetActive(false);
			this.m_ico.enabled = false;
			// The atlas is reassigned only when its name differs, so an icon already on
			// Atlas_soul_1 keeps its current atlas reference.
			if (this.m_ico.atlas != null)
			{
				if (!this.m_ico.atlas.name.Equals("Atlas_soul_1"))
				{
					this.m_ico.atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
				}
			}
			else
			{
				this.m_ico.atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
			}
			// Kind 3 formats as "soul_kind_03", so the first frame is "soul_kind_03_000", and the
			// same prefix lets the UISpriteAnimation cycle through every sprite whose name starts
			// with it.
			string str = "soul_kind_" + hunshuxing_Data.getKind().ToString("d2");
			this.m_ico_soul.spriteName = str + "_000";
			UISpriteAnimation component = this.m_ico_soul.GetComponent<UISpriteAnimation>();
			component.namePrefix = str;
			this.m_icosoulkind.atlas = uiatlasByName;
			this.m_icosoulkind.spriteName = "soul_kind1_" + hunshuxing_Data.getKind1().ToString("d2");
			this.m_icolv.spriteName = "itemstate_" + rank;
			if (this.item_rank_eff != null)
			{
				this.item_rank_eff.Init(hunshuxing_Data.getID(), 0);
			}
			this.m_icosoulkind.enabled = true;
			// The kind sprite sits at depth 5, below the soul animation at depth 10.
			this.m_icosoulkind.depth = 5;
			this.m_ico_soul.depth = 10;
			// Kind 3 animates at 20 frames per second; every other kind animates at 10.
			if (hunshuxing_Data.getKind() == 3)
			{
				component.framesPerSecond = 20;
			}
			else
			{
				component.framesPerSecond = 10;
			}
			this.m_ico_soul.transform.localScale = new Vector3(50f, 50f, 1f);
			this.m_ico_soul.enabled = true;
			this.m_icosoulv.enabled = true;
			this.icon_ani.enabled = true;
			this.icon_soul_lv_ani.enabled = true;
			if (itemobj.binding == 1)
			{
				this.bangding_sp.enabled = true;
			}
		}
		else if (this.m_packMessage != null && this.m_packMessage.m_Type == 1)
		{
			// Type 1 is equipment: Item is a Z_Equip and Data is a Z_Equip_data.
			Z_Equip z_Equip = (Z_Equip)this.m_packMessage.m_itemobj.Item;
			Z_Equip_data z_Equip_data = (Z_Equip_data)this.m_packMessage.m_itemobj.Data;
			bool flag = this.m_packMessage.m_itemobj.isAoYi();
			// When isAoYi is true, the taozhuang effect is tinted with one of two colors chosen by
			// isAoYiJiHuo, and the rank effect object is switched off while it shows.
			if (flag)
			{
				Z_OnlyItem_TaoZhuangEff taoZhuangEff = this.taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
				bool aoYiJiHuo = this.m_packMessage.m_itemobj.isAoYiJiHuo();
				if (taoZhuangEff != null)
				{
					if (aoYiJiHuo)
					{
						taoZhuangEff.Init(Const.equip_aoyi_jihuo_color);
					}
					else
					{
						taoZhuangEff.Init(Const.equip_aoyi_color);
					}
				}
				this.taozhuang_eff_go.SetActive(true);
				if (this.item_rank_eff != null)
				{
					this.item_rank_eff.gameObject.SetActive(false);
				}
			}
			else
			{
				this.taozhuang_eff_go.SetActive(false);
			}
			if (this.m_packMessage.m_itemobj.isMoTie())
			{
				if (this.equip_up_jiantou)
				{
					this.equip_up_jiantou.enabled = true;
				}
			}
			else if (this.equip_up_jiantou)
			{
				this.equip_up_jiantou.enabled = false;
			}
			// EnhancedLevel is read only after init has received this item's nStar and
			// nEnchantRate.
			z_Equip.init(this.m_packMessage.m_itemobj.nStar, this.m_packMessage.m_itemobj.nEnchantRate, null);
			if (z_Equip.EnhancedLevel > 0)
			{
				// The level is drawn as one or two digit sprites. Level 7 gives "Enhanced_7" with
				// the container at x 11. Level 12 gives "Enhanced_1" then "Enhanced_2" with the
				// container at x 2, leaving room for the second digit. The y and z positions are
				// kept.
				string text = z_Equip.EnhancedLevel.ToString();
				float x = 0f;
				if (text.Length == 1)
				{
					x = 11f;
					this.strength_num01.spriteName = "Enhanced_" + z_Equip.EnhancedLevel;
					this.strength_num01.enabled = true;
					this.strength_num02.enabled = false;
				}
				else
				{
					x = 2f;
					this.strength_num02.spriteName = "Enhanced_" + z_Equip.EnhancedLevel % 10;
					this.strength_num01.spriteName = "Enhanced_" + z_Equip.EnhancedLevel / 10;
					this.strength_num01.enabled = true;
					this.strength_num02.enabled = true;
				}
				this.strengthNum_tran.localPosition = new Vector3(x, this.strengthNum_tran.localPosition.y, this.strengthNum_tran.localPosition.z);
				this.strengthNum_tran.gameObject.SetActive(true);
			}
			else
			{
				this.strengthNum_tran.gameObject.SetActive(false);
			}
			if (this.m_packMessage.m_itemobj.binding == 1)
			{
				this.bangding_sp.enabled = true;
			}
			int profession = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
			int equipProfession = z_Equip_data.getProfession();
			if (profession != equipProfession && equipProfession != 0)
			{
				this.no_enough_lv_sp.enabled = false;
			}
		}
		else if (this.m_packMessage != null && this.m_packMessage.m_Type == 2)
		{
			if (this.m_packMessage.m_itemobj.binding == 1)
			{
				this.bangding_sp.enabled = true;
			}
			// Integer division picks the ID band: 241003 / 10000 = 24. Items in that band are
			// checked against the player's equipped entries, and on a match equip_item_sp is
			// shown.
			if (this.m_packMessage.m_itemobj.basicID / 10000 == 24)
			{
				string[] equipItem = Z_Player_Manager.getInstants().getPlayeInfo().getEquipItem();
				for (int i = 0; i < equipItem.Length; i++)
				{
					// An entry whose first part is empty is skipped, and int.Parse throws if the
					// first part is not a number. A two-part entry must match both basicID and
					// propID; any other shape is matched on basicID alone. The loop does not stop
					// at the first match.
					string[] array = Z_Tools.SplitStringToArray(equipItem[i]);
					if (!string.IsNullOrEmpty(equipItem[i]) && !string.IsNullOrEmpty(array[0]))
					{
						int num = int.Parse(array[0]);
						string empty = string.Empty;
						if (array.Length == 2)
						{
							empty = array[1];
							if (this.m_packMessage.m_itemobj.basicID == num && this.m_packMessage.m_itemobj.propID == empty)
							{
								this.equip_item_sp.enabled = true;
							}
						}
						else if (this.m_packMessage.m_itemobj.basicID == num)
						{
							this.equip_item_sp.enabled = true;
						}
					}
				}
			}
		}
		// The main icon is rescaled to 50 whatever the type; UpdateVipUnLock and UpdateLockedTime
		// use 60 for their box icons.
		this.m_ico.transform.localScale = new Vector3(50f, 50f, 50f);
	}

	public S_PackMessage getPackMessage()
	{
		return this.m_packMessage;
	}

	/// <summary>
	/// A level of -1 hides the background and level sprites by making their colors transparent, so
	/// their sprite names are kept, and it deactivates the rank effect. Any other level picks the
	/// sprite by number: 4 gives "itemstate_4".
	/// </summary>
	public void SetItemLv(int lv, int basic_id)
	{
		if (lv == -1)
		{
			this.m_icobg.color = Color.clear;
			this.m_icolv.color = Color.clear;
			if (this.item_rank_eff != null)
			{
				this.item_rank_eff.gameObject.SetActive(false);
			}
		}
		else
		{
			this.m_icobg.color = Color.white;
			this.m_icolv.color = Color.white;
			this.m_icolv.spriteName = "itemstate_" + lv;
			if (this.item_rank_eff != null)
			{
				this.item_rank_eff.Init(basic_id, 0);
			}
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		// The draggable panel is looked up on the parent every frame until it is found, so a slot
		// reparented after creation still picks it up.
		if (this.m_panelDrag == null && base.transform.parent != null)
		{
			this.m_panelDrag = base.transform.parent.GetComponent<UIDraggablePanel>();
		}
		// OnPress sets the flag to 1 and resets the frame counter. The drag starts on the eleventh
		// held frame, when the index exceeds 10; a release before that resets the counter, so a
		// short tap never spawns a clone.
		if (this.m_nDragFlag == 1)
		{
			this.m_nFrameIndex++;
			if (this.m_nFrameIndex > 10)
			{
				Transform transform = base.transform.FindChild("Main/Icon");
				// The clone is parented under the grandparent's "Drag" child. Its icon and level
				// sprites copy this slot's, and the cursor child takes the background's atlas and
				// sprite at zero scale, so it stays invisible while UICursor moves it.
				SL_BaoguoGoodsItem.s_objIconClone = (UnityEngine.Object.Instantiate(this.m_objDragSprite) as GameObject);
				SL_BaoguoGoodsItem.s_objIconClone.name = "IconClone";
				SL_BaoguoGoodsItem.s_objIconClone.transform.parent = base.transform.parent.parent.FindChild("Drag");
				SL_DragItemSprite component = SL_BaoguoGoodsItem.s_objIconClone.GetComponent<SL_DragItemSprite>();
				component.SetIcon(this.m_packMessage.m_itemobj);
				UISprite iconLv = SL_BaoguoGoodsItem.s_objIconClone.transform.FindChild("Other/iconlv").GetComponent<UISprite>();
				UISprite icon = SL_BaoguoGoodsItem.s_objIconClone.transform.FindChild("Other/icon").GetComponent<UISprite>();
				UISprite iconCursor = SL_BaoguoGoodsItem.s_objIconClone.transform.FindChild("Other/iconcursor").GetComponent<UISprite>();
				UISprite iconBg = SL_BaoguoGoodsItem.s_objIconClone.transform.FindChild("Other/iconbg").GetComponent<UISprite>();
				iconLv.atlas = this.m_icolv.atlas;
				iconLv.spriteName = this.m_icolv.spriteName;
				icon.atlas = transform.GetComponent<UISprite>().atlas;
				icon.spriteName = transform.GetComponent<UISprite>().spriteName;
				iconCursor.atlas = iconBg.atlas;
				iconCursor.spriteName = iconBg.spriteName;
				iconCursor.transform.localScale = Vector3.zero;
				UICursor uicursor = SL_BaoguoGoodsItem.s_objIconClone.transform.FindChild("Other/iconcursor").gameObject.AddComponent<UICursor>();
				// ROLE uses the root uiCamera at z -625. STATEDIAGRAM uses the camera on the fifth
				// ancestor at z -307.
				if (this.m_enumAppType == SL_BaoguoGoodsItem.APPTYPE.ROLE)
				{
					uicursor.uiCamera = G_PanelRoot.instance.uiCamera;
					uicursor.m_z = -625f;
				}
				else if (this.m_enumAppType == SL_BaoguoGoodsItem.APPTYPE.STATEDIAGRAM)
				{
					uicursor.uiCamera = base.transform.parent.parent.parent.parent.parent.camera;
					uicursor.m_z = -307f;
				}
				// Hiding main_go makes the slot look emptied, and disabling the draggable panel
				// keeps the drag from scrolling the grid. Flag 2 stops this block from running
				// again during the same drag.
				this.UpdateGoodsItemSprite(false);
				this.m_panelDrag.enabled = false;
				this.m_nDragFlag = 2;
				// Parts below 11 need the BASEEQUIP page and parts from 11 up need SHIZHUANG. The
				// page is switched before the container lookup, which reads s_enumCurEquipPage
				// again afterwards.
				if (this.m_nItemPart < 11 && SL_RightPanelManager.s_enumCurEquipPage != SL_RightPanelManager.ROLEEQUIPPAGE.BASEEQUIP)
				{
					this.m_cRightPanelManager.my_role_manager.ShowEquipPage(0);
					this.m_cRightPanelManager.ChangeEquipPage(SL_RightPanelManager.ROLEEQUIPPAGE.BASEEQUIP);
				}
				else if (this.m_nItemPart >= 11 && SL_RightPanelManager.s_enumCurEquipPage != SL_RightPanelManager.ROLEEQUIPPAGE.SHIZHUANG)
				{
					this.m_cRightPanelManager.my_role_manager.ShowEquipPage(1);
					this.m_cRightPanelManager.ChangeEquipPage(SL_RightPanelManager.ROLEEQUIPPAGE.SHIZHUANG);
				}
				Transform equipPage = null;
				if (SL_RightPanelManager.s_enumCurEquipPage == SL_RightPanelManager.ROLEEQUIPPAGE.BASEEQUIP)
				{
					equipPage = this.m_tranRightPanel.FindChild("PlayerAndEquip/BaseEquip");
				}
				else if (SL_RightPanelManager.s_enumCurEquipPage == SL_RightPanelManager.ROLEEQUIPPAGE.SHIZHUANG)
				{
					equipPage = this.m_tranRightPanel.FindChild("PlayerAndEquip/ShiZhuangEquip");
				}
				Transform rightPanelEquipTransform = this.GetRightPanelEquipTransform(equipPage);
				// When the profession fits, the target slot's Pos/Effect is pulled in front at z
				// -2 and tinted by rank. OnPress later parks it at 100000 to hide it.
				if (this.IsEquipmentMatchedProfession())
				{
					Transform effect = rightPanelEquipTransform.FindChild("Pos/Effect");
					effect.localPosition = new Vector3(0f, 0f, -2f);
					effect.FindChild("Sprite").GetComponent<UISprite>().color = (Color)Const.item_effect_rank_colors[this.m_packMessage.m_itemobj.Rank];
				}
			}
		}
		// s_objIconClone is static, so this block runs in every item's Update while any drag is
		// active. The clone jumps to the cursor child's world position, and the child is then
		// re-centred, so the clone follows wherever UICursor moved the child. The z is pinned at
		// -625, and the child transforms are cached per instance on first use.
		if (SL_BaoguoGoodsItem.s_objIconClone != null)
		{
			if (this.tranIconCursor == null)
			{
				this.tranIconCursor = SL_BaoguoGoodsItem.s_objIconClone.transform.FindChild("Other/iconcursor");
				this.tranIcon = SL_BaoguoGoodsItem.s_objIconClone.transform.FindChild("Other/icon");
				this.tranIconLv = SL_BaoguoGoodsItem.s_objIconClone.transform.FindChild("Other/iconlv");
				this.tranIconBg = SL_BaoguoGoodsItem.s_objIconClone.transform.FindChild("Other/iconbg");
			}
			SL_BaoguoGoodsItem.s_objIconClone.transform.position = this.tranIconCursor.position;
			SL_BaoguoGoodsItem.s_objIconClone.transform.localPosition = new Vector3(SL_BaoguoGoodsItem.s_objIconClone.transform.localPosition.x, SL_BaoguoGoodsItem.s_objIconClone.transform.localPosition.y, -625f);
			this.tranIconCursor.localPosition = Vector3.zero;
			this.tranIcon.localPosition = new Vector3(0f, 0f, -625f);
			this.tranIconLv.localPosition = new Vector3(0f, 0f, -1f);
			this.tranIconBg.localPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Entering or leaving fast-sell always drops the pending sell string and selection. When
	/// leaving, the count label goes back to white.
	/// </summary>
	public void SetFastSell(bool m_isFastSell)
	{
		this.sell_str = null;
		this.isFastSell = m_isFastSell;
		this.isFastSelected = false;
		if (!this.isFastSell && this.m_packMessage != null && this.m_packMessage.m_itemobj != null)
		{
			this.num_label.text = "[ffffff]" + this.m_packMessage.m_itemobj.num + "[-]";
			this.fast_select_sp.enabled = false;
		}
	}

	public void OnClick()
	{
		// Outside fast-sell mode, with flag 2 set in m_nCanDragAndEquip and an item present,
		// clicks are counted. The first click schedules yanshi in 0.2 seconds and returns. A
		// second click before then runs yanshi at once with a count of 2, and the pending Invoke
		// later finds the count at 0 and only resets it.
		if (!this.isFastSell && Z_Tools.IsFlag(this.m_nCanDragAndEquip, 2) && this.m_packMessage != null && this.m_packMessage.m_itemobj != null)
		{
			this.m_nEquipedOrTips++;
			if (this.m_nEquipedOrTips == 1)
			{
				base.Invoke("yanshi", 0.2f);
				return;
			}
			this.yanshi();
		}
		else if (this.isFastSell && this.m_packMessage != null && this.m_packMessage.m_itemobj != null)
		{
			// In fast-sell mode each click toggles selection, and the unit price is read from the
			// data class that matches the type.
			this.isFastSelected = !this.isFastSelected;
			int count = this.m_packMessage.m_itemobj.num;
			int price = 0;
			if (this.m_packMessage.m_Type == 3)
			{
				hunshuxing_Data hunshuxing_Data = (hunshuxing_Data)this.m_packMessage.m_itemobj.Data;
				price = hunshuxing_Data.getPrice();
			}
			else if (this.m_packMessage.m_Type == 1)
			{
				Z_Equip_data z_Equip_data = (Z_Equip_data)this.m_packMessage.m_itemobj.Data;
				price = z_Equip_data.getPrice();
			}
			else
			{
				Z_Item_data z_Item_data = (Z_Item_data)this.m_packMessage.m_itemobj.Data;
				int id = z_Item_data.getID();
				// IDs 220012 to 220016 show a cannot-sell tip and force the selection off, so the
				// else branch below restores the label; the price is still read.
				if (id >= 220012 && id <= 220016)
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("ciwupinwufachushou"), 0f, false);
					this.isFastSelected = false;
				}
				price = z_Item_data.getPrice();
			}
			if (this.isFastSelected)
			{
				// A stack of more than one opens the number picker for this item. A single item
				// builds sell_str at once: propID "P7" with price 250 gives "P7;1;250". A count of
				// 0 builds nothing.
				if (count > 1)
				{
					Z_PackSelectNumber.ShowPackSelectNumber(this.m_packMessage.m_itemobj, this);
				}
				else if (count == 1)
				{
					this.sell_str = this.m_packMessage.m_itemobj.propID + ";" + count + ";" + price;
					if (this.m_packMessage.m_itemobj.type == 1)
					{
						Z_Equip z_Equip = (Z_Equip)this.m_packMessage.m_itemobj.Item;
						string text = string.Empty;
						bool flag = false;
						// Equipment whose destroy-warning text is non-empty asks for confirmation
						// first. OK marks the selected sprite, and cancel clears both sell_str and
						// the selection. Empty text marks the sprite at once.
						text = Z_Tools.getDestroyEquipTipStr(0, z_Equip.EnhancedLevel, z_Equip.aoyi_tao_id, z_Equip.Groove_Soul_Array);
						if (string.IsNullOrEmpty(text))
						{
							flag = false;
						}
						else
						{
							flag = true;
						}
						if (flag)
						{
							Z_BaseTip01.ShowBaseTip01(new Action(this.FastSellStrOkBtn), new Action(this.FastSellStrCancelBtn), text, null, UIWidget.Pivot.Left);
						}
						else
						{
							this.FastSellStrOkBtn();
						}
					}
					else
					{
						this.FastSellStrOkBtn();
					}
				}
			}
			else
			{
				this.num_label.text = "[ffffff]" + this.m_packMessage.m_itemobj.num + "[-]";
				this.fast_select_sp.enabled = false;
			}
		}
		else if (!this.isFastSell)
		{
			this.ShowGoodsTips();
		}
	}

	public void FastSellStrOkBtn()
	{
		this.fast_select_sp.enabled = true;
	}

	/// <summary>
	/// The label is restored only when fast-sell mode is off; in fast-sell mode, cancelling clears
	/// the string and the selection but leaves the label as it is.
	/// </summary>
	public void FastSellStrCancelBtn()
	{
		this.sell_str = null;
		this.isFastSelected = false;
		if (!this.isFastSell && this.m_packMessage != null && this.m_packMessage.m_itemobj != null)
		{
			this.num_label.text = "[ffffff]" + this.m_packMessage.m_itemobj.num + "[-]";
			this.fast_select_sp.enabled = false;
		}
	}

	/// <summary>
	/// A count of 1 shows tips. A count above 1 equips items whose basicID lies in [100000,
	/// 200000): 150320 equips, while 240001 shows tips. Any other count does nothing, and the
	/// counter always ends at 0.
	/// </summary>
	public void yanshi()
	{
		if (this.m_nEquipedOrTips == 1)
		{
			this.ShowGoodsTips();
		}
		else if (this.m_nEquipedOrTips > 1)
		{
			if (this.m_packMessage.m_itemobj.basicID >= 100000 && this.m_packMessage.m_itemobj.basicID < 200000)
			{
				this.WareEquip();
			}
			else
			{
				this.ShowGoodsTips();
			}
		}
		this.m_nEquipedOrTips = 0;
	}

	/// <summary>
	/// The label shows the stack left after selling, in NGUI red markup: 10 in stock with 3 picked
	/// gives "[ff0000]7[-]". The caller supplies the full sell string.
	/// </summary>
	public void SetSellStr(string m_sell_str, int m_num)
	{
		this.sell_str = m_sell_str;
		int num = this.m_packMessage.m_itemobj.num - m_num;
		this.num_label.text = "[ff0000]" + num + "[-]";
		this.fast_select_sp.enabled = true;
	}

	/// <summary>
	/// Returns null whenever the slot is not selected, even if sell_str still holds an earlier
	/// value.
	/// </summary>
	public string GetFastSelectedStr()
	{
		if (this.isFastSelected)
		{
			return this.sell_str;
		}
		return null;
	}

	/// <summary>
	/// Sends a request to use one of the item with this message's m_PID, then shows the waiting
	/// dialog.
	/// </summary>
	public void ItemUseButton()
	{
		NetworkManager.getInstants().updataUseItemInfo(this.m_packMessage.m_PID, 1);
		C_WaiteControl.ShowDialog();
	}

	private void OnPress(bool isPress)
	{
		// Drag needs a part other than -1, a right panel and flag 1 in m_nCanDragAndEquip. A press
		// arms the drag only when the icon has both an atlas and a sprite name.
		if (this.m_nItemPart != -1 && this.m_tranRightPanel != null && Z_Tools.IsFlag(this.m_nCanDragAndEquip, 1))
		{
			if (isPress)
			{
				UISprite component = base.transform.FindChild("Main/Icon").GetComponent<UISprite>();
				if (component.atlas != null && component.spriteName != null)
				{
					this.m_nDragFlag = 1;
				}
			}
			else
			{
				// On release, the equip drop is tried only if the clone was actually spawned. For
				// ROLE, the slots of the current equipment page are scanned.
				if (SL_BaoguoGoodsItem.s_objIconClone != null)
				{
					this.UpdateGoodsItemSprite(true);
					if (this.m_enumAppType == SL_BaoguoGoodsItem.APPTYPE.ROLE)
					{
						Transform transform = null;
						if (SL_RightPanelManager.s_enumCurEquipPage == SL_RightPanelManager.ROLEEQUIPPAGE.BASEEQUIP)
						{
							transform = this.m_tranRightPanel.FindChild("PlayerAndEquip/BaseEquip");
						}
						else if (SL_RightPanelManager.s_enumCurEquipPage == SL_RightPanelManager.ROLEEQUIPPAGE.SHIZHUANG)
						{
							transform = this.m_tranRightPanel.FindChild("PlayerAndEquip/ShiZhuangEquip");
						}
						for (int i = 0; i < transform.GetChildCount(); i++)
						{
							Transform child = transform.GetChild(i);
							Z_Equip_data z_Equip_data = (Z_Equip_data)this.m_packMessage.m_itemobj.Data;
							// Each slot's effect is parked at 100000 to hide any highlight that
							// Update put there. The first slot that passes the position, part,
							// profession and level checks receives the item; binding is set to 1
							// on the local item before the hand-off, and the scan stops.
							Transform effect = child.FindChild("Pos/Effect");
							if (effect != null)
							{
								effect.localPosition = new Vector3(100000f, 100000f, 0f);
							}
							if (this.getDropItem(SL_BaoguoGoodsItem.s_objIconClone.transform, child) && this.isInMatchPart(child) && this.IsEquipmentMatchedProfession() && Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() >= z_Equip_data.getLevel())
							{
								this.setDestTransform(child);
								this.m_packMessage.m_itemobj.binding = 1;
								this.m_cRightPanelManager.PutDragGoodsItem(this);
								break;
							}
							// If no slot took the item and the clone's local position passes
							// Z_Tools.isInRect with these bounds, one red tip names the first
							// failed check, in the order profession, level, part. The part check
							// uses the last child.
							if (i == transform.GetChildCount() - 1 && Z_Tools.isInRect(SL_BaoguoGoodsItem.s_objIconClone.transform.localPosition, new Vector4(188f, -10f, 293f, 315f)))
							{
								if (!this.IsEquipmentMatchedProfession())
								{
									Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("equipprofessionnotmatched"), Color.red, 0f);
								}
								else if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < z_Equip_data.getLevel())
								{
									Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("equiplevelnotmatched"), Color.red, 0f);
								}
								else if (!this.isInMatchPart(child))
								{
									Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("equippartnotmatched"), Color.red, 0f);
								}
							}
						}
					}
					// Destroying the clone and nulling the static stops the follow block in
					// Update. Clearing tranIconCursor makes the next drag look up fresh children.
					UnityEngine.Object.Destroy(SL_BaoguoGoodsItem.s_objIconClone);
					this.tranIconCursor = null;
					SL_BaoguoGoodsItem.s_objIconClone = null;
				}
				// The panel is re-enabled and the flag reset on every release in the gate, even
				// when no clone was spawned.
				this.m_panelDrag.enabled = true;
				this.m_nDragFlag = 0;
			}
		}
		// Runs on press and on release, and even when the gate fails, so the hold count always
		// starts from zero.
		this.m_nFrameIndex = 0;
	}

	/// <summary>
	/// The slot background must use one of four sprite names, and the two transforms must lie
	/// within 50 units of each other on both x and y. A clone at (120, 40) and a slot at (100, 80)
	/// differ by 20 and 40, so the drop is accepted.
	/// </summary>
	private bool getDropItem(Transform orgt, Transform dest)
	{
		Transform transform = dest.FindChild("Pos/Background");
		if (!(transform != null))
		{
			Debug.Log(dest.name + " trans is null");
			return false;
		}
		UISprite component = transform.GetComponent<UISprite>();
		if (!(component != null))
		{
			return false;
		}
		if ((component.spriteName.Equals("wupinge") || component.spriteName.Equals("shizhuangdi") || component.spriteName.Equals("jinkuang") || component.spriteName.Equals("libao_item_bg")) && Mathf.Abs(orgt.position.x - dest.position.x) <= 50f && Mathf.Abs(orgt.position.y - dest.position.y) <= 50f)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// A slot matches when its GameObject name is the one paired with this item's part. Part values
	/// 8 to 10 match no name.
	/// </summary>
	public bool isInMatchPart(Transform dest)
	{
		return (dest.name.Equals("wuqi") && this.m_nItemPart == 0) || (dest.name.Equals("shangyi") && this.m_nItemPart == 1) || (dest.name.Equals("shiwu") && this.m_nItemPart == 2) || (dest.name.Equals("shouwan") && this.m_nItemPart == 3) || (dest.name.Equals("xiayi") && this.m_nItemPart == 4) || (dest.name.Equals("xiezi") && this.m_nItemPart == 5) || (dest.name.Equals("xianglian") && this.m_nItemPart == 6) || (dest.name.Equals("jiezhi") && this.m_nItemPart == 7) || (dest.name.Equals("shizhuangwuqi") && this.m_nItemPart == 11) || (dest.name.Equals("shizhuangshangyi") && this.m_nItemPart == 12) || (dest.name.Equals("shizhuangshiwu") && this.m_nItemPart == 13) || (dest.name.Equals("shizhuangshouwan") && this.m_nItemPart == 14) || (dest.name.Equals("shizhuangxiayi") && this.m_nItemPart == 15) || (dest.name.Equals("shizhuangxiezi") && this.m_nItemPart == 16) || (dest.name.Equals("shizhuangxianglian") && this.m_nItemPart == 17) || (dest.name.Equals("shizhuangjiezhi") && this.m_nItemPart == 18);
	}

	/// <summary>
	/// Uses the same name-to-part table as isInMatchPart and returns the first matching child, or
	/// null when none match.
	/// </summary>
	public Transform GetRightPanelEquipTransform(Transform transParent)
	{
		Transform result;
		for (int i = 0; i < transParent.GetChildCount(); i++)
		{
			Transform child = transParent.GetChild(i);
			if ((child.name.Equals("wuqi") && this.m_nItemPart == 0) || (child.name.Equals("shangyi") && this.m_nItemPart == 1) || (child.name.Equals("shiwu") && this.m_nItemPart == 2) || (child.name.Equals("shouwan") && this.m_nItemPart == 3) || (child.name.Equals("xiayi") && this.m_nItemPart == 4) || (child.name.Equals("xiezi") && this.m_nItemPart == 5) || (child.name.Equals("xianglian") && this.m_nItemPart == 6) || (child.name.Equals("jiezhi") && this.m_nItemPart == 7) || (child.name.Equals("shizhuangwuqi") && this.m_nItemPart == 11) || (child.name.Equals("shizhuangshangyi") && this.m_nItemPart == 12) || (child.name.Equals("shizhuangshiwu") && this.m_nItemPart == 13) || (child.name.Equals("shizhuangshouwan") && this.m_nItemPart == 14) || (child.name.Equals("shizhuangxiayi") && this.m_nItemPart == 15) || (child.name.Equals("shizhuangxiezi") && this.m_nItemPart == 16) || (child.name.Equals("shizhuangxianglian") && this.m_nItemPart == 17) || (child.name.Equals("shizhuangjiezhi") && this.m_nItemPart == 18))
			{
				result = child;
				return result;
			}
		}
		result = null;
		return result;
	}

	/// <summary>
	/// An equipment profession of 0 fits any player profession.
	/// </summary>
	public bool IsEquipmentMatchedProfession()
	{
		int profession = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
		Z_Equip_data z_Equip_data = (Z_Equip_data)this.m_packMessage.m_itemobj.Data;
		return profession == z_Equip_data.getProfession() || z_Equip_data.getProfession() == 0;
	}

	public void UpdateGoodsItemSprite(bool flag)
	{
		this.main_go.SetActive(flag);
	}

	public void ShowGoodsTips()
	{
		if (this.m_packMessage != null)
		{
			if (this.m_enumAppType == SL_BaoguoGoodsItem.APPTYPE.ROLE)
			{
				// For ROLE equipment, the tip manager's m_transBaoGuoItem is set to this slot
				// before the equipment popup opens.
				if (this.m_packMessage.m_Type == 1)
				{
					Z_Tip_Manager.getInstants().m_transBaoGuoItem = base.transform;
					Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, this.m_packMessage.m_PID, null, true, true);
				}
				else if (this.m_packMessage.m_itemobj != null)
				{
					if (this.m_packMessage.m_Type == 2)
					{
						Z_Item_data z_Item_data = (Z_Item_data)this.m_packMessage.m_itemobj.Data;
						// The effect string is parsed into an int list whose first two entries
						// become the effect type and number. A list with fewer than two entries
						// throws here. An effect type above 0 together with item_type 0 opens the
						// popup that has a use button wired to ItemUseButton.
						ArrayList arrayList = Z_Tools.createIntListFromString(z_Item_data.getEffect());
						this.item_effect_type = (int)arrayList[0];
						this.item_effect_num = (int)arrayList[1];
						if (this.item_effect_type > 0 && z_Item_data.getItem_type() == 0)
						{
							Z_Tip_Manager.getInstants().StartTipUsePopItemInfo(this.m_packMessage.m_itemobj.basicID.ToString(), new Action(this.ItemUseButton), null, this.m_packMessage.m_itemobj, this.m_packMessage.m_PID);
						}
						else
						{
							Z_Tip_Manager.getInstants().StartTipPopItemInfo(5, this.m_packMessage.m_itemobj.basicID.ToString(), this.m_packMessage.m_itemobj, this.m_packMessage.m_PID);
						}
					}
					else
					{
						Z_Tip_Manager.getInstants().StartTipPopItemInfo(5, this.m_packMessage.m_itemobj.basicID.ToString(), this.m_packMessage.m_itemobj, this.m_packMessage.m_PID);
					}
				}
				else if (this.m_packMessage.m_itemobj == null)
				{
					// Once the first time-locked pack's timer has reached 0, a click sends the
					// timed unlock request with the current count.
					if (this.isLockedFirstPack && this.locked_time <= 0f)
					{
						NetworkManager.getInstants().timeunlockpackage(Z_Player_Manager.getInstants().getPlayer_PackageInfo().time_unlocked_packageCount);
						C_WaiteControl.ShowDialog();
					}
					// Any other locked index opens the diamond dialog, except index 0 after its
					// timer has expired. The cost is index times the per-slot price: index 3 at 20
					// each costs 60. "X" becomes the green cost and "Y" the count. The static flag
					// stays set until OK or cancel clears it.
					if (this.LockedPackIndex >= 0 && !this.isLockedFirstPack)
					{
						if (!(this.LockedPackIndex == 0 && this.locked_time <= 0f))
						{
							if (SL_BaoguoGoodsItem.isShowUnLockPack)
							{
								return;
							}
							SL_BaoguoGoodsItem.isShowUnLockPack = true;
							this.will_open_locked_num = this.LockedPackIndex;
							this.open_total_cast_diamond = this.will_open_locked_num * ClientConst.getInstants().getOpen_locked_diamond();
							string p_context = Z_Tools.ui_chars_get("huafeixuanshimaibeibao").Replace("X", "[00ff00]" + this.open_total_cast_diamond + "[-]");
							p_context = p_context.Replace("Y", this.will_open_locked_num.ToString());
							Z_Tip_SellSecond.ShowUnlockedPackNumsSecond(new Action(this.OpenNumsLockedPack), new Action(this.OpenNumsLockedPackCancel), p_context);
						}
					}
					// isVipUnLockPack sends the VIP unlock request at once, while isVipLockPack
					// offers the top-up dialog.
					if (this.isVipUnLockPack)
					{
						NetworkManager.getInstants().vipUnlockedPackage(Z_Player_Manager.getInstants().getPlayer_PackageInfo().vip_unlocked_packageCount);
						C_WaiteControl.ShowDialog();
					}
					if (this.isVipLockPack)
					{
						if (SL_BaoguoGoodsItem.isShowUnLockPack)
						{
							return;
						}
						SL_BaoguoGoodsItem.isShowUnLockPack = true;
						// A return of 0 shows nothing, so the static guard is cleared again right
						// away.
						int num = VipControl.getInstance().VipPackNeedVipNum(Z_Player_Manager.getInstants().GetVIPManager().GetVipNum());
						if (num != 0)
						{
							string vipTip = Z_Tools.ui_chars_get("vipopenbox").Replace("X", num.ToString());
							Z_Tip_SellSecond.ShowVipBox(new Action(this.GotoStoreChongZhi), new Action(this.GotoStoreChongZhiCnacel), vipTip);
							return;
						}
						SL_BaoguoGoodsItem.isShowUnLockPack = false;
					}
				}
			}
			else if (this.m_enumAppType == SL_BaoguoGoodsItem.APPTYPE.STATEDIAGRAM)
			{
				// STATEDIAGRAM passes the fifth ancestor as the popup parent and passes null where
				// ROLE passes the itemobj.
				if (this.m_packMessage.m_Type == 1)
				{
					Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, this.m_packMessage.m_PID, base.transform.parent.parent.parent.parent.parent, true, true);
				}
				else if (this.m_packMessage.m_itemobj != null)
				{
					if (this.m_packMessage.m_Type == 2)
					{
						Z_Item_data z_Item_data = (Z_Item_data)this.m_packMessage.m_itemobj.Data;
						ArrayList arrayList = Z_Tools.createIntListFromString(z_Item_data.getEffect());
						this.item_effect_type = (int)arrayList[0];
						this.item_effect_num = (int)arrayList[1];
						if (this.item_effect_type > 0 && z_Item_data.getItem_type() == 0)
						{
							Z_Tip_Manager.getInstants().StartTipUsePopItemInfo(this.m_packMessage.m_itemobj.basicID.ToString(), new Action(this.ItemUseButton), base.transform.parent.parent.parent.parent.parent, null, this.m_packMessage.m_PID);
						}
						else
						{
							Z_Tip_Manager.getInstants().StartTipPopItemInfo(5, this.m_packMessage.m_itemobj.basicID.ToString(), base.transform.parent.parent.parent.parent.parent, null, this.m_packMessage.m_PID);
						}
					}
					else
					{
						Z_Tip_Manager.getInstants().StartTipPopItemInfo(5, this.m_packMessage.m_itemobj.basicID.ToString(), base.transform.parent.parent.parent.parent.parent, null, this.m_packMessage.m_PID);
					}
				}
			}
		}
	}

	/// <summary>
	/// With enough diamonds the unlock request is sent; otherwise a confirm box offers to buy more.
	/// The dialog guard is cleared in both cases.
	/// </summary>
	public void OpenNumsLockedPack()
	{
		if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() >= this.open_total_cast_diamond)
		{
			NetworkManager.getInstants().unlockPacageWithDiamond(this.will_open_locked_num);
			C_WaiteControl.ShowDialog();
		}
		else
		{
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("suoxuxuanshibuzushifougoumai"), new Action(this.executeBuy), null, string.Empty, string.Empty, true);
		}
		SL_BaoguoGoodsItem.isShowUnLockPack = false;
	}

	public void OpenNumsLockedPackCancel()
	{
		SL_BaoguoGoodsItem.isShowUnLockPack = false;
	}

	public void executeBuy()
	{
		G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);
	}

	/// <summary>
	/// This is the double-click path. It uses the same slot lookup as dragging but with no position
	/// test, and its failure tips are checked in the order part, profession, level, unlike the drag
	/// release.
	/// </summary>
	public void WareEquip()
	{
		if (this.m_nItemPart < 11 && SL_RightPanelManager.s_enumCurEquipPage != SL_RightPanelManager.ROLEEQUIPPAGE.BASEEQUIP)
		{
			this.m_cRightPanelManager.ChangeEquipPage(SL_RightPanelManager.ROLEEQUIPPAGE.BASEEQUIP);
		}
		else if (this.m_nItemPart >= 11 && SL_RightPanelManager.s_enumCurEquipPage != SL_RightPanelManager.ROLEEQUIPPAGE.SHIZHUANG)
		{
			this.m_cRightPanelManager.ChangeEquipPage(SL_RightPanelManager.ROLEEQUIPPAGE.SHIZHUANG);
		}
		Transform transform = null;
		if (SL_RightPanelManager.s_enumCurEquipPage == SL_RightPanelManager.ROLEEQUIPPAGE.BASEEQUIP)
		{
			transform = this.m_tranRightPanel.FindChild("PlayerAndEquip/BaseEquip");
		}
		else if (SL_RightPanelManager.s_enumCurEquipPage == SL_RightPanelManager.ROLEEQUIPPAGE.SHIZHUANG)
		{
			transform = this.m_tranRightPanel.FindChild("PlayerAndEquip/ShiZhuangEquip");
		}
		Transform rightPanelEquipTransform = this.GetRightPanelEquipTransform(transform);
		Z_Equip_data z_Equip_data = (Z_Equip_data)this.m_packMessage.m_itemobj.Data;
		if (this.isInMatchPart(rightPanelEquipTransform) && this.IsEquipmentMatchedProfession() && Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() >= z_Equip_data.getLevel())
		{
			this.setDestTransform(rightPanelEquipTransform);
			this.m_packMessage.m_itemobj.binding = 1;
			this.m_cRightPanelManager.PutDragGoodsItem(this);
		}
		else if (!this.isInMatchPart(rightPanelEquipTransform))
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("equippartnotmatched"), Color.red, 0f);
		}
		else if (!this.IsEquipmentMatchedProfession())
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("equipprofessionnotmatched"), Color.red, 0f);
		}
		else if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < z_Equip_data.getLevel())
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("equiplevelnotmatched"), Color.red, 0f);
		}
	}

	public bool CompareBasid(int basid)
	{
		// Returns false for an empty slot instead of comparing against a missing item.
		return this.m_packMessage != null && this.m_packMessage.m_itemobj != null && basid == this.m_packMessage.m_itemobj.basicID;
	}

	/// <summary>
	/// Removes every time-lock visual and clears isLockedFirstPack, so the timed unlock path in
	/// ShowGoodsTips no longer runs for this slot.
	/// </summary>
	public void hideLockedTime()
	{
		this.locked_time_label.enabled = false;
		this.locked_time_up.enabled = false;
		this.unlock_eff_go.SetActive(false);
		this.isLockedFirstPack = false;
	}

	/// <summary>
	/// Marks the slot as VIP-unlockable, hides the timer label and turns the unlock effect on. The
	/// icon is swapped to "vip_box_ssuo" at scale 60 only when it is not already that sprite.
	/// </summary>
	public void UpdateVipUnLock()
	{
		this.isVipUnLockPack = true;
		if (this.locked_time_label.enabled)
		{
			this.locked_time_label.enabled = false;
		}
		this.m_ico.gameObject.SetActive(false);
		if (this.isVipUnLockPack && !this.m_ico.spriteName.Equals("vip_box_ssuo"))
		{
			UIAtlas uiatlasByName = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
			this.m_ico.gameObject.SetActive(true);
			this.m_ico.enabled = true;
			this.m_ico.atlas = uiatlasByName;
			this.m_ico.spriteName = "vip_box_ssuo";
			this.m_ico.transform.localScale = new Vector3(60f, 60f, 60f);
		}
		this.unlock_eff_go.SetActive(true);
	}

	/// <summary>
	/// Same as UpdateVipUnLock but for a VIP-locked slot: the sprite is "vip_box_suo", the scale is
	/// 50 and the unlock effect is off.
	/// </summary>
	public void UpdateVipLock()
	{
		this.isVipLockPack = true;
		if (this.locked_time_label.enabled)
		{
			this.locked_time_label.enabled = false;
		}
		this.m_ico.gameObject.SetActive(false);
		if (this.isVipLockPack && !this.m_ico.spriteName.Equals("vip_box_suo"))
		{
			UIAtlas uiatlasByName = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
			this.m_ico.gameObject.SetActive(true);
			this.m_ico.enabled = true;
			this.m_ico.atlas = uiatlasByName;
			this.m_ico.spriteName = "vip_box_suo";
			this.m_ico.transform.localScale = new Vector3(50f, 50f, 50f);
		}
		this.unlock_eff_go.SetActive(false);
	}

	/// <summary>
	/// Called with the seconds left on the first timed pack. It shows the box icon, stores the
	/// remaining and total times, and formats the countdown.
	/// </summary>
	public void UpdateLockedTime(float m_locked_time)
	{
		if (!this.locked_time_label.enabled)
		{
			this.locked_time_label.enabled = true;
		}
		this.m_ico.gameObject.SetActive(false);
		this.isLockedFirstPack = true;
		if (this.isLockedFirstPack && !this.m_ico.spriteName.Equals("box_ssuo"))
		{
			UIAtlas uiatlasByName = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
			this.m_ico.gameObject.SetActive(true);
			this.m_ico.enabled = true;
			this.locked_time_up.enabled = true;
			this.m_ico.atlas = uiatlasByName;
			this.m_ico.spriteName = "box_ssuo";
			this.m_ico.transform.localScale = new Vector3(60f, 60f, 60f);
		}
		this.locked_time = m_locked_time;
		this.total_locked_time = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getCurrentTimeUnlockedPackageNeeTime();
		// Minutes and hours come from integer division. 45 s gives 0 minutes and shows "45"
		// seconds. 3000 s gives 50 minutes. 3600 s gives 60 and still shows minutes. 3660 s gives
		// 61 minutes and shows 1 hour.
		int seconds = (int)this.locked_time;
		int minutes = (int)this.locked_time / 60;
		int hours = minutes / 60;
		if (minutes < 1)
		{
			this.locked_time_label.text = string.Concat(new object[]
			{
				seconds,
				Z_Tools.ui_chars_get("miao"),
				"\n",
				Z_Tools.ui_chars_get("houjiesuo")
			});
		}
		else if (minutes < 61)
		{
			this.locked_time_label.text = string.Concat(new object[]
			{
				minutes,
				Z_Tools.ui_chars_get("fenzhong"),
				"\n",
				Z_Tools.ui_chars_get("houjiesuo")
			});
		}
		else
		{
			this.locked_time_label.text = string.Concat(new object[]
			{
				hours,
				Z_Tools.ui_chars_get("xiaoshi"),
				"\n",
				Z_Tools.ui_chars_get("houjiesuo")
			});
		}
		// The fill bar is remaining over total: 300 of 1200 seconds fills 0.25. A total of 0
		// leaves the bar unchanged instead of dividing by zero.
		if (this.total_locked_time > 0f)
		{
			this.locked_time_up.fillAmount = this.locked_time / this.total_locked_time;
		}
		// At 0 or below, the countdown text is replaced by the click-to-unlock text and the unlock
		// effect turns on.
		if (this.locked_time <= 0f)
		{
			this.locked_time_label.text = Z_Tools.ui_chars_get("dianjijiesuo");
			this.unlock_eff_go.SetActive(true);
		}
	}

	/// <summary>
	/// An expired timer sends the timed unlock request. Otherwise a BattleZoneManager state of 6
	/// shows only a tip, and the store opens only when both G_CityManager and Z_Hall_MonoManager
	/// instances exist.
	/// </summary>
	public void GotoStore()
	{
		if (this.locked_time <= 0f)
		{
			NetworkManager.getInstants().timeunlockpackage(Z_Player_Manager.getInstants().getPlayer_PackageInfo().time_unlocked_packageCount);
			C_WaiteControl.ShowDialog();
		}
		else
		{
			if (BattleZoneManager.getInstants().state != 6)
			{
				if (G_CityManager.getInstance() != null && Z_Hall_MonoManager.Instance != null)
				{
					Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_REXIAO);
					Z_Hall_MonoManager.Instance.ShangCheng();
					return;
				}
			}
			else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zhandoubunengjinrushangcheng"), 0f, false);
			}
		}
	}

	/// <summary>
	/// An expired timer unlocks directly. Otherwise the item with unlocked_item_basic_id is looked
	/// up in the player's items and one of it is used by its propID.
	/// </summary>
	public void UnlockedPackOKBtn()
	{
		if (this.locked_time <= 0f)
		{
			NetworkManager.getInstants().timeunlockpackage(Z_Player_Manager.getInstants().getPlayer_PackageInfo().time_unlocked_packageCount);
			C_WaiteControl.ShowDialog();
		}
		else
		{
			itemObject itemObjectByBasicID = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByBasicID(this.unlocked_item_basic_id);
			NetworkManager.getInstants().updataUseItemInfo(itemObjectByBasicID.propID, 1);
			C_WaiteControl.ShowDialog();
		}
	}

	public void UnlockedPackCancelBtn()
	{
	}

	/// <summary>
	/// Outside state 6, the diamond purchase panel opens with the top-up page chosen first; in
	/// state 6 only a tip is shown. The dialog guard is cleared either way.
	/// </summary>
	public void GotoStoreChongZhi()
	{
		if (BattleZoneManager.getInstants().state != 6)
		{
			Const.STORE_FIRST_PAGE = Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI;
			G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, false);
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zhandoubunengjinrushangcheng"), 0f, false);
		}
		SL_BaoguoGoodsItem.isShowUnLockPack = false;
	}

	public void GotoStoreChongZhiCnacel()
	{
		SL_BaoguoGoodsItem.isShowUnLockPack = false;
	}

	public GameObject main_go;

	public GameObject taozhuang_eff_go;

	public UISprite equip_up_jiantou;

	public UISprite fast_select_sp;

	public UISprite equip_item_sp;

	public UISprite no_enough_lv_sp;

	public UISprite bangding_sp;

	/// <summary>
	/// Read by GetFastSelectedStr; a slot's sell string counts only while this is true.
	/// </summary>
	public bool isFastSelected;

	/// <summary>
	/// Set through setAppType; it picks the drag camera, the z depth and the tip parenting.
	/// </summary>
	private SL_BaoguoGoodsItem.APPTYPE m_enumAppType;

	private int m_nItemIndex;

	private string m_strIconSpriteAtlasName;

	private string m_strIconSpriteName;

	private int m_nItemPart;

	private Transform m_transDesItem;

	private int m_nFrameIndex;

	private S_PackMessage m_packMessage;

	/// <summary>
	/// Drag state: 0 idle, 1 pressed and counting frames in Update, 2 clone spawned and following
	/// the cursor.
	/// </summary>
	[HideInInspector]
	public int m_nDragFlag;

	/// <summary>
	/// Click count for the 0.2-second double-click window; yanshi resets it to 0.
	/// </summary>
	private int m_nEquipedOrTips;

	private UIDraggablePanel m_panelDrag;

	public GameObject m_objDragSprite;

	public Transform m_tranRightPanel;

	/// <summary>
	/// Checked with Z_Tools.IsFlag: 1 enables dragging in OnPress, and 2 enables the delayed click
	/// that leads to tips or equipping in OnClick.
	/// </summary>
	public int m_nCanDragAndEquip;

	[HideInInspector]
	public SL_RightPanelManager m_cRightPanelManager;

	public UILabel num_label;

	public UISprite m_icobg;

	public UISprite m_ico;

	public UISprite m_ico_soul;

	public UISprite m_icolv;

	public UISprite m_icosoulv;

	public UISprite m_icosoulkind;

	public UISpriteAnimation icon_ani;

	public UISpriteAnimation icon_soul_lv_ani;

	public UILabel locked_time_label;

	public UISprite locked_time_up;

	public GameObject unlock_eff_go;

	private bool isFirstLocked;

	public Z_ItemRankEff item_rank_eff;

	public Transform strengthNum_tran;

	public UISprite strength_num01;

	public UISprite strength_num02;

	private Transform tranIcon;

	private Transform tranIconBg;

	private Transform tranIconLv;

	private Transform tranIconCursor;

	/// <summary>
	/// Fast-sell record shaped as propID;count;price, built in OnClick or passed in through
	/// SetSellStr.
	/// </summary>
	public string sell_str;

	private bool isFastSell;

	private int item_effect_type;

	private int item_effect_num;

	private int unlocked_item_basic_id;

	/// <summary>
	/// Shared by every slot so that only one unlock or VIP dialog is open; each dialog's OK and
	/// cancel callbacks clear it.
	/// </summary>
	public static bool isShowUnLockPack;

	private int open_total_cast_diamond;

	private int will_open_locked_num;

	public bool isVipUnLockPack;

	public bool isVipLockPack;

	/// <summary>
	/// -1 means the slot is not a diamond-locked pack; 0 or more is the count used for the unlock
	/// cost.
	/// </summary>
	public int LockedPackIndex = -1;

	public int LockedPackVIPIndex = -1;

	private bool isLockedFirstPack;

	private float locked_time;

	private float total_locked_time;

	/// <summary>
	/// Static so that one drag clone exists across all slots; every slot's Update follows it while
	/// it is set.
	/// </summary>
	private static GameObject s_objIconClone = null;

	public enum APPTYPE
	{
		ROLE,
		STATEDIAGRAM
	}
}
