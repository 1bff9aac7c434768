/*
 * Fills one reward slot from a goods ID. The type that Z_Tools.checkTypeById returns decides how
 * the icon, display name and rank are looked up. From those, the slot sets its count label,
 * quality frame, name colour, rank effects and background. refresh stores the ID, count, type,
 * looked-up record and click handler in fields, and getRank, getName, getBasicID and OnClick read
 * those fields later, so they reflect only the last refresh. Update hides the rank effects while
 * the slot's world position lies outside the bounds given to refresh. getHandler switches the slot
 * to its claimed state.
 */
using System;
using System.Collections;
using UnityEngine;

public class G_ItemAwardManager : MonoBehaviour {

	public Transform body;

	public GameObject bg_normal;
	public GameObject bg_higher;

	public UISprite iconAward;
	public UILabel labelName;
	public UILabel labelNum;

	public UISprite iconQuality;

	public GameObject item_eff_go;		//装备的目前就是向上的小箭头
	public GameObject rank2Effect;		//给装备2, ,4都拆开的特效
	public GameObject rank3Effect;		//给装备2, ,4都拆开的特效
	public GameObject rank4Effect;		//给装备2, ,4都拆开的特效

	/// <summary>
	/// When set, Update logs the world position every frame.
	/// </summary>
	public bool isShowPosition = false;

	public GameObject hunPanelObj;
	public UISprite iconHun;
	public UISprite iconHunKind;
	public UISprite iconHunLv;
	
	private string goodsID;
	private int num;
	/// <summary>
	/// Result of Z_Tools.checkTypeById for goodsID, compared with Player.PlayerRewardType in every
	/// switch below.
	/// </summary>
	private int dataType;
	
	/// <summary>
	/// At most one of these three records is non-null after refresh, and it matches dataType.
	/// refresh resets all three to null first, so getRank, getName and OnClick never read a record
	/// left over from an earlier goods ID.
	/// </summary>
	private Z_Equip_data equipData;
	private Z_Item_data itemData;
	private hunshuxing_Data soulData;

	private int awardState;
	private bool showRankEffect;
	/// <summary>
	/// True makes Update test the x coordinate against minBounds and maxBounds; false makes it test
	/// y.
	/// </summary>
	private bool checkXBounds;
	private float minBounds;
	private float maxBounds;

	/// <summary>
	/// Prefix for the quality frame sprite: rank 3 gives "itemstate_3".
	/// </summary>
	private static string stateBase = "itemstate_";
	private static string goldSpriteAltas = "Atlas_items_1";
	private static string goldSpriteName = "icon_gold";
	private static string diamondSpriteName = "icon_diamond";
	private static string expSpriteName = "420012";
	
	private ItemType itemType;
	private Action clickHandler = null;

	public enum ItemType
	{
		normal = 0,
		higher = 1,
	}

    public Z_ItemRankEff item_rank_eff;

