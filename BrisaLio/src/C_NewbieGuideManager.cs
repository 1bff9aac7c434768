/*
 * Drives the newbie guide overlay and the function-unlock prompt from static flags that other code
 * raises and that Update polls every tenth frame. Each handled flag is cleared first. The player's
 * guide and guide-function info are then asked for the current or finished entry, and
 * m_middleguide and m_functionactivate are shown or hidden to match. Update does nothing until
 * startinit has run, one second after Start, and has found guide info. Static helpers handle a
 * broken connection (SetBreakLine), resets after reconnecting, and the move and attack events in
 * the teaching level that dismiss guides.
 */
using UnityEngine;
using BrisaLio;
using System;

public class C_NewbieGuideManager : MonoBehaviour
{
	// Guide show/hide events: "10" and "12" are the event types the other callers pass, and each
	// event name is the lower-case form of its constant ("can..." shows, "...click" hides).
	public const string EVENT_ID10 = "10";
	public const string EVENT_ID12 = "12";
	public const string EVENT_CANQIAN = "canqian";
	public const string EVENT_QIANDAO = "qiandao";
	public const string EVENT_CANLINGJIANG = "canlingjiang";
	public const string EVENT_LINGJIANGCLICK = "lingjiangclick";
	// Guide ids end with their number. Guides 12 to 17 are series 3 (C_MiddleGuide.TianjiGuide finishes it by number).
	public enum GuideStep { TIANDAO_12 = 12, LINGJIANG_17 = 17 }
	public enum GuideSeries { TIANDAO = 3 }
	/// <summary>
	/// Request and state flags shared across the game; Update clears each request flag when it acts
	/// on it, so one raise causes one pass.
	/// </summary>
	public static bool g_next_is_hide_valuebg = false;
	public static bool g_hideall = false;
	public static bool g_updateshow = false;
	public static bool g_updatehide = false;
	public static bool g_streagthupdate = false;
	public static bool g_fuctionupdate = false;
	public static bool g_fuctionfinish = false;
	public static C_Guide g_showguide = null;
	public static C_Guide_Function g_showguidefunction = null;
	public static C_Guide_Function g_finishguidefunction = null;
	public static bool g_guidisshow = false;
	public static bool g_functionisshow = false;
	public static bool g_firstcanqian = false;
	public C_MiddleGuide m_middleguide;
	public C_FunctionActivateManager m_functionactivate;
	bool m_ishide = false;
	bool m_isstart = false;
	/// <summary>
	/// One-shot switch for the basic-attack and skill hints; whichever of the three blocks in
	/// Update fires first clears it, so at most one of them acts.
	/// </summary>
	private bool m_isshanghuafirst = true;
	private bool m_isworldtask = true;
	public static bool g_firstqiandao = true;
	bool m_isyaogaifirst = false;
	public static bool isReConnection_score = false;
	public static float g_yidongtime = 0;
	public static float g_gongjitime = 0;

	/// <summary>
	/// Function ids that funhide sorts into the hall-function-show branch (funclist) or the
	/// hall-update branch (otherlist).
	/// </summary>
	int[] funclist = new int[] { 1, 2, 4, 5, 6, 7, 11, 12, 13, 983 };
	int[] otherlist = new int[] { 20, 987, 986,
								  988, 989, 990, 982,
								  978};

	// Use this for initialization
	void Start()
	{
		C_NewbieGuideManager.g_next_is_hide_valuebg = false;
		// Delays setup by one second; until startinit sets m_isstart, Update returns early.
		Invoke("startinit", 1f);
	}

	/// <summary>
	/// 初始化
	/// </summary>
	public void startinit()
	{
		// Without guide info startinit returns with m_isstart still false, so the manager stays
		// idle.
		if (Z_Player_Manager.getInstants().getPlayer_GuideInfo() != null)
		{
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().SetStreagthGuide();
		}
		else
		{
			return;
		}

		g_updateshow = true;
		g_fuctionupdate = true;
		m_ishide = false;
		m_isstart = true;
	}

