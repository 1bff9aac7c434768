/*
 * Shows the father and son enhancement levels for a pair of equipment items, the arrows between
 * them and the diamond cost. setfather resets the view and records the father's EnhancedLevel.
 * setson then looks up a Chuancheng_Data row from both ranks and the level gap, which
 * setnullyueguang uses to pick the son level, while setyuguang switches between that result and a
 * mode where the son level equals the father's. Both modes price the level through
 * getChuanchengXiaohaoNeedDimamond, keep the price for Getxiaohao, and colour it red when the
 * player has too few diamonds.
 */
using UnityEngine;

public class C_QiangHuaJiChengInfo : MonoBehaviour
{
    public UILabel m_xitongjianyi;
    public GameObject m_fatherinfo;
    public UISprite m_father_shi;
    public UISprite m_father_ge;

    public GameObject m_soninfo;
    public UISprite m_son_shi;
    public UISprite m_son_ge;

    /// <summary>
    /// Arrow sprites paired by index with m_jiantoutexiaos; both arrays are walked using the length
    /// of m_jiantou, so they must be the same length. Element 0 is shown in the non-selected mode,
    /// and the rest in the selected mode.
    /// </summary>
    public UISprite[] m_jiantou;
    public GameObject[] m_jiantoutexiaos;

    public UILabel m_wudaoju;

    public GameObject m_xiaohao;
    public UILabel m_xiaohao_value;

    /// <summary>
    /// Row chosen in setson; while it is null the son level is 0 and the cost stays at 99999.
    /// </summary>
    private Chuancheng_Data m_chuanchengdata;
    public int m_fatherlv;

    public int m_sonequiplv;
    public int m_sonlv;
    public int m_sonrank;
    /// <summary>
    /// Cost last shown, read by Getxiaohao; it is 99999 whenever no data row is available.
    /// </summary>
    public int m_xiaohaoxuanshi = 99999;

    void Start()
    {

    }
	
    void Update()
    {
	
    }

    /// <summary>
    /// Resets to the father-only state, hiding the son panel, cost and arrows; m_fatherlv becomes 0
    /// when no item is given. Example: level 12 shows sprites forge_1 and forge_2, while level 7
    /// shows forge_7 with the units sprite hidden.
    /// </summary>
    public void setfather(itemObject fatheritem) {
        m_xitongjianyi.enabled = false;
        m_soninfo.SetActive(false);
        m_xiaohao.SetActive(false);
        if (fatheritem == null)
        {
            m_fatherinfo.SetActive(false);
            m_fatherlv = 0;
        }
        else
        {
            m_fatherinfo.SetActive(true);
            Z_Equip attrebuite = fatheritem.Item as Z_Equip;
            m_fatherlv = attrebuite.EnhancedLevel;
            if (m_fatherlv > 9) {
                m_father_ge.enabled = true;
                m_father_shi.spriteName = "forge_" + m_fatherlv / 10;
                m_father_ge.spriteName = "forge_" + m_fatherlv % 10;
            }
            else {
                m_father_ge.enabled = false;
                m_father_shi.spriteName = "forge_" + m_fatherlv;
            }
        }
        for (int i = 0; i < m_jiantou.Length; i++) {
            m_jiantou[i].enabled = false;
            m_jiantoutexiaos[i].SetActive(false);
        }
        m_wudaoju.enabled = false;
    }
    /// <summary>
    /// Needs m_fatherlv from an earlier setfather call. The data key joins the father and son ranks
    /// with a semicolon (ranks 2 and 3 give "2;3"), and the level gap is son level minus father
    /// level.
    /// </summary>
    public void setson(itemObject sonitem, itemObject fatheritem) {
        m_soninfo.SetActive(true);
        Z_Equip_data fatherequip = fatheritem.Data as Z_Equip_data;
        Z_Equip_data sonequip = sonitem.Data as Z_Equip_data;
        m_sonequiplv = sonequip.getLevel();
        int lvdis = sonequip.getLevel() - fatherequip.getLevel();
        m_sonrank = sonequip.getRank();
        m_chuanchengdata = Chuancheng_Data_Control.getInstance().GetDataByRank(fatherequip.getRank() + ";" + sonequip.getRank(), lvdis);
        setnullyueguang();
        m_jiantou[0].enabled = true;
        m_jiantoutexiaos[0].SetActive(true);
        m_wudaoju.enabled = true;
    }

    /// <summary>
    /// True shows the father's level with every arrow except the first and hides m_wudaoju; false
    /// recomputes the level from the data row and shows only the first arrow together with
    /// m_wudaoju.
    /// </summary>
    public void setyuguang(bool isselect) {
        if (isselect) {
            setyouyueguang();
            m_jiantou[0].enabled = false;
            m_jiantoutexiaos[0].SetActive(false);
            for (int i = 1; i < m_jiantou.Length; i++) {
                m_jiantou[i].enabled = true;
                m_jiantoutexiaos[i].SetActive(true);
            }
            m_wudaoju.enabled = false;
        }
        else{
            setnullyueguang();
            m_jiantou[0].enabled = true;
            m_jiantoutexiaos[0].SetActive(true);
            for (int i = 1; i < m_jiantou.Length; i++) {
                m_jiantou[i].enabled = false;
                m_jiantoutexiaos[i].SetActive(false);
            }
            m_wudaoju.enabled = true;
        }
    }