	/// <summary>
	/// Cleared by Update when the slot leaves the bounds, and set back to true at the end of
	/// refresh.
	/// </summary>
	private bool isShowEffect = true;
	void Update () 
	{
		if(isShowPosition)
		{
			Z_Tools.DebugLogError("XX add by qa item positon :" + transform.position.x + "," + transform.position.y + "," + transform.position.z, null);
		}

		// The slot's world coordinate on the chosen axis must lie inside minBounds to maxBounds.
		// Outside that range the rank effects are hidden and this flag is cleared, so hideEffect
		// runs once rather than every frame.
		if(isShowEffect)
		{
			Vector3 pos = transform.position;
			if(checkXBounds)
			{
				if(pos.x > maxBounds || pos.x < minBounds)
				{
					if(isShowEffect)
					{
						hideEffect();
						isShowEffect = false;
					}
				}
				else
				{
					if(!isShowEffect)
					{
						showEffect();
						isShowEffect = true;
					}
				}
			}
			else
			{
				if(pos.y > maxBounds || pos.y < minBounds)
				{
					if(isShowEffect)
					{
						hideEffect();
						isShowEffect = false;
					}
				}
				else
				{
					if(!isShowEffect)
					{
						showEffect();
						isShowEffect = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Short overload: its third argument becomes the name-visibility flag and its fifth the
	/// rank-effect flag. It uses no bounds check, the normal background and no click handler.
	/// </summary>
	public void refresh(string goodsID, int num, bool isSmall, int awardState, bool autoSize)
	{
		refresh(goodsID, num, isSmall, awardState, autoSize, false, 0, 0, ItemType.normal, null);
	}

	public void refresh(string goodsID, int num, bool isShowName, int awardState, bool showRankEffect, bool checkXBounds, float minBounds, float maxBounds, ItemType itemType, Action clickHandler)
	{
		this.goodsID = goodsID;
		this.num = num;
		this.awardState = awardState;
		this.showRankEffect = showRankEffect;
		this.checkXBounds = checkXBounds;
		this.minBounds = minBounds;
		this.maxBounds = maxBounds;
		this.itemType = itemType;
		this.clickHandler = clickHandler;
		
		int item_basic_id = 0;
		equipData = null;
		itemData = null;
		soulData = null;
		string itemName = string.Empty;
		
		dataType = Z_Tools.checkTypeById(goodsID);
		// The soul panel is hidden and the plain icon shown first, so only the bestsoul case below
		// has to swap them.
		if(null != hunPanelObj){
			hunPanelObj.SetActive(false);
		}
		iconAward.gameObject.SetActive(true);
		switch(dataType)
		{
		case (int)Player.PlayerRewardType.gold:
			
			iconAward.atlas = Z_Tools.GetUIAtlasByName(goldSpriteAltas);
			iconAward.spriteName = goldSpriteName;
			itemName = Z_Tools.ui_chars_get("jinbi");
			break;
		case (int)Player.PlayerRewardType.diamond:
			
			iconAward.atlas = Z_Tools.GetUIAtlasByName(goldSpriteAltas);
			iconAward.spriteName = diamondSpriteName;
			itemName = Z_Tools.ui_chars_get("xuanshi");
			break;
		case (int)Player.PlayerRewardType.exp:
			
			iconAward.atlas = Z_Tools.GetUIAtlasByName(goldSpriteAltas);
			iconAward.spriteName = expSpriteName;
			itemName = Z_Tools.ui_chars_get("jingyan");
			break;
		case (int)Player.PlayerRewardType.equip:
			item_basic_id = int.Parse(goodsID);
			equipData = Z_Equip_data_Control.getInstants().getEquipDataByID(int.Parse(goodsID));
			
			// Equip and item resources are read as a list whose element 0 is the atlas name and
			// element 1 the sprite name.
			ArrayList listOneEquip = Z_Tools.createStringListFromString(equipData.getResource());
			iconAward.atlas = Z_Tools.GetUIAtlasByName(listOneEquip[0].ToString());
			iconAward.spriteName = listOneEquip[1].ToString();
						
			itemName = equipData.getName(true);
			
			break;
		case (int)Player.PlayerRewardType.item:
			item_basic_id = int.Parse(goodsID);
			itemData = Z_Item_data_Control.getInstants().getItemDataByID(int.Parse(goodsID));
			
			ArrayList listOne = Z_Tools.createStringListFromString(itemData.getResource());
			iconAward.atlas = Z_Tools.GetUIAtlasByName(listOne[0].ToString());
			iconAward.spriteName = listOne[1].ToString();
						
			itemName = itemData.getName(true);
			
			break;
		case (int)Player.PlayerRewardType.bestsoul:
			item_basic_id = int.Parse(goodsID);
			hunPanelObj.SetActive(true);
			iconAward.gameObject.SetActive(false);

			UISpriteAnimation iconHunLvSpriteAnimation = iconHunLv.GetComponent<UISpriteAnimation>();
			UISpriteAnimation iconHunSpriteAnimation = iconHun.GetComponent<UISpriteAnimation>();

			soulData = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(int.Parse(goodsID));
			
			UIAtlas atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");

			iconHun.atlas = atlas;
			// Kind is padded to two digits: kind 3 gives sprite "soul_kind_03_000" and animation
			// prefix "soul_kind_03".
			string s = "soul_kind_" + soulData.getKind().ToString("d2");
			iconHun.spriteName = s + "_000";
			iconHunSpriteAnimation.namePrefix = s;

			iconHunKind.atlas = atlas;
			iconHunKind.spriteName = "soul_kind1_" + soulData.getKind1().ToString("d2");
			// Depth 5 for the kind badge and 10 for the soul icon draws the soul icon above the
			// badge.
			iconHunKind.depth = 5;
			
			iconHun.depth = 10;

			// Kind 3 animates at 20 frames per second; every other kind at 10.
			if(soulData.getKind() == 3)
			{
				iconHunSpriteAnimation.framesPerSecond = 20;
			}
			else
			{
				iconHunSpriteAnimation.framesPerSecond = 10;
			}

			iconHun.transform.localScale = new Vector3(50, 50, 1);
			
			iconHunKind.enabled = true;
			iconHunSpriteAnimation.enabled = true;

			iconHunLv.atlas = atlas;
			
			iconHunLvSpriteAnimation.enabled = true;
		
			break;
		}
		
		// Counts of 1 or less show no number. Above 99999, the count is divided by 10000 with
		// integer division and the "wan" text is appended: 123456 shows as "12" plus that text.
		if(num > 1)
		{	
			labelNum.text = "" + num;
			if(num > 99999)
			{
				labelNum.text = "" + num / 10000 + Z_Tools.ui_chars_get("wan");
			}
		}
		else
		{
			labelNum.text = string.Empty;
		}

		if(item_eff_go != null)
		{
			item_eff_go.SetActive(false);
		}
		// getRank is -1 only when the equip, item or soul record is missing or the type matches no
		// case. Gold, diamond and exp return 0, so they take the else branch with frame
		// "itemstate_0".
		if(getRank() == -1)
		{
			iconQuality.gameObject.SetActive(false);
			labelName.text = Const.item_rank_colors[0] + itemName + "[-]";
            if (item_rank_eff != null)
            {
                item_rank_eff.Init(0, 0);
            }
		}
		else
		{
			iconQuality.gameObject.SetActive(true);
			iconQuality.spriteName = stateBase + getRank();
			// The small arrow object is shown only for rank 2 and above.
			if(getRank() >= 2 && item_eff_go != null)
			{
                item_eff_go.SetActive(true);
			}
			// Const.item_rank_colors is indexed by rank, so every rank in use needs an entry
			// there.
			labelName.text = Const.item_rank_colors[getRank()] + itemName + "[-]";
            if (item_rank_eff != null)
            {
                item_rank_eff.Init(item_basic_id, 0);
            }
		}

		// With the effect flag off, all three rank effects are switched off, so a reused slot
		// keeps none from its previous goods.
		if(showRankEffect)
		{
			changeRankEffect(getRank());
		}
		else
		{
			hideEffect();
		}
		
		labelName.gameObject.SetActive(isShowName);

		if(itemType == ItemType.normal)
		{
			bg_normal.SetActive(true);
			bg_higher.SetActive(false);
		}
		else
		{
			bg_normal.SetActive(false);
			bg_higher.SetActive(true);
		}

		isShowEffect = true;
	}

	/// <summary>
	/// Claimed state: awardState becomes 2, the click handler is dropped and the rank effects are
	/// hidden. A later OnClick then opens the detail tip instead of claiming again.
	/// </summary>
	public void getHandler()
	{
		awardState = 2;
		clickHandler = null;
		hideEffect();
	}

	/// <summary>
	/// Re-applies the rank effect for the current contents; it does not touch isShowEffect.
	/// </summary>
	public void showEffect()
	{
		changeRankEffect(getRank());
	}

	private void hideEffect()
	{
		rank2Effect.SetActive(false);
		rank3Effect.SetActive(false);
		rank4Effect.SetActive(false);
	}

	/// <summary>
	/// All three effects are switched off first, so at most one is active afterwards. Ranks other
	/// than 2, 3 and 4 end with none.
	/// </summary>
	private void changeRankEffect(int rank)
	{
		rank2Effect.SetActive(false);
		rank3Effect.SetActive(false);
		rank4Effect.SetActive(false);
		//绿色3级以下没有特效
		if(rank == 2)
		{
			rank2Effect.SetActive(true);
		}
		else if(rank == 3)
		{
			rank3Effect.SetActive(true);
		}
		else if(rank == 4)
		{
			rank4Effect.SetActive(true);
		}
	}

	public bool checkIsDiamond()
	{
		return dataType == (int)Player.PlayerRewardType.diamond;
	}
	
	/// <summary>
	/// Gold, exp and diamond count as rank 0, and equip, item and soul take the rank from their
	/// record. A missing record or any other type gives -1.
	/// </summary>
	public int getRank()
	{
		int rank = -1;
		switch(dataType)
		{
		case (int)Player.PlayerRewardType.gold:
		case (int)Player.PlayerRewardType.exp:
		case (int)Player.PlayerRewardType.diamond:
			rank = 0;
			break;
		case (int)Player.PlayerRewardType.equip:
			if(equipData != null){
				rank = equipData.getRank();
			}
			break;
		case (int)Player.PlayerRewardType.item:
			if(itemData != null){
				rank = itemData.getRank();
			}
			break;
		case (int)Player.PlayerRewardType.bestsoul:
			if(soulData != null){
				rank = soulData.getRank();
			}
			break;
		}
		return rank;
	}
	
	public string getName()
	{
		string itemName = string.Empty;
		switch(dataType)
		{
		case (int)Player.PlayerRewardType.gold:
			itemName = Z_Tools.ui_chars_get("jinbi");
			break;
		case (int)Player.PlayerRewardType.diamond:
			itemName = Z_Tools.ui_chars_get("xuanshi");
			break;
		case (int)Player.PlayerRewardType.exp:
			itemName = Z_Tools.ui_chars_get("jingyan");
			break;
		case (int)Player.PlayerRewardType.equip:
			if(equipData != null)
			{
				itemName = equipData.getName(true);
			}
			break;
		case (int)Player.PlayerRewardType.item:
			if(itemData != null)
			{
				itemName = itemData.getName(true);
			}
			break;
		case (int)Player.PlayerRewardType.bestsoul:
			if(soulData != null)
			{
				itemName = soulData.getName(true);
			}
			break;
		}
		return itemName;
	}
	
	public int getNum()
	{
		return num;
	}
	
	/// <summary>
	/// Parses goodsID on every call, so goodsID must be numeric.
	/// </summary>
	public int getBasicID()
	{
		return int.Parse(goodsID);
	}
	
	/// <summary>
	/// A click handler set by refresh takes priority. Without one, the click opens a description
	/// for gold, diamond or exp, or an info tip for an equip, item or soul.
	/// </summary>
	public void OnClick()
	{
		if(clickHandler != null)
		{
			clickHandler();
		}
		else
		{
			switch(dataType)
			{
			case (int)Player.PlayerRewardType.gold:
				C_GoldAndExpManager.Showdetailmiaoshu(1);
				break;
			case (int)Player.PlayerRewardType.diamond:
				C_GoldAndExpManager.Showdetailmiaoshu(2);
				break;
			case (int)Player.PlayerRewardType.exp:
				C_GoldAndExpManager.Showdetailmiaoshu(3);
				break;
			case (int)Player.PlayerRewardType.equip:
				if(equipData != null)
				{
					Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, equipData.getID() + "");
				}
				break;
			case (int)Player.PlayerRewardType.item:
				if(itemData != null)
				{
					Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, itemData.getID() + "");
				}
				break;
			case (int)Player.PlayerRewardType.bestsoul:
				if(soulData != null)
				{
					// The soul tip gets a fresh itemObject that wraps a Z_Soul at level 1, exp 1
					// and bornIndex -1, built from the record looked up again by goodsID.
					hunshuxing_Data data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(int.Parse(goodsID));
					itemObject o = new itemObject();
					o.Data = data;
					Z_Soul s = new Z_Soul();
					o.Item = s;
					s.bornIndex = -1;
					s.lv = 1;
					s.basicID = int.Parse(goodsID);
					s.exp = 1;
					o.type = (int)Player.PlayerRewardType.bestsoul;
					
					Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, goodsID, o);
				}
				break;
			}
		}
	}
}
