/*
 * Draws one soul cell in the soul picker list: the level label, the kind icon with its animation,
 * and a selection highlight. A null soul draws an empty cell. Clicking a cell with a soul selects
 * it in C_XiangHunManager through the panel singleton, and that manager then tells the list which
 * cell to highlight.
 */
using UnityEngine;
using System;
using LitJson;

public class C_XiangQian_HunPack : MonoBehaviour {

    public GameObject icon_soul_go;
    public UISprite m_ico_soul;
    public UISprite m_soul_kind;
    public UISprite m_soul_lv;
    public UILabel m_lv_label;
    public GameObject m_select;
    private itemObject m_showitemobj;

    public void show(itemObject souitem)
    {
        gameObject.SetActive(true);
        m_showitemobj = souitem;
        if (m_showitemobj == null)
        {
            icon_soul_go.SetActive(false);
            m_lv_label.enabled = false;
        }
        else
        {
            icon_soul_go.SetActive(true);
            Z_Soul zsoulitem = (Z_Soul)(souitem.Item);
            m_lv_label.enabled = true;
            m_lv_label.text = "Lv." + zsoulitem.lv;
            hunshuxing_Data zsoudata = (hunshuxing_Data)(souitem.Data);
            UISpriteAnimation kindLvAni = m_soul_lv.GetComponent<UISpriteAnimation>();
            UISpriteAnimation kindAni = m_ico_soul.GetComponent<UISpriteAnimation>();
            // The sprite prefix uses the two-digit kind, so kind 3 gives "soul_kind_03" and the
            // first frame "soul_kind_03_000".
            string kindPreName = "soul_kind_" + zsoudata.getKind().ToString("d2");
            m_ico_soul.spriteName = kindPreName + "_000";
            kindAni.namePrefix = kindPreName;
            m_soul_kind.spriteName = "soul_kind1_" + zsoudata.getKind1().ToString("d2");

            m_soul_kind.depth = 5;
            m_ico_soul.depth = 10;

            // Kind 3 animates at 20 frames per second, and every other kind at 10.
            if (zsoudata.getKind() == 3)
            {
                kindAni.framesPerSecond = 20;
            }
            else
            {
                kindAni.framesPerSecond = 10;
            }
            m_soul_kind.enabled = true;
            m_soul_lv.enabled = true;
            m_ico_soul.enabled = true;
            kindLvAni.enabled = true;
            kindAni.enabled = true;
        }
    }

    public void hide()
    {
        m_showitemobj = null;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The highlight is on only when the cell holds a soul whose propID matches the selection.
    /// Passing null clears it.
    /// </summary>
    public void setselect(itemObject selectitem)
    {
        if (selectitem != null && m_showitemobj != null && m_showitemobj.propID.Equals(selectitem.propID))
            m_select.SetActive(true);
        else
            m_select.SetActive(false);
    }

    /// <summary>
    /// Clicks on an empty cell are ignored, so the picker's selection cannot be set to null from
    /// here.
    /// </summary>
    void OnClick()
    {
        if (m_showitemobj == null)
            return;
        C_ShiHunPanelManager.getInstance().m_xiangqianmanager.m_xianghunmanager.setselect(m_showitemobj);
    }
}
