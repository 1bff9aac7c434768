/*
 * Renders one tier's counts, fill bar and stat bonus from a Z_Jingjie_yuan, and switches between
 * showing the bar and showing the bonus.
 */
using UnityEngine;

public class C_JingYuanPack : MonoBehaviour
{
    public UISprite m_precent;
    public UILabel m_precentlabel;
    public UILabel m_shanghailabel;
    public C_JingJieParticles m_jingyuan;
    public UILabel m_num;
    public GameObject m_maxstatus;

    public void SetShow(Z_Jingjie_yuan temp)
    {
        // Counts above max are shown in green, for example "15/10".
        if (temp.getOnnum() > temp.GetExp_Data().getMax())
        {
            m_precentlabel.text = "[00ff00]" + temp.getOnnum() + "/" + temp.GetExp_Data().getMax() + "[-]";
        }
        else
        {
            m_precentlabel.text = temp.getOnnum() + "/" + temp.GetExp_Data().getMax();
        }
        m_num.text = temp.getOnnum() + string.Empty;
        // Fill is count over max as a float, so 15 of 10 gives 1.5 and 5 of 10 gives 0.5.
        m_precent.fillAmount = temp.getOnnum() * 1.0f / temp.GetExp_Data().getMax() * 1.0f;
        int _value = 0;
        string _shanghai =GetShangHai(temp,out _value);
        // With no items the label reads a plain +0 instead of the green value.
        if (temp.getOnnum() > 0)
        {
            m_shanghailabel.text = _shanghai + "[00ff00]+" + _value + "[-]";
        }
        else
        {
            m_shanghailabel.text = _shanghai + "+0";
        }
        m_jingyuan.setcolor(Z_Jingjie_MonoManager.g_showcolors[temp.GetExp_Data().getHunid()]);
        m_jingyuan.setsize(temp.GetExp_Data().getHunid());
        // The marker appears from max upward, including exactly at max.
        if (temp.getOnnum() >= temp.GetExp_Data().getMax())
        {
            m_maxstatus.SetActive(true);
        }
        else
        {
            m_maxstatus.SetActive(false);
        }
    }

    /// <summary>
    /// setshuxing and setzhuanhua are opposite modes: the bonus label without the bar, or the bar
    /// without the bonus label.
    /// </summary>
    public void setshuxing()
    {
        m_precent.gameObject.SetActive(false);
        m_shanghailabel.enabled = true;
    }

    public void setzhuanhua()
    {
        m_precent.gameObject.SetActive(true);
        m_shanghailabel.enabled = false;
    }

    public void settexiao()
    {

    }

    /// <summary>
    /// The bonus counts at most max items, and the first positive stat in the order fourrate,
    /// turedamage, wsdef, hpadd, defdamage, nu decides the label. For example, max 10, onnum 15 and
    /// defdamage 3 give 30. With no positive stat, addnum is 0 and the label is empty.
    /// </summary>
    public string GetShangHai(Z_Jingjie_yuan temp,out int addnum)
    {
        int _max = temp.GetExp_Data().getMax();
        int _num = 0;
        if (temp.getOnnum() > _max)
        {
            _num = _max;
        }
        else
        {
            _num = temp.getOnnum();
        }
        if (temp.GetExp_Data().getFourrate() > 0)
        {
            addnum = _num * temp.GetExp_Data().getFourrate();
            return Z_Tools.ui_chars_get("siweizengjia");
        }
        if (temp.GetExp_Data().getTuredamage() > 0)
        {
            addnum = _num * temp.GetExp_Data().getTuredamage();
            return Z_Tools.ui_chars_get("jueduishanghai");
        }
        if (temp.GetExp_Data().getWsdef() > 0)
        {
            addnum = _num * temp.GetExp_Data().getWsdef();
            return Z_Tools.ui_chars_get("pojiazhi");
        }
        if (temp.GetExp_Data().getHpadd() > 0)
        {
            addnum = _num * temp.GetExp_Data().getHpadd();
            return Z_Tools.ui_chars_get("xuliangshangxian");
        }
        if (temp.GetExp_Data().getDefdamage() > 0)
        {
            addnum = _num * temp.GetExp_Data().getDefdamage();
            return Z_Tools.ui_chars_get("jintouzhi");
        }
        if (temp.GetExp_Data().getNu() > 0)
        {
            addnum = _num * temp.GetExp_Data().getNu();
            return Z_Tools.ui_chars_get("nu");
        }
        addnum = 0;
        return string.Empty;
    }
}
