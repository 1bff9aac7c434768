/*
 * A sliding side panel announcing a skill. Init takes the last entry of showlist and records its
 * id on both this panel and the Z_Hall_UpInfoLabel. Z_Hall_NewTipSkill then renders that entry,
 * using m_value as the type code. Update glides the panel as MoveBtn toggles it. FuncBtnClick
 * preselects the skill, opens the skill screen through Hall_Func_Btn05 and hides the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class Z_Hall_SBSkill : MonoBehaviour {

    public Z_Hall_NewTipSkill tip_skill;

    public GameObject func_btn_go;

    public UISprite func_btn_sp;

    public UILabel func_label;

    public GameObject back_go;

    public GameObject xin_go;

    private bool isMoveOut;

    private Vector3 in_v3 = new Vector3(342, 40, 0);

    private Vector3 out_v3 = new Vector3(100, 40, 0);

    private Transform myTransform;

    public BoxCollider back_collider;

    private Z_Hall_UpInfoLabel upinfo_label;

    private int skill_ui_id;
	// Use this for initialization
	void Start () {
        myTransform = transform;
        myTransform.localPosition = in_v3;
        isMoveOut = false;
	}

    public void Init(Z_Hall_UpInfoLabel m_upinfo_label, List<JieSuo_Data> showlist)
    {
        myTransform = transform;
        myTransform.localPosition = in_v3;
        isMoveOut = false;
        upinfo_label = m_upinfo_label;

        // Only the last entry is shown, so showlist must be non-empty.
        JieSuo_Data t_jiesuo_data = showlist[showlist.Count - 1];

        int showData = t_jiesuo_data.m_id;
        m_upinfo_label.skill_id = showData;
        skill_ui_id = showData;

        // m_value becomes the type code that picks the label text in Z_Hall_NewTipSkill.Init.
        int type = t_jiesuo_data.m_value;

        tip_skill.Init( showData, type);
        func_label.text = Z_Tools.ui_chars_get("chakan");
        func_btn_sp.spriteName = "wz_chakan";

        gameObject.SetActive(true);  
    }

	// Update is called once per frame
	void Update () {

        if (isMoveOut)
        {
            // MoveTowards returns the target unchanged once it is reached, so calling it every
            // frame keeps the panel parked.
            myTransform.localPosition = Vector3.MoveTowards(myTransform.localPosition, out_v3, 500 * Time.deltaTime);
            // Moving the collider centre and swapping back_go with xin_go makes the same widget
            // act as a close control when slid out.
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
            LogSender.getInstants().sendLog("click;HallRightSkill");
        }
    }

    public void FuncBtnClick()
    {
        // The default id is set before the screen opens so that the screen can start on this
        // skill.
        C_SkilMonolManager.g_defaultskillid = skill_ui_id;
        Z_Hall_MonoManager.Instance.Hall_Func_Btn05();
        // Hiding the panel after dispatch removes the notice until Init shows it again.
        gameObject.SetActive(false);
    }
}
