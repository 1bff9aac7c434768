/*
 * One market slot. show stores the entry, works out the total cost from the price string, checks
 * it against the player's gold or diamonds and sets the bought or buyable visuals. buy then
 * filters out bought, unaffordable and over-limit cases before handing the purchase to
 * C_SpecialMallManager.goumai. Affordability is computed in show, so it reflects balances as of
 * the last refresh.
 */
using UnityEngine;

public class C_SpecialPack : MonoBehaviour {
    public UISprite m_bg;

    public C_ItemIco m_item;

    public UILabel m_name;

    public UILabel m_numlabel;

    public UILabel m_cost;

    public UISprite m_buyico;

    public UISprite m_buy_bg;

    public UISprite m_buy_label;

    private BlackMarket_Data m_marketdata;

    private int m_num;

    private bool m_isquanfu;

    private int m_money;

    public bool m_canbuy = false;

    private int m_moneytype = 1;

    /// <summary>
    /// 1 means already bought; buy returns at once for it.
    /// </summary>
    private int m_ishasbought = 1;
	// Use this for initialization
	void Start () {
	}

    public void show(BlackMarket_Data marketdata,int num,int ishasbought, string price)
    {
        m_marketdata = marketdata;
        m_num = num;
        m_ishasbought = ishasbought;

        if (m_ishasbought == 1)
        {
            // Swaps the sprite variant by replacing every '1' with '3' in the current name, and
            // back in the else branch; each scale matches the size of the label sprite it goes
            // with.
            m_buy_bg.spriteName = m_buy_bg.spriteName.Replace("1", "3");
            m_buy_label.spriteName ="wz_yigoumai";
            m_buy_label.transform.localScale = new Vector3(69.6f, 24f, 1f);
            m_buy_label.color = Color.gray;
        }
        else
        {
            m_buy_bg.spriteName = m_buy_bg.spriteName.Replace("3", "1");
            m_buy_label.spriteName = "wz_goumai";
            m_buy_label.transform.localScale = new Vector3(52.2f, 24f, 1f);
            m_buy_label.color = Color.white;
        }

        m_name.text = Z_Tools.GetGoodsNameByID(m_marketdata.getItem_ID(),true);
        
        // Item ID 1 gets a fixed localized name instead of the goods name, and further down its
        // price is not multiplied by the count.
        if (m_marketdata.getItem_ID() == 1)
        {
            m_name.text = Z_Tools.ui_chars_get("jinbi");
        }


        m_item.setitem(m_marketdata.getItem_ID());
        m_item.SetClickAction(itmeclick);

        m_canbuy = true;
        // Index 0 of the parsed price is the currency type and index 1 the unit price; e.g. {2,
        // 50} with num 3 gives m_money 150, checked against diamonds.
        int[] temparr = Z_Tools.SplitStringToIntArray(price);
        m_money = temparr[1] * m_num;

        if (marketdata.getItem_ID() == 1)
        {
            m_money = temparr[1];
        }

        // Above 99999 the amount is shown in units of 10000 by integer division, e.g. 123456
        // becomes 12 plus the text from the wan key.
        if (m_money > 99999)
        {
            int temp = m_money/10000;
            m_cost.text = temp + Z_Tools.ui_chars_get("wan");
        }
        else
        {
            m_cost.text = m_money+string.Empty;
        }
 
        m_moneytype = temparr[0];
        if (m_moneytype == 2)
        {
            m_buyico.spriteName = "icon_diamond";
            if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < m_money)
            {
                m_cost.text = "[ff0000]" + m_cost.text;
                m_canbuy = false;
            }

        }
        else
        {
            m_buyico.spriteName = "icon_gold";
            if (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < m_money)
            {
                m_cost.text = "[ff0000]" + m_cost.text;
                m_canbuy = false;
            }
            
        }

        if (m_num > 99999)
        {
            int temp = m_num / 10000;
            m_numlabel.text = temp + Z_Tools.ui_chars_get("wan");
        }
        else
        {
            m_numlabel.text = m_num + string.Empty;
        }
    }

    public void setquanfu()
    {
        m_isquanfu = true;
    }
    public void itmeclick()
    {
        // IDs 1, 2 and 3 use the gold/exp tip; all other IDs use the generic item info tip.
        if (m_marketdata.getItem_ID() == 1 || m_marketdata.getItem_ID() == 2 || m_marketdata.getItem_ID() == 3)
        {
            Z_Tip_Manager.getInstants().StartTipPopGoldAndExp(m_marketdata.getItem_ID());
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_marketdata.getItem_ID().ToString(), (itemObject)null,null);
        }
    }

    public void buy()
    {
        if (m_ishasbought == 1)
        {
            return;
        }
        if (!m_canbuy)
        {
            string tempstr = string.Empty;
            if (m_moneytype == 2)
            {
                tempstr = Z_Tools.ui_chars_get("notenoughxuanshi");
                // Short on diamonds opens the buy-diamond panel with refresh as its callback, so
                // the slots are re-evaluated; short on gold only shows a tip.
                G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, C_SpecialMallManager.getInstance().refresh, false);
            }
            else
            {
                tempstr = Z_Tools.ui_chars_get("notenoughgold");
                Z_Tip_Manager.getInstants().StartTipLabel(tempstr, 0f, false);
            }
            
            return;
        }

        // The same limit of 10 plus the VIP bonus that refresh displays.
        if (BlackMarketSelf.getInstance().getBoughtNum() >= 10 + Z_Player_Manager.getInstants().GetVIPManager().Getheishi_buy_num())
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangrigoumeicishuyidashangxian"), 0f, false);
            return;
        }
        C_SpecialMallManager.getInstance().goumai(m_marketdata, m_num, m_isquanfu,m_moneytype ,m_money);
    }
}
