/*
 * Shows one tier's effect and a caption in a slot. The slot is hidden for -1; otherwise the effect
 * is coloured and sized by tier, and the caption depends on the tier below.
 */
using UnityEngine;
/// <summary>
/// 修为界面精源显示
/// </summary>
public class C_JingYuanBeiBao : MonoBehaviour
{
    public UILabel m_shuxing;
    public C_JingJieParticles m_yuan;
    /// <summary>
    /// -1 means the slot is empty.
    /// </summary>
    private int m_hunid = -1;
    public void show(int hunid)
    {
        m_hunid = hunid;
        if (m_hunid == -1)
        {
            m_yuan.gameObject.SetActive(false);
            m_shuxing.enabled = false;
        }
        else
        {
            m_yuan.gameObject.SetActive(true);
            m_shuxing.enabled = true;
            m_yuan.setcolor(Z_Jingjie_MonoManager.g_showcolors[m_hunid]);
            m_yuan.setsize(m_hunid);
            // Tier 0, and any tier whose preceding tier (hunid - 1) is exactly at max, shows the
            // kechushou text; otherwise the caption is this tier's bonus for one item.
            if (hunid == 0)
            {
                m_shuxing.text = Z_Jingjie_MonoManager.g_showlabelcolors[m_hunid] + Z_Tools.ui_chars_get("kechushou");
            }
            else
            {
                int _max = Z_Player_Manager.getInstants().getJingjieManager().jingyuans[hunid - 1].GetExp_Data().getMax();
                int _onnum = Z_Player_Manager.getInstants().getJingjieManager().jingyuans[hunid - 1].getOnnum();
                if (_max == _onnum)
                {
                    m_shuxing.text = Z_Jingjie_MonoManager.g_showlabelcolors[m_hunid] + Z_Tools.ui_chars_get("kechushou");
                }
                else
                {
                    m_shuxing.text = Z_Jingjie_MonoManager.g_showlabelcolors[m_hunid] + GetShowAdd(m_hunid,1);
                }
            }
        }
    }

    /// <summary>
    /// Checks six bonus stats in a fixed order and lets each positive one overwrite the previous,
    /// so the last positive stat wins. For example, fourrate 2 and hpadd 5 with num 3 give the
    /// hpadd label and +15. With no positive stat the result is just "+0".
    /// </summary>
    public static string GetShowAdd(int hunid,int num)
    {
        string _info = string.Empty;
        int _value = 0;
        jingyuanexp_Data _data = jingyuanexp_Data_Control.getInstants().getExpDataById(hunid);
        if (_data.getFourrate() > 0)
        {
            _value = _data.getFourrate() * num;
            _info = Z_Tools.ui_chars_get("siweizengjia");
        }
        if (_data.getTuredamage() > 0)
        {
            _value = _data.getTuredamage() * num;
            _info = Z_Tools.ui_chars_get("jueduishanghai");
        }
        if (_data.getWsdef() > 0)
        {
            _value = _data.getWsdef() * num;
            _info = Z_Tools.ui_chars_get("pojiazhi");
        }
        if (_data.getHpadd() > 0)
        {
            _value = _data.getHpadd() * num;
            _info = Z_Tools.ui_chars_get("xuliangshangxian");
        }
        if (_data.getDefdamage() > 0)
        {
            _value = _data.getDefdamage() * num;
            _info = Z_Tools.ui_chars_get("jintouzhi");
        }
        if (_data.getNu() > 0)
        {
            _value = _data.getNu() * num;
            _info = Z_Tools.ui_chars_get("nu");
        }
        _info = _info + "+" + _value;
        return _info;
    }
}
