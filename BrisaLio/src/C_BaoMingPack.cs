/*
 * Fills one sign-up row of the ranking event list from the event data at its index and tints it to
 * show whether it is the row currently selected. A panel manager calls show once per row, passing
 * the row's own index, the selected index and whether the event is running. The reward icons, the
 * weekday range and the time text all come from one data record. The highlight colours and the
 * running marker depend only on the three arguments.
 */
using UnityEngine;
/// <summary>
/// 显示封神榜上了报名面板显示报名列表
/// </summary>
public class C_BaoMingPack : MonoBehaviour {
    //标签
    public UILabel m_bisai;
    public UILabel m_week;
    public UILabel m_time;
    public GameObject m_jinxingzhong;
    public UISprite m_title;
    public UISprite m_bg;
    public C_ItemIco[] m_items;


    /// <summary>
    /// Looks up the record for index. If none is found, the text and icons keep what they showed
    /// before, and only the colours and the running marker are updated.
    /// </summary>
    public void show(int index,int selectindex,bool isjinxing)
    {
         Fengsheng_Data fengshengdata= Fengsheng_Data_Control.getInstance().GetFengShengDataByIndex( index);
        if (fengshengdata != null)
        {
            // Each id fills the icon slot at the same position. An id of 0 hides that slot, so a
            // record can show fewer rewards than there are slots.
            int[] jiangliids = Z_Tools.SplitStringToIntArray(fengshengdata.getZhanshi());
            for (int i = 0; i < jiangliids.Length; i++)
            {
                if (jiangliids[i] == 0)
                {
                    m_items[i].gameObject.SetActive(false);
                }
                else
                {
                    m_items[i].gameObject.SetActive(true);
                    m_items[i].setitem(jiangliids[i]);
                }
            }
            // The first two numbers are the first and last open weekday. Each is formatted as two
            // digits into a text key, so 3 becomes "day03".
            int[] kaifangshijian = Z_Tools.SplitStringToIntArray(fengshengdata.getXingqi());
            // If the first and last day are the same, a single day is shown. Otherwise the text is
            // "first day", then the "zhi" key, then "last day".
            if (kaifangshijian[0] == kaifangshijian[1])
            {
                m_week.text = Z_Tools.ui_chars_get("talnetia") + Z_Tools.ui_chars_get("day" + kaifangshijian[0].ToString("d2"));
            }
            else
            {
                m_week.text = Z_Tools.ui_chars_get("talnetia") + Z_Tools.ui_chars_get("day" + kaifangshijian[0].ToString("d2")) + Z_Tools.ui_chars_get("zhi") + Z_Tools.ui_chars_get("talnetia") + Z_Tools.ui_chars_get("day"+kaifangshijian[1].ToString("d2"));
            }
            // Every ';' in the time string becomes '-' before it is shown.
            m_time.text = fengshengdata.getShijian().Replace(";", "-");
        }
        // The marker is cleared first, so an unselected row never keeps it from an earlier call.
        m_jinxingzhong.SetActive(false);
        // The selected row is drawn in white with a green time, and the running marker shows only
        // if isjinxing. Every other row is drawn grey throughout.
        if (index == selectindex)
        {
            if (isjinxing)
            {
                m_jinxingzhong.SetActive(true);
            }
            else
            {
                m_jinxingzhong.SetActive(false);
            }
            m_bisai.color = Color.white;
            m_week.color = Color.white;
            m_time.color = Color.green;
            m_title.color = Color.white;
            m_bg.color = Color.white;
            for (int i = 0; i < m_items.Length; i++)
            {
                m_items[i].m_bg.color = Color.white;
                m_items[i].m_item_ico.color = Color.white;
                m_items[i].m_item_state.color = Color.white;
            }
        }
        else
        {
            m_bisai.color = Color.gray;
            m_week.color = Color.gray;
            m_time.color = Color.gray;
            m_title.color = Color.gray;
            m_bg.color = Color.gray;
            for (int i = 0; i < m_items.Length; i++)
            {
                m_items[i].m_bg.color = Color.gray;
                m_items[i].m_item_ico.color = Color.gray;
                m_items[i].m_item_state.color = Color.gray;
            }
        }
    }
	
}
