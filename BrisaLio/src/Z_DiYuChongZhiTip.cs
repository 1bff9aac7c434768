/*
 * Shows a confirm/cancel dialog about the remaining daily purchase count. The remaining count is
 * the configured daily limit minus today's purchases. The dialog shows a "remaining/max" line. If
 * purchases remain, it also shows an item icon and item text. If none remain, it shows VIP level
 * information instead. ShowChongZhiTip reuses or creates the dialog and calls show, which stores
 * both callbacks. OkBtn and CancelBtn each run their stored callback, if any, and then hide the
 * dialog.
 */
using UnityEngine;

/// <summary>
/// 功能：地域充值提示框
/// </summary>
public class Z_DiYuChongZhiTip : MonoBehaviour {

    public GameObject ok_btn_go;
    public GameObject cancel_btn_go;

    public UILabel des_label;



    /// <summary>
    /// Callbacks set by show and run by OkBtn or CancelBtn. Either can be null, and then the button
    /// only hides the dialog.
    /// </summary>
    private System.Action m_okbtn;
    private System.Action m_cancelbtn;

    public UILabel last_time_label;
    public GameObject chongzhi_des_go;

    public UISprite item_icon_sp;

    public GameObject vip_des_go;
    public UILabel up_des_label;
    public UILabel down_des_label;

    public GameObject man_go;
    public GameObject no_man_go;
    public UISprite ok_wz_sp;

