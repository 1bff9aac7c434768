/*
 * Drives the role panel for either the local player or another player being inspected. show()
 * moves the panel into view, fills it through UpdateInfo, opens the package tab and sets up the
 * bottom function buttons; close() moves it far off-screen and restores the city camera.
 * UpdateInfo sets the static s_bIsOwnInfo flag, which ShowPackage later reads to choose between
 * the full package layout and the attribute-only layout. Other code can set the static s_bRefresh
 * flag to have Update redraw the panel for the local player on the next frame.
 */
using UnityEngine;


public class SL_MyRoleManager : MonoBehaviour
{
    public static bool s_bIsOwnInfo = true;  //是自己的上帝信息

    /// <summary>
    /// Tab identifiers passed to ShowPackage; package_type_quanbu (0) is declared further down.
    /// </summary>
    public static int package_type_zhuangbei = 1;
    public static int package_type_cailiao = 2;
    public static int package_type_daoju = 3;
    public static int package_type_shizhuang = 4;
    public static int package_type_shuxing = 5;

    public GameObject m_objAttributePanel;
    [HideInInspector]
    public SL_AttributeInfoManager m_cAttributeManager;
    public GameObject m_objRightPanel;
    public GameObject m_objButtonBaoguo;
    public GameObject m_objButtonAttribute;
    public GameObject m_objBaoGuoPanel;
    /// <summary>
    /// Polled every frame by Update. Setting it makes the panel redraw the local player once, after
    /// which the flag is cleared again.
    /// </summary>
    public static bool s_bRefresh = false;
    public GameObject m_objAttribute;
    public GameObject m_objPackage;
    public GameObject m_objshizhuangBtn;
    public GameObject m_objduibiBtn;

    public GameObject zhuanzhiBtn_go;

    public SL_PackageManager packageManager;
    public GameObject total_package_go;

    public Z_MyRole_FuncBtnManager funcBtns_manager;

    public GameObject down_func_btn_go;
    public GameObject m_objBaseEquip;
    public GameObject m_objShiZhuangEquip;
    public GameObject chengjiu_num_go;

    public Z_MyRole_DownFuncBtn qianghua_btn;
    public Z_MyRole_DownFuncBtn tupo_btn;
    public Z_MyRole_DownFuncBtn chenghao_btn;
    public Z_MyRole_DownFuncBtn shizhuang_btn;
    public Z_MyRole_DownFuncBtn chengjiu_btn;

    public UISprite hui_bg_sp;
    public GameObject zhuanzhi_eff_go;

    public static bool isShowMyRole = false;

    /// <summary>
    /// When true, close() updates the hall's hide-action list and its isOpenPackage flag. show()
    /// resets it to true, and ShowChengHao clears it before closing.
    /// </summary>
    public bool isUpdateOpenPackage = true;

    public Animation ui_anim;

   public static int package_type_quanbu = 0;
   public static LevelAverageAttribute level_aver_attri;
   /// <summary>
   /// Fetched lazily from m_objRightPanel by show, close and UpdateInfo. ShowPackage uses it
   /// without fetching it, so one of those must have run first.
   /// </summary>
   SL_RightPanelManager rmp;

   // Use this for initialization
   void Start()
   {
       this.m_cAttributeManager = this.m_objAttributePanel.GetComponent<SL_AttributeInfoManager>();
   }

   // Update is called once per frame
   void Update()
   {
       // The local player is redrawn whoever was shown before. The package manager's own refresh
       // flag is raised only after this panel has finished updating.
       if (s_bRefresh)
       {
           this.UpdateInfo(Z_Player_Manager.getInstants());
           s_bRefresh = false;
           SL_PackageManager.s_bRefresh = true;
       }
   }

