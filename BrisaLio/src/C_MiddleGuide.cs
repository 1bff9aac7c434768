/*
 * Runs a step-by-step guide overlay. Each show overload resets the overlay visuals, activates this
 * GameObject and passes a guide ID to SetType, which clears whatever the previous step left behind
 * and then dispatches on the ID. IDs 1–7 are handled inline; every ID also reaches a chain of
 * per-feature methods, and each of those acts only on its own IDs. A feature step usually finds a
 * target button by scene path, reuses or creates a child named "guideframe" from
 * m_guideframeprefab, sets up its C_GuideFrameMono, stores the button's handler in m_guideaction
 * and enables m_valuecollider. Steps share state through statics such as g_guideframe,
 * C_NewbieGuideManager.g_showguide and g_next_is_hide_valuebg.
 */
using System;
using UnityEngine;

public partial class C_MiddleGuide : MonoBehaviour
{
	private void Awake()
	{
		// Every anchor is pointed at the scene object named "Camera", and its local z is set to 0
		// so all anchored widgets sit on one depth plane.
		Camera camera = GameObject.Find("Camera").camera;
		for (int i = 0; i < this.m_anchors.Length; i++)
		{
			this.m_anchors[i].uiCamera = camera;
			this.m_anchors[i].transform.localPosition = new Vector3(this.m_anchors[i].transform.localPosition.x, this.m_anchors[i].transform.localPosition.y, 0f);
		}
		// m_shangtexiao is optional in the inspector, so it is checked before being hidden.
		if (null != this.m_shangtexiao)
		{
			this.m_shangtexiao.SetActive(false);
		}
	}

	private void Update()
	{
	}

	/// <summary>
	/// The position and size arguments are not read here. The guide ID always comes from
	/// C_NewbieGuideManager.g_showguide, and this is the only entry point that sets m_isshow.
	/// </summary>
	public void show(float px, float py, float sx, float sy)
	{
		this.m_isshow = true;
		this.m_valuebg.enabled = false;
		this.m_rightjiantoutexiao.SetActive(false);
		this.m_diantexiao.SetActive(false);
		base.gameObject.SetActive(true);
		this.m_kong_click = 0;
		// SetType touches many scene objects found by path, so any exception is caught and logged
		// instead of breaking the caller's frame.
		try
		{
			this.SetType(C_NewbieGuideManager.g_showguide.m_ID);
		}
		catch (Exception ex)
		{
			Z_Tools.DebugLogError("xinshouyindao: " + ex.Message + " >>> " + ex.StackTrace);
			LogSender.getInstants().sendLogError("Excption", "C_MiddleGuide: " + ex.Message + " >>> " + ex.StackTrace);
		}
	}

	/// <summary>
	/// Same reset and dispatch as the other overload, but the ID comes from the given guide, and
	/// m_isshow is left unchanged.
	/// </summary>
	public void show(C_Guide showguide)
	{
		this.m_valuebg.enabled = false;
		this.m_rightjiantoutexiao.SetActive(false);
		this.m_diantexiao.SetActive(false);
		base.gameObject.SetActive(true);
		this.m_kong_click = 0;
		try
		{
			this.SetType(showguide.m_ID);
		}
		catch (Exception ex)
		{
			Z_Tools.DebugLogError("xinshouyindao: " + ex.Message + " >>> " + ex.StackTrace);
			LogSender.getInstants().sendLogError("Excption", "C_MiddleGuide: " + ex.Message + " >>> " + ex.StackTrace);
		}
	}

