/*
 * Shows one player entry in a selectable list. show fills the head sprite, level and name from a
 * PlayerMiniVo, or hides them when the entry is empty. A click on a filled entry sends its index
 * to C_JiangsManager's m_yaoqingmanager.setselect. setselect here turns m_select on only when the
 * given index equals this entry's stored index.
 */
using UnityEngine;

public class C_BeiZentarenQingRenPack : MonoBehaviour {

    public UISprite m_touxiang_bg;
    public UISprite m_touxiang;
    public UISprite m_lv_bg;
    public UILabel m_lv;
    public UILabel m_name;
    public UISprite m_select;
    PlayerMiniVo m_showplayer;
    /// <summary>
    /// Stays -1 until show assigns an index, so before that only setselect(-1) would match.
    /// </summary>
    int m_index=-1;

	public void show(int index,PlayerMiniVo showplayer)
    {
        m_showplayer = showplayer;
        m_index = index;
        if (m_showplayer == null)
        {
            m_touxiang.enabled = false;
            m_lv_bg.enabled = false;
            m_lv.enabled = false;
            m_name.enabled = false;
        }
        else
        {
            m_touxiang.enabled = true;
            m_lv_bg.enabled = true;
            m_lv.enabled = true;
            m_name.enabled = true;

            // The profession value is appended to the prefix, e.g. profession 3 gives "icon_03".
            m_touxiang.spriteName = "icon_0" + m_showplayer.getProfession();
            m_lv.text = m_showplayer.getActorlv() + "";
            m_name.text = m_showplayer.getName();
        }
    }

    void OnClick()
    {
        // Empty entries ignore clicks, so an index with no player never reaches the selection
        // manager.
        if (m_showplayer != null)
        {
            C_JiangsManager.getInstance().m_yaoqingmanager.setselect(m_index);
        }
    }

    public void setselect(int selectindex)
    {
        if (m_index == selectindex)
        {
            m_select.enabled = true;
        }
        else
        {
            m_select.enabled = false;
        }
    }
}
