/*
 * A sliding side panel offering equipment picked up from drops. With exactly one item, Init shows
 * that item in Z_Wild_Equip with an equip-now button; otherwise it shows a generic icon and a view
 * button. Init, MoveBtn and FuncBtnClick also post beginner-guide events. FuncBtnClick either
 * equips the single item or opens the list view. It then clears both the battle drop list and this
 * list, and hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class Z_Hall_SBZhuangbei : MonoBehaviour {

    public Z_Wild_Equip wild_equip;

    public GameObject func_btn_go;

    public UISprite func_btn_sp;

    public UILabel func_label;

    public UILabel info_label;

    public UISprite info_icon;

    public GameObject back_go;

    public GameObject xin_go;

    private bool isMoveOut;

    private Vector3 in_v3 = new Vector3(342, -55, 0);

    private Vector3 out_v3 = new Vector3(100, -55, 0);

    private Transform myTransform;

    public BoxCollider back_collider;

    private Z_Hall_UpInfoLabel upinfo_label;

    /// <summary>
    /// Init stores the caller's list object itself, so the Clear in FuncBtnClick empties that same
    /// list.
    /// </summary>
    public List<string> PlayerPackageEquipList = new List<string>();

	// Use this for initialization
	void Start () {
        myTransform = transform;
        myTransform.localPosition = in_v3;
        isMoveOut = false;
	}

    public void Init(Z_Hall_UpInfoLabel m_upinfo_label, List<string> m_PlayerPackageEquipList, int page01_num, int first_index)
    {
        myTransform = transform;
        myTransform.localPosition = in_v3;
        isMoveOut = false;

        // Posts the "canhuanzhuang" guide event only after guide 24 is finished and the actor
        // level is above 31.
        if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(24) && Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() > 31)
        {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canhuanzhuang");
        }
        
        upinfo_label = m_upinfo_label;
        PlayerPackageEquipList = m_PlayerPackageEquipList;

        string t_str = string.Empty;
        string t_color = "[ffffff]";
        t_str = t_color + Z_Tools.ui_chars_get("qianglizhuangbei") + "[-]";

		if (page01_num == 1) {
            // first_index picks the entry to preview and must be a valid index into the list.
            wild_equip.Init(PlayerPackageEquipList[first_index], null);
            wild_equip.gameObject.SetActive(true);

			func_label.text = Z_Tools.ui_chars_get ("lijizhuangbei");
			func_btn_sp.spriteName = "wz_zhuangbei";
			// The info label and icon are hidden because the equipment widget shows the item
			// itself.
			info_label.enabled = false;
			info_icon.enabled = false;
		} else {
			info_label.enabled = true;
			info_icon.enabled = true;
			info_icon.spriteName = "new_tip_zhuangbei";

			func_label.text = Z_Tools.ui_chars_get ("chakan");
			func_btn_sp.spriteName = "wz_chakan";
		}
        gameObject.SetActive(true);

        // When guide 18 is finished but guide 19 is not, guide 20 is reset and the show event for
        // step 18 is posted.
        if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(18) && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(19))
        {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(20);
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("7", "18");
        }

        
    }

	// Update is called once per frame
	void Update () {

        if (isMoveOut)
        {
            myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition, out_v3, 500 * Time.deltaTime);
            back_collider.center = new Vector3(-30, back_collider.center.y, back_collider.center.z);
            back_go.SetActive(true);
            xin_go.SetActive(false);
        }
        else
        {
            myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition, in_v3, 500 * Time.deltaTime);
            back_collider.center = new Vector3(40, back_collider.center.y, back_collider.center.z);
            back_go.SetActive(false);
            xin_go.SetActive(true);
        }
	}

    public void MoveBtn()
    {
        isMoveOut = !isMoveOut;
        if (isMoveOut)
        {
            LogSender.getInstants().sendLog("click;HallRightZhuangbei");

            // Opening the panel while guide 21 or 19 is showing hides the "showdetail" step and
            // shows "canhuan".
            if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow(21) ||
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow(19))
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "showdetail");
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canhuan");
            }
        }
    }

    public void FuncBtnClick()
    {
        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "hunclick");
        // The choice uses the current count in upinfo_label.page01_nums[0], not the page01_num
        // given to Init. A count of one equips directly; anything else opens the list view.
        if (upinfo_label.page01_nums[0] == 1)
        {
            wild_equip.ZhuangbeiBtn();
        }
        else
        {
            C_WildRageManager.ShowWildRage(PlayerPackageEquipList);
        }
        // Both lists are cleared only after the action has been dispatched.
        BattleZoneManager.getInstants().PlayerGetdropEquipList.Clear();
        PlayerPackageEquipList.Clear();
        gameObject.SetActive(false);
    }
}
