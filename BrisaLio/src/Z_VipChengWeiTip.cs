/*
 * Shows a tip describing one VIP level. ShowVipChengWeiTip reuses or creates the tip under the
 * prompt root and calls show. show looks up the level's data, sets the number and background
 * sprites, and rebuilds a numbered list of perks. Each perk is first packed as a "flag;text"
 * string, where flag 1 marks it as new, and is then unpacked into pooled label children. A click
 * destroys the tip.
 */
using UnityEngine;
using System.Collections;

public class Z_VipChengWeiTip : MonoBehaviour {
    public UIAnchor anchor_bottom_right;
    public UITable info_table;

    GameObject vip_info_label_go;

    Vip vip_data;
    //num
    public UISprite ten_sp;
    public UISprite vip_bg_sp;

    // Use this for initialization
    void Start() {
        // Anchored to the tip camera, with the anchor flattened to z 0.
        anchor_bottom_right.uiCamera = G_PanelRoot.instance.tipCamera;
        anchor_bottom_right.transform.localPosition = new Vector3(anchor_bottom_right.transform.localPosition.x, anchor_bottom_right.transform.localPosition.y, 0.0f);
    }

    public void show(int vip_lv) {
        vip_data = VipControl.getInstance().getVipByVipNum(vip_lv);
        UpdateVipNum(vip_lv);
        UpdateVipInfo();
    }

    public void UpdateVipNum(int num)
    {
        if (num >= 10)
        {
            // Always two digits, so 7 gives "vip_special_07"; two-digit levels get a wider 45 by
            // 38 scale instead of 28 by 38.
            ten_sp.spriteName = "vip_special_" + num.ToString("d2");
            ten_sp.transform.localScale = new Vector3(45.0f,38.0f,0.0f);
        }
        else
        {
            ten_sp.spriteName = "vip_special_" + num.ToString("d2");
            ten_sp.transform.localScale = new Vector3(28.0f, 38.0f, 0.0f);
        }
        if (vip_bg_sp != null)
        {
            // Background tiers run 0 to 3, 4 to 6, 7 to 9, 10 to 12, 13 to 14, then 15 and above.
            if (num <= 3)
            {
                vip_bg_sp.spriteName = "vip_di_01";
            }
            else if (num <= 6)
            {
                vip_bg_sp.spriteName = "vip_di_02";
            }
            else if (num <= 9)
            {
                vip_bg_sp.spriteName = "vip_di_03";
            }
            else if (num <= 12)
            {
                vip_bg_sp.spriteName = "vip_di_04";
            }
            else if (num <=14)
            {
                vip_bg_sp.spriteName = "vip_di_05";
            }
            else
            {
                vip_bg_sp.spriteName = "vip_di_06";
            }
        }
    }

    void OnClick() {
        hide();
    }

    public void hide() {
        Destroy(this.gameObject);
    }