	// Update is called once per frame
	void Update()
	{
		// Example: frames 10, 20 and 30 pass this check and frames 11 to 19 return here, so every
		// timing below is counted in polls rather than frames.
		if (Time.frameCount % 10 != 0)
			return;
		if (G_LevelLoadingManager.isLoading)
			return;

		if (Application.loadedLevelName.Equals("Store") || Application.loadedLevelName.Equals("Loading"))
		{

			return;
		}
		if (!m_isstart)
		{
			return;
		}
		// Once g_hideall has latched m_ishide, later polls stop here until startinit runs again
		// and sets it back to false.
		if (m_ishide)
		{
			return;
		}
		if (C_NewbieGuideManager.g_hideall)
		{
			m_ishide = true;
			C_NewbieGuideManager.g_hideall = false;
			HideAll();
		}
		// Completing a finished function guide also sets g_fuctionupdate, so the block just below
		// asks for the next function guide in this same poll; func 987 also queues a
		// strength-guide refresh.
		if (g_fuctionfinish)
		{
			g_fuctionfinish = false;
			C_Guide_Function tem_finish_guide_function = Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().GetFinishGuideFunction();
			//不为空就完成
			if (tem_finish_guide_function != null)
			{
				Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().GuideFunctionFinish(tem_finish_guide_function);
				HideAll();
				C_NewbieGuideManager.g_showguidefunction = null;
				g_fuctionupdate = true;
				if (tem_finish_guide_function.m_guide_data.getFunc() == 987)
				{
					g_streagthupdate = true;
				}
			}
		}
		// With no current function guide, a finished one is completed and g_fuctionupdate is
		// raised again, so completions chain one per poll. Entries of funckind 0 are completed
		// without being shown; any other kind is queued for display.
		if (g_fuctionupdate)
		{

			g_fuctionupdate = false;
			C_Guide_Function tem_show_guide_function = Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().GetCurrentGuideFunction();
			//为空 就检查是否有要完成任务
			if (tem_show_guide_function == null)
			{
				tem_show_guide_function = Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().GetFinishGuideFunction();
				if (tem_show_guide_function != null)
				{
					Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().GuideFunctionFinish(tem_show_guide_function);
					HideAll();
					g_showguidefunction = null;
					g_fuctionupdate = true;
				}
			}
			else
			{
				//功能发生类型为0类型的
				if (tem_show_guide_function.m_guide_data.getFunckind() == 0)
				{
					Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().GuideFunctionFinish(tem_show_guide_function);
					g_fuctionupdate = true;
				}
				else
				{
					//设置显示当前功能提示
					C_NewbieGuideManager.g_showguidefunction = tem_show_guide_function;
					g_functionisshow = true;
				}
			}
		}
		//是否等待显示功能
		if (Const.GameActorControl)
		{
			// The function popup waits for actor control, no talk link and an empty
			// needAddFiendList, then shows m_functionactivate together with the middle guide for
			// that func id.
			if (g_functionisshow)
			{
				if (null != m_functionactivate && !Const.talk_link)
				{
					if (G_GameDataCentre.needAddFiendList.Count == 0)
					{
						g_functionisshow = false;
						m_functionactivate.show();
						m_middleguide.showfunc(g_showguidefunction.m_guide_data.getFunc());
					}
				}
			}
		}
		if (C_NewbieGuideManager.g_updatehide)
		{
			C_NewbieGuideManager.g_updatehide = false;
			HideAll();
		}
		if (g_updateshow)
		{
			g_updateshow = false;
			C_Guide tem_show_guide = Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetCurrentGuide();
			if (tem_show_guide != null)
			{
				// If guide info already holds an m_show_guide whose id differs from the current
				// guide, that guide is shown instead of the current one.
				if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_show_guide != null
				    && tem_show_guide.m_ID != Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_show_guide.m_ID)
				{
					C_NewbieGuideManager.g_showguide = Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_show_guide;
				}
				else
				{
					C_NewbieGuideManager.g_showguide = tem_show_guide;
				}
				C_NewbieGuideManager.g_guidisshow = true;
			}
		}
		if (g_guidisshow)
		{
			//此处对功能引导过于敏感  检查是功能引导中是否有指向性导航  如果有指向性导航则让功能引导先于指向性导航消失
			if (null == m_functionactivate || !m_functionactivate.gameObject.activeSelf)
			{

				g_guidisshow = false;
				ShowMiddleGuide();
				//获取当前引导
				C_Guide tem_finish_guide = Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetFinishGuide();
				if (tem_finish_guide != null)
				{
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().GuideFinish(tem_finish_guide);
					//如果显示的指向性导航== 获取到完成的导航则为 显示的引导变空
					if (g_showguide.m_ID == tem_finish_guide.m_ID)
					{
						g_showguide = null;
					}
					else
					{
					}
				}
			}
		}
		if (Const.GameActorControl)
		{
			if (g_streagthupdate)
			{
				g_streagthupdate = false;
				C_Guide tem_streagth_guide = Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide;
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().ChecOther(tem_streagth_guide);
				// The strength guide is shown only while its m_updatecount is 1, and the count is
				// then raised to 2, so one refresh shows it once.
				if (tem_streagth_guide != null && Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide.GetIsShow()
				    && Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide.m_updatecount == 1)
				{
					ShowMiddleGuide(tem_streagth_guide);
					tem_streagth_guide.m_updatecount++;
				}
				else
				{
				}
			}
		}
		//剧情播放时，主界面浮层不显示
		if (G_GameDataCentre.Trailer_Data.IsControlingTrailer)
		{
			HideAll();
		}
		if (m_isshanghuafirst)
		{
			// Needs a normal level, no loading, no trailer, actor level 15 or higher and an active
			// attack pad. A nonzero second skill slot with guide 114 unfinished and a profession
			// other than PLAYER_KIND_CK raises "canjichu2"; a nonzero first slot with guide 113
			// unfinished raises "canjichu1".
			if (Const.LEVEL_STATUS_TYPE_PUTONG == G_GameDataCentre.currentStatusLevelType && !G_LevelLoadingManager.isLoading
			    && !G_GameDataCentre.Trailer_Data.IsControlingTrailer )
			{
				if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() > 14)
				{
					if (Const.InputBtns.IsAttackTouchPadActive)
					{
						m_isshanghuafirst = false;
						if (Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[1] != 0 &&
						    !Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(114) &&
						    Z_Player_Manager.getInstants().getPlayeInfo().getProfession() != Const.PLAYER_KIND_CK)
						{
							Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("12", "canjichu2");
						}
						if (Z_Player_Manager.getInstants().getUseSkill().current_use_skill_ids[0] != 0 && !Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(113))
						{
							Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("12", "canjichu1");
						}
					}
				}
			}
		}
		//战斗中普通攻击提示手动消除
		if (m_isshanghuafirst)
		{
			// In a city level a guide 113 or 114 still showing is dismissed through its click hide
			// event.
			if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY &&
			    Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow(113))
			{
				m_isshanghuafirst = false;
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "jichu1click");
			}
		}
		//战斗中技能攻击提示手动消除
		if (m_isshanghuafirst)
		{
			if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY &&
			    Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow(114))
			{
				m_isshanghuafirst = false;
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "jichu2click");
			}
		}
		//剧情播放时 中间大提示手动消除
		if (G_GameDataCentre.Trailer_Data.IsControlingTrailer  && gameObject.name.Equals("NewbieGuide_Fight"))
		{
			if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow(113) || Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow(114))
			{
				m_middleguide.hide();
			}
		}
		//剧情关闭时  且中间大提示着重消除  直接影响到右上角小红星的显示
		if (!G_GameDataCentre.Trailer_Data.IsControlingTrailer   && gameObject.name.Equals("NewbieGuide_Fight"))
		{
			if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow(113) || Z_Player_Manager.getInstants().getPlayer_GuideInfo().CheckGuideIsShow(114))
			{
				if (!m_middleguide.m_shangtexiao.activeSelf && !m_middleguide.gameObject.activeSelf)
				{
					g_updateshow = true;
				}
			}
		}
		if (g_firstqiandao )
		{
			// Both one-shot city checks wait for the same quiet state: actor control, no trailer,
			// no pending friend list, no loading and a city level.
			if ( Const.GameActorControl && !G_GameDataCentre.Trailer_Data.IsControlingTrailer &&
				G_GameDataCentre.needAddFiendList.Count == 0 && !G_LevelLoadingManager.isLoading &&
				G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY)
			{
				g_firstqiandao = false;
				// The announcement is shown only when guide 21 is finished; either way the check
				// does not run again.
				if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(21))
				{
					Z_Hall_MonoManager.Instance.ShowGongGao();
				}
			}
		}
		if (m_isworldtask)
		{
			if (Const.GameActorControl && !G_GameDataCentre.Trailer_Data.IsControlingTrailer &&
				    G_GameDataCentre.needAddFiendList.Count == 0 && !G_LevelLoadingManager.isLoading &&
				G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_CITY)
			{
				m_isworldtask = false;
				if (Z_Player_Manager.getInstants().getPlayer_QuestInfo().CheckShiJieTiXing())
				{
					Const.isShowWorldRW = true;
				}
			}
		}
		//邀盖进入地牢
		if (m_isyaogaifirst)
		{
			// Runs once in a fight level while task 100001 is unfinished, placing the yaogai
			// prefab as "guideframe" at z 10000.
			if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT && !G_LevelLoadingManager.isLoading
			    && !Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(100001))
			{
				m_isyaogaifirst = false;
				GameObject tem_yaogai_forb = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/yaogai");
				GameObject tem_yaogai = Instantiate(tem_yaogai_forb, Vector3.zero, Quaternion.identity) as GameObject;
				tem_yaogai.name = "guideframe";
				tem_yaogai.transform.localPosition = new Vector3(0, 0, 10000);
			}
		}
	}

	/// <summary>
	/// 显示隐藏层
	/// </summary>
	public void ShowMiddleGuide()
	{
		m_middleguide.show(1f, 1f, 1f, 1f);
	}

	/// <summary>
	/// 显示浮层
	/// </summary>
	public void ShowMiddleGuide(C_Guide showguide)
	{
		m_middleguide.show(showguide);
	}

	//隐藏所有
	public void HideAll()
	{
		// Clearing g_showguide and g_guidisshow stops a pending show from bringing the guide back
		// at the next poll.
		m_middleguide.hide();
		C_NewbieGuideManager.g_showguide = null;
		g_guidisshow = false;
	}

	//功能提示消息隐藏
	public void funhide()
	{
		// The dismissed function becomes g_finishguidefunction and its func id picks at most one
		// branch. Example: 983 is in funclist, so the hall function display is raised; 987 is in
		// otherlist, so a hall update is raised; 16 makes the middle tip visible again. The
		// "1"/"click" hide event is raised in every case.
		m_functionactivate.hide();
		g_finishguidefunction = C_NewbieGuideManager.g_showguidefunction;

		if (Checfunc())
		{
			Z_Hall_MonoManager.g_functionshow = true;
			Const.guide_hall_is_show = false;
		}
		else if (ChecOther())
		{
			Z_Hall_MonoManager.g_updatefunction = true;
		}
		else if(g_finishguidefunction != null && g_finishguidefunction.m_guide_data.getFunc() == 16 )
		{
			Z_Hall_MonoManager.isHideMiddleTip = false;
		}
		else
		{
		}
		Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().UpdateGuideFunctionHideEvent("1", "click");
	}

	public bool Checfunc()
	{
		// Linear search of funclist; false when no function has been dismissed.
		for (int i = 0; i < funclist.Length; i++)
		{
			if (g_finishguidefunction != null && funclist[i] == g_finishguidefunction.m_guide_data.getFunc())
			{
				return true;
			}
		}
		return false;
	}

	public bool ChecOther()
	{
		for (int i = 0; i < otherlist.Length; i++)
		{
			if (g_finishguidefunction != null && otherlist[i] == g_finishguidefunction.m_guide_data.getFunc())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	///   隐藏一切与游戏逻辑无关的干扰界面.
	/// </summary>
	public static void SetBreakLine(int type, string call = "")
	{
		// While the asset load panel exists, SetBreakLine only returns to the main menu: no log,
		// teardown or dialog.
		if (G_AssetLoadPanelManager.isExist())
		{
			G_SceneManager.toMainMenu();
			return;
		}
		if (null != LogSender.getInstants())
		{
			LogSender.getInstants().sendLogError("Excption", "SetBreakLine: " + type + " >>> " + call);
		}
		C_WaiteControl.HideDialog();
		LoginZoneManager.getInstants().dectorySmart();
		SConnectionGUI.instance.dectorySmart();
		BattleZoneManager.getInstants().dectorySmart();
		ChatManager.getInstance().dectorySmart();
		LocalApi.getInstants().refreshLocalNetState();
		// Example: type 1 with currentNetState 2 becomes type 3, so the message comes from
		// getLoginGongGaoMSG(call) instead of the retry text.
		if (type == 1 && Const.currentNetState != 0)
		{
			type = 3;
		}
		Action action = G_SceneManager.logoutGame;
		string errormsg = string.Empty;
		string codetitle = Z_Tools.ui_chars_get("cuowudaima");
		switch (type)
		{
		case 1:
			errormsg = Z_Tools.ui_chars_get("wangluolianjieshibaishaohouchongshi") + ";" + call;
			
			break;
		case 2:
			errormsg = Z_Tools.ui_chars_get("yonghushujuyichangqingchongxindenglu") + ";" + call;
			
			break;
		case 3:
			errormsg = G_GameDataCentre.getLoginGongGaoMSG(call);
			
			break;
		}
		// Covers an empty type-3 message and any type other than 1, 2 or 3, which fall back to the
		// retry text plus call.
		if (string.IsNullOrEmpty(errormsg))
		{
			errormsg = Z_Tools.ui_chars_get("wangluolianjieshibaishaohouchongshi") + ";" + call;
		}
		
		if (null != G_CityManager.getInstance())
		{
			C_LianQiMonoManager.g_breakline = true;
			Z_Hall_MonoManager.Instance.hideAllAction();
		}
		// Player control is blocked before the dialog appears; its action is logoutGame, so
		// confirming logs out.
		Const.setGameActorControl(false);
		C_AffirmManager.ShowBreakAffirm(errormsg, action);
		G_TimerControl.getInstance().StopAllCoroutines();
	}

	/// <summary>
	///   当组队解散、踢出队伍、被加入队伍和掉线重连等事件发生后执行.
	/// </summary>
	public static void executeReConnection()
	{
		// Resets arena, chat tab, team and hire state, flags isReConnection_score, then returns to
		// the main menu.
		C_Player_ArenaInfo.m_selectarena = 0;
		C_ChatManager.g_selectqieye = 1;
		C_Player_ArenaInfo.SetXuning(false);
		C_Player_ArenaInfo.m_xunstatus = 0;

		if (TeamManager.getInstants() != null)
		{
			TeamManager.getInstants().clearALL();
		}
		isReConnection_score = true;
		G_GameDataCentre.employPlayerUidList.Clear();
		G_GameDataCentre.employGoldNum = 0;
		G_GameDataCentre.employDiamondNum = 0;
		G_SceneManager.toMainMenu();
	}

	public static void yidongjinxing()
	{
		if (G_GameDataCentre.IsTeachLevel() == false)
		{
			return;
		}
		// The timer adds up over calls and is not reset here. Example: at 0.02 s per call it first
		// passes 1 s on the 51st call, and from then on each call raises the move hide event while
		// guide 1 is shown.
		g_yidongtime += Time.deltaTime;
		if (g_yidongtime > 1f )
		{
			if (g_showguide != null && g_showguide.m_ID == 1)
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("1", "yidong");
			}
		}
	}

	public static void gongjijinxing()
	{
		if (G_GameDataCentre.IsTeachLevel() == false)
		{
			return;
		}
		// In the teaching level every call raises the "2"/"gongji" hide event, with no delay or
		// check of the shown guide.
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("2", "gongji");
	}
}