    //---------------------------------------------------
    public void show(Z_Player_Manager player)
    {
        // UpdateInfo runs before ShowPackage so that s_bIsOwnInfo is already set when ShowPackage
        // picks its layout.
        isUpdateOpenPackage = true;
        C_MyTeamPanelManager.g_status = 1;
        C_CommMainbgManager.OnlyShowHuiGo();

        // The visible position; close() moves the panel to (100000, 100000, 0) to hide it.
        this.transform.localPosition = new Vector3(0.0f, 0.0f, -500f);
        this.UpdateInfo(player);

        ui_anim.Play("UI_InXY");

        G_MusicManager.playEffectMusic("sys104", true, false);

        if (rmp == null)
        {
            rmp = m_objRightPanel.GetComponent<SL_RightPanelManager>();
        }
        rmp.player_go.SetActive(true);

        ShowPackage(package_type_quanbu);

        // Only the first guide step that is showing gets its event, checked in the order 24, 32,
        // 131.
        if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow(24))
        {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("14", "showqianghua");
        }
        else if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow(32))
        {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("14", "showchenghao");
        }
        else if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow(131))
        {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("14", "showtupo");
        }

        isShowMyRole = true;
        SetDownBtnOpen();
        // The badge appears only when the button is unlocked and at least one entry is reported
        // complete. If the ChengJiu manager is null, the badge keeps whatever state it had before.
        if (chengjiu_btn.isOpen) {

            if (Z_Player_Manager.getInstants().getPlayerChengJiuManager() != null)
            {
                int num = Z_Player_Manager.getInstants().getPlayerChengJiuManager().GetChengjiuWanchengNum();
                if (num > 0)
                {
                    chengjiu_num_go.SetActive(true);

                }
                else {
                    chengjiu_num_go.SetActive(false);
                }
            }
        }
        else {
            chengjiu_num_go.SetActive(false);
        }

        //隐藏城市背景
        if (Const.Effect_Level_Scene != 3 && G_CityManager.getInstance() != null)
        {
            G_CityManager.getInstance().ShowMainCamera(false);
        }

    }
    /// <summary>
    /// Each button is locked when its slot in function_other_open is 0. The matching Func entry's
    /// funciterm is then split into integers, and the first two are passed to Init as the lock type
    /// and number. For example, "1,12" becomes Init(false, 1, 12).
    /// </summary>
    public void SetDownBtnOpen() {

        if (Z_Player_Function.getInstants().function_other_open[3] == 0)
        {
            Func fun = FuncControl.getInstance().GetFuncByFunc(3);//强化
            int[] funinfo = Z_Tools.SplitStringToIntArray(fun.getFunciterm());
            qianghua_btn.Init(false, funinfo[0],funinfo[1]);
        }
        else {
            qianghua_btn.Init(true);
        }
        
        if (Z_Player_Function.getInstants().function_other_open[22] == 0)
        {
            Func fun = FuncControl.getInstance().GetFuncByFunc(14);//突破
            int[] funinfo = Z_Tools.SplitStringToIntArray(fun.getFunciterm());
            tupo_btn.Init(false, funinfo[0], funinfo[1]);
            zhuanzhi_eff_go.SetActive(false);
        }
        else {
            tupo_btn.Init(true);
            zhuanzhi_eff_go.SetActive(true);
        }
        
        if (Z_Player_Function.getInstants().function_other_open[23] == 0)
        {
             Func fun = FuncControl.getInstance().GetFuncByFunc(18);//称号
             int[] funinfo = Z_Tools.SplitStringToIntArray(fun.getFunciterm());
             chenghao_btn.Init(false, funinfo[0], funinfo[1]);
        }
        else {
            chenghao_btn.Init (true);
        }
          // This button is always unlocked, whatever the function flags say.
          shizhuang_btn.Init(true);
        
        if (Z_Player_Function.getInstants().function_other_open[14] == 0)
        {
             Func fun = FuncControl.getInstance().GetFuncByFunc(991);//成就
             int[] funinfo = Z_Tools.SplitStringToIntArray(fun.getFunciterm());
             chengjiu_btn.Init(false, funinfo[0], funinfo[1]);
        }
        else {
            chengjiu_btn.Init(true);
        }
    }
    //打开打包面板
    public void ShowPackage(int type)
    {
        // When showing the local player, every tab first resets the equipment view to the base
        // page. Only the shizhuang tab switches it back afterwards. A type value that matches no
        // branch gets only this common setup.
        if (SL_MyRoleManager.s_bIsOwnInfo)
        {
			funcBtns_manager.ClickFuncBtns( type );
			down_func_btn_go.SetActive(true);
            funcBtns_manager.gameObject.SetActive(true);
            ShowEquipPage(0);
            //装备切换到基础
            rmp.ChangeEquipPage(SL_RightPanelManager.ROLEEQUIPPAGE.BASEEQUIP);

            if (type == SL_MyRoleManager.package_type_quanbu)
            {
                m_objAttributePanel.SetActive(false);
                m_objBaoGuoPanel.SetActive(false);
                packageManager.gameObject.SetActive(true);
                total_package_go.SetActive(true);
                packageManager.ShowWindow(true);
            }
            else if (type == SL_MyRoleManager.package_type_zhuangbei)
            {
                m_objAttributePanel.SetActive(false);
                m_objBaoGuoPanel.SetActive(false);
                packageManager.gameObject.SetActive(true);
                total_package_go.SetActive(true);
                packageManager.isMyRole = true;
                //打开包裹
                packageManager.OnClickZhuangBei();
            }
            else if (type == SL_MyRoleManager.package_type_cailiao)
            {
                m_objAttributePanel.SetActive(false);
                m_objBaoGuoPanel.SetActive(false);
                packageManager.gameObject.SetActive(true);
                total_package_go.SetActive(true);
                packageManager.OnClickCaiLiao();
            }
            else if (type == SL_MyRoleManager.package_type_daoju)
            {
                m_objAttributePanel.SetActive(false);
                m_objBaoGuoPanel.SetActive(false);
                packageManager.gameObject.SetActive(true);
                total_package_go.SetActive(true);
                packageManager.OnClickDaoJu();
            }
            else if (type == SL_MyRoleManager.package_type_shizhuang)
            {
                m_objAttributePanel.SetActive(false);
                m_objBaoGuoPanel.SetActive(false);
                packageManager.gameObject.SetActive(true);
                total_package_go.SetActive(true);
             
                ShowEquipPage(1);
                packageManager.isMyRole = true;
                packageManager.OnClickShiZhuang();
                //装备切换到时装
                rmp.ChangeEquipPage(SL_RightPanelManager.ROLEEQUIPPAGE.SHIZHUANG);
            }
            else if (type == SL_MyRoleManager.package_type_shuxing)
            {
                m_objAttributePanel.SetActive(true);
                m_objBaoGuoPanel.SetActive(false);
                packageManager.gameObject.SetActive(false);
                total_package_go.SetActive(false);
                rmp.OnClickshuxing();
            }
        }
        else
        {
            // For another player, only the attribute panel is shown and the package and bottom
            // buttons are hidden, whatever type was passed.
            m_objAttributePanel.SetActive(true);
            down_func_btn_go.SetActive(false);
            funcBtns_manager.gameObject.SetActive(false);
            m_objBaoGuoPanel.SetActive(false);
            packageManager.gameObject.SetActive(false);
            total_package_go.SetActive(false);
            rmp.OnClickshuxing();
        }
    }
    /// <summary>
    /// 0 shows the base equipment and 1 shows the shizhuang equipment. Any other value leaves both
    /// objects as they are.
    /// </summary>
    public void ShowEquipPage(int page)
    {
        if (page == 0)
        {
            m_objShiZhuangEquip.SetActive(false);
            m_objBaseEquip.SetActive(true);
        }
        else if (page == 1)
        {
            m_objShiZhuangEquip.SetActive(true);
            m_objBaseEquip.SetActive(false);
        }
    }
    public void ShowQuanbu() {
        ShowPackage(package_type_quanbu);
    }
    public void ShowZhuangbei()
    {
        ShowPackage(package_type_zhuangbei);
    }
    public void ShowCailiao()
    {
        ShowPackage(package_type_cailiao);
    }
    public void ShowDaoju()
    {
        ShowPackage(package_type_daoju);
    }
    public void ShowShizhuang()
    {
        ShowPackage(package_type_shizhuang);
    }
    public void ShowShuxing()
    {
        ShowPackage(package_type_shuxing);
    }

    // 最外部点击关闭的 按钮对应的方法
    public void close()
    {
        // Returns early if the serialized references are already gone, for example while the scene
        // is being torn down.
        if( m_objAttributePanel == null ){
            return;
        }
        if (this.gameObject == null)
        {
			return;
		}
		if (this.transform == null)
		{
			return;
		}

        this.transform.localPosition = new Vector3(100000f, 100000f, 0f);
        if (rmp == null)
        {
            rmp = m_objRightPanel.GetComponent<SL_RightPanelManager>();
        }
        rmp.player_go.SetActive(false);
		

        //退出如果是引导中 角色场景切换 进城
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance && isUpdateOpenPackage)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(close);
            Z_Hall_MonoManager.Instance.isOpenPackage = true;
        }
        packageManager.CloseWindow();

        C_MyTeamPanelManager.g_status = 2;
        C_CommMainbgManager.OnlyHideHuiGo();
        isShowMyRole = false;

        if (G_CityManager.getInstance() != null)
        {
            G_CityManager.getInstance().ShowMainCamera(true);
        }
    }

    #region 更新右部分信息
    // 更新玩家信息 二合一 自己信息 或者 打开别人的上帝视角
    public void UpdateInfo(Z_Player_Manager player)
    {
        if (rmp == null)
        {
            rmp = m_objRightPanel.GetComponent<SL_RightPanelManager>();
        }
        // Resets the right panel's selection index before deciding whose data is shown. Which case
        // applies is decided by comparing against the Z_Player_Manager singleton.
        rmp.click_index = 0;
        SL_RightPanelManager.ROLEEQUIPPAGE eqp = SL_RightPanelManager.ROLEEQUIPPAGE.BASEEQUIP;

        if( player.Equals( Z_Player_Manager.getInstants() ) )
        {
            this.m_objAttribute.SetActive( true );
            this.m_objPackage.SetActive( true );
            this.m_objshizhuangBtn.SetActive( false);
            // The duibi button appears once the player's level reaches the threshold in
            // ClientConst.
            if (player.getPlayeInfo().getActorlv() >= ClientConst.getInstants().getDuibi_open_lv())
            {
                m_objduibiBtn.SetActive(true);
            }
            else {
                m_objduibiBtn.SetActive(false);
            }
            zhuanzhiBtn_go.SetActive(true);
			s_bIsOwnInfo = true;
			m_objShiZhuangEquip.transform.localPosition = new Vector3(m_objShiZhuangEquip.transform.localPosition.x, 0, m_objShiZhuangEquip.transform.localPosition.z);
            // Requests level attribute data from the server for the local player's current level.
            NetworkManager.getInstants().getLevelAttribute(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv());
        }
        else
        {
            this.m_objAttribute.SetActive( false );
            this.m_objPackage.SetActive( false );
            this.m_objshizhuangBtn.SetActive( false);
            this.m_objduibiBtn.SetActive(false);
			s_bIsOwnInfo = false;
            zhuanzhiBtn_go.SetActive(false);
            rmp.OnClickshuxing();
            // For another player, the right panel starts on the SHUXING page instead of BASEEQUIP.
            eqp = SL_RightPanelManager.ROLEEQUIPPAGE.SHUXING;

			//装备面板向上移动
			m_objShiZhuangEquip.transform.localPosition = new Vector3(m_objShiZhuangEquip.transform.localPosition.x, -318, m_objShiZhuangEquip.transform.localPosition.z);
			// Both equipment pages are active at once for another player, with the shizhuang page
			// moved to y = -318. In the own-player case it is put back at y = 0.
			m_objBaseEquip.SetActive(true);
			m_objShiZhuangEquip.SetActive(true);
            LogSender.getInstants().sendLog("ShowOtherPlayer");
		}

        // 初始化右部分信息
        rmp.InitPlayerBasicInfo(eqp);

        // 更新右边基础部分
        rmp.UpdatePlayerInfo(player);
        rmp.initEquipInfo(player);
		
		// Start normally sets this, but UpdateInfo can run earlier through show(), so it is
		// fetched here if still missing.
		if( this.m_cAttributeManager == null )
		{
			this.m_cAttributeManager = this.m_objAttributePanel.GetComponent<SL_AttributeInfoManager>();
		}
		this.m_cAttributeManager.UpdatePlayerInfo( player );
	}

    #endregion
    /// <summary>
    /// Each ShowX method here closes this panel first and then asks the hall manager to open the
    /// target panel, if that manager exists.
    /// </summary>
    public void ShowZhuanZhi() {
        close();
        if (Z_Hall_MonoManager.Instance != null)
        {
            Z_Hall_MonoManager.Instance.ShowZhuanZhi();
        }
    }
    public void ShowChengHao() {

        //关闭后判断拍卖等界面是否打开
        isUpdateOpenPackage = false;
        close();
        if (Z_Hall_MonoManager.Instance != null) {
            Z_Hall_MonoManager.Instance.ShowChengHao();
        }
    }
    public void ShowQiangHua() {

        close();
        if (Z_Hall_MonoManager.Instance != null)
        {
            Z_Hall_MonoManager.Instance.ShowQiangHua(null);
        }
    }
    public void ShowChengJiu() {

        close();
        if (Z_Hall_MonoManager.Instance != null)
        {
            Z_Hall_MonoManager.Instance.ShowChengJiu();
        }
    }
	
}
