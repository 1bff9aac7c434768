/*
 * Shows a fight-time confirm dialog that displays a one- or two-digit ceng_num and confirms
 * automatically after a countdown. While open, it sets G_FututaUIManager's pause flag and, if AI
 * control was on, turns AI control off. ShowFightTip reuses or creates the dialog and calls show,
 * which resets the timer to 10. Update counts the timer down and calls OkBtn when it runs out.
 * Confirm runs the ok callback. Cancel runs the cancel callback, stores ceng_num on
 * Z_Hall_MonoManager and leaves the fight. Both paths end in hide, which clears the pause and
 * restores AI only if show turned it off.
 */
using UnityEngine;

/// <summary>
/// 功能：地域战斗tip
/// </summary>
public class Z_DiYuFightTip : MonoBehaviour {

    public GameObject ok_btn_go;
    public GameObject cancel_btn_go;

    private System.Action m_okbtn;
    private System.Action m_cancelbtn;

    public Transform ceng_num_tran;
    public UISprite  ceng_num01;
    public UISprite  ceng_num02;

    private int ceng_num;
    /// <summary>
    /// Set only when show turned AI control off, so hide never turns on AI that was already off.
    /// </summary>
    private bool isPauseAi;

    public UILabel auto_fight_time_label;
    /// <summary>
    /// Seconds left before the automatic confirm. Update counts it down only while it is above -1.
    /// </summary>
    private float auto_fight_time;

    void Start()
    {
	
    }

    void Update()
    {
        if (auto_fight_time > -1)
        {
            auto_fight_time -= Time.deltaTime;
            // Shown value is the integer part of time + 1: 9.3 shows 10, 0.4 shows 1, and -0.5
            // shows 0. Confirm fires when the time reaches -1, about 11 seconds after show. The
            // time then stays at or below -1, so it fires once per show.
            auto_fight_time_label.text = "" + ((int)(auto_fight_time + 1));
            if (auto_fight_time <= -1)
            {
                OkBtn();
            }
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="okbtn"></param>
    /// <param name="cancelbtn"></param>
    public void show(System.Action okbtn, System.Action cancelbtn,int ceng_num)
    {
        this.ceng_num = ceng_num;
        m_okbtn = okbtn;
        m_cancelbtn = cancelbtn;
        this.gameObject.SetActive(true);
        ok_btn_go.SetActive(true);
        cancel_btn_go.SetActive(true);
        auto_fight_time = 10;

        string strceng_num = ceng_num.ToString();


        // Numbers of 10 or more take their first two characters as two digit sprites and shift the
        // group to x 57. Smaller numbers use one sprite at x 64 and hide the second.
        if (ceng_num >= 10)
        {
            ceng_num_tran.localPosition = new Vector3(57, ceng_num_tran.localPosition.y, ceng_num_tran.localPosition.z);

            ceng_num01.spriteName = "zhandouli_" + strceng_num.Substring(0, 1);
            ceng_num02.spriteName = "zhandouli_" + strceng_num.Substring(1, 1);

            ceng_num02.enabled = true;

        }
        else
        {
            ceng_num_tran.localPosition = new Vector3(64, ceng_num_tran.localPosition.y, ceng_num_tran.localPosition.z);

            ceng_num01.spriteName = "zhandouli_" + strceng_num;
            ceng_num02.enabled = false;

        }


        // The pause is lifted only in hide, so callbacks run from OkBtn or CancelBtn still execute
        // while paused.
        G_FututaUIManager.instance.isPause = true;

        if (Const.isAiControl && Z_FightUI_Manager.instance != null)
        {
            Z_FightUI_Manager.instance.SetAiControl(false);
            isPauseAi = true;
        }

    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        this.gameObject.SetActive(false);

        G_FututaUIManager.instance.isPause = false;

        if (isPauseAi && Z_FightUI_Manager.instance != null)
        {
            Z_FightUI_Manager.instance.SetAiControl(true);
            isPauseAi = false;
        }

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

        // ceng_num is written to Z_Hall_MonoManager before leaving the fight. hide runs last and
        // lifts the pause.
        Z_Hall_MonoManager.ShowDiYuCengNum = ceng_num;
        G_SceneManager.leaveFight(false);

        hide();
    }

    /// <summary>
    /// 让外部调用的
    /// </summary>
    public static void ShowFightTip(System.Action okbtn, System.Action cancelbtn, int ceng_num)
    {
        Transform tip_tran;

        tip_tran = G_PanelRoot.instance.promptRoot.FindChild("DiYuFightTip");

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
                        Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/DiYuFightTip")) as GameObject;
            

            tip_tran = temp_go.transform;
            tip_tran.name = "DiYuFightTip";
            tip_tran.parent = finallyPObj;
            tip_tran.localScale = Vector3.one;
            tip_tran.localPosition = new Vector3(0, 0, -1500);
        }
        Z_DiYuFightTip tip_mb = tip_tran.GetComponent<Z_DiYuFightTip>();
        tip_mb.show(okbtn, cancelbtn, ceng_num);
    }

}
