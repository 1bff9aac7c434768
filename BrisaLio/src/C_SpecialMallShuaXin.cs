/*
 * Refresh-cost popup: show fills the cost into a template, shows the refreshes left out of a fixed
 * 10 and unticks the checkbox; shuaxin runs the stored callback and then hides, so the caller
 * reads m_checkbox while it is still set.
 */
using UnityEngine;
using System;

public class C_SpecialMallShuaXin : MonoBehaviour {
    public UILabel m_value;

    public UILabel m_cishu;

    public UICheckbox m_checkbox;


    private Action m_shuaxin;

	// Use this for initialization
	void Start () {
	
	}

    public void show(int needcost , Action shuaxin)
    {
        m_shuaxin = shuaxin;

        gameObject.SetActive(true);

        m_checkbox.isChecked = false;

        string tempstr = Z_Tools.ui_chars_get("shifouquerenhuafeixxxuanshishuaxinwupinbiao");

        tempstr = tempstr.Replace("[XXX]", needcost.ToString());

        m_value.text = tempstr;


        // E.g. 7 refreshes made shows 3/10; at 0 the text gets a red NGUI colour tag.
        int yushu = 10 - BlackMarketSelf.getInstance().getRefreshNum();
        m_cishu.text = yushu + "/" + 10;

        if (yushu == 0)
        {
            m_cishu.text = "[ff0000]" + m_cishu.text;
        }
    }

    public void shuaxin()
    {
        

        if (m_shuaxin != null)
        {
            m_shuaxin();
        }

        hide();
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }
}
