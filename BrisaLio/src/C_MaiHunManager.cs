/*
 * Opens the sale window, fills one pack per tier and totals the sale gold.
 */
using UnityEngine;
//精源出售窗口
public class C_MaiHunManager : MonoBehaviour {

    public C_Maipack[] m_paks;
    public UILabel m_gold;
    public UITable m_table;

    public void show(int[] mainum)
    {
        gameObject.SetActive(true);
        int _gold = 0;
        // m_paks needs at least mainum.Length entries. Counts [2,0] with price 5 for tier 0 give
        // 10, and the table is repositioned because empty packs hide.
        for (int i = 0; i < mainum.Length; i++)
        {
            m_paks[i].show(i, mainum[i]);
            if (mainum[i] > 0)
            {
                _gold += Z_Jingjie_Manager.getPriceArr(i) * mainum[i];
            }
        }
        m_gold.text = _gold.ToString();
        m_table.repositionNow = true;
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }
}