    void Start()
    {
	
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="okbtn"></param>
    /// <param name="cancelbtn"></param>
    public void show(System.Action okbtn, System.Action cancelbtn)
    {
        m_okbtn = okbtn;
        m_cancelbtn = cancelbtn;
        this.gameObject.SetActive(true);
        ok_btn_go.SetActive(true);
        cancel_btn_go.SetActive(true);

        int max_buy_num = Const.getChallengeNumBuyLimitCount();
        // Example: limit 5 and 3 bought gives 2 remaining. Limit 5 and 5 bought gives 0, which
        // turns the count red below and selects the VIP branch further down.
        int yujishengyubuynum = max_buy_num - G_FuTuTaBaseData.getInstants().getBuyChallengeNumForDay();
        string last_num_color = "[ffffff]";
        if (yujishengyubuynum > 0)
        {
            last_num_color = "[ffffff]";
        }
        else
        {
            last_num_color = "[ff0000]";
        }
        string all_num_color = "[ffffff]";
        // The colour of the max count depends on a separate VIP value, not on the remaining count.
        // It is white when getFututa_fight_num(0) is positive and green otherwise.
        if (Z_Player_Manager.getInstants().GetVIPManager().getFututa_fight_num(0) > 0)
        {
            all_num_color = "[ffffff]";
        }
        else
        {
            all_num_color = "[00ff00]";
        }
        // Example with 2 of 5 left and a positive VIP value: label text +
        // ":[ffffff]2[-]/[ffffff]5[-]". Each [-] closes the preceding NGUI colour tag.
        last_time_label.text = Z_Tools.ui_chars_get("diyushengyuchongzhinum") + ":" + last_num_color + yujishengyubuynum + "[-]" + "/" + all_num_color + max_buy_num + "[-]";

        // Purchases left means the item route is described. None left means the VIP route is
        // shown, and the confirm button gets the VIP sprite.
        if (yujishengyubuynum > 0)
        {
            int item_id = 950007;
            bool hasItem = Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasItem(item_id, 1,Z_Player_Manager.getInstants());
            Z_Item_data itemData = Z_Item_data_Control.getInstants().getItemDataByID(item_id);

            // The item's resource string is split, and its second entry is the icon sprite name.
            // The string must yield at least two entries, or the index throws.
            string[] itemResource =  Z_Tools.SplitStringToArray(itemData.getResource());

            item_icon_sp.spriteName = itemResource[1];

            // Owning at least one of the item gives the plain confirm sprite and the short text.
            // Without it, a different button sprite is used and an extra text line is appended.
            if (hasItem)
            {
                ok_wz_sp.spriteName = "wz_queding";
                des_label.text = itemData.getName(true) + Z_Tools.ui_chars_get("diyuchongzhitip01");
            }
            else
            {
                ok_wz_sp.spriteName = "wz_shangcheng";
                des_label.text = itemData.getName(true) + Z_Tools.ui_chars_get("diyuchongzhitip01") + Z_Tools.ui_chars_get("diyuchongzhitip02");
            }

            chongzhi_des_go.SetActive(true);
            vip_des_go.SetActive(false);
        }
        else
        {
            chongzhi_des_go.SetActive(false);
            vip_des_go.SetActive(true);

            int cur_vip_num = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();

            // At the highest VIP level there is no next level to describe, so only the max panel
            // is shown.
            if (cur_vip_num == VipControl.getInstance().getMaxVipLv())
            {
                man_go.SetActive(true);
                no_man_go.SetActive(false);
            }
            else
            {
                // Stays 0 for VIP 0, so the next level's full getFunction11 value is shown as the
                // increase.
                int cur_add_num = 0;

                if (cur_vip_num == 0)
                {
                    up_des_label.text = Z_Tools.ui_chars_get("diyuchongzhiviptip01").Replace("XX",
                        "[ffca3b]" + "VIP" + cur_vip_num + "[-]") + last_num_color + yujishengyubuynum + "[-]";

                }
                else
                {

                    Vip cur_vip = VipControl.getInstance().getVipByVipNum(cur_vip_num);
                    cur_add_num = cur_vip.getFunction11();

                    up_des_label.text = Z_Tools.ui_chars_get("diyuchongzhiviptip01").Replace("XX",
                "[ffca3b]" + "VIP" + cur_vip_num + "[-]") + last_num_color + yujishengyubuynum + "[-]";
                }



                
                // Finds the next VIP level that changes this value. The shown increase is that
                // level's getFunction11 minus the current level's, floored at 0. Example: current
                // gives 3 and next gives 5, so +2 is shown. At VIP 0, a next value of 2 shows +2.
                int next_vip_num = VipControl.getInstance().GetNextAddDiyuChongZhiNum(cur_vip_num);
                Vip next_vip = VipControl.getInstance().getVipByVipNum(next_vip_num);
                int next_add_num = next_vip.getFunction11() - cur_add_num;
                if (next_add_num <= 0)
                {
                    next_add_num = 0;
                }
                down_des_label.text = Z_Tools.ui_chars_get("diyuchongzhiviptip02").Replace("XX",
                    "[ffca3b]" + "VIP" + next_vip_num + "[-]") + "[00ff00]" + next_add_num + "[-]";

                man_go.SetActive(false);
                no_man_go.SetActive(true);
            }

            ok_wz_sp.spriteName = "wz_vip";
        }

    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        this.gameObject.SetActive(false);

    }

    private void OkBtn()
    {
        if (m_okbtn != null)
        {
            m_okbtn();
        }

        hide();
    }

    private void CancelBtn()
    {
        if (m_cancelbtn != null)
        {
            m_cancelbtn();
        }

        hide();
    }


    /// <summary>
    /// 让外部调用的
    /// </summary>
    public static void ShowChongZhiTip(System.Action okbtn, System.Action cancelbtn)
    {
        Transform tip_tran;

        // Looks for an existing dialog by name under promptRoot. If none is found, the prefab is
        // instantiated and given that name, so the next call reuses it.
        tip_tran = G_PanelRoot.instance.promptRoot.FindChild("DiYuChongZHiTip");

        Transform finallyPObj = null;
        if (null == finallyPObj)
        {

            if (BattleZoneManager.getInstants().state != (byte)BattleZoneManager.BattlezoneType.PVP)
            {
                finallyPObj = G_PanelRoot.instance.promptRoot;
            }
            else
            {
                finallyPObj = G_PanelRoot.instance.promptRoot;
            }
        }


        if (tip_tran == null)
        {
            GameObject temp_go;

                temp_go =
                        Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/DiYuChongZHiTip")) as GameObject;
            

            tip_tran = temp_go.transform;
            tip_tran.name = "DiYuChongZHiTip";
            tip_tran.parent = finallyPObj;
            tip_tran.localScale = Vector3.one;
            tip_tran.localPosition = new Vector3(0, 0, -1500);
        }
        // show runs on both reused and new instances, so the callbacks and texts are refreshed on
        // every call.
        Z_DiYuChongZhiTip tip_mb = tip_tran.GetComponent<Z_DiYuChongZhiTip>();
        tip_mb.show(okbtn,cancelbtn);
    }

}
