/*
 * Fills a three-slot result panel: the title substitutes the equipment's getName(true) into the
 * [XXX] placeholder of a localized template, then the equip, tie and cailiao slots are drawn, and
 * the panel is activated last.
 */
using System;
using UnityEngine;

public class C_ForgeSui : MonoBehaviour
{
    public C_Forge_Pack m_equip;
    public C_Forge_Pack m_tiepack;
    public C_Forge_Pack m_cailiaopack;

    public UILabel m_title;

    /// <summary>
    /// equip must hold Z_Equip_data; tie or cailiao may be null, which draws an empty slot of the
    /// same type.
    /// </summary>
    public void show(C_PackData equip,C_PackData tie,C_PackData cailiao)
    {
        Z_Equip_data equipdata = equip.m_itemobj.Data as Z_Equip_data;
        string pinzhi= equipdata.getName(true);
        m_title.text = Z_Tools.ui_chars_get("xxxzhuangbeiposui").Replace("[XXX]",pinzhi);
        m_equip.show(equip,1);

        if (tie == null)
        {
            m_tiepack.showkong(4);
        }
        else
        {
            m_tiepack.show(tie, 4);
        }

        if (cailiao == null)
        {
            m_cailiaopack.showkong(2);
        }
        else
        {
            m_cailiaopack.show(cailiao, 2);
        }
        gameObject.SetActive(true);
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

}