    public void UpdateVipInfo() {

        if (vip_data == null) {
            return;
        }


        if (vip_info_label_go == null) {
            // The label prefab is loaded once and kept for later calls.
            vip_info_label_go = Z_Tools.LoadResourcesPrefab("UI/Store/store_vip_info_label");
        }
        ArrayList functions_list = vip_data.getFunctionsList();
        ArrayList functions_index_list = vip_data.getFunctionsDesIndexList();

        ArrayList info_list = new ArrayList();

        int[] mj = Z_Tools.SplitStringToIntArray(vip_data.getMingxing());
        int mjlv = mj[0];
        // A first value of 0 means no star entry is listed.
        if (mjlv != 0) {
            string mjStr = "[e9ff8f]" + Z_Tools.ui_chars_get("vipshuxingnamestr_tip") + Z_Tools.ui_chars_get("vipshuxingnamestr" + mjlv.ToString("d2")) + "[-]";
            int isNewBuff = vip_data.IsNewBuff();
            info_list.Add(isNewBuff + ";" + mjStr);
        }

        string chenghaoName = ChenghaoDataControl.getInstance().getChengHaoNameByVipNum(vip_data.getViplv());
        if (!string.IsNullOrEmpty(chenghaoName)) {
            string chenghaoStr = "[e9ff8f]" + Z_Tools.ui_chars_get("vipshuxingnamestr_ch") + chenghaoName + "[-]";
            // The title always goes to the front and is flagged as new.
            info_list.Insert(0, 1 + ";" + chenghaoStr);
        }



        //jin bi bufff
        string jinbiStr = Z_Tools.ui_chars_get("vipjiangjin").Replace("XX",vip_data.getVipjiangjin().ToString());
        // The gold bonus entry is always added, so the list has at least one entry before the loop
        // inserts at index 1.
        info_list.Add(0 + ";" + jinbiStr);

        for (int i = 0; i < functions_list.Count; ++i) {
            int function_value = (int)functions_list[i];
            int description_index = (int)functions_index_list[i];
            string temp_str = string.Empty;
            int isNew = 0;
            if(function_value != 0){
                // These indices put the value into the "XX" slot, index 18 shows text only, and
                // all others append the value; zero values produce no entry.
                if (description_index == 3 || description_index == 5 || description_index == 8 || description_index == 10 || description_index == 14)
                {
                    temp_str = Z_Tools.ui_chars_get("vipfunction" + description_index.ToString("d2")).Replace("XX", function_value.ToString());
                }
                else if (description_index == 18)
                {
                    temp_str = Z_Tools.ui_chars_get("vipfunction" + description_index.ToString("d2"));
                }
                else
                {
                    temp_str = Z_Tools.ui_chars_get("vipfunction" + description_index.ToString("d2")) + function_value;
                }
            }

            if(!temp_str.Equals(string.Empty)) {
                isNew = vip_data.IsNewInfo(description_index);
                if (isNew == 1)
                {
                    // New entries go just after the first entry, so later new ones land ahead of
                    // earlier ones: with [title, star, gold], new A and then new B give [title, B,
                    // A, star, gold].
                    info_list.Insert(1, isNew + ";" + temp_str);
                }
                else
                {
                    info_list.Add(isNew + ";" + temp_str);
                }
            }
        }

        //clear all old label
        #region
        for (int i = 0; i < info_table.transform.childCount; ++i) {
            // All rows are hidden first, so rows beyond the new list's length stay hidden.
            info_table.transform.GetChild(i).gameObject.SetActive(false);
        }
        #endregion

        //reset info label 
        for (int i = 0; i < info_list.Count; ++i) {
            string[] info_data = Z_Tools.SplitStringToArray((string)info_list[i]);
            int isNew = int.Parse(info_data[0]);
            string tempwd = info_data[1];
            // Rows are named by position and reused; only missing rows are instantiated.
            Transform temp_tran = info_table.transform.FindChild("vip_info_" + i.ToString("d2"));
            if (temp_tran == null) {
                GameObject temp_go = (GameObject)Instantiate(vip_info_label_go);
                temp_tran = temp_go.transform;
            }
            temp_tran.name = "vip_info_" + i.ToString("d2");
            temp_tran.parent = info_table.transform;
                float item_pos_x = -16.0f;
                // Rows step down by 26 units: row 0 sits at -5 and row 2 at -57.
                float item_pos_y = -5 - 26 * i;
                temp_tran.localPosition = new Vector3(item_pos_x, item_pos_y, 0);
                temp_tran.localScale = Vector3.one;
                temp_tran.gameObject.SetActive(true);
                Z_Store_VIP_InfoLabel temp_label = temp_tran.GetComponent<Z_Store_VIP_InfoLabel>();
                // Display numbering starts at 1.
                int newTip = i + 1;
                temp_label.Init(newTip + " , " + tempwd, isNew, false);
        }//end for 
    } //end UpdateVipInfo


    public static void ShowVipChengWeiTip(int vip_lv) {
        // Found by name, so the renaming below lets later calls reuse the same tip.
        Transform VipChengWeiTip_tran = G_PanelRoot.instance.promptRoot.FindChild("VipChengWeiTip");
        Transform parent = null;
        if (null ==parent)
        {
            // The parent is promptRoot in either battle zone state.
            if (BattleZoneManager.getInstants().state != (int)BATTLEZONE_STATE.BOSS)
            {
                parent = G_PanelRoot.instance.promptRoot;
            }
            else
            {
                parent = G_PanelRoot.instance.promptRoot;
            }
        }
        if (VipChengWeiTip_tran == null) {
            GameObject temp_go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/VipChengWeiTip")) as GameObject;
            VipChengWeiTip_tran = temp_go.transform;
            VipChengWeiTip_tran.name = "VipChengWeiTip";
            VipChengWeiTip_tran.parent = parent;
            VipChengWeiTip_tran.localScale = Vector3.one;
            // Placed at z -1500, and only on first creation.
            VipChengWeiTip_tran.localPosition = new Vector3(0.0f, 0.0f, -1500.0f);
        }
        Z_VipChengWeiTip djtt = VipChengWeiTip_tran.GetComponent<Z_VipChengWeiTip>();
        djtt.show(vip_lv);
    }
}
