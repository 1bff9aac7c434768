/*
 * Shows the soul stones set in an equipment's grooves, along with details of one selected soul.
 * Init places the panel according to the hun button's height and resets every icon slot to locked.
 * It then opens the first Groove_num slots and fills the slots in order from the equipment's soul
 * list, looking each soul up first in the player's own items and then through
 * Const.GetOtherItemObjectByPid. The first soul found is passed to SoulInfo. SoulInfo is also
 * called when a filled Z_Tip_EquipOther_HunIcon is clicked; it writes the name, descriptions and
 * level and moves the highlight to that icon.
 */
using UnityEngine;

using System;

public class Z_Tip_EquipOther_Hun : MonoBehaviour {



    public UILabel name_label;

    public UILabel jinjie_label;
    public UILabel[] des_soul_label;

    public Z_Tip_EquipOther_HunIcon[] equip_souls;//魂石


    public Z_Tip_UseLvNum use_lv;

    public Transform hun_btn_tran;
    void Start()
    {

    }

    public void Init(itemObject equip_io)
    {
        if (equip_io == null)
        {
            return;
        }


        this.gameObject.SetActive(true);

        // When the hun button sits at y 0, the panel is raised to y 75; otherwise it sits at the
        // origin.
        if (hun_btn_tran.localPosition.y == 0)
        {
            this.transform.localPosition = new Vector3(0, 75, 0);

        }
        else
        {
            this.transform.localPosition = new Vector3(0, 0, 0);

        }


        Z_Equip equip = (Z_Equip)equip_io.Item;
        Z_Equip_data equipdata = (Z_Equip_data)equip_io.Data;


        //移除所有物品

        for (int i = 0; i < equip_souls.Length; i++)
        {
            // Init with only the item argument uses the default isSuo of true, so every slot
            // starts with the locked background.
            equip_souls[i].Init(null);
        }

        // Groove_num, like the soul-list count below, must not exceed equip_souls.Length, because
        // both index the array directly.
        for (int i = 0; i < equip.Groove_num; i++)
        {
            string aniname = string.Empty;

            equip_souls[i].Init(null, false);
        }





        int len = equip.GetGroove_Soul_List().Count;
        itemObject tempid = null;
        for (int i = 0; i < equip.GetGroove_Soul_List().Count; i++)
        {
            string pid = equip.GetGroove_Soul_List()[i];
            itemObject hunobj = Z_Player_Manager.getInstants().getPlayer_ItemInfo().GetItemObjectByPropID(pid);


            if (hunobj == null)
                hunobj = Const.GetOtherItemObjectByPid(pid);

            // If neither lookup finds the soul, an error is logged and the slot gets a null item,
            // which Init shows as locked.
            if (hunobj == null)
                Z_Tools.DebugLogError("no this soul itemObject:" + pid, null);
            string i_id = string.Empty;

            // tempid holds the first soul actually found; a null from an earlier iteration is
            // replaced by the next hit.
            if (tempid == null)
                tempid = hunobj;

            equip_souls[i].Init(hunobj, true);
        }


        // If no soul was found, SoulInfo returns at once and the name and description labels keep
        // their earlier text.
        SoulInfo(tempid);
    }


    public void SoulInfo(itemObject io)
    {

        if (io == null)
            return;

        hunshuxing_Data hundata = (hunshuxing_Data)io.Data;

        int id = hundata.getID();
        Z_Soul hun = (Z_Soul)io.Item;
        int rank = hundata.getRank();

        string tmpname = string.Empty;
        string tmpdesc = string.Empty;

        tmpname = hundata.getName(true);
        tmpdesc = hundata.getDescribe();

        name_label.text = tmpname;


        string[] desStr = Z_Tools.GetSoulDes(hun);

 
        // A second description of "no" means there is no advance text: the advance label and the
        // second description are hidden, and the first description moves to x -75 (x 0 otherwise).
        if (desStr[1].Equals("no"))
        {
            jinjie_label.enabled = false;
            des_soul_label[1].enabled = false;
            des_soul_label[0].transform.localPosition = new Vector3(-75, des_soul_label[0].transform.localPosition.y, des_soul_label[0].transform.localPosition.z);
            desStr[1] = "";
        }
        else
        {
            jinjie_label.enabled = true;
            des_soul_label[1].enabled = true;
            des_soul_label[0].transform.localPosition = new Vector3(0, des_soul_label[0].transform.localPosition.y, des_soul_label[0].transform.localPosition.z);
        }
        // des_soul_label must have at least as many entries as GetSoulDes returns; empty or
        // newline-only entries are shown as "?".
        for (int i = 0; i < desStr.Length; i++)
        {
            if(desStr[i].Equals(string.Empty)||desStr[i].Equals("\n"))
                desStr[i] = "?";

            des_soul_label[i].text = desStr[i];
        }


        // A soul level of 0 or below is shown as level 1.
        int showlv = 1;
        if (hun.lv > 0)
            showlv = hun.lv;

        use_lv.SetShow(true);
        use_lv.Init(1, showlv);

        for (int i = 0; i < equip_souls.Length; i++)
        {
            equip_souls[i].SetSelect(io);
        }

    }



}
