/*
 * Draws one tier's purchase button, colouring it by tier and showing a gold cost. The cost can
 * change with the state of the tier two below, and it turns red when the player cannot afford it.
 * A VIP requirement is read from the config string returned by getShenmuDL. init must run first
 * because CheckShowVIP compares against the stored m_hunid; SetDark and SetWhite then switch
 * between the unselected and selected looks.
 */
using UnityEngine;

public class C_JingYuanBtnShow : MonoBehaviour {

    public UILabel m_gold_value;
    public C_JingJieParticles m_mubei;
    public C_JingJieParticles m_select;
    public UILabel m_name_label;
    public GameObject m_name_obj;
    public GameObject m_gold_obj;
    public GameObject m_diantexiao;
    public GameObject m_jihuo;
    public GameObject m_vipobj;

    public UILabel m_diamod;

    public UISprite m_vip_shi;
    public UISprite m_vip_ge;

    public UILabel m_viplabel;
    private int m_hunid;
    public void init(int hunid)
    {
        m_hunid = hunid;
        m_mubei.setcolor(Z_Jingjie_MonoManager.g_showcolors[m_hunid]);
        m_select.setcolor(Z_Jingjie_MonoManager.g_showcolors[m_hunid]);

        m_name_label.color = Z_Jingjie_MonoManager.g_showcolors[m_hunid];
        jingyuanshengcheng_Data _data = jingyuanshengcheng_Data_Control.getInstants().getShengChengData(hunid);
        if (_data != null)
        {
            int _cost = _data.getCost_button();
            int _showcost = _data.getCost_button();
            // For tiers above 1, the alternative cost_button2 applies once tier hunid - 2 is at or
            // above its max.
            if (hunid > 1)
            {
                Z_Jingjie_yuan _temp1 = Z_Player_Manager.getInstants().getJingjieManager().jingyuans[hunid-2];
                if (_temp1.getOnnum() >= _temp1.GetExp_Data().getMax())
                {
                    _cost = _data.getCost_button2();
                    _showcost = _data.getCost_button2();
                }
            }
            string _showvalue = _showcost.ToString();
            // Large costs are shortened with integer division, so 125000 becomes 12 plus the wan
            // text, while the affordability check below still uses the full _cost.
            if (_showcost >= 100000)
            {
                _showcost = _showcost / 10000;
                _showvalue = _showcost + Z_Tools.ui_chars_get("wan");
            }
            if (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() < _cost)
            {
                m_gold_value.text = "[ff0000]" + _showvalue + "[-]";
            }
            else
            {
                m_gold_value.text = _showvalue;
            }
        }


        // The config holds triples; for buttons 3, 4 and 5 the third value of the first, second
        // and third triple is shown, so at least nine values are needed.
        if (null != m_viplabel)
        {
            string _shenmusetval = ClientConst.getInstants().getShenmuDL();
            int[] _shenmusetvalarr = Z_Tools.SplitStringToIntArray(_shenmusetval);
            switch (hunid)
            {
                case 3:
                    m_viplabel.text = _shenmusetvalarr[2].ToString();
                    break;
                case 4:
                    m_viplabel.text = _shenmusetvalarr[5].ToString();
                    break;
                case 5:
                    m_viplabel.text = _shenmusetvalarr[8].ToString();
                    break;
            }
        }

    }

    public void SetDark()
    {
        m_select.gameObject.SetActive(false);
        m_gold_obj.SetActive(false);
        m_jihuo.SetActive(false);
        m_name_obj.SetActive(true);
        // The VIP badge appears only in the unselected look, and only when the config names this
        // tier.
        if (CheckShowVIP())
        {
            m_vipobj.SetActive(true); 

        }
        else
        {
            m_vipobj.SetActive(false);
        }

    }

    public void SetWhite()
    {
        m_select.gameObject.SetActive(true);
        m_name_obj.SetActive(false);
        m_gold_obj.SetActive(true);
        m_jihuo.SetActive(true);
        m_vipobj.SetActive(false);
    }

    public void setshowtexiao()
    {
        m_diantexiao.SetActive(true);
        // Invoke finds hidetexiao by name, so renaming it silently stops the effect from hiding
        // after 1.5 seconds.
        Invoke("hidetexiao", 1.5f);
    }

    public void hidetexiao()
    {
        m_diantexiao.SetActive(false);

    }

    /// <summary>
    /// Reads the same config as triples whose first two values are a VIP level and a tier, at
    /// offsets 0, 3 and 6. The first triple whose tier equals m_hunid sets the badge sprites and
    /// returns true. Levels above 9 use two digit sprites, so 12 gives vip_1 and vip_2; single
    /// digits hide the units sprite.
    /// </summary>
    public bool CheckShowVIP()
    {
        string _shenmusetval = ClientConst.getInstants().getShenmuDL();
        int[] _shenmusetvalarr = Z_Tools.SplitStringToIntArray(_shenmusetval);
        if (_shenmusetvalarr[1] == m_hunid)
        {
            int _showvip = _shenmusetvalarr[0];
            if (_showvip > 9)
            {
                m_vip_ge.enabled = true;
                m_vip_shi.spriteName = "vip_" + (_showvip / 10);
                m_vip_ge.spriteName = "vip_" + (_showvip % 10);
            }
            else
            {
                m_vip_ge.enabled = false;
                m_vip_shi.spriteName = "vip_" + (_showvip);
            }
            return true;
        }
        if (_shenmusetvalarr[4] == m_hunid)
        {
            int _showvip = _shenmusetvalarr[3];
            if (_showvip > 9)
            {
                m_vip_ge.enabled = true;
                m_vip_shi.spriteName = "vip_" + (_showvip / 10);
                m_vip_ge.spriteName = "vip_" + (_showvip % 10);
            }
            else
            {
                m_vip_ge.enabled = false;
                m_vip_shi.spriteName = "vip_" + (_showvip);
            }
            return true;
        }

        if (_shenmusetvalarr[7] == m_hunid)
        {
            int _showvip = _shenmusetvalarr[6];
            if (_showvip > 9)
            {
                m_vip_ge.enabled = true;
                m_vip_shi.spriteName = "vip_" + (_showvip / 10);
                m_vip_ge.spriteName = "vip_" + (_showvip % 10);
            }
            else
            {
                m_vip_ge.enabled = false;
                m_vip_shi.spriteName = "vip_" + (_showvip);
            }
            return true;
        }


        return false;
    }
}