    public void setnullyueguang() {
        m_sonlv = 0;
        if (m_chuanchengdata != null)
        {
            // Only father levels 7 to 15 have a column, and any other level leaves m_sonlv at 0;
            // for example, father level 10 takes getZhuan_10 from the row.
            switch (m_fatherlv) {
                case 7:
                    m_sonlv = m_chuanchengdata.getZhuan_7();
                    break;
                case 8:
                    m_sonlv = m_chuanchengdata.getZhuan_8();
                    break;
                case 9:
                    m_sonlv = m_chuanchengdata.getZhuan_9();
                    break;
                case 10:
                    m_sonlv = m_chuanchengdata.getZhuan_10();
                    break;
                case 11:
                    m_sonlv = m_chuanchengdata.getZhuan_11();
                    break;
                case 12:
                    m_sonlv = m_chuanchengdata.getZhuan_12();
                    break;
                case 13:
                    m_sonlv = m_chuanchengdata.getZhuan_13();
                    break;
                case 14:
                    m_sonlv = m_chuanchengdata.getZhuan_14();
                    break;
                case 15:
                    m_sonlv = m_chuanchengdata.getZhuan_15();
                    break;
            }
        }
        // Negative table values are clamped to 0, which in turn shows m_xitongjianyi.
        if (m_sonlv < 0) {
            m_sonlv = 0;
        }
        if (m_sonlv > 9) {
            m_son_ge.enabled = true;
            m_son_shi.spriteName = "forge_" + m_sonlv / 10;
            m_son_ge.spriteName = "forge_" + m_sonlv % 10;
        }
        else {
            m_son_ge.enabled = false;
            m_son_shi.spriteName = "forge_" + m_sonlv;
        }
        if (m_sonlv == 0) {
            m_xitongjianyi.enabled = true;
        }
        else {
            m_xitongjianyi.enabled = false;
        }
        m_xiaohao.SetActive(true);
        // The price lookup uses the son item's own level and rank, and prices the resulting son
        // level without the useBaohe multiplier.
        m_xiaohaoxuanshi = 99999;
        if (m_chuanchengdata != null) {
            Chuancheng_Xiaohao_Data cxhd=Chuancheng_Xiaohao_Data_Control.getInstance().getChuanchengXiaohaoData(m_sonequiplv, m_sonrank);
            m_xiaohaoxuanshi = getChuanchengXiaohaoNeedDimamond(m_sonlv,cxhd,false);
        }
        // When the player has fewer diamonds than the cost, the number gets the NGUI colour prefix
        // ff0000 so it shows in red; otherwise it is plain text.
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < m_xiaohaoxuanshi)
        {
            m_xiaohao_value.text = "[ff0000]" + m_xiaohaoxuanshi;
        }
        else {
            m_xiaohao_value.text = "" + m_xiaohaoxuanshi;
        }
    }

    public void setyouyueguang() {
        // The son level copies the father's, and the price is multiplied by getWushun because
        // useBaohe is true; unlike setnullyueguang, this method does not activate m_xiaohao
        // itself.
        m_sonlv = m_fatherlv;
        if (m_fatherlv > 9) {
            m_son_ge.enabled = true;
            m_son_shi.spriteName = "forge_" + m_fatherlv / 10;
            m_son_ge.spriteName = "forge_" + m_fatherlv % 10;
        }
        else {
            m_son_ge.enabled = false;
            m_son_shi.spriteName = "forge_" + m_fatherlv;
        }
        if (m_fatherlv == 0) {
            m_xitongjianyi.enabled = true;
        }
        else {
            m_xitongjianyi.enabled = false;
        }
        m_xiaohaoxuanshi = 99999;
        if (m_chuanchengdata != null) {
            
            Chuancheng_Xiaohao_Data cxhd = Chuancheng_Xiaohao_Data_Control.getInstance().getChuanchengXiaohaoData(m_sonequiplv, m_sonrank);
            m_xiaohaoxuanshi = getChuanchengXiaohaoNeedDimamond(m_sonlv, cxhd, true);
        }
        if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < m_xiaohaoxuanshi)
        {
            m_xiaohao_value.text = "[ff0000]" + m_xiaohaoxuanshi;
        }
        else {
            m_xiaohao_value.text = "" + m_xiaohaoxuanshi;
        }
    }

    public int Getxiaohao() {
        return m_xiaohaoxuanshi;
    }

    /// <summary>
    /// Picks the table column matching the target level, and levels outside 1 to 15, including 0,
    /// cost 0. With useBaohe the cost is multiplied by getWushun, so 120 with a factor of 3 gives
    /// 360.
    /// </summary>
    public int getChuanchengXiaohaoNeedDimamond(int desCcLevel, Chuancheng_Xiaohao_Data cxd,bool useBaohe) {
        int cost = 0;

        if (desCcLevel == 1) {
            cost = cxd.getLevel1();
        } else if (desCcLevel == 2) {
            cost = cxd.getLevel2();
        } else if (desCcLevel == 3) {
            cost = cxd.getLevel3();
        } else if (desCcLevel == 4) {
            cost = cxd.getLevel4();
        } else if (desCcLevel == 5) {
            cost = cxd.getLevel5();
        } else if (desCcLevel == 6) {
            cost = cxd.getLevel6();
        } else if (desCcLevel == 7) {
            cost = cxd.getLevel7();
        } else if (desCcLevel == 8) {
            cost = cxd.getLevel8();
        } else if (desCcLevel == 9) {
            cost = cxd.getLevel9();
        } else if (desCcLevel == 10) {
            cost = cxd.getLevel10();
        } else if (desCcLevel == 11) {
            cost = cxd.getLevel11();
        } else if (desCcLevel == 12) {
            cost = cxd.getLevel12();
        } else if (desCcLevel == 13) {
            cost = cxd.getLevel13();
        } else if (desCcLevel == 14) {
            cost = cxd.getLevel14();
        } else if (desCcLevel == 15) {
            cost = cxd.getLevel15();
        }
        if (useBaohe) {
            cost *= cxd.getWushun();
        }
        return cost;
    }

}
