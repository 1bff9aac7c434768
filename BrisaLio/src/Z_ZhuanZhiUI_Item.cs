/*
 * A selectable cell holding one item in the Z_ZhuanZhiUI_Manager list. Init shows the item, works
 * out add_tupo_exp from the manager's tupo_next_data, and draws the enhancement-level digits for
 * equipment. OnClick may ask for confirmation first, then passes the cell to the manager's
 * SelectItem.
 */
using UnityEngine;

public class Z_ZhuanZhiUI_Item : MonoBehaviour
{
    public Z_OnlyItem only_item;

    public UISprite select_item;

    public bool isSelect = false;

    Z_ZhuanZhiUI_Manager zz_manager;

    public itemObject io;

    public Transform strengthNum_tran;

    public UISprite strength_num01;
    public UISprite strength_num02;

    /// <summary>
    /// Reset to 0 in each Init and built only from the item's own data.
    /// </summary>
    public int add_tupo_exp;

    void Start()
    {
    }

    public void Init(Z_ZhuanZhiUI_Manager zz_manager, itemObject io)
    {
        this.zz_manager = zz_manager;
        this.io = io;

        only_item.Init(io, 0, false);

        add_tupo_exp = 0;

        // Type 1 is handled as equipment: its Rank indexes the getPinzhi values, and its
        // enhancement level minus one indexes the getQianghua values, so level 3 adds qhArray[2].
        if (io.type == 1)
        {
            int pinzhi = io.Rank;

            int[] pingzhiArray = Z_Tools.SplitStringToIntArray(zz_manager.tupo_next_data.getPinzhi());     

            add_tupo_exp += pingzhiArray[pinzhi];

            Z_Equip equip = (Z_Equip)io.Item;

            int qianghuaDengji = equip.EnhancedLevel;

            int[] qhArray = Z_Tools.SplitStringToIntArray(zz_manager.tupo_next_data.getQianghua());

            // At enhancement level 0 no getQianghua value is added.
            if (qianghuaDengji > 0)
            {
                add_tupo_exp += qhArray[(qianghuaDengji - 1)];
            }
            if (equip.EnhancedLevel > 0)
            {
                string qianghuaStr = equip.EnhancedLevel.ToString();
                float cika = 0;
                // One digit uses a single sprite at X 11. Two digits put the tens in
                // strength_num01 and the units in strength_num02 at X 5, so 12 shows Enhanced_1
                // and Enhanced_2.
                if (qianghuaStr.Length == 1)
                {
                    cika = 11;
                    strength_num01.spriteName = "Enhanced_" + equip.EnhancedLevel;
                    strength_num01.enabled = true;
                    strength_num02.enabled = false;
                }
                else
                {
                    cika = 5f;
                    strength_num02.spriteName = "Enhanced_" + (equip.EnhancedLevel % 10);
                    strength_num01.spriteName = "Enhanced_" + (equip.EnhancedLevel / 10);
                    strength_num01.enabled = true;
                    strength_num02.enabled = true;
                }
                strengthNum_tran.localPosition = new Vector3(cika, strengthNum_tran.localPosition.y, strengthNum_tran.localPosition.z);

                strengthNum_tran.gameObject.SetActive(true);
            }
            else
            {
                strengthNum_tran.gameObject.SetActive(false);
            }
        }
        else if (io.type == 2)
        {
            Z_Item_data z_i_d = io.Data as Z_Item_data;
            if ( z_i_d != null)
            {
                // Only an item whose first effect value is 19 adds its second value to
                // add_tupo_exp.
                int[] effect_arr = Z_Tools.SplitStringToIntArray(z_i_d.getEffect());

                if (effect_arr[0] == 19)
                {
                    add_tupo_exp += effect_arr[1];
                }
            }           

            strengthNum_tran.gameObject.SetActive(false);
        }

        // Every cell starts unselected, with its highlight hidden.
        Select(false); 
    }

    public void Select(bool isS)
    {
        isSelect = isS; 

        if (isSelect)
        {
            select_item.gameObject.SetActive(true); 
        }
        else
        {
            select_item.gameObject.SetActive(false); 
        }
    }

    /// <summary>
    /// For equipment, a non-empty text from getDestroyEquipTipStr shows a confirmation tip before
    /// selecting. Deselecting, and any other item type, go straight to SelectOKBtn.
    /// </summary>
    public void OnClick()
    {
        if (io.type == 1)
        {
            Z_Equip equip = (Z_Equip)io.Item;

            string isHaveStr = string.Empty;
            bool isHave = false;

            isHaveStr = Z_Tools.getDestroyEquipTipStr(2, equip.EnhancedLevel, equip.aoyi_tao_id, equip.Groove_Soul_Array);
            if (string.IsNullOrEmpty(isHaveStr))
            {
                isHave = false;
            }
            else
            {
                isHave = true;
            }

            if (isHave && !isSelect)
            {
                // SelectOKBtn runs only if the tip is confirmed.
                Z_BaseTip01.ShowBaseTip01(SelectOKBtn, null,
                    isHaveStr, null, UIWidget.Pivot.Left); 
            }
            else
            {
                SelectOKBtn();
            }
        }
        else
        {
            SelectOKBtn(); 
        }
    }

    /// <summary>
    /// The cell does not change isSelect here; the manager's SelectItem receives the cell and
    /// decides.
    /// </summary>
    public void SelectOKBtn()
    {
        zz_manager.SelectItem(this);
    }
}
