/*
 * Fills the aoyi section of an equipment tooltip. Init reads the equipment's aoyi set, then writes
 * a colored header with the set name and its first stat bonus, a set-info line marked active or
 * inactive, and the number of matching equipment pieces the set needs. When the item's activation
 * type is 2, it hides those two lines and shows a single alternative message instead. Equipment
 * with an aoyi_tao_id of 0 goes to NoAoYi, which shows the empty-state text and hides the other
 * three labels. A null item leaves the panel unchanged.
 */
using UnityEngine;

using System;

public class Z_Tip_EquipOther_Aoyi : MonoBehaviour {

    public UILabel aoyi_label01;
    public UILabel aoyi_label02;
    public UILabel aoyi_label03;
    public UILabel aoyi_label04;


    void Start()
    {

    }

    public void Init(itemObject equip_io)
    {
        if (equip_io != null)
        {
            gameObject.SetActive(true);


            Z_Equip equip = (Z_Equip)equip_io.Item;

            if (equip != null)
            {
                // A set id of 0 means the equipment has no aoyi, so the else branch shows the
                // empty state.
                if (equip.aoyi_tao_id != 0)
                {
                    string aoyi_str = equip.GetAoYiInfo();
                    // The first entry picks the stat name from Const.equipchars_text and the
                    // second entry is its bonus; for example {3, 120} shows the name at index 3
                    // followed by ":+120".
                    int[] aoyi_arr = Z_Tools.SplitStringToIntArray(aoyi_str);

                    


                    Taozhuang taoinfo = TaozhuangControl.getInstance().GetTaoZhuangByID(equip.aoyi_tao_id);

                    // The set's getTiandiren value is shifted up by one to index the rank color
                    // table, and the "[-]" later in the text closes that color.
                    string color = Const.item_rank_colors[taoinfo.getTiandiren() + 1];
                    aoyi_label01.text = color + "    " + taoinfo.getMingzi1() + Z_Tools.ui_chars_get("aoyi") + "[-]:\n\n" + Const.equipchars_text[aoyi_arr[0]] + ":+" + aoyi_arr[1];

                    TaoInfo taoByEquip = equip.GetAoYiTaoInfo();



                    bool isAoYiJiHuo = equip_io.isAoYiJiHuo();
                    string aoyistatestr = Z_Tools.ui_chars_get("weijihuo");
                    // Color index 0 marks an inactive set and index 5 an active one; the state
                    // word is swapped to match.
                    string aoyicolor = Const.item_rank_colors[0];
                    if (isAoYiJiHuo)
                    {
                        aoyistatestr = Z_Tools.ui_chars_get("yijihuo");
                        aoyicolor = Const.item_rank_colors[5];
                    }

                    aoyi_label02.text = aoyicolor + taoByEquip.GetTaoInfoStr() + "(" + aoyistatestr + ")";

                    int taonum = taoinfo.getTaocondition1();
                    // The "X" placeholder in the localized text is replaced by the required count,
                    // so a set needing 4 pieces shows "4" there.
                    aoyi_label03.text = Z_Tools.ui_chars_get("aoyisameequipnum").Replace("X", taonum + "");

                    aoyi_label02.enabled = true;
                    aoyi_label03.enabled = true;
                    aoyi_label04.enabled = false;

                    // Activation type 2 keeps the header but replaces the info and count lines
                    // with label04's message.
                    if (equip_io.equip_aoyi_jihuo_type == 2)
                    {
                        aoyi_label04.text = Z_Tools.ui_chars_get("aoyiwufachongfujihuo");
                        aoyi_label02.enabled = false;
                        aoyi_label03.enabled = false;
                        aoyi_label04.enabled = true;
                    }
                }
                else
                {
                    NoAoYi();
                }





            }
        }
    }


    /// <summary>
    /// Empty state: only label01 stays visible, carrying the localized text for no aoyi.
    /// </summary>
    public void NoAoYi()
    {
        aoyi_label01.text = Z_Tools.ui_chars_get("zanweiaoyi");
        aoyi_label02.enabled = false;
        aoyi_label03.enabled = false;
        aoyi_label04.enabled = false;
    }


}
