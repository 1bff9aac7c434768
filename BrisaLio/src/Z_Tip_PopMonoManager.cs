/*
 * Shows an item tip popup and runs the action buttons on it. Each frame, Update checks the shared
 * Z_Tip_Manager; when an item-info request is pending and no equipment-info request is, it calls
 * show with the type, id, itemObject and sell pid stored there. show turns every action button
 * off, then turns some back on based on the type code and the item id. It fills the labels and
 * icon from the static goods tables when there is no itemObject, or from the itemObject's Data
 * otherwise (soul data when io.type is 3, else Z_Item_data), and then stacks the visible buttons.
 * The button handlers read fields that show left behind, so show must run for the current item
 * before they do. CheckIsExited finds or creates the popup under the prompt root and registers
 * hide with the hall manager.
 */
using System;
using System.Collections;
using UnityEngine;

public class Z_Tip_PopMonoManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start; Update and most handlers use it.
	/// </summary>
	private Z_Tip_Manager tip_manager;

	/// <summary>
	/// Order matters: SetBtnsPos lays out the active entries starting from the last element, so
	/// later entries end up lower.
	/// </summary>
	public Transform[] all_right_btns;

	public GameObject m_buybtn;

	public GameObject m_usebtn;

	public GameObject m_sellbtn;

	public GameObject m_equipbtn;

	public GameObject m_jisongbtn;

	public GameObject m_fangrubtn;

	public GameObject m_zhuanshibtn;

	public GameObject m_duanzaobtn;

	public GameObject m_buyLabel;

	public GameObject m_exchangeLabel;

	public UILabel item_num_label;

	public UILabel name_label;

	public UILabel des_label;

	public UILabel[] des_soul_label;

	public UILabel jinjie_label;

	public GameObject des_soul_go;

	public GameObject price_go;

	public UILabel price_label;

	public UILabel other01_label;

	public UILabel m_type;

	public UILabel m_rank;

	public GameObject ico_soul_go;

	public UISprite m_ico;

	public UISprite m_ico_soul;

	public UISprite m_ico_lv;

	public UISprite m_soul_kind;

	public UISprite m_soul_lv;

	public Z_Tip_UseLvNum use_lv_num;

	/// <summary>
	/// Required level from the item data; UseButton refuses to use the item while this exceeds the
	/// actor level. It is reset to 0 on every show.
	/// </summary>
	private int use_item_lv;

	public UILabel price_wz_label;

	private Transform myTransform;

	/// <summary>
	/// Parsed from the id passed to show. int.TryParse leaves it 0 when the id is not numeric.
	/// </summary>
	private int m_basid;

	/// <summary>
	/// False for types 0 and 1, otherwise true. It gates selling and is passed to the binding text
	/// lookup.
	/// </summary>
	private bool isMy;

	/// <summary>
	/// Set by UseButton for effect type 5 so the popup hides after use. It is reset on each show.
	/// </summary>
	private bool isBaoHe;

	public string sell_pid;

	public itemObject sell_io;

	public int sell_price;

	public Transform UI_tran;

	private Animation ui_in_anim;

	private int item_basic_id;

	private int buy_item_num;

	public UILabel buy_num_label;

	private itemObject io;

	public Z_ItemRankEff item_rank_eff;

	/// <summary>
	/// Set when an item with effect Const.ITEM_EFFECT_SHIWU has a two-part content and an effect
	/// value of 100 or less. It switches BuyButton from a shop exchange to opening a web page.
	/// </summary>
	public bool isQB_To_Url;

	private Z_Item_data item_data;

	private bool isOnlySellBtn;

	public Z_Tip_AutoFindWay item_auto_find_way;

	private bool isShow;

	/// <summary>
	/// Result of the last SetEquipItem call made by EquipButton.
	/// </summary>
	private bool isCanEquip;

	private void Start()
	{
		myTransform = base.transform;
		tip_manager = Z_Tip_Manager.getInstants();
	}

	/// <summary>
	/// Type codes handled here: 0 is view only, 1 is shop buy, 2 use, 4 the jisong button, 5 owned
	/// with price, 6 the fangru button plus a guide event, and 99 strips all buttons at the very
	/// end. Any other type keeps only the reset state. A non-null m_sell_pid enables selling, but
	/// only together with m_io.
	/// </summary>
	public void show(int type, string id, itemObject m_io = null, string m_sell_pid = null)
	{
		base.gameObject.SetActive(true);
		io = m_io;
		isShow = true;
		isQB_To_Url = false;
		price_go.SetActive(true);
		// The first call only caches the Animation component; from the second call on, the intro
		// animation is replayed.
		if (ui_in_anim == null)
		{
			ui_in_anim = UI_tran.GetComponent<Animation>();
		}
		else
		{
			ui_in_anim.Play();
		}
		isMy = true;
		isBaoHe = false;
		// Every button is switched off first so buttons from the previously shown item cannot
		// carry over.
		m_buybtn.SetActive(false);
		m_buyLabel.SetActive(false);
		m_exchangeLabel.SetActive(false);
		m_usebtn.SetActive(false);
		m_sellbtn.SetActive(false);
		m_equipbtn.SetActive(false);
		m_jisongbtn.SetActive(false);
		m_fangrubtn.SetActive(false);
		m_zhuanshibtn.SetActive(false);
		m_duanzaobtn.SetActive(false);
		isOnlySellBtn = true;
		int.TryParse(id, out m_basid);
		if (item_rank_eff != null)
		{
			item_rank_eff.Init(m_basid);
		}
		item_data = null;
		hunshuxing_Data hunshuxing_Data = null;
		item_num_label.enabled = false;
		use_lv_num.SetShow(false);
		buy_num_label.enabled = false;
		use_item_lv = 0;
		if (type == 0)
		{
			isMy = false;
			price_go.SetActive(false);
		}
		else if (type == 1)
		{
			isMy = false;
			// The quantity comes from the manager. The count label is shown only for more than
			// one, and BuyButton reuses this value.
			buy_item_num = tip_manager.buy_item_num;
			if (buy_item_num > 1)
			{
				buy_num_label.enabled = true;
				buy_num_label.text = buy_item_num.ToString();
			}
			m_buybtn.SetActive(true);
			price_go.SetActive(false);
			if (G_ShopPanelManager.getInstance().isExchangePanel)
			{
				m_exchangeLabel.SetActive(true);
			}
			else
			{
				m_buyLabel.SetActive(true);
			}
		}
		else if (type == 2)
		{
			use_lv_num.SetShow(true);
			isOnlySellBtn = false;
			m_usebtn.SetActive(true);
		}
		else if (type == 4)
		{
			m_jisongbtn.SetActive(true);
			isOnlySellBtn = false;
		}
		else if (type == 5)
		{
			isMy = true;
			price_go.SetActive(true);
		}
		else if (type == 6)
		{
			m_fangrubtn.SetActive(true);
			isOnlySellBtn = false;
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("14", "juantip");
		}
		sell_pid = m_sell_pid;
		price_wz_label.gameObject.SetActive(true);
		// Selling needs a non-empty pid and an owned view. sell_io is taken from io, so a sell pid
		// passed without m_io fails on the basicID read.
		if (sell_pid != null && !sell_pid.Equals(string.Empty) && isMy)
		{
			sell_io = io;
			int basicID = sell_io.basicID;
			// Basic ids 220012 to 220016 get no price text and no sell button. UseButton gives the
			// same range its own handling.
			if (basicID >= 220012 && basicID <= 220016)
			{
				price_wz_label.gameObject.SetActive(false);
				m_sellbtn.SetActive(false);
			}
			else
			{
				price_label.gameObject.SetActive(true);
				m_sellbtn.SetActive(true);
				m_zhuanshibtn.SetActive(true);
				// These twelve ids add the duanzao button. DuanZaoButton maps the same ids, three
				// at a time, to set ids 3 to 6.
				if (basicID == 510411 || basicID == 510412 || basicID == 510413 || basicID == 510421 || basicID == 510422 || basicID == 510423 || basicID == 510511 || basicID == 510512 || basicID == 510513 || basicID == 510521 || basicID == 510522 || basicID == 510523)
				{
					m_duanzaobtn.SetActive(true);
				}
			}
		}
		if (io != null)
		{
			string[] equipItem = Z_Player_Manager.getInstants().getPlayeInfo().getEquipItem();
			// Ids whose integer division by 10000 gives 24 (for example 240105 / 10000 = 24) swap
			// the use button for the equip button, except in view and buy mode.
			if (m_basid / 10000 == 24 && type != 1 && type != 0)
			{
				m_usebtn.SetActive(false);
				m_equipbtn.SetActive(true);
				// Each equipped entry is split into parts. With two parts, both the basic id and
				// io.propID must match; with one part, the id alone decides. A match hides the
				// equip button because that item is already equipped.
				for (int i = 0; i < equipItem.Length; i++)
				{
					if (equipItem[i] != null && !equipItem[i].Equals(string.Empty))
					{
						string[] equipParts = Z_Tools.SplitStringToArray(equipItem[i]);
						if (string.IsNullOrEmpty(equipParts[0]))
						{
							continue;
						}
						int equipBasid = int.Parse(equipParts[0]);
						if (equipParts.Length == 2)
						{
							if (m_basid == equipBasid && io.propID.Equals(equipParts[1]))
							{
								m_equipbtn.SetActive(false);
								isOnlySellBtn = true;
							}
						}
						else if (m_basid == equipBasid)
						{
							m_equipbtn.SetActive(false);
							isOnlySellBtn = true;
						}
					}
				}
			}
		}
		int goodsTypeOfInt = Player_ItemInfo.getItemType(m_basid);
		UISpriteAnimation soulLvAnim = m_soul_lv.GetComponent<UISpriteAnimation>();
		UISpriteAnimation soulIcoAnim = m_ico_soul.GetComponent<UISpriteAnimation>();
		des_soul_go.SetActive(false);
		ico_soul_go.SetActive(false);
		m_ico.enabled = true;
		des_label.enabled = true;
		// Without an itemObject everything comes from the goods tables by id. int.Parse throws
		// here if the id is not numeric.
		if (io == null)
		{
			item_basic_id = int.Parse(id);
			int goodsRankByID = Z_Tools.GetGoodsRankByID(int.Parse(id));
			// Const.item_rank_colors is indexed by rank to give an opening colour tag, and "[-]"
			// closes it in NGUI label markup.
			name_label.text = Const.item_rank_colors[goodsRankByID] + Z_Tools.GetGoodsNameByID(int.Parse(id), true) + "[-]";
			des_label.text = Z_Tools.GetGoodsDesByID(int.Parse(id));
			string[] goodsResource = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(int.Parse(id)));
			m_ico.atlas = Z_Tools.GetUIAtlasByName(goodsResource[0]);
			m_ico.spriteName = goodsResource[1];
			m_ico_lv.spriteName = "itemstate_" + goodsRankByID;
			m_rank.text = Const.item_rank_colors[goodsRankByID] + Z_Tools.ui_chars_get("rankname_" + goodsRankByID) + "[-]";
			m_type.text = Z_Tools.GetGoodsTypeByID(int.Parse(id));
			other01_label.text = Z_Tools.GetGoodsBinddingByID(int.Parse(id), isMy);
			price_label.text = Z_Tools.ui_chars_get("shoujia") + Z_Tools.GetGoodsSellPriceByID(int.Parse(id)).ToString();
			// The level row shows for every goods type except 3. For type 2 it is hidden again
			// when item_type is non-zero and the id is outside the 24xxxx range, matching the rule
			// in the itemObject branch.
			if (goodsTypeOfInt != 3)
			{
				use_item_lv = Z_Tools.GetGoodsItemLvByID(int.Parse(id));
				use_lv_num.SetShow(true);
				use_lv_num.Init(0, use_item_lv);
				if (goodsTypeOfInt == 2)
				{
					Z_Item_data itemDataByID = Z_Item_data_Control.getInstants().getItemDataByID(item_basic_id);
					if (itemDataByID.getItem_type() != 0 && itemDataByID.getID() / 10000 != 24)
					{
						use_lv_num.SetShow(false);
					}
				}
			}
			// Brings the popup back to the origin, because hide parks it far off-screen instead of
			// deactivating it.
			myTransform.localPosition = new Vector3(0f, 0f, myTransform.localPosition.z);
		}
		else
		{
			item_basic_id = io.basicID;
			// Soul branch: the soul icon object replaces m_ico, and the text goes into
			// des_soul_label instead of des_label.
			if (io.type == 3)
			{
				m_ico.enabled = false;
				ico_soul_go.SetActive(true);
				hunshuxing_Data = (hunshuxing_Data)io.Data;
				// From here item_basic_id is the soul data id, which is what the auto-find-way
				// call at the end receives.
				item_basic_id = hunshuxing_Data.getID();
				Z_Soul soul = (Z_Soul)io.Item;
				int rank = hunshuxing_Data.getRank();
				string message = string.Empty;
				message = hunshuxing_Data.getName(true);
				name_label.text = Const.item_rank_colors[rank] + message + "[-]";
				des_label.enabled = false;
				string[] soulDes = Z_Tools.GetSoulDes(soul);
				// A second entry of "no" hides the jinjie label and the second soul line, and its
				// text is blanked. The loop below then turns any blank or newline-only entry into
				// "?". des_soul_label needs at least as many entries as GetSoulDes returns.
				if (soulDes[1].Equals("no"))
				{
					jinjie_label.enabled = false;
					des_soul_label[1].enabled = false;
					soulDes[1] = string.Empty;
				}
				else
				{
					jinjie_label.enabled = true;
					des_soul_label[1].enabled = true;
				}
				for (int i = 0; i < soulDes.Length; i++)
				{
					if (soulDes[i].Equals(string.Empty) || soulDes[i].Equals("\n"))
					{
						soulDes[i] = "?";
					}
					des_soul_label[i].text = soulDes[i];
				}
				des_soul_go.SetActive(true);
				// Soul id 300010 shows the plain description instead of the soul lines.
				if (item_basic_id == 300010)
				{
					des_soul_go.SetActive(false);
					des_label.enabled = true;
					des_label.text = hunshuxing_Data.getDescribe();
				}
				else
				{
					des_soul_go.SetActive(true);
				}
				UIAtlas soulAtlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
				m_ico_soul.atlas = soulAtlas;
				// The kind is formatted to two digits. For example, kind 3 gives the prefix
				// "soul_kind_03" and the first frame "soul_kind_03_000", and the animation runs at
				// 20 fps instead of 10.
				string kindPrefix = "soul_kind_" + hunshuxing_Data.getKind().ToString("d2");
				m_ico_soul.spriteName = kindPrefix + "_000";
				soulIcoAnim.namePrefix = kindPrefix;
				m_soul_kind.atlas = soulAtlas;
				m_soul_kind.spriteName = "soul_kind1_" + hunshuxing_Data.getKind1().ToString("d2");
				m_soul_kind.depth = 5;
				m_ico_soul.depth = 10;
				if (hunshuxing_Data.getKind() == 3)
				{
					soulIcoAnim.framesPerSecond = 20;
				}
				else
				{
					soulIcoAnim.framesPerSecond = 10;
				}
				m_ico_soul.transform.localScale = new Vector3(80f, 80f, 1f);
				m_ico_lv.spriteName = "itemstate_" + rank;
				m_rank.text = Const.item_rank_colors[rank] + Z_Tools.ui_chars_get("rankname_" + rank) + "[-]";
				m_type.text = Z_Tools.GetGoodsTypeByID(hunshuxing_Data.getID());
				other01_label.text = Z_Tools.GetGoodsBinddingByID(hunshuxing_Data.getID(), isMy, io);
				sell_price = io.sell_price;
				price_label.text = Z_Tools.ui_chars_get("shoujia") + sell_price.ToString();
				// A soul level of 0 or below is shown as level 1.
				int soulLv = 1;
				if (soul.lv > 0)
				{
					soulLv = soul.lv;
				}
				use_lv_num.SetShow(true);
				use_lv_num.Init(1, soulLv);
				m_soul_kind.enabled = true;
				soulIcoAnim.enabled = true;
				m_soul_lv.atlas = soulAtlas;
				soulLvAnim.enabled = true;
			}
			else
			{
				Z_Item item = (Z_Item)io.Item;
				item_data = (Z_Item_data)io.Data;
				int rank2 = io.Rank;
				string itemName = string.Empty;
				string itemDes = string.Empty;
				itemName = item_data.getName(true);
				itemDes = item_data.getDescribe();
				string remainText = string.Empty;
				// The effect string becomes ints: index 0 is the effect type and index 1 its
				// value, so at least two entries are required.
				int[] effect = Z_Tools.SplitStringToIntArray(item_data.getEffect());
				int remainNum = effect[1];
				// For effect types 11 and 12, the remaining amount comes from the live item's hp
				// or sp when an item instance exists; otherwise it falls back to effect[1].
				if (item != null)
				{
					if (effect[0] == 11)
					{
						remainNum = item.hp;
					}
					else if (effect[0] == 12)
					{
						remainNum = item.sp;
					}
				}
				if (effect[0] == 11)
				{
					remainText = "\n" + Z_Tools.ui_chars_get("shengyushuliang") + "[00ff00]" + remainNum + "[-]";
					itemDes += remainText;
				}
				else if (effect[0] == 12)
				{
					remainText = "\n" + Z_Tools.ui_chars_get("shengyushuliang") + "[00ff00]" + remainNum + "[-]";
					itemDes += remainText;
				}
				else if (Const.ITEM_EFFECT_SHIWU == effect[0])
				{
					// The content must split into exactly two parts on ';'. For example, "A;B"
					// replaces "##" with A and "$$" with B in the description.
					string[] contentParts = ((Z_Item)io.Item).content.Split(';');
					if (contentParts.Length == 2)
					{
						if (effect[1] <= 100)
						{
							isQB_To_Url = true;
						}
						itemDes = itemDes.Replace("##", contentParts[0]);
						itemDes = itemDes.Replace("$$", contentParts[1]);
					}
				}
				name_label.text = Const.item_rank_colors[rank2] + itemName + "[-]";
				des_label.enabled = true;
				des_label.text = itemDes;
				string[] itemResource = Z_Tools.SplitStringToArray(item_data.getResource());
				m_ico.atlas = Z_Tools.GetUIAtlasByName(itemResource[0]);
				m_ico.spriteName = itemResource[1];
				m_ico_lv.spriteName = "itemstate_" + rank2;
				m_rank.text = Const.item_rank_colors[rank2] + Z_Tools.ui_chars_get("rankname_" + rank2) + "[-]";
				m_type.text = Z_Tools.GetGoodsTypeByID(item_data.getID());
				other01_label.text = Z_Tools.GetGoodsBinddingByID(item_data.getID(), isMy, io);
				sell_price = io.sell_price;
				price_label.text = Z_Tools.ui_chars_get("shoujia") + sell_price.ToString();
				use_item_lv = item_data.getLevel();
				use_lv_num.Init(0, use_item_lv);
				// Same visibility rule as the table branch: the level row stays only for item_type
				// 0 or for 24xxxx ids.
				if (item_data.getItem_type() != 0 && item_data.getID() / 10000 != 24)
				{
					use_lv_num.SetShow(false);
				}
				m_soul_kind.enabled = false;
				soulLvAnim.enabled = false;
				soulIcoAnim.enabled = false;
			}
			myTransform.localPosition = new Vector3(0f, 0f, myTransform.localPosition.z);
		}
		// The stack count appears only when the use button is visible and the item is a regular
		// item; item_data stays null for souls.
		if (m_usebtn.activeSelf && item_data != null && io != null)
		{
			int itemNum = io.num;
			item_num_label.text = itemNum.ToString();
			item_num_label.enabled = true;
		}
		// Applied after the type handling, so this mode shows the buy button and exchange label
		// whatever the type.
		if (isQB_To_Url)
		{
			m_buybtn.SetActive(true);
			m_exchangeLabel.SetActive(true);
		}
		// Type 99 is applied last because the sell, equip and isQB_To_Url steps above can turn
		// buttons back on.
		if (type == 99)
		{
			m_buybtn.SetActive(false);
			m_usebtn.SetActive(false);
			m_sellbtn.SetActive(false);
			m_equipbtn.SetActive(false);
			m_jisongbtn.SetActive(false);
			m_fangrubtn.SetActive(false);
			m_zhuanshibtn.SetActive(false);
			m_duanzaobtn.SetActive(false);
		}
		// Layout has to run after every visibility change above, since it positions only the
		// active buttons.
		SetBtnsPos();
		item_auto_find_way.ItemAutoFindWay(item_basic_id);
	}

	public void SetBtnsPos()
	{
		// Counts active buttons from the end of the array. The k-th one gets y = -103 + 75k, so
		// three active buttons sit at -103, -28 and 47. Inactive buttons keep their positions.
		int shownCount = 0;
		for (int i = all_right_btns.Length - 1; i >= 0; i--)
		{
			Transform btn = all_right_btns[i];
			if (btn.gameObject.activeSelf)
			{
				btn.localPosition = new Vector3(btn.localPosition.x, (float)(-103 + shownCount * 75), btn.localPosition.z);
				shownCount++;
			}
		}
	}

	public void hide()
	{
		// Gives actor control back only if the manager recorded that it had been taken away, then
		// clears that flag.
		if (Z_Tip_Manager.getInstants().isSetGameActorControl)
		{
			Const.setGameActorControl(true);
			Z_Tip_Manager.getInstants().isSetGameActorControl = false;
		}
		isShow = false;
		// Moves the popup off-screen instead of deactivating it, and clears isShow.
		myTransform.localPosition = new Vector3(10000f, 10000f, myTransform.localPosition.z);
		// The hide callback is removed from the hall list only when both the level manager and the
		// hall manager exist, the same condition CheckIsExited uses to add it.
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
		}
		m_buybtn.SetActive(false);
		m_usebtn.SetActive(false);
		m_sellbtn.SetActive(false);
		m_equipbtn.SetActive(false);
		m_jisongbtn.SetActive(false);
		m_fangrubtn.SetActive(false);
	}

	private void Update()
	{
		// An equipment-info request takes priority: while it is pending, the item request is left
		// waiting. The flag is cleared after show so each request is shown once.
		if (tip_manager.IsStartTipPopItemInfo && !tip_manager.IsStartTipPopEquipInfo)
		{
			show(tip_manager.tippop_item_type, tip_manager.tippop_item_id, tip_manager.tippop_item_io, tip_manager.tippop_item_sell_pid);
			tip_manager.IsStartTipPopItemInfo = false;
		}
	}

	private void BackButton()
	{
		hide();
	}

	public void BuyButton()
	{
		// A shop exchange needs a shop panel. Without one, and outside isQB_To_Url mode, nothing
		// is bought, but the popup still hides.
		if (isQB_To_Url)
		{
			Application.OpenURL("http://www.jcard.cn/Charge/QBCharge.aspx");
		}
		else if (G_ShopPanelManager.isExist())
		{
			SNpc_data npcData = SNpc_control.getInstants().getSNpcDataByFunctionIdAndBasicId(G_ShopPanelManager.getInstance().currentFunctionID, m_basid);
			// The shop entry's value string is parsed into ints, and its first two values are
			// passed to exchangeGoods. The count is buy_item_num, with 1 used for anything of 1 or
			// less.
			ArrayList values = Z_Tools.createIntListFromString(npcData.getValue());
			int firstValue = (int)values[0];
			int secondValue = (int)values[1];
			if (buy_item_num > 1)
			{
				G_ShopPanelManager.getInstance().exchangeGoods(0, m_basid, firstValue, secondValue, buy_item_num);
			}
			else
			{
				G_ShopPanelManager.getInstance().exchangeGoods(0, m_basid, firstValue, secondValue, 1);
			}
		}
		hide();
	}

	public void UseButton()
	{
		// The same 220012–220016 range that has no sell button opens ShowXinShouLiBao on the hall
		// instead of being used.
		if (item_data != null && item_data.getID() >= 220012 && item_data.getID() <= 220016)
		{
			hide();
			if (Z_Hall_MonoManager.Instance != null)
			{
				Z_Hall_MonoManager.Instance.ShowXinShouLiBao();
			}
		}
		else if (use_item_lv > Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dengjibuzushiyong"), 0f, false);
		}
		else
		{
			// m_useaction runs only if it is set and none of the checks below clear canUse. The
			// checks are keyed on the effect type at index 0.
			if (tip_manager.m_useaction != null)
			{
				bool canUse = true;
				if (item_data != null)
				{
					ArrayList effect = Z_Tools.createIntListFromString(item_data.getEffect());
					int effectType = (int)effect[0];
					int effectValue = (int)effect[1];
					// Effect 3 (jingjie full) and effect 4 (pulse full) send the action to a
					// second confirm dialog instead of running it right away.
					if (effectType == 3)
					{
						if (Z_Player_Manager.getInstants().getJingjieManager().GetIsMan())
						{
							Z_Tip_SellSecond.ShowSecondTip(tip_manager.m_useaction, null, Z_Tools.ui_chars_get("jingjiemantip"));
							canUse = false;
						}
					}
					else if (effectType == 4)
					{
						if (G_PulsePanelManager.UpdateMaiMan())
						{
							Z_Tip_SellSecond.ShowSecondTip(tip_manager.m_useaction, null, Z_Tools.ui_chars_get("pulseman"));
							canUse = false;
						}
					}
					else if (effectType == 5)
					{
						isBaoHe = true;
						Bag_Data bagData = Bag_Data_Control.getInstance().getDataByID(effectValue);
						if (bagData != null)
						{
							int[] bagNumber = Z_Tools.SplitStringToIntArray(bagData.getNumber());
							// A bag whose number string starts with 7 costs diamonds, with the
							// cost at index 1. The prompt replaces "XX" with that cost. Confirming
							// runs m_useaction when the actor has enough diamonds, and
							// NotEnoughDiamond otherwise.
							if (bagNumber[0] == 7)
							{
								int diamondCost = bagNumber[1];
								string tipText = item_data.getName(true) + ":\n" + item_data.getDescribe();
								tipText = tipText + "\n" + Z_Tools.ui_chars_get("shifouhuafeixuanshikaiqi").Replace("XX", diamondCost.ToString());
								if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() >= diamondCost)
								{
									Z_DiamondUseItemTip.ShowDiamondUseItemTip(tip_manager.m_useaction, null, tipText);
								}
								else
								{
									Z_DiamondUseItemTip.ShowDiamondUseItemTip(NotEnoughDiamond, null, tipText);
								}
								hide();
								// Returns early so the stack count below is left untouched,
								// because the action has not run yet.
								return;
							}
						}
					}
					else if (effectType == 10)
					{
						// Effect 10 is refused when there are no locked package slots, and effect
						// 18 when power already equals the maximum.
						if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().getlockedPackageCount() == 0)
						{
							Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wulockedkongge"), 0f, false);
							canUse = false;
						}
					}
					else if (effectType == 18 && Z_Player_Manager.getInstants().getPlayeInfo().getPower() == Const.getPowerMax())
					{
						Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("xingdongliyiman"), 0f, false);
						canUse = false;
					}
				}
				if (canUse)
				{
					tip_manager.m_useaction();
				}
			}
			// The label shows io.num minus one; io.num itself is not changed here. For example, a
			// stack of 3 shows 2, and a stack of 1 or less hides the popup.
			if (item_data != null && io != null)
			{
				int itemNum = io.num;
				item_num_label.text = (itemNum - 1).ToString();
				item_num_label.enabled = true;
				if (itemNum <= 1)
				{
					hide();
				}
			}
			if (isBaoHe)
			{
				hide();
			}
		}
	}

	public void NotEnoughDiamond()
	{
		// Confirming this dialog calls executeBuy, which opens the diamond purchase panel under
		// the prompt root.
		C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("suoxuxuanshibuzushifougoumai"), executeBuy, null);
	}

	public void executeBuy()
	{
		G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot);
	}

	public void SellButton()
	{
		// Rank 2 and above goes through a confirm dialog that calls SellSecondButton; lower ranks
		// are sold at once.
		if (sell_io.Rank >= 2)
		{
			Z_Tip_SellSecond.ShowSellSecond(SellSecondButton, null, sell_io, sell_price);
		}
		else
		{
			ArrayList sellList = new ArrayList();
			// The request entry has the form "pid;1;price", always with quantity 1. For example,
			// pid "p7" at price 50 gives "p7;1;50".
			string sellInfo = sell_pid + ";" + 1 + ";" + sell_price;
			sellList.Add(sellInfo);
			NetworkManager.getInstants().sellGoodsShopEvent("sellGoods", sellList);
			C_WaiteControl.ShowDialog();
			hide();
		}
	}

	public void ZhanShiButton()
	{
		// Sets the static chat fields to sell_io before opening chat. Without a hall manager the
		// button does nothing, and the popup is not hidden in either case.
		if (Z_Hall_MonoManager.Instance != null)
		{
			Z_Hall_MonoManager.Instance.hideAllAction();
			C_ChatManager.g_showitem = true;
			C_ChatManager.g_showitemobj = sell_io;
			Z_Hall_MonoManager.Instance.ShowChat();
		}
	}

	public void DuanZaoButton()
	{
		if (Z_Hall_MonoManager.Instance != null)
		{
			Z_Hall_MonoManager.Instance.hideAllAction();
			if (sell_io != null)
			{
				int basicID = sell_io.basicID;
				// Each group of three ids sets its own set id. Other ids leave the static value as
				// it was before duanzao opens on page 2.
				if (basicID == 510411 || basicID == 510412 || basicID == 510413)
				{
					Z_DuanZao_ShenQi.showshenqi_tao_id = 3;
				}
				else if (basicID == 510421 || basicID == 510422 || basicID == 510423)
				{
					Z_DuanZao_ShenQi.showshenqi_tao_id = 4;
				}
				else if (basicID == 510511 || basicID == 510512 || basicID == 510513)
				{
					Z_DuanZao_ShenQi.showshenqi_tao_id = 5;
				}
				else if (basicID == 510521 || basicID == 510522 || basicID == 510523)
				{
					Z_DuanZao_ShenQi.showshenqi_tao_id = 6;
				}
			}
			Z_Hall_MonoManager.Instance.showduanzao(2);
		}
	}

	private void SellSecondButton()
	{
		// Same request as the low-rank path of SellButton, sent after the confirm dialog.
		ArrayList sellList = new ArrayList();
		string sellInfo = sell_pid + ";" + 1 + ";" + sell_price;
		sellList.Add(sellInfo);
		NetworkManager.getInstants().sellGoodsShopEvent("sellGoods", sellList);
		C_WaiteControl.ShowDialog();
		hide();
	}

	public void jisongButton()
	{
		// jisongButton and fangruButton both run the callback the tip manager holds, then hide the
		// popup.
		tip_manager.m_function();
		hide();
	}

	public void fangruButton()
	{
		tip_manager.m_function();
		hide();
	}

	public void EquipButton()
	{
		int slot = 0;
		Z_Item_data equipData = Z_Item_data_Control.getInstants().getItemDataByID(m_basid);
		string[] effect = Z_Tools.SplitStringToArray(equipData.getEffect());
		// The slot comes from effect[0]: "7" or "11" gives slot 0, "8" or "12" gives slot 1, and
		// "9" gives slot 2. Any other effect keeps slot 0.
		if (effect[0].Equals("7") || effect[0].Equals("11"))
		{
			slot = 0;
		}
		else if (effect[0].Equals("8") || effect[0].Equals("12"))
		{
			slot = 1;
		}
		else if (effect[0].Equals("9"))
		{
			slot = 2;
		}
		string propId = null;
		if (io != null)
		{
			propId = io.propID;
		}
		// propID is passed only when an itemObject exists, so a popup opened by id alone equips by
		// basic id only.
		isCanEquip = Z_Player_Manager.getInstants().getPlayeInfo().SetEquipItem(slot, m_basid, propId, true);
		if (isCanEquip)
		{
			string tipText = Z_Tools.ui_chars_get("equipitemtip");
			string rankColor = Const.item_rank_colors[equipData.getRank()];
			// On success, "XXX" in the tip is replaced by the rank-coloured item name and the
			// popup hides. On failure, the dengjibuzuzhuangbei tip shows and the popup stays open.
			tipText = tipText.Replace("XXX", rankColor + equipData.getName(true) + "[-]");
			Z_Tip_Manager.getInstants().StartTipLabel(tipText, 0f, false);
			hide();
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dengjibuzuzhuangbei"), 0f, false);
		}
		// Both refresh flags are raised whether or not equipping succeeded.
		Z_FightUI_EquipItem.UpdateEquipItem = true;
		SL_PackageManager.s_bRefresh = true;
	}

	public static void CheckIsExited(Transform parent = null)
	{
		// With no parent given, both branches pick the prompt root.
		if (null == parent)
		{
			if (BattleZoneManager.getInstants().state != 6)
			{
				parent = G_PanelRoot.instance.promptRoot;
			}
			else
			{
				parent = G_PanelRoot.instance.promptRoot;
			}
		}
		Transform popTransform = null;
		if (parent != null)
		{
			// The popup is found by its object name, which is why a new instance is renamed to
			// match below; without that, every call would instantiate another copy.
			popTransform = parent.FindChild("PopItemInfoManager");
		}
		if (popTransform == null)
		{
			GameObject popObject = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Tip/PopItemInfoManager")) as GameObject;
			popTransform = popObject.transform;
			popTransform.name = "PopItemInfoManager";
			popTransform.parent = parent;
			popTransform.localScale = Vector3.one;
			// A new instance is placed at z -1400 under the parent, and show and hide later change
			// only its x and y.
			popTransform.localPosition = new Vector3(0f, 0f, -1400f);
		}
		// hide is added to the hall's hide list on every call when both managers exist, whether
		// the popup was found or newly created.
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
		{
			Z_Tip_PopMonoManager popManager = popTransform.GetComponent<Z_Tip_PopMonoManager>();
			Z_Hall_MonoManager.Instance.AddHideActionToList(popManager.hide);
		}
	}
}
