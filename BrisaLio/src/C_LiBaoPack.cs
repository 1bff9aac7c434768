/*
 * Fills one gift card for slot index 0 to 5. The name comes from a localized key. Slots 0 to 4
 * show reward icons from C_LiBaoDataManager's lists for that slot. A switch on the slot sets the
 * detail text, the claim button's background and label sprites, the label scale and the glow. Slot
 * 5 builds its single reward from the player's touzi info and a LingJiangData entry instead.
 * Pressing the button calls lingqu, which passes the index to the m_libao manager on
 * C_JiangsManager.
 */
using UnityEngine;

public class C_LiBaoPack : MonoBehaviour {

    public UILabel m_name;
    public UILabel m_detail;
    public C_Task_Jiangli[] m_jianglis;
    /// <summary>
    /// -1 until show runs; lingqu sends whichever index was shown last.
    /// </summary>
    int m_index=-1;
    public GameObject m_lingbtn;
    public UISprite m_ling_bg;
    public UISprite m_ling_label;
    public UILabel m_jiesuolabel;
    public GameObject m_lingtexiao;
    public UISprite m_chenghao;
    public UILabel m_chenghao_label;

    /// <summary>
    /// RGB 255, 236, 193 scaled to the 0–1 range; used for the detail text on claimable cards.
    /// </summary>
    Color m_weihuangcolor = new Color(255f / 255, 236f / 255, 193f / 255);

