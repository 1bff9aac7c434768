/*
 * Drives the soul detail panels. showselect formats a soul's stat text and sends it to either the
 * main-soul or the secondary-soul labels. show sets the level progress bar, and RefreshGold uses a
 * second bar to preview the main soul's fill after adding the experience of the souls in
 * C_SoulEaterManager.g_disequiplist. The static helpers GetJiChu, GetShowStr, GetErJie and
 * GetSanJie turn a Z_Soul's per-level stats into NGUI text, with the values in green [00ff00]
 * markup. Which labels and panels are used depends on m_bFangruZhuhun and on the shared flags in
 * C_SoulEaterManager.
 */
using UnityEngine;
public class C_XiaohaoshowManager : MonoBehaviour
{
    public GameObject m_rightobj;

    public UILabel m_zhuhun_nameLabel;
    public UILabel m_zhuhun_shuxingLabel;
    public UILabel m_fuhun_nameLabel;
    public UILabel m_fuhun_shuxingLabel;
    /// <summary>
    /// Index 0 is turned on by showselect. Index 1 is controlled by SetFangruZhuhun. showselectnull
    /// turns both off.
    /// </summary>
    public GameObject[] m_fuhunObj;
    /// <summary>
    /// hide shows index 0 in soul-eater mode and index 1 otherwise.
    /// </summary>
    public GameObject[] m_hunshuxingObj;

    public UISprite m_shengjislider;
    public UISprite m_addslider;

    /// <summary>
    /// When true, and in soul-eater mode, showselect writes to the secondary labels instead of the
    /// main ones.
    /// </summary>
    public bool m_bFangruZhuhun = false;

