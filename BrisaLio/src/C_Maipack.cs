/*
 * Shows one tier in the sale list, hidden when its count is zero.
 */
using UnityEngine;

public class C_Maipack : MonoBehaviour {
    public C_JingJieParticles m_yuan;
    public UILabel m_num;
    public UILabel m_gold;
    public void show(int hunid,int hunnum)
    {
        if (hunnum == 0)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            m_yuan.setcolor(Z_Jingjie_MonoManager.g_showcolors[hunid]);
            m_yuan.setsize(hunid);
            m_num.text = hunnum.ToString();
            // Shows the unit price, not price times count.
            m_gold.text = Z_Jingjie_Manager.getPriceArr(hunid) + string.Empty;
        }
        
    }
}