	public void show(int index)
    {
        m_index = index;
        string name = Z_Tools.ui_chars_get("lingjiangname_" + m_index);

        m_name.text = name;

        // The glow starts off on every show; only the claimable branches turn it back on.
        m_lingtexiao.SetActive(false);

        if (m_index != 5)
        {
            // m_jianglis needs at least as many widgets as the slot has items. Widgets past the
            // item count are hidden by the next loop.
            var itemids = C_LiBaoDataManager.getInstants().m_itemids[m_index];
            var itemnums = C_LiBaoDataManager.getInstants().m_itemnums[m_index];

            for (int i = 0; i < itemids.Count; i++)
            {
                m_jianglis[i].show(itemids[i], itemnums[i]);
                if (null != m_jianglis[i].m_texiaoobj)
                    m_jianglis[i].m_texiaoobj.transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
            }
            for (int i = itemids.Count; i < m_jianglis.Length; i++)
            {
                m_jianglis[i].hide();
            }
        }

        // Both colors are reset here because an earlier show may have left them gold or gray.
        m_detail.color = Color.white;
        m_ling_label.color = Color.white;
        switch (m_index)
        {
            case 0:

                m_detail.text = Z_Tools.ui_chars_get("meiridengluhoujikelingqu");
                if (C_LiBaoDataManager.getInstants().m_canling[m_index])
                {
                    m_detail.color = m_weihuangcolor;
                    // The background state is switched by replacing characters in the current
                    // sprite name: "3" becomes "1" for the active look, and the reverse for the
                    // inactive one. Every occurrence of the digit is replaced, so the sprite names
                    // must be built around that digit.
                    m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("3", "1");
                    m_ling_label.spriteName = "wz_lingqu";
                    // wz_lingqu and wz_goumai use width 52.2; the wz_yilingqu, wz_qujingji and
                    // wz_chengweivip labels use 71.4.
                    m_ling_label.transform.localScale = new Vector3(52.2f, 24, 1);
                    m_lingtexiao.SetActive(true);
                }
                else
                {
                    m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("1", "3");
                    m_ling_label.spriteName = "wz_yilingqu";
                    m_ling_label.transform.localScale = new Vector3(71.4f, 24, 1);
                }
                break;
            case 1:
                // m_refreshtime only matters when the slot is not claimable. At -1 the card shows
                // the jinriyilingwan text with wz_yilingqu. Any other value keeps the wz_lingqu
                // label but grays it, sets the background inactive and leaves the detail text
                // unchanged.
                if (C_LiBaoDataManager.getInstants().m_refreshtime == -1)
                {
                    if (C_LiBaoDataManager.getInstants().m_canling[m_index])
                    {
                        m_detail.text = Z_Tools.ui_chars_get("kelingqujiangli");
                        m_detail.color = m_weihuangcolor;
                        m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("3", "1");
                        m_ling_label.spriteName = "wz_lingqu";
                        m_ling_label.transform.localScale = new Vector3(52.2f, 24, 1);
                        m_lingtexiao.SetActive(true);
                    }
                    else
                    {
                        m_detail.text = Z_Tools.ui_chars_get("jinriyilingwan");
                        m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("1", "3");
                        m_ling_label.spriteName = "wz_yilingqu";
                        m_ling_label.transform.localScale = new Vector3(71.4f, 24, 1);
                    }
                }
                else
                {
                    if (C_LiBaoDataManager.getInstants().m_canling[m_index])
                    {
                        m_detail.text = Z_Tools.ui_chars_get("kelingqujiangli");
                        m_detail.color = m_weihuangcolor;
                        m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("3", "1");
                        m_ling_label.spriteName = "wz_lingqu";
                        m_ling_label.transform.localScale = new Vector3(52.2f, 24, 1);
                        m_lingtexiao.SetActive(true);
                    }
                    else
                    {
                        m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("1", "3");
                        m_ling_label.spriteName = "wz_lingqu";
                        m_ling_label.transform.localScale = new Vector3(52.2f, 24, 1);
                        m_ling_label.color = Color.gray;
                    }
                }
                break;
            case 2:
                // Slot 2 depends on function_other_open[8]. When it is 0, the claim button is
                // hidden and the unlock level is shown instead of a title.
                if (Z_Player_Function.getInstants().function_other_open[8] == 0)
                {
                    m_lingbtn.SetActive(false);
                    m_jiesuolabel.enabled = true;
                    m_detail.enabled = true;
                    m_detail.text = Z_Tools.ui_chars_get("zanweihuodezhenwujingjichenghao");
                    m_chenghao.enabled = false;
                    m_chenghao_label.enabled = false;

                    Func func = FuncControl.getInstance().GetFuncByFunc((int)EM_Function.EM_Jingji);
                    // The unlock level is the second number of the EM_Jingji function's funciterm.
                    // For example, a string splitting to {1, 20} shows 20 followed by the jijiesuo
                    // text.
                    int[] levels = Z_Tools.SplitStringToIntArray(func.getFunciterm());
                    int level = levels[1];
                    m_jiesuolabel.text = level + Z_Tools.ui_chars_get("jijiesuo");
                }
                else
                {
                    m_lingbtn.SetActive(true);
                    m_jiesuolabel.enabled = false;

                    {
                        // The arena level comes from the arena point through
                        // Arena_Data_Control.getLv. At level 1 or below the card shows the
                        // no-title text. Higher levels show the sprite pk_ch_ plus level minus one
                        // in two digits, e.g. level 4 gives pk_ch_03.
                        int paiming = Z_Player_Manager.getInstants().getPlayer_ArenaInfo().GetArenaPoint();
                        int lv = Arena_Data_Control.getInstance().getLv(paiming);
                        if (lv <= 1)
                        {
                            m_detail.enabled = true;
                            m_detail.text = Z_Tools.ui_chars_get("zanweihuodezhenwujingjichenghao");
                            m_chenghao.enabled = false;
                            m_chenghao_label.enabled = false;
                        }
                        else
                        {
                            m_detail.enabled = false;
                            m_chenghao.enabled = true;
                            m_chenghao_label.enabled = true;

                            string str = "pk_ch_" + (lv-1).ToString("d2");

                            m_chenghao.spriteName = str;
                        }
                    }

                    if (C_LiBaoDataManager.getInstants().m_canling[m_index])
                    {
                        m_detail.color = m_weihuangcolor;
                        m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("3", "1");
                        m_ling_label.spriteName = "wz_lingqu";
                        m_ling_label.transform.localScale = new Vector3(52.2f, 24, 1);
                        m_lingtexiao.SetActive(true);
                    }
                    else
                    {
                        // When the slot is not claimable, the background is still made active and
                        // the label becomes wz_qujingji.
                        m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("3", "1");
                        m_ling_label.spriteName = "wz_qujingji";
                        m_ling_label.transform.localScale = new Vector3(71.4f, 24, 1);
                    }
                }
                break;
            case 3:
                // With VIP number 0 only the text and label change; the background sprite keeps
                // whatever state it already had.
                if (Z_Player_Manager.getInstants().GetVIPManager().GetVipNum() == 0)
                {
                    m_detail.text = Z_Tools.ui_chars_get("chengweivipmeirikemianfeilingqu");
                    m_ling_label.spriteName = "wz_chengweivip";
                    m_ling_label.transform.localScale = new Vector3(71.4f, 24, 1);
                }
                else
                {
                    m_detail.text = Z_Tools.ui_chars_get("tigaovipdengjikelingqugaojijiangli");
                    if (C_LiBaoDataManager.getInstants().m_canling[m_index])
                    {
                        m_detail.color = m_weihuangcolor;
                        m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("3", "1");
                        m_ling_label.spriteName = "wz_lingqu";
                        m_ling_label.transform.localScale = new Vector3(52.2f, 24, 1);
                        m_lingtexiao.SetActive(true);
                    }
                    else
                    {
                        m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("1", "3");
                        m_ling_label.spriteName = "wz_yilingqu";
                        m_ling_label.transform.localScale = new Vector3(71.4f, 24, 1);
                    }
                }
                break;
            case 4:
                // A remaining-day count of 0 shows the buy label. Otherwise [XXX] becomes
                // m_shengyuday when claimable and m_shengyuday - 1 when not, so 5 shows as 5 or 4.
                if (C_LiBaoDataManager.getInstants().m_shengyuday == 0)
                {
                    m_detail.text = Z_Tools.ui_chars_get("goumaiyuekahuodehailiangfuli");
                    m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("3", "1");
                    m_ling_label.spriteName = "wz_goumai";
                    m_ling_label.transform.localScale = new Vector3(52.2f, 24, 1);
                }
                else if (C_LiBaoDataManager.getInstants().m_canling[m_index])
                {
                    m_detail.text = Z_Tools.ui_chars_get("haikelingquxxxtian").Replace("[XXX]", C_LiBaoDataManager.getInstants().m_shengyuday + "");
                    m_detail.color = m_weihuangcolor;
                    m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("3", "1");
                    m_ling_label.spriteName = "wz_lingqu";
                    m_ling_label.transform.localScale = new Vector3(52.2f, 24, 1);
                    m_lingtexiao.SetActive(true);
                }
                else
                {
                    m_detail.text = Z_Tools.ui_chars_get("haikelingquxxxtian").Replace("[XXX]", (C_LiBaoDataManager.getInstants().m_shengyuday - 1) + "");
                    m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("1", "3");
                    m_ling_label.spriteName = "wz_yilingqu";
                    m_ling_label.transform.localScale = new Vector3(71.4f, 24, 1);
                }
                break;
            case 5:
                // A null or empty touzi info string means none is active. All reward widgets are
                // hidden and the buy label is shown.
                string touziInfo = Z_Player_Manager.getInstants().getPlayeInfo().getTouZiInfo();

                bool isactive = false;
                if (string.IsNullOrEmpty(touziInfo))
                {
                    isactive = false;
                }
                else
                {
                    isactive = true;
                }

                if(!isactive)
                {
                    for (int i = 0; i < m_jianglis.Length; i++)
                    {
                        m_jianglis[i].hide();
                    }
                    m_detail.text = Z_Tools.ui_chars_get("goumaitouzihuodehailiangfuli");
                    m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("3", "1");
                    m_ling_label.spriteName = "wz_goumai";
                    m_ling_label.transform.localScale = new Vector3(52.2f, 24, 1);
                }
                else
                {
                    // touziInfo splits into ints: the first is a LingJiangData ID, and the rest
                    // are levels already recorded. xuyaolv becomes the position of the first
                    // TiaoJian level not among them. Example: info {7, 10, 20} with TiaoJian {10,
                    // 20, 30} gives xuyaolv 2, a needed level of 30.
                    int[] zhisu = Z_Tools.SplitStringToIntArray(touziInfo);
                    int actiTouzi = zhisu[0];

                    int xitouziid = actiTouzi;
                    LingJiangData xitouzidata = LingJiangDataControl.getInstance().getLingJiangDataByID(xitouziid);

                    int[] tiaojian = Z_Tools.SplitStringToIntArray(xitouzidata.getTiaoJian());
                    bool hasxitouzi = false;
                    int xuyaolv = -1;

                    for (int i = 0; i < tiaojian.Length; i++)
                    {
                        int needlv = tiaojian[i];
                        bool has = true;
                        // j starts at 1, so the ID in zhisu[0] is never compared as a level.
                        for (int j = 1; j < zhisu.Length; j++)
                        {
                            int mylv = zhisu[j];
                            if (mylv == needlv)
                            {
                                has = false;
                            }
                        }
                        if (has)
                        {
                            xuyaolv = i;
                            break;
                        }
                    }


                    if (xuyaolv >= 0)
                    {
                        int curtiaojian = tiaojian[xuyaolv];
                        // getItem1 is split on '#', and the entry at xuyaolv is split again into
                        // ints. Its second value, held in itemid, is shown as the count against
                        // the fixed item ID 2 in the one widget used.
                        string itemstr = xitouzidata.getItem1().Split('#')[xuyaolv];

                        int[] itemarr = Z_Tools.SplitStringToIntArray(itemstr);
                        int itemid = itemarr[1];

                        System.Collections.Generic.List<int> itemids = new System.Collections.Generic.List<int>();
                        itemids.Add(2);

                        System.Collections.Generic.List<int> nums = new System.Collections.Generic.List<int>();
                        nums.Add(itemid);

                        for (int i = 0; i < itemids.Count; i++)
                        {
                            m_jianglis[i].show(itemids[i], nums[i]);
                            if (null != m_jianglis[i].m_texiaoobj)
                                m_jianglis[i].m_texiaoobj.transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
                        }
                        for (int i = itemids.Count; i < m_jianglis.Length; i++)
                        {
                            m_jianglis[i].hide();
                        }
                        // XX in the localized text is replaced by the needed level.
                        m_detail.text = Z_Tools.ui_chars_get("xiaotouzidahuibao").Replace("XX", curtiaojian.ToString());

                        // The card looks claimable once the actor level reaches the needed level;
                        // otherwise it shows a gray wz_lingqu label.
                        if (curtiaojian <= Z_Player_Manager.getInstants().getPlayeInfo().getActorlv())
                        {
                            m_detail.color = m_weihuangcolor;
                            m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("3", "1");
                            m_ling_label.spriteName = "wz_lingqu";
                            m_ling_label.transform.localScale = new Vector3(52.2f, 24, 1);
                            m_lingtexiao.SetActive(true);
                        }
                        else
                        {
                            m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("1", "3");
                            m_ling_label.spriteName = "wz_lingqu";
                            m_ling_label.color = Color.gray;
                            m_ling_label.transform.localScale = new Vector3(52.2f, 24, 1);
                        }
                    }
                    else
                    {
                        // Every TiaoJian level is already recorded, so the last entry is shown
                        // with the wz_yilingqu label and an inactive background.
                        xuyaolv = tiaojian.Length-1;//一次领取完
                        int curtiaojian = tiaojian[xuyaolv];
                        string itemstr = xitouzidata.getItem1().Split('#')[xuyaolv];

                        int[] itemarr = Z_Tools.SplitStringToIntArray(itemstr);
                        int itemid = itemarr[1];

                        System.Collections.Generic.List<int> itemids = new System.Collections.Generic.List<int>();
                        itemids.Add(2);

                        System.Collections.Generic.List<int> nums = new System.Collections.Generic.List<int>();
                        nums.Add(itemid);

                        for (int i = 0; i < itemids.Count; i++)
                        {
                            m_jianglis[i].show(itemids[i], nums[i]);
                            if (null != m_jianglis[i].m_texiaoobj)
                                m_jianglis[i].m_texiaoobj.transform.localScale = new Vector3(1.2f, 1.2f, 1.0f);
                        }
                        for (int i = itemids.Count; i < m_jianglis.Length; i++)
                        {
                            m_jianglis[i].hide();
                        }
                        m_detail.text = Z_Tools.ui_chars_get("xiaotouzidahuibao").Replace("XX", curtiaojian.ToString());

                        m_ling_bg.spriteName = m_ling_bg.spriteName.Replace("1", "3");
                        m_ling_label.spriteName = "wz_yilingqu";
                        m_ling_label.transform.localScale = new Vector3(71.4f, 24, 1);
                    }
                }
                break;
        }
	}

    /// <summary>
    /// Sends this card's slot index to m_libao on the panel singleton; getInstance creates that
    /// panel if it does not exist yet.
    /// </summary>
    public void lingqu()
    {
        C_JiangsManager.getInstance().m_libao.lingqu(m_index);
    }
}
