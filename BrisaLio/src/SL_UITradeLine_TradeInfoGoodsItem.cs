/*
 * Shows one goods row in a trade list and handles taps on it. A manager assigns
 * m_cGoodsTradeInfoManager and m_cTradeInfo. setSoulIcon swaps the plain goods icon for an
 * animated soul icon. OnClick makes this row the manager's selection and colours its price
 * widgets, and OnClickLookGoodsInfo picks a tip popup from the item ID range. The row writes to
 * the manager's shared selection and price widgets instead of keeping its own state.
 */
using System;
using UnityEngine;

public class SL_UITradeLine_TradeInfoGoodsItem : MonoBehaviour
{
		[HideInInspector]
		public SL_UITradeLine_GoodsTradeInfoManager m_cGoodsTradeInfoManager;

		[HideInInspector]
		public SL_TradeInfo m_cTradeInfo;

		public GameObject m_objHighlightSelected;

		public UISprite m_sprGoodsIcon;

		public UISprite m_sprGoodsLv;

		public UILabel m_labelEnhancedLevel;

		public UILabel m_labelGoodsCount;

		public UILabel m_labelGoodsName;

		public UILabel m_labelGoodsLevel;

		public UILabel m_labelTimer;

		public UILabel m_labelSalerName;

		public UILabel m_labelPrice;

		public Z_ItemRankEff item_rank_eff;

		public GameObject ico_soul_go;

		public UISprite soul_ico;

		public UISprite soul_lv_ico;

		public UISprite soul_kind;

		private UISpriteAnimation soul_ico_ani;

		private void Start()
		{
		}

		/// <summary>
		/// When isSoul is true, the animated soul sprite and its kind badge replace m_sprGoodsIcon;
		/// otherwise the soul group is hidden and the plain icon is shown.
		/// </summary>
		public void setSoulIcon(bool isSoul, itemObject io)
		{
			Z_Soul soul = null;
			hunshuxing_Data hunshuxing_Data = null;
			int num = 0;
			int kind = 1;
			if (io != null && isSoul)
			{
				hunshuxing_Data = (hunshuxing_Data)io.Data;
				soul = (Z_Soul)io.Item;
				num = soul.lv;
				kind = hunshuxing_Data.getKind1();
				this.soul_kind.enabled = (hunshuxing_Data.getKind() > 1);
				if(this.soul_ico_ani == null)
				{
					soul_ico_ani = soul_ico.GetComponent<UISpriteAnimation>();
				}
			}
			if (isSoul)
			{
                UIAtlas uiatlasByName = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
                this.soul_ico.atlas = uiatlasByName;
				// The kind is formatted with two digits, so kind 3 gives the prefix "soul_kind_03"
				// and the first frame "soul_kind_03_000".
				string namePrefix = "soul_kind_" + hunshuxing_Data.getKind().ToString("d2");
				this.soul_ico.spriteName = namePrefix + "_000";
				this.soul_ico_ani = soul_ico.GetComponent<UISpriteAnimation>();
				this.soul_ico_ani.namePrefix = namePrefix;
				this.soul_kind.atlas = uiatlasByName;
				this.soul_kind.spriteName = "soul_kind1_" + kind.ToString("d2");
                this.soul_kind.depth = 5;
                this.soul_ico.depth = 10;
                // Kind 3 animates at 20 frames per second and every other kind at 10.
                if (hunshuxing_Data.getKind() == 3)
                {
                    this.soul_ico_ani.framesPerSecond = 20;
                }
                else
                {
                    this.soul_ico_ani.framesPerSecond = 10;
                }
                soul_ico.transform.localScale = new Vector3(50,50,1);
				this.soul_kind.enabled = true;
				this.soul_ico_ani.enabled = true; 
				this.ico_soul_go.SetActive(true);
				this.m_sprGoodsIcon.enabled = false;
			}
			else
			{
				this.ico_soul_go.SetActive(false);
				this.m_sprGoodsIcon.enabled = true;
			}
		}

		private void OnClick()
		{
			// The reset runs first so the previously highlighted row is cleared before this one is
			// lit.
			this.m_cGoodsTradeInfoManager.ResetTradeInfoUI();
			this.m_objHighlightSelected.SetActive(true);
			this.m_cGoodsTradeInfoManager.m_cSelectTradeInfo = this.m_cTradeInfo;
			// Price widgets are brightened only for listings sold by someone other than the
			// current player.
			if (!this.m_cTradeInfo.getSalePlayerID().Equals(Z_Player_Manager.getInstants().getU_id()))
			{
				// The trade type is tested as flags, so a value of 3 brightens both the buy-once
				// price (flag 1) and the auction price (flag 2).
				if (Z_Tools.IsFlag(this.m_cTradeInfo.getTradeType(), 1))
				{
					this.m_cGoodsTradeInfoManager.m_sprOncePrice.color = Color.white;
					this.m_cGoodsTradeInfoManager.once_wz_sp.color = Color.white;
					this.m_cGoodsTradeInfoManager.m_labelOncePrice.color = new Color(1f, 0.79f, 0.23f);
				}
				if (Z_Tools.IsFlag(this.m_cTradeInfo.getTradeType(), 2))
				{
					this.m_cGoodsTradeInfoManager.m_sprAuctionPrice.color = Color.white;
					this.m_cGoodsTradeInfoManager.auction_wz_sp.color = Color.white;
					this.m_cGoodsTradeInfoManager.m_labelAuctionPrice.color = new Color(1f, 0.79f, 0.23f);
				}
			}
		}

		private void OnClickLookGoodsInfo()
		{
			int propType = 0;
			string text = string.Empty;
			if (this.m_cTradeInfo != null)
			{
				// The ID range chooses the tip: 150000 gives type 1 and 350000 gives type 3. Both
				// 250000 and 450000 fall to type 2, because the 300000 range is tested before the
				// open-ended one. IDs below 100000 leave type 0, and no tip is shown.
				if (this.m_cTradeInfo.getItemID() >= 100000 && this.m_cTradeInfo.getItemID() < 200000)
				{
					propType = 1;
					text = this.m_cTradeInfo.getTradeID();
				}
                else if (this.m_cTradeInfo.getItemID() >= 300000 && this.m_cTradeInfo.getItemID() < 400000)
                {
                    propType = 3;
                    text = this.m_cTradeInfo.getTradeID();
                }
				else if (this.m_cTradeInfo.getItemID() >= 200000)
				{
					propType = 2;
					text = this.m_cTradeInfo.getTradeID();
				}
			}
			itemObject tradeItemObjectByPropID = Z_Player_Manager.getInstants().getPlayerTradeInfoManager().GetTradeItemObjectByPropID(text);
			if (propType == 1)
			{
				if (tradeItemObjectByPropID != null)
				{
					Z_Tip_Manager.getInstants().StartTipPopOtherEquipInfo(1, tradeItemObjectByPropID, false, true);
				}
			}
            else if (propType == 2 || propType == 3)
            {
				// If the trade manager has no object for this trade ID, the Const.Other_ItemObject
				// table is used instead and the result is logged.
				if(tradeItemObjectByPropID == null)
				{
					tradeItemObjectByPropID = Const.Other_ItemObject[text] as itemObject;
					Z_Tools.DebugLogError("strPid:" + text + " io:" + tradeItemObjectByPropID,null);
				}
                Z_Tip_Manager.getInstants().StartTipUsePopItemInfo(tradeItemObjectByPropID.basicID.ToString(), null, null,tradeItemObjectByPropID, text);
                // This is assigned after the popup call, so it replaces any value that call set.
                Z_Tip_Manager.getInstants().tippop_item_type = 99;
            }
		}
}