	/// <summary>
	/// Shows the function-unlock step. It does nothing when the "isskipyindao" config value is
	/// exactly "1" or the actor type is 1.
	/// </summary>
	public void showfunc(int func)
	{
		if ("1".Equals(FileManager.getConfigInfoForKey("isskipyindao")) || Z_Player_Manager.getInstants().getPlayeInfo().getActor_type() == 1)
		{
			return;
		}
		// When ChecFuncStreagth rejects the func, the overlay is hidden, its click blocker is
		// disabled and the next step is told not to hide the value background.
		if (!this.ChecFuncStreagth(func))
		{
			base.gameObject.SetActive(false);
			this.m_valuecollider.enabled = false;
			C_NewbieGuideManager.g_next_is_hide_valuebg = false;
			return;
		}
		this.m_valuebg.enabled = false;
		this.m_rightjiantoutexiao.SetActive(false);
		this.m_diantexiao.SetActive(false);
		base.gameObject.SetActive(true);
		this.m_kong_click = 0;
		try
		{
			// ID 0 matches no case in SetType's switch, so only the chain of feature methods sees
			// it. The collider and flag are set only if SetType returns without throwing.
			this.SetType(0);
			this.m_valuecollider.enabled = true;
			C_NewbieGuideManager.g_next_is_hide_valuebg = true;
		}
		catch (Exception ex)
		{
			Z_Tools.DebugLogError("xinshouyindao: " + ex.Message + " >>> " + ex.StackTrace);
			LogSender.getInstants().sendLogError("Excption", "C_MiddleGuide: " + ex.Message + " >>> " + ex.StackTrace);
		}
	}

