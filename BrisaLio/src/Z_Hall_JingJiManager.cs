/*
 * Runs the hall panel with two arena entries. show moves the panel on screen. For each entry it
 * either enables the button, when its function_other_open flag (8 or 25) is set, or shows the
 * unlock level text. Update counts down the shared arena start and end times every frame and
 * updates the timer label and effect. hide moves the panel away and removes it from the hall hide
 * list. GoInZhenWu and GoInJianGe start the two arena entries.
 */
using UnityEngine;

public class Z_Hall_JingJiManager : MonoBehaviour {
    public UILabel jiange_limit_label;
    public GameObject jiange_btn_go;
    public GameObject zhenwu_btn_go;
    public UILabel jiange_open_label;
    public UILabel zhenwu_open_label;
    public GameObject zhenwu_eff_go;
    public GameObject jiange_eff_go;
	// Use this for initialization
	void Start () {
	}

	public void show()
    {//天罡天道镇武
		C_CommMainbgManager.SetShow(0,false);
        transform.localPosition = new Vector3(0, 0, transform.localPosition.z);//设置自己的UI界面在主城中显示
        //振武不用请求后台配置
        Func fd_1 = FuncControl.getInstance().GetFuncByFunc(16);
        // Element 1 of the parsed function term is the unlock level, so the term must give at
        // least two ints. For example, {1, 30} puts 30 into the text.
        int[] lvs_1 = Z_Tools.SplitStringToIntArray(fd_1.getFunciterm());
        int lvxiangxi_1 = lvs_1[1];
        if (Z_Player_Function.getInstants().function_other_open[8] > 0)//镇武
        {
            zhenwu_btn_go.SetActive(true);
            zhenwu_open_label.enabled = false;
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canzhenwu");
        }
        else
        {
            zhenwu_btn_go.SetActive(false);
            zhenwu_open_label.enabled = true;
            // Every "X" in the localised text is replaced with the level.
            zhenwu_open_label.text = Z_Tools.ui_chars_get("zhenwukaiqidengji").Replace("X",lvxiangxi_1.ToString());
        }

        Func fd = FuncControl.getInstance().GetFuncByFunc(20);
        int[] lvs = Z_Tools.SplitStringToIntArray(fd.getFunciterm());
        int lvxiangxi = lvs[1];

        if (Z_Player_Function.getInstants().function_other_open[25] > 0)//天道
        {
            GetJianGe();
            jiange_btn_go.SetActive(true);
            jiange_open_label.enabled = false;
        }
        else
        {
            jiange_btn_go.SetActive(false);
            jiange_open_label.enabled = true;
            jiange_open_label.text = Z_Tools.ui_chars_get("jiangekaiqidengji").Replace("X",lvxiangxi.ToString());
        }
	}
    /// <summary>
    /// GetJianGe reschedules itself through Invoke every 2 seconds until ChatManager's state is 1.
    /// It does nothing else.
    /// </summary>
    public void GetJianGe()
    {
        if(ChatManager.getInstance().state == 1)
        {
            return;
        }
        Invoke("GetJianGe", 2.0f);
    }

    public void hide()
    {
		C_CommMainbgManager.SetHide();
		// The panel is moved to 10000,10000 instead of being deactivated, so Update keeps running
		// the countdown while it is hidden.
		transform.localPosition = new Vector3(10000, 10000, transform.localPosition.z);
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
    }

	// Update is called once per frame
	void Update () {
        UpdateJianGe();
	}
    void UpdateJianGe()
    {//天道激活显示
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime > 0)
        {
            // The remaining seconds are split into h:m:s. For example, 3725.4 gives 1 hour, (3725
            // - 3600) / 60 = 2 minutes and 125 % 60 = 5 seconds, shown as "01:02:05".
            long hour = (long)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime) / 3600;
            long minute = (long)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime - hour * 3600) / 60;
            long second = ((long)Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime - hour * 3600) % 60;
            jiange_limit_label.text = Z_Tools.ui_chars_get("shengyushijian")
                + ":" + hour.ToString("d2") + ":" + minute.ToString("d2") + ":" + second.ToString("d2");

            // The countdown changes the shared player data directly, so this Update is what drives
            // the start time toward zero.
            Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime -= Time.deltaTime;
            jiange_eff_go.SetActive(false);
        }
        // When both times are positive, this branch runs second, so its label and effect settings
        // win for that frame.
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_endtime > 0)
        {
            Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_endtime -= Time.deltaTime;
            jiange_eff_go.SetActive(true);
            jiange_limit_label.text = Z_Tools.ui_chars_get("yikaiqi");
        }
    }
    public void GoInZhenWu()
    {
		// Actor control is turned off, the join request goes through ChatManager, and a waiting
		// dialog opens. Nothing here closes that dialog.
		Const.setGameActorControl(false);
        ChatManager.getInstance().playerAreanSystem("joinArenaSystem");
		SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("zhenwujingjichang"), string.Empty); //zhenwujingjichang
        C_WaiteControl.ShowDialog();
    }
    private void GoInJianGe()
    {
        // Arena index 2 is stored before the scene change.
        C_Player_ArenaInfo.m_selectarena = 2;
        G_SceneManager.toArena();
        SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("jiangejingjichang"), string.Empty);//jiangejingjichang
    }
}
