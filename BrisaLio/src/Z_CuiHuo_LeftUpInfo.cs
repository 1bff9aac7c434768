/*
 * Shows the selected equipment's name and its current bonuses in the top left block: one MOTIE
 * line and an AOYI set block of up to four labels. Init is called from Z_CuiHuo_LeftInfo.show with
 * the manager and the selected item. It hides the remove button, then fills the labels from the
 * equipment's Z_Equip data. When data is absent, or when no equipment is selected, it falls back
 * to NoTiePian and NoAoYi.
 */
using UnityEngine;
using LitJson;

/// <summary>
/// 左上角的淬火装备的属性信息
/// 时间 2014年12月17日16:48:00
/// </summary>
public class Z_CuiHuo_LeftUpInfo : MonoBehaviour 
{
    /// <summary>
    /// 当前装备的名字
    /// </summary>
    public UILabel equip_name_label;
    public UILabel tie_pian_label;

    public UILabel aoyi_label01;
    public UILabel aoyi_label02;
    public UILabel aoyi_label03;
    public UILabel aoyi_label04;

    public GameObject TuiXiaBtn_go;

    /// <summary>
    /// Set from GetMoTieLastTime when a MOTIE bonus is shown, and reset to 0 on every Init.
    /// </summary>
    float tie_pian_last_time = 0f;

    itemObject select_io;

    string tiepian_str;

    Z_CuiHuo_Manager cuihuo_manager;
	// Use this for initialization
	void Start () 
    {
    }

    /// <summary>
    /// When isZhuTieEnd is true, the no-bonus text is shown even if the equipment still has MOTIE
    /// info.
    /// </summary>
    public void Init(Z_CuiHuo_Manager cuihuo_manager,itemObject select_io,bool isZhuTieEnd = false)
    {
        this.cuihuo_manager = cuihuo_manager;
        this.select_io = select_io;
        tie_pian_last_time = 0;
        // The remove button starts hidden and is shown again only in AOYI mode for equipment that
        // has an AOYI set.
        TuiXiaBtn_go.SetActive(false);
        if (select_io != null)
        {
            equip_name_label.text = select_io.item_name;

            // If Item is null, no label is written, so the bonus labels keep whatever the previous
            // call left.
            Z_Equip equip = (Z_Equip)select_io.Item;

            if (equip != null)
            {
                //显示贴片
                if (equip.motie_item_id != 0)
                {
                    string value = equip.GetMoTieInfo();

                    if (!string.IsNullOrEmpty(value) && !isZhuTieEnd)
                    {
                        tie_pian_last_time = equip.GetMoTieLastTime();

                        // The info string splits into integers. The first indexes
                        // Const.equipchars_text for the attribute name and the second is the
                        // bonus, giving text of the form name:+value.
                        int[] info = Z_Tools.SplitStringToIntArray(value);

                        tiepian_str = Const.equipchars_text[info[0]] +":"+ "+" + info[1];

                        tie_pian_label.text = tiepian_str;
                    }
                    else
                    {
                        NoTiePian();
                    }

                }
                else
                {
                    NoTiePian();
                }

                //显示翱翼
                if (equip.aoyi_tao_id != 0)
                {
                    string aoyi_value = equip.GetAoYiInfo();

                    int[] aoyi_info = Z_Tools.SplitStringToIntArray(aoyi_value);

                    Taozhuang taozhuang = TaozhuangControl.getInstance().GetTaoZhuangByID(equip.aoyi_tao_id);
                    // getTiandiren is shifted by one to index Const.item_rank_colors, so a value
                    // of 1 uses the color at index 2.
                    string quality_color = Const.item_rank_colors[taozhuang.getTiandiren() + 1];

                    // First line: the set name with the aoyi suffix in that color, then the
                    // attribute and bonus from the AOYI info. Its x moves to 20 here and back to
                    // 64 in NoAoYi.
                    aoyi_label01.text = quality_color + "[" + taozhuang.getMingzi1() + Z_Tools.ui_chars_get("aoyi") + "]"
                    +"[-]:"+ Const.equipchars_text[aoyi_info[0]] +":+"+ aoyi_info[1];

                    aoyi_label01.transform.localPosition = new Vector3(20, aoyi_label01.transform.localPosition.y, aoyi_label01.transform.localPosition.z);

                    TaoInfo aoyi_tao_info = equip.GetAoYiTaoInfo();

                    


                    // Activation sets both the wording and the color: index 5 of item_rank_colors
                    // when active, index 0 otherwise.
                    bool is_jihuo = select_io.isAoYiJiHuo();

                    string jihuo_str = Z_Tools.ui_chars_get("weijihuo");
                    string color = Const.item_rank_colors[0];
                    if (is_jihuo)
                    {
                        jihuo_str = Z_Tools.ui_chars_get("yijihuo");
                        color = Const.item_rank_colors[5];
                    }

                    aoyi_label02.text = color + aoyi_tao_info.GetTaoInfoStr()+"("+jihuo_str+")";

                    int same_equip_num = taozhuang.getTaocondition1();
                    // The X placeholder in the localized text is replaced by the set's
                    // getTaocondition1 value.
                    aoyi_label03.text = Z_Tools.ui_chars_get("aoyisameequipnum").Replace("X", same_equip_num.ToString());

                    // Labels 2 and 3 are shown by default. When equip_aoyi_jihuo_type is 2, they
                    // are hidden and label 4 is shown alone.
                    aoyi_label02.enabled = true;
                    aoyi_label03.enabled = true;
                    aoyi_label04.enabled = false;
                    
                    //1已生效，2无法生效，3未生效
                    if (select_io.equip_aoyi_jihuo_type == 2)
                    {
                        aoyi_label04.text = Z_Tools.ui_chars_get("aoyiwufachongfujihuo");
                        aoyi_label02.enabled = false;
                        aoyi_label03.enabled = false;
                        aoyi_label04.enabled = true;
                    }

                    if (cuihuo_manager.cuihuo_type == Z_CuiHuo_Manager.CUIHUO_TYPE.AOYI)
                    {
                        TuiXiaBtn_go.SetActive(true);
                    }
                }
                else
                {
                    NoAoYi();
                }
            }
        }
        else
        {
            equip_name_label.text = string.Empty;
            NoTiePian();
            NoAoYi();

        }

    }

    public void NoTiePian()
    {
        tie_pian_label.text = Z_Tools.ui_chars_get("zanweitiepian");
    }

    /// <summary>
    /// Resets the AOYI block to its empty state: one label with the placeholder text at x 64, and
    /// the other three disabled.
    /// </summary>
    public void NoAoYi()
    {
        aoyi_label01.text = Z_Tools.ui_chars_get("zanweiaoyi");
        aoyi_label01.transform.localPosition = new Vector3(64, aoyi_label01.transform.localPosition.y, aoyi_label01.transform.localPosition.z);

        aoyi_label02.enabled = false;
        aoyi_label03.enabled = false;
        aoyi_label04.enabled = false;
    }

	// Update is called once per frame
    int temp_last_time = 0;
    void Update()
    {
        if (tie_pian_last_time > 0)
        {
        }

    }
}