	/// <summary>
	/// Resets the shared per-step state and then dispatches by ID. Because the reset runs first, a
	/// step never inherits another step's handler, texts or strength flag.
	/// </summary>
	public void SetType(int type)
	{
		// Removes a "kongtex" object left under the effect's parent by an earlier step, so only
		// the current step's one exists.
		Transform transform = this.m_diantexiao.transform.parent.FindChild("kongtex");
		if (null != transform)
		{
			UnityEngine.Object.Destroy(transform.gameObject);
		}
		// Clears the stored handler so a stale action from the previous step cannot run for this
		// one.
		this.m_guideaction = null;
		// Cleared here on every step; only SkillGuide case 8 sets it back to true.
		Z_Hall_MonoManager.g_strength = false;
		// The frame prefab is needed only by IDs above 7 and is loaded once, then cached in the
		// field for later steps.
		if (7 < type && null == this.m_guideframeprefab)
		{
			this.m_guideframeprefab = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/GuideFrame");
		}
		C_HallTask.g_hideguide = false;
		this.m_valuecollider.enabled = false;
		this.m_leftshowvalue.SetActive(false);
		this.m_left_value.text = string.Empty;
		this.m_rightshowvalue.SetActive(false);
		this.m_right_value.text = string.Empty;
		ParticleSystem component = this.m_diantexiao.GetComponent<ParticleSystem>();
		if (null != component)
		{
			// Resets the effect's particle size to 150 on every step, so any change made by a
			// previous step does not carry over.
			component.startSize = 150f;
		}
		if (null != this.m_yidongobj)
		{
			this.m_yidongobj.SetActive(false);
		}
		// IDs 1–4 and 6 return early and never reach the feature chain. IDs 5 and 7 break and
		// still pass through it, and all other IDs go straight to it.
		switch (type)
		{
		case 1:
		{
			// While the trailer is playing, the step returns and does nothing, leaving guide 1
			// unfinished.
			if (G_GameDataCentre.Trailer_Data.IsPlaying)
			{
				return;
			}
			Newbie.NewBieManager newBieManager = Newbie.NewBieManager.CreateNewbie("NewBie_TrailerLevel");
			// If the trailer newbie object cannot be created, guide 1 is marked finished at once
			// so the sequence does not stay stuck on it.
			if (newBieManager == null)
			{
				Debug.LogError("没有找到需要的新手引导");
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(1);
				return;
			}
			newBieManager.isCheck = true;
			// Otherwise guide 1 is completed only when the newbie sequence raises onFinish, not
			// right away.
			newBieManager.onFinish += delegate()
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(1);
			};
			return;
		}
		case 2:
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(2);
			return;
		case 3:
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(3);
			return;
		case 4:
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(4);
			return;
		case 5:
		{
			GameObject gameObject = GameObject.Find("gateway_mc_3(Clone)");
			// The panel is built only if the gateway object exists and has no "guideframe" child
			// yet, so repeated calls do not stack panels.
			if (null != gameObject)
			{
				Transform frame = gameObject.transform.FindChild("guideframe");
				if (null == frame)
				{
					GameObject original = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/TextPanel_Fight");
					GameObject textPanel = UnityEngine.Object.Instantiate(original, Vector3.zero, Quaternion.identity) as GameObject;
					textPanel.transform.name = "guideframe";
					textPanel.transform.parent = gameObject.transform;
					// Offset (-180, 280) from the gateway object, with the background sprite
					// scaled to 160×80 around text taken from the current guide's data.
					textPanel.transform.localPosition = new Vector3(-180f, 280f, 0f);
					textPanel.transform.localScale = Vector3.one;
					C_MiddleGuide.g_guideframe = textPanel;
					UISprite uisprite = textPanel.transform.FindChild("valuebg").GetComponent("UISprite") as UISprite;
					uisprite.transform.localScale = new Vector3(160f, 80f, 1f);
					UILabel uilabel = textPanel.transform.FindChild("showtext").GetComponent("UILabel") as UILabel;
					uilabel.text = C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value();
				}
			}
			break;
		}
		case 6:
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(6);
			return;
		case 7:
			C_HallTask.g_showvalue = true;
			break;
		}
		// Each method switches on its own IDs and ignores the rest, so their order matters only if
		// two of them claim the same ID.
		this.SkillGuide(type);
		this.TianjiGuide(type);
		this.HuanZhuangGuide(type);
		this.StrengthGuide(type);
		this.LuanDouGuide(type);
		this.ChengHaoGuide(type);
		this.QianDaoGuide(type);
		this.JingJieGuide(type);
		this.LongXueGuide(type);
		this.CuiHuoGuide(type);
		this.AoYiGuide(type);
		this.DuiHuanGuide(type);
		this.ShenMoGuide(type);
		this.ArenaGuide(type);
		this.YunLingGuide(type);
		this.ShiHunGuide(type);
		this.FuTuTaGuide(type);
		this.HuanRenWuGuide(type);
		this.LianQiGeGuide(type);
		this.TuPoGuide(type);
		this.PulseGuide(type);
		this.showxueGuide(type);
		this.ShanghuaGuide(type);
		this.GuaJiGuide(type);
		this.GuankaGuide(type);
		this.HireGuide(type);
		this.ZhenHunGuide(type);
	}

	public static int g_showtype = 0;

	/// <summary>
	/// Handles the skill series (IDs 8–11): picking a skill, framing the add button, then the exit
	/// button, then a function detail panel.
	/// </summary>
	public void SkillGuide(int type)
	{
		switch (type)
		{
		case 8:
			C_SkilMonolManager.g_defaultskillid = 0;
			// The loop starts at index 2, so the first two skills are never chosen. The first
			// later skill that is level 0, whose ID modulo 10000 is not 9801 and that CheckShowAdd
			// accepts becomes the default. For example, ID 109801 gives 9801 and is skipped.
			for (int i = 2; i < Z_Player_Manager.getInstants().getSkillManager().skill_main_list.Count; i++)
			{
				Z_Skill_Main z_Skill_Main = Z_Player_Manager.getInstants().getSkillManager().skill_main_list[i] as Z_Skill_Main;
				if (z_Skill_Main.data.getID() % 10000 != 9801 && z_Skill_Main.GetCurrentLV() == 0 && Z_Skill_Manager.CheckShowAdd(z_Skill_Main.GetID(), z_Skill_Main.GetCurrentLV()))
				{
					C_SkilMonolManager.g_defaultskillid = z_Skill_Main.GetID();
					break;
				}
			}
			// If no skill qualifies, or guide 9 is already finished, the whole series 2 is marked
			// finished instead of being shown.
			if (C_SkilMonolManager.g_defaultskillid == 0)
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(2);
				return;
			}
			if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(9))
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(2);
				return;
			}
			// Resets guides 9, 10 and 11 so the rest of the series can run again from its start.
			for (int j = 9; j < 12; j++)
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(j);
			}
			Z_Hall_MonoManager.g_showid = 5;
			// Re-enables the strength flag that SetType cleared, and disables player control for
			// the duration of the guide.
			Z_Hall_MonoManager.g_strength = true;
			Z_Hall_MonoManager.g_showguide = true;
			Const.guide_hall_is_show = false;
			this.m_valuecollider.enabled = true;
			Const.setGameActorControl(false);
			C_NewbieGuideManager.g_next_is_hide_valuebg = true;
			break;
		case 9:
		{
			GameObject addBtn = GameObject.Find("detailobj/addobj/AddBtn");
			if (null != addBtn)
			{
				// An existing "guideframe" child is reused. A new one is placed at z -900 so it
				// renders in front of the button.
				Transform frame = addBtn.transform.FindChild("guideframe");
				if (null == frame)
				{
					GameObject newFrame = UnityEngine.Object.Instantiate(this.m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
					newFrame.transform.name = "guideframe";
					newFrame.transform.parent = addBtn.transform;
					newFrame.transform.localPosition = new Vector3(0f, 0f, -900f);
					newFrame.transform.localScale = Vector3.one;
					frame = newFrame.transform;
					destroyguideframe();
				}
				// Stored in the shared static so other code can reach the current frame.
				C_MiddleGuide.g_guideframe = frame.gameObject;
				C_GuideFrameMono frameMono = frame.GetComponent<C_GuideFrameMono>();
				frameMono.show(6, new Vector3(6f, 6f, 16f), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), base.gameObject);
				frameMono.setshoudian(Vector3.one);
				// The handler is taken from the component the button's UIButtonMessage targets, so
				// m_guideaction calls the same AddBtn method the button would.
				UIButtonMessage buttonMessage = addBtn.GetComponent<UIButtonMessage>();
				C_SkilMonolManager skillManager = buttonMessage.target.GetComponent<C_SkilMonolManager>();
				this.m_guideaction = new Action(skillManager.AddBtn);
				this.m_valuecollider.enabled = true;
				C_NewbieGuideManager.g_next_is_hide_valuebg = true;
			}
			break;
		}
		case 10:
		{
			// Same framing pattern as case 9, but bound to the panel's OkSave handler, with
			// different show arguments.
			GameObject exitBtn = GameObject.Find("SkillPanel/BtnPanel/ExitBtn");
			if (null != exitBtn)
			{
				Transform frame = exitBtn.transform.FindChild("guideframe");
				if (null == frame)
				{
					GameObject newFrame = UnityEngine.Object.Instantiate(this.m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
					newFrame.transform.name = "guideframe";
					newFrame.transform.parent = exitBtn.transform;
					newFrame.transform.localPosition = new Vector3(0f, 0f, -900f);
					newFrame.transform.localScale = Vector3.one;
					frame = newFrame.transform;
					destroyguideframe();
				}
				C_MiddleGuide.g_guideframe = frame.gameObject;
				C_GuideFrameMono frameMono = frame.GetComponent<C_GuideFrameMono>();
				frameMono.show(4, new Vector3(2.2f, 2.2f, 1f), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), base.gameObject);
				frameMono.setshoudian(Vector3.one);
				UIButtonMessage buttonMessage = exitBtn.GetComponent<UIButtonMessage>();
				C_SkilMonolManager skillManager = buttonMessage.target.GetComponent<C_SkilMonolManager>();
				this.m_guideaction = new Action(skillManager.OkSave);
				this.m_valuecollider.enabled = true;
				C_NewbieGuideManager.g_next_is_hide_valuebg = true;
			}
			break;
		}
		case 11:
		{
			// A FuncDetail panel is created under this overlay on each call, with no lookup for an
			// existing one. It is the only step here that leaves g_next_is_hide_valuebg false.
			GameObject original = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
			GameObject funcDetailObj = UnityEngine.Object.Instantiate(original, Vector3.zero, Quaternion.identity) as GameObject;
			funcDetailObj.transform.name = "guideframe";
			funcDetailObj.transform.parent = base.transform;
			funcDetailObj.transform.localPosition = new Vector3(0f, -50f, -100f);
			funcDetailObj.transform.localScale = Vector3.one;
			C_FuncDetail funcDetail = funcDetailObj.GetComponent<C_FuncDetail>();
			funcDetail.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
			this.m_valuecollider.enabled = true;
			Const.setGameActorControl(false);
			C_NewbieGuideManager.g_next_is_hide_valuebg = false;
			break;
		}
		}
	}

	/// <summary>
	/// Handles the draw series (IDs 12–17), leading from the hall button through the pangu button,
	/// the single draw, the result, closing, and a function detail panel.
	/// </summary>
	public void TianjiGuide(int type)
	{
		switch (type)
		{
		case 12:
			// If guide 14 is already finished, series 3 is closed instead. Otherwise guides 13–17
			// are reset so the series restarts cleanly.
			if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(14))
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(3);
				return;
			}
			for (int i = 13; i < 18; i++)
			{
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
			}
			GameObject chouJiangBtn = GameObject.Find("HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/07_ChouJiang");
			if (null != chouJiangBtn)
			{
				Transform frame = chouJiangBtn.transform.FindChild("guideframe");
				if (null == frame)
				{
					GameObject newFrame = UnityEngine.Object.Instantiate(this.m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
					newFrame.transform.name = "guideframe";
					newFrame.transform.parent = chouJiangBtn.transform;
					// Uses z -1100, further forward than the -900 of the other steps. The text
					// comes from m_streagth_guide rather than from g_showguide.
					newFrame.transform.localPosition = new Vector3(0f, 0f, -1100f);
					newFrame.transform.localScale = Vector3.one;
					destroyguideframe();
					frame = newFrame.transform;
				}
				frame.gameObject.SetActive(true);
				C_MiddleGuide.g_guideframe = frame.gameObject;
				C_GuideFrameMono frameMono = frame.GetComponent("C_GuideFrameMono") as C_GuideFrameMono;
				frameMono.show(5, new Vector3(4f, 9f, 12f), Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide.m_guide_data.getGuide_value(), base.gameObject);
				frameMono.setshoudian(Vector3.one);
				// Sets the kongtex cut-out on the frame to 70×70.
				frameMono.m_kongtex.showTex(70, 70);
				this.m_guideaction = new Action(Z_Hall_MonoManager.Instance.ShowChouJiang);
				Const.setGameActorControl(false);
				// Sets the hall flag isCloseFuncBtns while this step is shown.
				Z_Hall_MonoManager.isCloseFuncBtns = true;
				this.m_valuecollider.enabled = true;
				C_NewbieGuideManager.g_next_is_hide_valuebg = true;
			}
			break;
		case 13:
		{
			string firstTianjichoujiang = Z_Player_Manager.getInstants().getPlayeInfo().getFirstTianjichoujiang();
			// The player's first-draw string is split into ints. When element 2 is non-zero and
			// the diamonds are below the draw cost, guides 14 and 15 are finished and no frame is
			// shown. For example, [0,0,1] with 50 diamonds against a cost of 100 skips them.
			int[] array = Z_Tools.SplitStringToIntArray(firstTianjichoujiang);
			if (array[2] != 0 && Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() < ClientConst.getInstants().getTianjiCosumeDiamond())
			{
				for (int j = 14; j < 16; j++)
				{
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(j);
				}
				return;
			}
			GameObject panguBtn = GameObject.Find("ChouJiangPanel/main/pangu/pangubtn");
			if (null != panguBtn)
			{
				Transform frame = panguBtn.transform.FindChild("guideframe");
				if (null == frame)
				{
					GameObject newFrame = UnityEngine.Object.Instantiate(this.m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
					newFrame.transform.name = "guideframe";
					newFrame.transform.parent = panguBtn.transform;
					// The frame sits 34 units above the pangu button. Its own text parent is
					// hidden, so only the highlight remains.
					newFrame.transform.localPosition = new Vector3(0f, 34f, -900f);
					newFrame.transform.localScale = Vector3.one;
					destroyguideframe();
					frame = newFrame.transform;
				}
				frame.gameObject.SetActive(true);
				C_MiddleGuide.g_guideframe = frame.gameObject;
				C_GuideFrameMono frameMono = frame.GetComponent("C_GuideFrameMono") as C_GuideFrameMono;
				frameMono.show(1, new Vector3(4f, 9f, 12f), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), base.gameObject);
				frameMono.m_showparent.gameObject.SetActive(false);
				frameMono.setshoudian(new Vector3(1.5f, 1.5f, 1.5f));
				UIButtonMessage buttonMessage = panguBtn.GetComponent<UIButtonMessage>();
				C_ChouJiangManager chouJiangManager = buttonMessage.target.GetComponent<C_ChouJiangManager>();
				this.m_guideaction = new Action(chouJiangManager.pangubtn);
				Const.setGameActorControl(false);
				// Turns off the draw manager's effect while the guide frame is shown.
				C_ChouJiangManager.getInstance().settexiao(false);
				this.m_valuecollider.enabled = true;
				C_NewbieGuideManager.g_next_is_hide_valuebg = true;
			}
			break;
		}
		case 14:
		{
			GameObject oneDrawBtn = GameObject.Find("ChouJiangPanel/queren/btns/onebtn");
			if (null != oneDrawBtn)
			{
				Transform frame = oneDrawBtn.transform.FindChild("guideframe");
				if (null == frame)
				{
					GameObject newFrame = UnityEngine.Object.Instantiate(this.m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
					newFrame.transform.name = "guideframe";
					newFrame.transform.parent = oneDrawBtn.transform;
					newFrame.transform.localPosition = new Vector3(0f, 0f, -900f);
					newFrame.transform.localScale = Vector3.one;
					destroyguideframe();
					frame = newFrame.transform;
				}
				frame.gameObject.SetActive(true);
				C_MiddleGuide.g_guideframe = frame.gameObject;
				C_GuideFrameMono frameMono = frame.GetComponent("C_GuideFrameMono") as C_GuideFrameMono;
				frameMono.show(1, new Vector3(4f, 9f, 12f), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), base.gameObject);
				frameMono.m_showparent.gameObject.SetActive(false);
				frameMono.setshoudian(new Vector3(1.5f, 1.5f, 1.5f));
				UIButtonMessage buttonMessage = oneDrawBtn.GetComponent<UIButtonMessage>();
				C_ChouJiangqueren confirmPanel = buttonMessage.target.GetComponent<C_ChouJiangqueren>();
				this.m_guideaction = new Action(confirmPanel.onebtn);
				Const.setGameActorControl(false);
				this.m_valuecollider.enabled = true;
				// Unlike its neighbours, this step leaves g_next_is_hide_valuebg false for the
				// following step.
				C_NewbieGuideManager.g_next_is_hide_valuebg = false;
			}
			break;
		}
		case 15:
		{
			GameObject resultPanel = GameObject.Find("ChouJiangPanel/result");
			if (null != resultPanel)
			{
				Transform frame = resultPanel.transform.FindChild("guideframe");
				if (null == frame)
				{
					GameObject newFrame = UnityEngine.Object.Instantiate(this.m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
					newFrame.transform.name = "guideframe";
					newFrame.transform.parent = resultPanel.transform;
					newFrame.transform.localPosition = new Vector3(0f, 0f, -900f);
					newFrame.transform.localScale = Vector3.one;
					destroyguideframe();
					frame = newFrame.transform;
				}
				frame.gameObject.SetActive(true);
				C_MiddleGuide.g_guideframe = frame.gameObject;
				C_GuideFrameMono frameMono = frame.GetComponent("C_GuideFrameMono") as C_GuideFrameMono;
				frameMono.show(1, new Vector3(4f, 9f, 12f), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), base.gameObject);
				frameMono.setshoudian(Vector3.one);
				// Hides the result panel's "next" effect so it does not compete with the guide
				// frame.
				C_ChouJiangManager.getInstance().m_result.m_nexttexiao.gameObject.SetActive(false);
				UIButtonMessage buttonMessage = resultPanel.GetComponent<UIButtonMessage>();
				C_ChouJiangResult chouJiangResult = buttonMessage.target.GetComponent<C_ChouJiangResult>();
				// The hide handler of the result component becomes the guide action, so stepping
				// the guide closes the result.
				this.m_guideaction = new Action(chouJiangResult.hide);
				Const.setGameActorControl(false);
				this.m_valuecollider.enabled = true;
				C_NewbieGuideManager.g_next_is_hide_valuebg = true;
			}
			break;
		}
		case 16:
		{
			GameObject hideBtn = GameObject.Find("ChouJiangPanel/queren/hide");
			if (null != hideBtn)
			{
				Transform frame = hideBtn.transform.FindChild("guideframe");
				if (null == frame)
				{
					GameObject newFrame = UnityEngine.Object.Instantiate(this.m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
					newFrame.transform.name = "guideframe";
					newFrame.transform.parent = hideBtn.transform;
					newFrame.transform.localPosition = new Vector3(0f, 0f, -900f);
					newFrame.transform.localScale = Vector3.one;
					frame = newFrame.transform;
					destroyguideframe();
				}
				C_MiddleGuide.g_guideframe = frame.gameObject;
				C_GuideFrameMono frameMono = frame.GetComponent<C_GuideFrameMono>();
				frameMono.show(4, new Vector3(2.2f, 2.2f, 1f), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), base.gameObject);
				frameMono.setshoudian(Vector3.one);
				UIButtonMessage buttonMessage = hideBtn.GetComponent<UIButtonMessage>();
				C_ChouJiangManager chouJiangManager = buttonMessage.target.GetComponent<C_ChouJiangManager>();
				this.m_guideaction = new Action(chouJiangManager.hide);
				this.m_valuecollider.enabled = true;
				C_NewbieGuideManager.g_next_is_hide_valuebg = true;
			}
			break;
		}
		case 17:
		{
			// Builds the same FuncDetail panel as SkillGuide case 11, with the same arguments and
			// flags.
			GameObject original = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
			GameObject funcDetailObj = UnityEngine.Object.Instantiate(original, Vector3.zero, Quaternion.identity) as GameObject;
			funcDetailObj.transform.name = "guideframe";
			funcDetailObj.transform.parent = base.transform;
			funcDetailObj.transform.localPosition = new Vector3(0f, -50f, -100f);
			funcDetailObj.transform.localScale = Vector3.one;
			C_FuncDetail funcDetail = funcDetailObj.GetComponent<C_FuncDetail>();
			funcDetail.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
			this.m_valuecollider.enabled = true;
			Const.setGameActorControl(false);
			C_NewbieGuideManager.g_next_is_hide_valuebg = false;
			break;
		}
		}
	}

	public UISprite m_valuebg;

	/// <summary>
	/// Enabled by steps that set a guide action and disabled again at the start of each SetType
	/// call.
	/// </summary>
	public BoxCollider m_valuecollider;

	public GameObject m_rightjiantoutexiao;

	/// <summary>
	/// Retargeted to the scene camera in Awake.
	/// </summary>
	public UIAnchor[] m_anchors;

	public GameObject m_diantexiao;

	public UILabel m_left_value;

	public UILabel m_right_value;

	public GameObject m_leftshowvalue;

	public GameObject m_rightshowvalue;

	public GameObject m_tishiguide;

	public GameObject m_shangtexiao;

	public GameObject m_yidongobj;

	private GameObject m_tempobj;

	/// <summary>
	/// Static, so the most recently framed guide target is visible to other classes.
	/// </summary>
	public static GameObject g_guideframe;

	private GameObject m_instaobj;

	private bool m_leftshow;

	private bool m_rightshow;

	/// <summary>
	/// Loaded lazily by SetType for IDs above 7 and then reused for every later frame.
	/// </summary>
	private GameObject m_guideframeprefab;

	public bool m_isshow;

	private GameObject m_uipanel;

	/// <summary>
	/// Reset to 0 whenever the overlay is shown.
	/// </summary>
	private int m_kong_click;

	/// <summary>
	/// Holds the click handler of the button the current step targets. It is cleared at the start
	/// of every SetType call.
	/// </summary>
	private Action m_guideaction;

	private int[] zhuangbeiidlist = new int[]
	{
		0,
		112022,
		112022,
		112022,
		112022
	};

	private int[] duihuanidlist = new int[]
	{
		0,
		101009,
		102009,
		104009,
		103009
	};

	private int[] otherlist = new int[]
	{
		6
	};

	private int[] funcstreagthlist = new int[]
	{
		986,
		1,
		988,
		985,
		4,
		3,
		987,
		17,
		2,
		5,
		6,
		7,
		16,
		18,
		19,
		981,
		8
	};
}
