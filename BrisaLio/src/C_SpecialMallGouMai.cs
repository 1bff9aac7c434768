/*
 * Popup that fills a message template with a price and an item name and shows itself; goumai runs
 * the callback handed to show and then hides. C_SpecialMallManager presets m_shiyong and m_tixing
 * before show and reads them back in that callback.
 */
using UnityEngine;
using System;

public class C_SpecialMallGouMai : MonoBehaviour {
    public UILabel m_value;
    public UICheckbox m_shiyong;
    public UICheckbox m_tixing;


    private Action m_goumai;
    // Use this for initialization
	void Start () {
	
	}

    public void show(int moneytype,int money,BlackMarket_Data marketdata,Action goumai)
    {
        // Kept until goumai fires; a later show call replaces it.
        m_goumai = goumai;

        string goodsname = Z_Tools.GetGoodsNameByID(marketdata.getItem_ID(), true);
        string tempstr = Z_Tools.ui_chars_get("shifouquerenhuafeixxxxuanshigoumaixxxwupin");

        string moneystr = string.Empty;
        // Type 2 is the case C_SpecialPack prices against the player's diamonds; any other value
        // takes the other suffix.
        if (moneytype == 2)
        {
            moneystr = money + Z_Tools.ui_chars_get("xuanshi");
        }
        else
        {
            moneystr = money + Z_Tools.ui_chars_get("tongqian");
        }
        tempstr = tempstr.Replace("[XXX]", moneystr);
        tempstr = tempstr.Replace("[XX]", goodsname);

        m_value.text = tempstr;

        gameObject.SetActive(true);
    }

    public void goumai()
    {
        if (m_goumai != null)
        {
            m_goumai();
        }

        hide();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

}
