/*
 * Lets the player type an exchange code and submit it. duihuan checks that the text is exactly 12
 * ASCII letters or digits. A matching code is passed upper-cased to
 * SL_ExchangeManager.ExchangeGoods; otherwise a red tip is shown. The input is cleared either way.
 */
using UnityEngine;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using System.Text.RegularExpressions;

public class C_Exchange : MonoBehaviour {

    public UIInput m_exchangecode;

    public void show()
    {
        gameObject.SetActive(true);
        m_exchangecode.text = "";
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public void duihuan()
    {
        if(isExchangeCodeIsValid())
        {
            SL_ExchangeManager.GetInstance().ExchangeGoods(m_exchangecode.text.ToUpper());
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("inputvalidexchangecode"), Color.red, 0);
        }
        m_exchangecode.text = "";
    }

    public bool isExchangeCodeIsValid()
    {
        return Regex.IsMatch(m_exchangecode.text, @"^[a-zA-Z0-9]{12}$");
    }
}
