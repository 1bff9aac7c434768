/*
 * Click handler for a pack cell that passes the cell's item object to the strengthen panel's
 * jicheng manager, as either the father or the son equip depending on the flag stored by Init.
 */
using UnityEngine;

public class C_JiCheng_Pack_MouseDown : MonoBehaviour
{
    private C_PackData m_packdata;
    bool m_isfather;
    public void Init(C_PackData packdata, bool isfather) {
        m_packdata = packdata;
        m_isfather = isfather;
    }

    void OnClick()
    {
        if (m_isfather)
        {
            C_StrengthenPanlManager.getInstance().m_jichengmanager.SetFatherEquip(m_packdata.m_itemobj);
        }
        else
        {
            C_StrengthenPanlManager.getInstance().m_jichengmanager.SetSonEquip(m_packdata.m_itemobj);
        }
    }
}
