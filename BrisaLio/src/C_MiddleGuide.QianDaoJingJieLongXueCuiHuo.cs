/*
 * Drives the numbered steps of four newbie-guide series, one method per series, each choosing its
 * work with a switch on the step id; ids a method has no case for do nothing. A UI step finds its
 * target by full scene path with GameObject.Find, hangs a child named "guideframe" built from
 * m_guideframeprefab under it (or reuses one already there), configures that frame's
 * C_GuideFrameMono, and stores the handler that the highlighted control should run in
 * m_guideaction. The entry steps 37, 39, 44 and 48 first ask the player's guide info whether a
 * later step is finished: if so they finish the whole series and return, otherwise they reset the
 * later ids so the series runs again. Most steps also write the shared fields g_guideframe,
 * m_guideaction and m_valuecollider and the static C_NewbieGuideManager.g_next_is_hide_valuebg. A
 * UI step does nothing when its target cannot be found, so it only takes effect once an earlier
 * step or the player has opened the panel that holds that target.
 */
using UnityEngine;

public partial class C_MiddleGuide : MonoBehaviour
{
    /// <summary>
    /// Handles steps 37, 38 and 54. Step 37 starts from a hall button, and steps 38 and 54 point at
    /// controls inside qiandaopanel.
    /// </summary>
    public void QianDaoGuide(int type)
    {
        switch (type)
        {
            case 37:
                // If step 38 is already finished, series 6 is closed at once and nothing is
                // highlighted. The return leaves the method and also skips the break below.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(38))
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(6);
                    return;
                }
                else
                {
                    // The bounds 38 and 39 make this loop run exactly once, so ResetGuide is
                    // called for id 38 alone.
                    for (int id = 38; id < 39; id++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(id);
                    }

                    GameObject libao;
                    // GameObject.Find returns only active objects. If the top-right hall button is
                    // hidden or missing, the whole block is skipped, but the reset above has
                    // already run.
                    libao = GameObject.Find("HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/03_LiBao");
                    if (null != libao)  //首先再第二章节中显示礼包引导
                    {
                        // A frame left over from an earlier call is reused, so calling this step
                        // again does not stack several frames on the same button.
                        Transform guideframe = libao.transform.FindChild("guideframe");
                        if (null == guideframe)
                        {
                            // The new instance is named "guideframe" so that the FindChild lookup
                            // above finds it on later calls.
                            var obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            obj.transform.name = "guideframe";
                            obj.transform.parent = libao.transform;
                            // The two hall-button steps, 37 and 44, both use a z of -1100. The
                            // frames for the qiandaopanel controls in steps 38 and 54 use -900.
                            obj.transform.localPosition = new Vector3(0, 0, -1100);
                            obj.transform.localScale = Vector3.one;
                            // destroyguideframe runs only in this branch, after the new frame is
                            // already parented. A reused frame never reaches this call.
                            destroyguideframe();

                            guideframe = obj.transform;
                        }
                        guideframe.gameObject.SetActive(true);
                        // g_guideframe always holds the frame set up most recently. It is shared
                        // by all four methods, so it gets overwritten as the player moves from one
                        // step to the next.
                        g_guideframe = guideframe.gameObject;

                        C_GuideFrameMono _guideframe = guideframe.GetComponent<C_GuideFrameMono>();
                        // The hall-button steps 37 and 44 take the guide value from the player's
                        // m_streagth_guide. Every other UI step reads it from
                        // C_NewbieGuideManager.g_showguide.
                        _guideframe.show(5, new Vector3(4, 9, 12), Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide.m_guide_data.getGuide_value(), this.gameObject);
                        _guideframe.setshoudian(Vector3.one);
                        // The m_kongtex.showTex(70, 70) call appears only in the two hall-button
                        // steps, 37 and 44.
                        _guideframe.m_kongtex.showTex(70, 70);

                        UIButtonMessage _guidebtn = libao.GetComponent("UIButtonMessage") as UIButtonMessage;
                        // The action here comes from the Z_Hall_MonoManager singleton, not from
                        // the target of the button's UIButtonMessage. Only the hall-button steps
                        // work this way.
                        m_guideaction = Z_Hall_MonoManager.Instance.libao;

                        // Steps 37, 39, 44, 47, 48 and 53 call setGameActorControl(false). The
                        // steps that work inside an already open panel do not call it.
                        Const.setGameActorControl(false);
                        m_valuecollider.enabled = true;

                        // Only this step sets C_JiangsManager.g_defaultselect. It writes a static
                        // value that other code can read later.
                        C_JiangsManager.g_defaultselect = 1;
                        // Steps 37 and 38 set this static flag to true. Step 54, the last step of
                        // this method, sets it to false.
                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                }
                break;
            case 38:
                GameObject qiandao;
                // Step 38 does no finished-check of its own. If the panel path is not active, the
                // step leaves every field as it was.
                qiandao = GameObject.Find("qiandaopanel/qiandao");
                if (null != qiandao)  //签到
                {
                    Transform guideframe = qiandao.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = qiandao.transform;
                        obj.transform.localPosition = new Vector3(0, 0, -900);
                        obj.transform.localScale = Vector3.one;
                        guideframe = obj.transform;
                        destroyguideframe();
                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;

                    C_GuideFrameMono _guideframe = guideframe.GetComponent<C_GuideFrameMono>();
                    // From here on the guide value comes from C_NewbieGuideManager.g_showguide
                    // instead of the player's m_streagth_guide.
                    _guideframe.show(4, new Vector3(2.2f, 2.2f, 1), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    _guideframe.setshoudian(Vector3.one);

                    UIButtonMessage _guidebtn = qiandao.GetComponent("UIButtonMessage") as UIButtonMessage;
                    // This is a precondition: the button must carry a UIButtonMessage whose target
                    // has a C_QianDaoManager. The frame is already shown and assigned to
                    // g_guideframe before this lookup runs.
                    C_QianDaoManager _qiandaomanager = _guidebtn.target.GetComponent<C_QianDaoManager>();
                    m_guideaction = _qiandaomanager.qiandao;

                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 54:
                GameObject lingquobj;
                // In step 54, lingquobj only anchors the frame. The action assigned below does not
                // come from this object.
                lingquobj = GameObject.Find("qiandaopanel/lingquobj");
                if (null != lingquobj)  //领取
                {
                    Transform guideframe = lingquobj.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = lingquobj.transform;
                        obj.transform.localPosition = new Vector3(0, 0, -900);
                        obj.transform.localScale = Vector3.one;
                        guideframe = obj.transform;
                        destroyguideframe();
                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;

                    C_GuideFrameMono _guideframe = guideframe.GetComponent<C_GuideFrameMono>();
                    _guideframe.show(6, new Vector3(2.2f, 2.2f, 1), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    _guideframe.setshoudian(Vector3.one);

                    // The handler belongs to a pack returned by getonepack on the qiandao manager
                    // that C_JiangsManager holds. So the action depends on which pack that call
                    // hands back.
                    C_QianDaoJiangPack _qiandaojiang = C_JiangsManager.getInstance().m_qiandaomanager.getonepack();
                    m_guideaction = _qiandaojiang.lingqu;

                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                }
                break;
        }
    }


    /// <summary>
    /// Handles steps 39 to 43. Only steps 40 and 42 highlight a control; steps 39, 41 and 43 only
    /// update guide state.
    /// </summary>
    public void JingJieGuide(int type)
    {
        switch (type)
        {
            case 39:
                // If step 42 is already finished, series 7 is closed and nothing else happens.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(42))
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(7);
                    return;
                }
                else
                {
                    // Resets ids 40, 41, 42 and 43, four ids in all. Because 41 is one of them,
                    // the FinishGuideById(41) call must come after the loop, or the reset would
                    // undo it.
                    for (int id = 40; id < 44; id++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(id);
                    }

                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(41);//强制完祈福引导

                    // No frame is created in step 39. It only sets these statics so that the
                    // following steps can find their buttons under JingjiePanel. Step 48 uses the
                    // same four statics with g_showid = 4 instead of 0.
                    Z_Hall_MonoManager.g_showid = 0;           //一进场景界面不显示
                    Z_Hall_MonoManager.g_strength = true;
                    Z_Hall_MonoManager.g_showguide = true;
                    Const.guide_hall_is_show = false;

                    //显示引导箭头 直接跳转界面
                    m_valuecollider.enabled = true;//不做限制
                    // Guide state is updated before input is locked, so an early exit through the
                    // finished branch leaves setGameActorControl untouched.
                    Const.setGameActorControl(false);
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 40:
                GameObject huan;
                // Step 40 points at HunButton1 under JingjiePanel. It does nothing unless that
                // panel is active.
                huan = GameObject.Find("JingjiePanel/right/InButtons/HunButton1");
                if (null != huan)  //祈福到佩戴灌魂界面
                {
                    Transform guideframe = huan.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = huan.transform;
                        // Of all the frames in this file, only this one sits 30 units up on y. The
                        // others are centred at 0.
                        obj.transform.localPosition = new Vector3(0, 30, -900);
                        obj.transform.localScale = Vector3.one;
                        destroyguideframe();

                        guideframe = obj.transform;
                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;

                    C_GuideFrameMono _guideframe = guideframe.GetComponent<C_GuideFrameMono>();
                    _guideframe.show(3, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    _guideframe.setshoudian(Vector3.one);

                    UIButtonMessage _guidebtn = huan.GetComponent("UIButtonMessage") as UIButtonMessage;
                    // The Z_Jingji_MonoManager is reached through the button's UIButtonMessage
                    // target. Steps 40 and 42 both need that target to carry this component.
                    Z_Jingjie_MonoManager _jingjiemanager = _guidebtn.target.GetComponent<Z_Jingjie_MonoManager>();
                    m_guideaction = _jingjiemanager.InHunButton1;

                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 41:
                // Step 41 shows nothing. It sets the flag and then finishes its own id, which step
                // 39 has already marked as finished once.
                C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(41);
                break;
            case 42:
                GameObject yitihua;
                yitihua = GameObject.Find("JingjiePanel/right/xishoushenyuanBtn/xssyButton");
                if (null != yitihua)  //祈福到一体
                {
                    Transform guideframe = yitihua.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = yitihua.transform;
                        obj.transform.localPosition = new Vector3(0, 0, -900);
                        obj.transform.localScale = Vector3.one;
                        destroyguideframe();

                        guideframe = obj.transform;
                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;

                    C_GuideFrameMono _guideframe = guideframe.GetComponent<C_GuideFrameMono>();
                    // Step 42 uses the same vector as step 40 but passes 4 as the first argument
                    // instead of 3.
                    _guideframe.show(4, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    _guideframe.setshoudian(Vector3.one);

                    UIButtonMessage _guidebtn = yitihua.GetComponent("UIButtonMessage") as UIButtonMessage;
                    Z_Jingjie_MonoManager _jiegjiemanager = _guidebtn.target.GetComponent<Z_Jingjie_MonoManager>();
                    // The action is yjtzButton, taken from the manager behind the xssyButton
                    // control.
                    m_guideaction = _jiegjiemanager.yjtzButton;

                    m_valuecollider.enabled = true;
                    // Step 42 sets the flag to false. Step 43 does not touch it, so this value is
                    // still in place after the series ends.
                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                }
                break;
            case 43:
                // Step 43 only marks its own id as finished and changes nothing in the UI.
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(43);
                break;
        }
    }

    /// <summary>
    /// Handles steps 44 to 47. They run from a hall button into the CangBao game and its tip, and
    /// end with a FuncDetail panel.
    /// </summary>
    public void LongXueGuide(int type)
    {
        switch (type)
        {
            case 44:
                // If step 45 is already finished, series 30 is closed and the method returns.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(45))
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(30);
                    return;
                }
                else
                {
                    // As in step 37, the bounds make this loop run once, resetting id 45 only. Ids
                    // 46 and 47 are left as they are.
                    for (int id = 45; id < 46; id++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(id);
                    }

                    GameObject cangbao;
                    // The setup matches step 37 except for the button path and the action assigned
                    // below.
                    cangbao = GameObject.Find("HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/02_MeiRi");
                    if (null != cangbao)  //首先再第三章节中显示藏宝阁引导
                    {
                        Transform guideframe = cangbao.transform.FindChild("guideframe");
                        if (null == guideframe)
                        {
                            var obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            obj.transform.name = "guideframe";
                            obj.transform.parent = cangbao.transform;
                            obj.transform.localPosition = new Vector3(0, 0, -1100);
                            obj.transform.localScale = Vector3.one;
                            destroyguideframe();

                            guideframe = obj.transform;
                        }
                        guideframe.gameObject.SetActive(true);
                        g_guideframe = guideframe.gameObject;

                        C_GuideFrameMono _guideframe = guideframe.GetComponent<C_GuideFrameMono>();
                        _guideframe.show(5, new Vector3(4, 9, 12), Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide.m_guide_data.getGuide_value(), this.gameObject);
                        _guideframe.setshoudian(Vector3.one);
                        _guideframe.m_kongtex.showTex(70, 70);

                        UIButtonMessage _guidebtn = cangbao.GetComponent("UIButtonMessage") as UIButtonMessage;
                        // The action again comes from the hall singleton: here it is ShowCangBao.
                        m_guideaction = Z_Hall_MonoManager.Instance.ShowCangBao;

                        Const.setGameActorControl(false);
                        m_valuecollider.enabled = true;

                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                }
                break;
            case 45:
                GameObject spin1;
                // Step 45 anchors its frame on TurnGo inside the game table, and like the hall
                // steps it uses a z of -1100.
                spin1 = GameObject.Find("CangBao/Game/Table/00/TurnGo");
                if (null != spin1)  //旋转到1
                {
                    Transform guideframe = spin1.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = spin1.transform;
                        obj.transform.localPosition = new Vector3(0, 0, -1100);
                        obj.transform.localScale = Vector3.one;
                        destroyguideframe();

                        guideframe = obj.transform;
                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;

                    C_GuideFrameMono _guideframe = guideframe.GetComponent<C_GuideFrameMono>();
                    _guideframe.show(3, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    // Only step 45 hides the frame's m_showparent, and it does so after show has
                    // already run.
                    _guideframe.m_showparent.gameObject.SetActive(false);
                    _guideframe.setshoudian(Vector3.one);

                    // No UIButtonMessage is used here. The Z_CangBao_Game component must sit on
                    // TurnGo's parent, the "00" node on the path, or the next line fails.
                    Z_CangBao_Game _cangbaogame = spin1.transform.parent.GetComponent<Z_CangBao_Game>();
                    m_guideaction = _cangbaogame.TurnToTwo;
                    m_valuecollider.enabled = true;

                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                }
                break;
            case 46:
                GameObject goinbtn;
                // Step 46 looks for GoInBtn under the CangBaoTip panel.
                goinbtn = GameObject.Find("CangBaoTip/Des/GoInBtn");
                if (null != goinbtn)  //进入藏宝阁
                {
                    Transform guideframe = goinbtn.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = goinbtn.transform;
                        obj.transform.localPosition = new Vector3(0, 0, -900);
                        obj.transform.localScale = Vector3.one;
                        guideframe = obj.transform;
                        destroyguideframe();
                    }
                    // Only in this step is the frame assigned to g_guideframe without a
                    // SetActive(true) call before it.
                    g_guideframe = guideframe.gameObject;

                    C_GuideFrameMono _guideframe = guideframe.GetComponent<C_GuideFrameMono>();
                    _guideframe.show(4, new Vector3(6, 6, 16), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    _guideframe.setshoudian(Vector3.one);

                    UIButtonMessage _guidebtn = goinbtn.GetComponent("UIButtonMessage") as UIButtonMessage;
                    Z_CangBao_Tip _cangbaotip = _guidebtn.target.GetComponent<Z_CangBao_Tip>();
                    m_guideaction = _cangbaotip.GoInBtn;

                    // Step 46 is the only step that sets m_valuecollider.enabled to false. Every
                    // other step sets it to true.
                    m_valuecollider.enabled = false;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                }
                break;
            case 47:
                // Step 47 does no FindChild reuse. Each call loads the FuncDetail prefab and makes
                // a new instance, which is not stored in g_guideframe and does not trigger
                // destroyguideframe.
                var obj1 = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");//将预制体载入为GameObject
                var obj11 = Instantiate(obj1, Vector3.zero, Quaternion.identity) as GameObject;
                obj11.transform.name = "guideframe";
                // The instance is parented to this guide object, not to a button. So the local
                // position below is measured from this object's transform.
                obj11.transform.parent = this.transform;//设置obj11的父对象为当前脚本所依附的GameObject对象
                obj11.transform.transform.localPosition = new Vector3(0, -50, -100);
                obj11.transform.localScale = Vector3.one;

                C_FuncDetail funcdetail = obj11.GetComponent<C_FuncDetail>();
                // The same call, with the same arguments, is made in step 53. No m_guideaction is
                // assigned in this step.
                funcdetail.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
                m_valuecollider.enabled = true;

                Const.setGameActorControl(false);
                C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                break;
        }
    }

    //锻造引导的打造
    public void CuiHuoGuide(int type)
    {
        // Handles steps 48 to 53. The entry step 48 sends the hall into a set panel, and the last
        // step shows the same FuncDetail panel as step 47.
        switch (type)
        {
            case 48:
                // If step 51 is already finished, series 16 is closed and the method returns.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(51))
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(16);
                    return;
                }
                else
                {
                    // How much is reset depends on how far the player got. Example: if 49 is
                    // unfinished, ids 49 to 53 (five ids) are reset. If 49 is finished but 51 is
                    // not, ids 50 to 53 are reset, and step 49 keeps its finished state.
                    if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(49))
                    {
                        for (int id = 49; id < 54; id++)
                        {
                            Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(id);
                        }
                    }
                    else if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(51))
                    {
                        // The check at the top has just found 51 unfinished. So this branch is
                        // taken whenever step 49 is finished.
                        for (int id = 50; id < 54; id++)
                        {
                            Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(id);
                        }
                    }


                    // These are the same four statics that step 39 sets, but with g_showid 4 in
                    // place of 0.
                    Z_Hall_MonoManager.g_showid = 4;           //直接跳转到淬火界面
                    Z_Hall_MonoManager.g_strength = true;
                    Z_Hall_MonoManager.g_showguide = true;
                    Const.guide_hall_is_show = false;

                    m_valuecollider.enabled = true;//不做限制
                    Const.setGameActorControl(false);
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 49:
                GameObject duanzao;
                // Step 49 anchors on FuncBtn in the DuanZao panel. Its action is DaZaoBtn on that
                // button's Z_DuanZao_MT_AY target.
                duanzao = GameObject.Find("DuanZao/MoTieShiAndAoYi/MinddleInfo/DownInfo/FuncBtn");
                if (null != duanzao)  //锻造
                {
                    Transform guideframe = duanzao.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = duanzao.transform;
                        obj.transform.localPosition = new Vector3(0, 0, -900);
                        obj.transform.localScale = Vector3.one;
                        destroyguideframe();

                        guideframe = obj.transform;
                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;

                    C_GuideFrameMono _guideframe = guideframe.GetComponent<C_GuideFrameMono>();
                    _guideframe.show(4, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    _guideframe.setshoudian(Vector3.one);

                    UIButtonMessage _guidebtn = duanzao.GetComponent("UIButtonMessage") as UIButtonMessage;
                    Z_DuanZao_MT_AY _mtaymanager = _guidebtn.target.GetComponent<Z_DuanZao_MT_AY>();
                    m_guideaction = _mtaymanager.DaZaoBtn;

                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 50:
                GameObject cuihuo;
                // Steps 50 and 52 both target controls under ForgePanel/basePanel. In both, the
                // button's target must carry a C_LianQiMonoManager.
                cuihuo = GameObject.Find("ForgePanel/basePanel/CuiHuoBtn");
                if (null != cuihuo)  //淬火
                {
                    Transform guideframe = cuihuo.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = cuihuo.transform;
                        obj.transform.localPosition = new Vector3(0, 0, -900);
                        obj.transform.localScale = Vector3.one;
                        destroyguideframe();

                        guideframe = obj.transform;
                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;

                    C_GuideFrameMono _guideframe = guideframe.GetComponent<C_GuideFrameMono>();
                    _guideframe.show(5, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    _guideframe.setshoudian(Vector3.one);

                    UIButtonMessage _guidebtn = cuihuo.GetComponent("UIButtonMessage") as UIButtonMessage;
                    C_LianQiMonoManager _lianqimanager = _guidebtn.target.GetComponent<C_LianQiMonoManager>();
                    // The action is the manager's CuiHuoBtn handler, taken from the same target
                    // the button would send to.
                    m_guideaction = _lianqimanager.CuiHuoBtn;

                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 51:
                GameObject hecheng;
                // Step 51 targets DaZao inside the CuiHuo panel. Its action has the same name,
                // DaZaoBtn, as in step 49, but it belongs to Z_CuiHuo_Manager.
                hecheng = GameObject.Find("CuiHuo/Left/DownInfo/DaZao");
                if (null != hecheng)  //淬火界面的合成
                {
                    Transform guideframe = hecheng.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = hecheng.transform;
                        obj.transform.localPosition = new Vector3(0, 0, -900);
                        obj.transform.localScale = Vector3.one;
                        destroyguideframe();

                        guideframe = obj.transform;
                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;

                    C_GuideFrameMono _guideframe = guideframe.GetComponent<C_GuideFrameMono>();
                    _guideframe.show(4, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    _guideframe.setshoudian(Vector3.one);

                    UIButtonMessage _guidebtn = hecheng.GetComponent("UIButtonMessage") as UIButtonMessage;
                    Z_CuiHuo_Manager _cuihuomnanager = _guidebtn.target.GetComponent<Z_CuiHuo_Manager>();
                    m_guideaction = _cuihuomnanager.DaZaoBtn;

                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 52:
                GameObject yincang;
                // Step 52 targets ForgeHide. It uses the same show vector (2.2, 2.2, 1) as steps
                // 38 and 54.
                yincang = GameObject.Find("ForgePanel/basePanel/ForgeHide");
                if (null != yincang)  //熔炉隐藏按钮
                {
                    Transform guideframe = yincang.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = yincang.transform;
                        obj.transform.localPosition = new Vector3(0, 0, -900);
                        obj.transform.localScale = Vector3.one;
                        guideframe = obj.transform;
                        destroyguideframe();
                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;

                    C_GuideFrameMono _guideframe = guideframe.GetComponent<C_GuideFrameMono>();
                    _guideframe.show(4, new Vector3(2.2f, 2.2f, 1), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    _guideframe.setshoudian(Vector3.one);

                    UIButtonMessage _guidebtn = yincang.GetComponent("UIButtonMessage") as UIButtonMessage;
                    C_LianQiMonoManager _lianqimanager = _guidebtn.target.GetComponent<C_LianQiMonoManager>();
                    // The action is Hide on the same C_LianQiMonoManager type used in step 50,
                    // reached this time through ForgeHide's target.
                    m_guideaction = _lianqimanager.Hide;

                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 53:
                // Step 53 repeats step 47: it makes a new FuncDetail instance on every call and
                // leaves m_guideaction unchanged.
                var obj11 = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");//将预制体载入为GameObject
                var obj12 = Instantiate(obj11, Vector3.zero, Quaternion.identity) as GameObject;
                obj12.transform.name = "guideframe";
                obj12.transform.parent = this.transform;//设置obj12的父对象为当前脚本所依附的GameObject对象
                obj12.transform.transform.localPosition = new Vector3(0, -50, -100);
                obj12.transform.localScale = Vector3.one;

                C_FuncDetail funcdetail = obj12.GetComponent<C_FuncDetail>();
                funcdetail.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
                m_valuecollider.enabled = true;

                Const.setGameActorControl(false);
                // The series ends with the flag set to false, the same value steps 47 and 54 leave
                // behind.
                C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                break;
        }
    }
}
