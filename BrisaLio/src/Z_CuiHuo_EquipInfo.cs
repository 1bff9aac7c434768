/*
 * Displays one equipment entry in a list. Init shows the item, whether it is worn and its
 * enhancement level as one or two digit sprites. Select highlights the entry when the given item
 * has the same propID. A click reports the item to the Z_CuiHuo_Manager passed to Init, so Init
 * must run before any click.
 */
using System;
using UnityEngine;

public class Z_CuiHuo_EquipInfo : MonoBehaviour
{
    public UISprite select_sp;//被选中

    public UILabel equip_label;  //是否装备在身上

    public Transform strengthNum_tran; // 强化等级显示的节点
    public UISprite strength_num01;//强化等级显示  个位数或十位数
    public UISprite strength_num02;//强化等级显示

    public itemObject equip_io;

    public Z_OnlyItem only_item;

    private Z_CuiHuo_Manager cuihuo_manager;

    // Use this for initialization
    void Start()
    {



    }


    public void Init(Z_CuiHuo_Manager cuihuo_manager, itemObject equip_io)
    {

        strengthNum_tran.gameObject.SetActive(false);
        this.equip_io = equip_io;
        this.cuihuo_manager = cuihuo_manager;

        only_item.Init(equip_io, 1, false);

        bool isEquip = Z_Player_Manager.getInstants().getPlayeInfo().isEquipByPID(equip_io.propID);
        equip_label.enabled = isEquip; // 是否装备在身上
        // A direct cast, so it throws if Item is another type. A null Item skips the level
        // display.
        Z_Equip equip_item = (Z_Equip)equip_io.Item;
        if (equip_item != null)
        {
            // Level 7 uses one sprite, "Enhanced_7", at x = 11. Level 12 uses "Enhanced_1" then
            // "Enhanced_2" at x = 2.
            if (equip_item.EnhancedLevel > 0) {
                string lv = equip_item.EnhancedLevel.ToString();
                float offest = 0.0f;
                if (lv.Length == 1) {
                    offest = 11;
                    strength_num01.spriteName = "Enhanced_" + equip_item.EnhancedLevel;
                    strength_num01.enabled = true;
                    strength_num02.enabled = false;
                }
                else {
                    offest = 2;
                    strength_num02.spriteName = "Enhanced_" + equip_item.EnhancedLevel % 10;
                    strength_num01.spriteName = "Enhanced_" + equip_item.EnhancedLevel / 10;
                    strength_num01.enabled = true;
                    strength_num02.enabled = true;
                }

                    strengthNum_tran.localPosition = new Vector3(offest, strengthNum_tran.localPosition.y, strengthNum_tran.localPosition.z);
                    strengthNum_tran.gameObject.SetActive(true);
            }
            else
            {
                strengthNum_tran.gameObject.SetActive(false);
            }


        }
    }

    public void Select(itemObject select_io)
    {

        // Items are matched by propID, so passing null throws.
        if (equip_io.propID.Equals(select_io.propID))
        {
            select_sp.enabled = true;
        }
        else
        {
            select_sp.enabled = false;
        }


    }

    void OnClick()
    {
        cuihuo_manager.UpdateInfo(equip_io);
    }

}
