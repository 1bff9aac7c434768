/*
 * A sliding side panel for notices chosen by other_index: 2 is mail, 3 friend requests and 4
 * exchange. Init fills the icon, text and action button from the counts in
 * upinfo_label.page01_nums. Update glides the panel toward in_v3 or out_v3 each frame according to
 * isMoveOut, which MoveBtn toggles. FuncBtnClick hands the index back to Z_Hall_UpInfoLabel. For a
 * single friend request, closing the panel also reports whether its button was hidden.
 */
using UnityEngine;
using System.Collections;

public class Z_Hall_SBOther : MonoBehaviour {

    public GameObject func_btn_go;

    public UISprite func_btn_sp;

    public UILabel func_label;

    public UILabel info_label;

    public UISprite info_icon;

    public GameObject back_go;

    public GameObject xin_go;

    private bool isMoveOut;

    /// <summary>
    /// Start places the panel here with isMoveOut false, so this is the resting position, 242 units
    /// right of out_v3.
    /// </summary>
    private Vector3 in_v3 = new Vector3(342, 135, 0);

    private Vector3 out_v3 = new Vector3(100, 135, 0);

    private Transform myTransform;

    public BoxCollider back_collider;

    public Z_Hall_Duihuan duihuan;

    private Z_Hall_UpInfoLabel upinfo_label;

    private int other_index;
	// Use this for initialization
	void Start () {
        myTransform = transform;
        myTransform.localPosition = in_v3;
        isMoveOut = false;
	}

    /// <summary>
    /// friend_apply_message is replaced in the single-request case, and s_duihuan_id is used only
    /// for index 4.
    /// </summary>
    public void Init(Z_Hall_UpInfoLabel m_upinfo_label, FriendApplyMessage friend_apply_message, int m_other_index,int s_duihuan_id = 0)
    {
        myTransform = transform;
        myTransform.localPosition = in_v3;
        isMoveOut = false;
        upinfo_label = m_upinfo_label;
        other_index = m_other_index;
        func_btn_go.SetActive(true);

        string t_str = string.Empty;
        string t_color = "[ffffff]";
        // If no branch matches, or the count is 0, the text stays empty and the icon and button
        // keep whatever they showed before.
        if (other_index == 2 && upinfo_label.page01_nums[2] > 0)
        {
            info_icon.enabled = true;
            info_icon.spriteName = "new_tip_youjian";
            t_str = t_color + Z_Tools.ui_chars_get("xinyoujian") + "[-]";
            func_label.text = Z_Tools.ui_chars_get("dakai");
            func_btn_sp.spriteName = "wz_chakan";

        }
        else if (other_index == 3 && upinfo_label.page01_nums[3] > 0)
        {
            // With exactly one request, the first unhandled message is read and stored in
            // C_MessageListManager.g_clickmessage.
            if (upinfo_label.page01_nums[3] == 1)
            {
                ArrayList haoyou_apply_list = Z_Player_Manager.getInstants().getFriendManager().getNoHandleMessage();
                friend_apply_message = haoyou_apply_list[0] as FriendApplyMessage;
                C_MessageListManager.g_clickmessage = friend_apply_message;
                string t_tips = string.Empty;
                // isHandle 0 asks for consent. isHandle 3 (accepted) and 4 (rejected) hide the
                // action button. Other values leave the tip text empty.
                if (friend_apply_message.isHandle == 0)
                {
                    t_tips = Z_Tools.ui_chars_get("xiangyaozengjianiweitadehaoyoushifoutongyi");
                }
                else if (friend_apply_message.isHandle == 3)
                {
                    t_tips = Z_Tools.ui_chars_get("tongguolenidehaoyouqingqiugongxiniyutachengweilehaoyou");
                    func_btn_go.SetActive(false);
                }
                else if (friend_apply_message.isHandle == 4)
                {
                    t_tips = Z_Tools.ui_chars_get("jujuelenidehaoyouqingqiu");
                    func_btn_go.SetActive(false);
                }
                // The sender's name is wrapped in NGUI colour tags for green, followed by the tip
                // text.
                t_str = "[00ff00]" + friend_apply_message.getName() + "[-]" + t_tips;
                info_icon.enabled = true;
                info_icon.spriteName = "new_tip_haoyou";
                func_label.text = Z_Tools.ui_chars_get("tongyi");
                func_btn_sp.spriteName = "wz_tongyi";
            }
            else
            {
                info_icon.enabled = true;
                info_icon.spriteName = "new_tip_haoyou";
                t_str = t_color + Z_Tools.ui_chars_get("haoyoushenqing") + "[-]";
                func_label.text = Z_Tools.ui_chars_get("chakan");
                func_btn_sp.spriteName = "wz_chakan";
            }
        }
        else if (other_index == 4 && upinfo_label.page01_nums[4] > 0)
        {
            func_btn_sp.spriteName = "wz_duihuan";
            func_label.text = Z_Tools.ui_chars_get("chakan");
            // The exchange widget is initialised first, because the panel text is read from its
            // tip_chars afterwards.
            duihuan.Init(s_duihuan_id);
            t_str = duihuan.tip_chars;
        }

        info_label.text = t_str;

        gameObject.SetActive(true);        
    }
	
	// Update is called once per frame
	void Update () {

        if (isMoveOut)
        {
            // At 500 units per second, the 242-unit slide takes about half a second; the x check
            // stops movement once the target is reached.
            if (myTransform.localPosition.x != out_v3.x)
            {
                myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition, out_v3, 500 * Time.deltaTime);
            }
            // The collider centre, back_go and xin_go are reapplied every frame to match the
            // current state.
            back_collider.center = new Vector3(-30, back_collider.center.y, back_collider.center.z);
            back_go.SetActive(true);
            xin_go.SetActive(false);
        }
        else
        {
            if (myTransform.localPosition.x != in_v3.x)
            {
                myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition, in_v3, 500 * Time.deltaTime);
            }
            back_collider.center = new Vector3(40, back_collider.center.y, back_collider.center.z);
            back_go.SetActive(false);
            xin_go.SetActive(true);
        }
	}

    public void MoveBtn()
    {
        isMoveOut = !isMoveOut;

        // Runs only on closing a single-request panel. The argument is true when Init hid the
        // button, which happens for a request already accepted or rejected.
        if (!isMoveOut && other_index == 3 && upinfo_label.page01_nums[3] > 0 && upinfo_label.page01_nums[3] == 1)
        {            
            if (func_btn_go.activeSelf)
            {
                upinfo_label.AddFriendFalse(false);
            }
            else
            {
                upinfo_label.AddFriendFalse(true);
            }
        }
        if (isMoveOut)
        {
            // Only opening the panel is logged.
            LogSender.getInstants().sendLog("click;HallRightOther");
        }
    }

    public void FuncBtnClick()
    {
        upinfo_label.FuncOtherClick(other_index);
    }
}