    bool m_lefthide = false;
    bool m_righthide = false;
    private float icon_angle;
    /// <summary>
    /// Starts with the right panel hidden and the main name blank until show or showselect fills
    /// them.
    /// </summary>
    void Awake()
    {
        gameObject.SetActive(true);

        m_rightobj.SetActive(false);
        m_zhuhun_nameLabel.text = string.Empty;
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// The secondary panel appears only if bFangru is true and C_SoulEaterManager.g_selectobj is
    /// set.
    /// </summary>
    public void SetFangruZhuhun(bool bFangru, itemObject souobj = null)
    {
        m_bFangruZhuhun = bFangru;

        if (bFangru && null!=C_SoulEaterManager.g_selectobj)
        {
            m_fuhunObj[1].SetActive(true);
        }
        else
        {
            m_fuhunObj[1].SetActive(false);
        }
    }

    public void showselectnull()
    {
        m_fuhunObj[0].SetActive(false);
        m_fuhunObj[1].SetActive(false);
    }

    /// <summary>
    /// 显示选中魂的属性
    /// </summary>
    /// <param name="souobj"></param>
    public void showselect(itemObject souobj,bool bUpdateZhuhun = false)
    {
        if (!m_fuhunObj[0].activeSelf)
        {
            m_fuhunObj[0].SetActive(true);
        }
        // Expects a soul item, with a Z_Soul in Item and a hunshuxing_Data in Data.
        Z_Soul soutonew = (Z_Soul)souobj.Item;

        hunshuxing_Data hsx = (hunshuxing_Data)souobj.Data;

        string[] showtxt;
        int index = 0;
        GetJiChu(soutonew, out showtxt, out index);

        //开始显示数据
        string upshow = string.Empty;
        // Only the first base stat line is used. If no base stat is positive, this is null, and
        // concatenation then treats it as empty text.
        upshow = showtxt[0];
        // Appends the stat named by bornIndex and the born bonus truncated to an integer.
        upshow += "         " + GetShowStr(soutonew) + "[00ff00]+" + (int)soutonew.born + "[-]";
        // Levels 1 to 5 add nothing more, levels 6 to 10 add the second tier, and level 11 and
        // above add the second and third tiers.
        if (soutonew.lv < 6)
        {
        }
        else if (soutonew.lv < 11)
        {
            upshow += "\n\n" + GetErJie(soutonew); //显示二阶
        }
        else
        {
            upshow += "\n\n" + GetErJie(soutonew) + "         " + GetSanJie(soutonew); //显示三阶
        }

        // Text goes to the main labels unless all three hold: m_bFangruZhuhun is set,
        // bUpdateZhuhun is false, and soul-eater mode is on.
        if (!m_bFangruZhuhun || bUpdateZhuhun || !C_SoulEaterManager.g_isSoulEater)
        {
            m_zhuhun_nameLabel.text = hsx.GetHunshuxingName(soutonew.lv);
            m_zhuhun_shuxingLabel.text = upshow;
        }
        else
        {
            m_fuhun_nameLabel.text = hsx.GetHunshuxingName(soutonew.lv);
            // This one basicID gets fixed text in place of stats in the secondary panel.
            if (souobj.basicID == 300010)
            {
                m_fuhun_shuxingLabel.text = "无属性";
            }
            else
            {
                m_fuhun_shuxingLabel.text = upshow;
            }
            
        }
    }

    /// <summary>
    /// 显示属性框
    /// </summary>
    /// <param name="souobj"></param>
    public void show(itemObject souobj)
    {
        // Only items of type 3 update the bar and open the right panel. Other types still refresh
        // the preview bar below.
        if (souobj.type == 3)
        {
            Z_Soul dd = (Z_Soul)souobj.Item;

            hunshuxing_Data hsx = (hunshuxing_Data)souobj.Data;

            int num = 5;
            if (dd.lv < 6)
            {
                num = 5;
            }
            else if (dd.lv < 11)
            {
                num = 10;
            }
            else
            {
                num = 15;
            }
            //设置升级进度条
            hunchengzhang_Data hunchengzhanginfo = hunchengzhang_Data_Control.GetDataByLv(dd.lv);
            // Progress within the current level. For example, exp 50 against a level-up
            // requirement of 200 gives 0.25.
            m_shengjislider.fillAmount = ((float)dd.exp * 1.0f) / ((float)hunchengzhanginfo.getLvupexp() * 1.0f);

            hunchengzhanginfo = hunchengzhang_Data_Control.GetDataByLv(num);

            

            m_righthide = false;
            if (!m_rightobj.activeSelf)
            {
                m_rightobj.SetActive(true);
            }
        }

        // The preview bar is refreshed on every show, whatever the item type.
        RefreshGold();
    }

    public void shownull()
    {
        m_rightobj.SetActive(false);
    }

    /// <summary>
    /// 刷新金币
    /// </summary>
    public void RefreshGold()
    {
        // Has an effect only in soul-eater mode; otherwise the preview bar keeps its last value.
        if(C_SoulEaterManager.g_isSoulEater)
        {
            int zongjiazhi = 0;
            int hunlevel = 0;

            Z_Soul soul = (Z_Soul)C_SoulEaterManager.g_maindata.m_itemobj.Item;
            hunchengzhang_Data mainhunchengzhang = hunchengzhang_Data_Control.GetDataByLv(soul.lv);
            int nowexp = soul.exp;

            // Null entries are skipped. Each soul adds the experience given at its own level to
            // the main soul's current exp.
            for (int i = 0; i < C_SoulEaterManager.g_disequiplist.Count; i++)
            {
                if (C_SoulEaterManager.g_disequiplist[i] != null)
                {
                    hunlevel = ((Z_Soul)C_SoulEaterManager.g_disequiplist[i].m_itemobj.Item).lv;
                    zongjiazhi += hunchengzhang_Data_Control.GetCost1(hunlevel);
                    hunchengzhang_Data addhunchengzhang = hunchengzhang_Data_Control.GetDataByLv(hunlevel);
                    nowexp += addhunchengzhang.getGiveexp();
                }
            }
            // For example, main exp 50 plus 2 consumed souls giving 30 each, against a requirement
            // of 200, gives (50 + 60) / 200 = 0.55.
            m_addslider.fillAmount = ((float)nowexp*1.0f) / ((float)mainhunchengzhang.getLvupexp() * 1.0f);
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        // Swaps which property panel is visible for the current mode before closing the selection
        // and right panels.
        if(C_SoulEaterManager.g_isSoulEater)
        {
            m_hunshuxingObj[0].SetActive(true);
            m_hunshuxingObj[1].SetActive(false);
        }
        else
        {
            m_hunshuxingObj[1].SetActive(true);
            m_hunshuxingObj[0].SetActive(false);
        }
        

        showselectnull();
        shownull();
    }

    /// <summary>
    /// 显示5阶以内的基础信息
    /// </summary>
    /// <param name="souitem"></param>
    /// <returns></returns>
    public static void GetJiChu(Z_Soul souitem, out string[] showtxt, out int index)
    {
        // Has eight slots, one per stat checked below. index ends as the number filled, packed
        // from 0.
        showtxt = new string[8];//这里没有显示后面的阶级
        index = 0;
        if (souitem.str > 0)
        {
            // Each stat scales linearly with level and is truncated. For example, str 2.5 at level
            // 4 shows "+10".
            showtxt[index] = Const.equipchars_text[7] + "[00ff00]+" + (int)(souitem.str * souitem.lv) + "[-]";
            index++;
        }
        if (souitem.intt > 0)
        {
            showtxt[index] = Const.equipchars_text[8] + "[00ff00]+" + (int)(souitem.intt * souitem.lv) + "[-]";
            index++;
        }
        if (souitem.mind > 0)
        {
            showtxt[index] = Const.equipchars_text[9] + "[00ff00]+" + (int)(souitem.mind * souitem.lv) + "[-]";
            index++;
        }
        if (souitem.vit > 0)
        {
            showtxt[index] = Const.equipchars_text[10] + "[00ff00]+" + (int)(souitem.vit * souitem.lv) + "[-]";
            index++;
        }
        if (souitem.def > 0)
        {
            showtxt[index] = Const.equipchars_text[2] + "[00ff00]+" + (int)(souitem.def * souitem.lv) + "[-]";
            index++;
        }
        if (souitem.mdef > 0)
        {
            showtxt[index] = Const.equipchars_text[11] + "[00ff00]+" + (int)(souitem.mdef * souitem.lv) + "[-]";
            index++;
        }
        if (souitem.addhp > 0)
        {
            showtxt[index] = Const.equipchars_text[12] + "[00ff00]+" + (int)(souitem.addhp * souitem.lv) + "[-]";
            index++;
        }
        if (souitem.addsp > 0)
        {
            showtxt[index] = Const.equipchars_text[13] + "[00ff00]+" + (int)(souitem.addsp * souitem.lv) + "[-]";
            index++;
        }
    }

    /// <summary>
    /// Maps bornIndex 0 to 7 to the same stat names, in the same order, that GetJiChu uses. Any
    /// other value gives an empty string.
    /// </summary>
    public static string GetShowStr(Z_Soul souitem)
    {
        switch (souitem.bornIndex)
        {
            case 0:
                return Const.equipchars_text[7].ToString();
            case 1:
                return Const.equipchars_text[8].ToString();
            case 2:
                return Const.equipchars_text[9].ToString();
            case 3:
                return Const.equipchars_text[10].ToString();
            case 4:
                return Const.equipchars_text[2].ToString();
            case 5:
                return Const.equipchars_text[11].ToString();
            case 6:
                return Const.equipchars_text[12].ToString();
            case 7:
                return Const.equipchars_text[13].ToString();
            default:
                return string.Empty;
        }
    }


    /// <summary>
    /// Second-tier stats count only levels above 5, and entries are joined with no separator. For
    /// example, crit_rate 3 at level 12 shows +21.
    /// </summary>
    public static string GetErJie(Z_Soul souitem)
    {
        string returnstr = string.Empty;
        if (souitem.absolute_damage > 0)
        {
            returnstr += Const.equipchars_text[16] + "[00ff00]+" + (int)(souitem.absolute_damage * (souitem.lv - 5)) + "[-]";
        }
        if (souitem.crit_rate > 0)
        {
            returnstr += Const.equipchars_text[22] + "[00ff00]+" + (int)(souitem.crit_rate * (souitem.lv - 5)) + "[-]";
        }
        if (souitem.hit_rate > 0)
        {
            returnstr += Const.equipchars_text[23] + "[00ff00]+" + (int)(souitem.hit_rate * (souitem.lv - 5)) + "[-]";
        }
        if (souitem.flee > 0)
        {
            returnstr += Const.equipchars_text[24] + "[00ff00]+" + (int)(souitem.flee * (souitem.lv - 5)) + "[-]";
        }
        if (souitem.turedef > 0)
        {
            returnstr += Const.equipchars_text[15] + "[00ff00]+" + (int)(souitem.turedef * (souitem.lv - 5)) + "[-]";
        }
        return returnstr;
    }

    /// <summary>
    /// Third-tier stats count only levels above 10. For example, nu 2 at level 12 shows +4.
    /// </summary>
    public static string GetSanJie(Z_Soul souitem)
    {
        string returnstr = string.Empty;
        if (souitem.defdamage > 0)
        {
            returnstr += Const.equipchars_text[17] + "[00ff00]+" + (int)(souitem.defdamage * (souitem.lv - 10)) + "[-]";
        }
        if (souitem.wsdef > 0)
        {
            returnstr += Const.equipchars_text[18] + "[00ff00]+" + (int)(souitem.wsdef * (souitem.lv - 10)) + "[-]";
        }
        if (souitem.crtl > 0)
        {
            returnstr += Const.equipchars_text[1] + "[00ff00]+" + (int)(souitem.crtl * (souitem.lv - 10)) + "[-]";
        }
        if (souitem.nu > 0)
        {
            returnstr += Const.equipchars_text[14] + "[00ff00]+" + (int)(souitem.nu * (souitem.lv - 10)) + "[-]";
        }
        return returnstr;
    }
}
