/*
 * Shows one group tab, lettered from its index. A click passes that index to the advancement
 * panel, and the tab highlights itself when it matches the selected index.
 */
using UnityEngine;

public class C_ZuPack : MonoBehaviour {
    public UILabel m_showlabel;
    public GameObject m_select;
    private int m_index=-1;
    public void show(int index)
    {
        m_index = index;
        this.gameObject.SetActive(true);
        // The letter comes from 65 plus the index, so index 0 gives "A" and index 2 gives "C".
        m_showlabel.text = ((char)(65 + index)).ToString() + Z_Tools.ui_chars_get("zu");
    }

    public void hide()
    {
        this.gameObject.SetActive(false);
    }

    void OnClick()
    {
        C_FengShengPanelManager.getInstance().m_fsjinjiemanager.titleselect(m_index);
    }

    public void setselect(int selectindex)
    {
        if (m_index == selectindex)
        {
            m_select.SetActive(true);
        }
        else { 
            m_select.SetActive(false);
        }
    }
}
