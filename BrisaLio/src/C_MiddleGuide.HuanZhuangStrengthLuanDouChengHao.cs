/*
 * Runs single steps of several newbie-guide series on the hall UI. Each public method takes a step
 * number, and each case either shows a floating FuncDetail panel under this object or highlights
 * one UI object found by its scene path. To highlight, it reuses or creates a "guideframe" child
 * from m_guideframeprefab, configures its C_GuideFrameMono and often stores the target's click
 * handler in m_guideaction. The steps share this class's g_guideframe, m_guideaction and
 * m_valuecollider, plus static flags on C_NewbieGuideManager, Z_Hall_MonoManager and Const. The
 * first step of some series checks whether a later step is already finished, then either finishes
 * the whole series or resets its remaining steps.
 */
using System;
using LitJson;
using UnityEngine;

public partial class C_MiddleGuide : MonoBehaviour
{
    /// <summary>
    /// Handles steps 18 to 22; any other value matches no case and does nothing. Steps 18, 19, 20
    /// and 22 only place a highlight, while step 21 also binds a click action and enables
    /// m_valuecollider.
    /// </summary>
    public void HuanZhuangGuide(int type)
    {
        switch (type)
        {
            case 18:
                // Step 18 loads the FuncDetail prefab from Resources and parents it under this
                // guide object. It is also named "guideframe", sits at local (0, -50, -100) and is
                // scaled to one so the parent's scale is not inherited.
                GameObject funcdetailGo = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                var floatDetail = UnityEngine.Object.Instantiate(funcdetailGo, Vector3.zero, Quaternion.identity) as GameObject;
                floatDetail.transform.name = "guideframe";
                floatDetail.transform.parent = transform;
                floatDetail.transform.localPosition = new Vector3(0, -50, -100);
                floatDetail.transform.localScale = Vector3.one;
                C_FuncDetail detailMono = floatDetail.GetComponent<C_FuncDetail>();
                // The second argument is false here, while steps 23 and 36 pass true with the same
                // other arguments.
                detailMono.show(C_NewbieGuideManager.g_showguide, false, true, 10207);

                // After the panel, step 18 places the same highlight as step 19 on the back
                // button. If that path is not in the scene, only the detail panel appears and none
                // of the highlight state changes.
                GameObject otherInfoBackbtn = GameObject.Find("OtherInfo/ZhuangBei/BackBtn");
                if (null != otherInfoBackbtn)
                {
                    // Looks for a frame left on the button by an earlier pass. Reusing it keeps a
                    // single "guideframe" child per button, and the create branch, which includes
                    // destroyguideframe, runs only when none is found.
                    Transform guideframe = otherInfoBackbtn.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = otherInfoBackbtn.transform;
                        frame.transform.localPosition = new Vector3(-13, -35, -10);
                        frame.transform.localScale = Vector3.one;

                        // destroyguideframe is called while g_guideframe still holds the previous
                        // step's frame; the assignment below then replaces it with this one.
                        destroyguideframe();

                        guideframe = frame.transform;

                    }

                    // A reused frame may have been deactivated, so it is reactivated on both the
                    // reuse and the create paths.
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    // The frame text comes from C_NewbieGuideManager.g_showguide, so that static
                    // must be set before this step runs. A null g_showguide, or a frame without
                    // C_GuideFrameMono, throws here.
                    frameScript.show(4, new Vector3(12, 9, 6), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value());
                    // In steps 18, 19, 20 and 22, m_showparent is hidden right after show; steps
                    // 21 and later leave it as show set it.
                    frameScript.m_showparent.gameObject.SetActive(false);

                    // Every highlight step in this method resets isHideMiddleTip to false once its
                    // frame is placed.
                    Z_Hall_MonoManager.isHideMiddleTip = false;

                }

                break;
            case 19:
                // Step 19 is step 18's highlight without the detail panel, using the same button
                // and offset (-13, -35, -10).
                GameObject otherInfobackbtn = GameObject.Find("OtherInfo/ZhuangBei/BackBtn");
                if (null != otherInfobackbtn)
                {
                    Transform guideframe = otherInfobackbtn.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = otherInfobackbtn.transform;
                        frame.transform.localPosition = new Vector3(-13, -35, -10);
                        frame.transform.localScale = Vector3.one;

                        destroyguideframe();

                        guideframe = frame.transform;

                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    frameScript.show(4, new Vector3(12, 9, 6), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value());
                    frameScript.m_showparent.gameObject.SetActive(false);

                    Z_Hall_MonoManager.isHideMiddleTip = false;

                }
                break;
            case 20:
                // Step 20 moves the highlight to FuncBtn, centred at (0, 0, -10). It also calls
                // setshoudian with Vector3.one, which steps 18 and 19 do not.
                GameObject functionBtn = GameObject.Find("OtherInfo/ZhuangBei/FuncBtn");
                if (null != functionBtn)
                {
                    Transform guideframe = functionBtn.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = functionBtn.transform;
                        frame.transform.localPosition = new Vector3(0, 0, -10);
                        frame.transform.localScale = Vector3.one;

                        destroyguideframe();

                        guideframe = frame.transform;

                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    frameScript.show(4, new Vector3(12, 9, 6), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value());
                    frameScript.m_showparent.gameObject.SetActive(false);

                    // setshoudian runs after m_showparent is hidden; the same order is kept in
                    // step 22.
                    frameScript.setshoudian(Vector3.one);

                    Z_Hall_MonoManager.isHideMiddleTip = false;

                }
                break;
            case 21:
                // Step 21 returns to the back button but offsets the frame to (55, -35, -1300),
                // much further along -z than steps 18 and 19.
                GameObject otherInfoBackbtnSell = GameObject.Find("OtherInfo/ZhuangBei/BackBtn");
                if (null != otherInfoBackbtnSell)
                {
                    Transform guideframe = otherInfoBackbtnSell.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = otherInfoBackbtnSell.transform;
                        frame.transform.localPosition = new Vector3(55 ,-35, -1300);
                        frame.transform.localScale = Vector3.one;

                        destroyguideframe();

                        guideframe = frame.transform;

                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    // This overload also receives this guide object, and m_showparent is not
                    // hidden afterward.
                    frameScript.show(4, new Vector3(12, 9, 6), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(),gameObject);
                    frameScript.setshoudian(Vector3.one);

                    // m_kongtex is given a 60 by 60 texture area; step 29 uses 70 by 70.
                    frameScript.m_kongtex.showTex(60, 60);

                    Z_Hall_MonoManager.isHideMiddleTip = false;

                    // The handler is reached through the button's UIButtonMessage target, which
                    // must carry Z_Hall_SBZhuangbei or this throws. m_guideaction then holds
                    // MoveBtn, and m_valuecollider is turned on for this step.
                    UIButtonMessage btnMessage = otherInfoBackbtnSell.GetComponent<UIButtonMessage>();
                    Z_Hall_SBZhuangbei zhuangbeiMono = btnMessage.target.GetComponent<Z_Hall_SBZhuangbei>();
                    m_guideaction = zhuangbeiMono.MoveBtn;
                    m_valuecollider.enabled = true;
                }
                break;
            case 22:
                // Step 22 repeats step 20 exactly on FuncBtn: same offset, same show arguments,
                // m_showparent hidden and setshoudian applied.
                GameObject functionBtnRich = GameObject.Find("OtherInfo/ZhuangBei/FuncBtn");
                if (null != functionBtnRich)
                {
                    Transform guideframe = functionBtnRich.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = functionBtnRich.transform;
                        frame.transform.localPosition = new Vector3(0, 0, -10);
                        frame.transform.localScale = Vector3.one;

                        destroyguideframe();

                        guideframe = frame.transform;

                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    frameScript.show(4, new Vector3(12, 9, 6), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value());
                    frameScript.m_showparent.gameObject.SetActive(false);
                    frameScript.setshoudian(Vector3.one);

                    Z_Hall_MonoManager.isHideMiddleTip = false;

                }
                break;
        }

    }

    /// <summary>
    /// Handles steps 23 to 28. Step 23 shows the detail panel, step 24 decides whether the series
    /// runs and sets hall flags, steps 25 to 27 highlight targets and bind their handlers, and step
    /// 28 marks id 28 finished.
    /// </summary>
    public void StrengthGuide(int type)
    {
        switch (type)
        {
            case 23:
                // Step 23 builds the same FuncDetail panel as step 18, at the same place, but
                // passes true as the second show argument.
                GameObject funcdetailGo = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                var floatDetail = UnityEngine.Object.Instantiate(funcdetailGo, Vector3.zero, Quaternion.identity) as GameObject;
                floatDetail.transform.name = "guideframe";
                floatDetail.transform.parent = transform;
                floatDetail.transform.localPosition = new Vector3(0, -50, -100);
                floatDetail.transform.localScale = Vector3.one;
                C_FuncDetail detailMono = floatDetail.GetComponent<C_FuncDetail>();
                detailMono.show(C_NewbieGuideManager.g_showguide, true, true, 10207);

                // Enables the value collider, turns off actor control and sets
                // g_next_is_hide_valuebg; the same trio recurs in steps 24, 32 and 36.
                m_valuecollider.enabled = true;
                Const.setGameActorControl(false);
                C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                break;
            case 24:

                // Step 24 first checks guide 27. If it is finished, series 4 is finished as a
                // whole and the method returns before any hall flag is touched.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(27))
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(4);
                    return;
                }
                else
                {

                    // Otherwise the loop runs for i = 25, 26, 27 and 28 (four ids, stopping before
                    // 29), so every later step of this series restarts from an unfinished state.
                    for (int i = 25; i < 29; i++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);

                    }
                }

                // Sets static hall flags, with g_showid set to 7 and g_strength and g_showguide
                // set to true, and sets Const.guide_hall_is_show to false. Step 32 sets the same
                // four values.
                Z_Hall_MonoManager.g_showid = 7;
                Z_Hall_MonoManager.g_strength = true;
                Z_Hall_MonoManager.g_showguide = true;
                Const.guide_hall_is_show = false;

                m_valuecollider.enabled = true;
                Const.setGameActorControl(false);

                C_NewbieGuideManager.g_next_is_hide_valuebg = true;


                break;
            case 25:
                // isCloseFuncBtns is set before the lookup, so it changes even when the package
                // item is not found.
                Z_Hall_MonoManager.isCloseFuncBtns = true;
                // The target is the first package list entry, found by the fixed path ending in
                // "000wuqi".
                GameObject firsEquipListItem = GameObject.Find("MyPackage/UI/DragPanel/000wuqi");
                if (null != firsEquipListItem)
                {
                    Transform guideframe = firsEquipListItem.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = firsEquipListItem.transform;
                        frame.transform.localPosition = new Vector3(0, 0, -400);
                        frame.transform.localScale = Vector3.one;

                        destroyguideframe();

                        guideframe = frame.transform;

                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    // Mode 1 with vector (9, 9, 9); the text still comes from g_showguide even
                    // though step 24 reset the series.
                    frameScript.show(1, new Vector3(9, 9, 9), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(),gameObject);
                    frameScript.setshoudian(Vector3.one);

                    // Unlike the button steps, the handler is read directly from
                    // SL_BaoguoGoodsItem on the item itself, not through a UIButtonMessage target.
                    // The item must have that component.
                    SL_BaoguoGoodsItem itemMono = firsEquipListItem.GetComponent<SL_BaoguoGoodsItem>();
                    m_guideaction = itemMono.OnClick;
                    m_valuecollider.enabled = true;

                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 26:
                // Step 26 highlights the strengthen button in LeftButtons, with the frame at (0,
                // -2, -300).
                GameObject strengthBtn = GameObject.Find("LeftButtons/qianghuaButton");
                if (null != strengthBtn)
                {
                    Transform guideframe = strengthBtn.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = strengthBtn.transform;
                        frame.transform.localPosition = new Vector3(0, -2, -300);
                        frame.transform.localScale = Vector3.one;

                        destroyguideframe();

                        guideframe = frame.transform;

                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    frameScript.show(2, new Vector3(6, 9, 10), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(),gameObject);
                    frameScript.setshoudian(Vector3.one);
                    // m_kongtex is switched on and given a BoxCollider 2400 by 2400 with zero
                    // depth.
                    frameScript.m_kongtex.gameObject.SetActive(true);
                    BoxCollider col = frameScript.m_kongtex.gameObject.AddComponent<BoxCollider>();
                    col.size = new Vector3(2400f, 2400f, 0f);

                    UIButtonMessage btnMessage = strengthBtn.GetComponent<UIButtonMessage>();
                    // The target of the strengthen button's UIButtonMessage must carry
                    // Z_Tip_PopEquipMonoManager; its QiangHuaButton becomes the guided action.
                    Z_Tip_PopEquipMonoManager popEquipMono = btnMessage.target.GetComponent<Z_Tip_PopEquipMonoManager>();
                    m_guideaction = popEquipMono.QiangHuaButton;
                    m_valuecollider.enabled = true;

                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 27:
                // Step 27 highlights the strengthen button inside StrengthPanel, with the frame at
                // (0, 0, -900) and show mode 6.
                GameObject qianghuaPanelBtn = GameObject.Find("StrengthPanel/qianghua");
                if (null != qianghuaPanelBtn)
                {
                    Transform guideframe = qianghuaPanelBtn.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = qianghuaPanelBtn.transform;
                        frame.transform.localPosition = new Vector3(0, 0, -900);
                        frame.transform.localScale = Vector3.one;
                        guideframe = frame.transform;

                        destroyguideframe();
                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    frameScript.show(6, new Vector3(6, 6, 16), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(),gameObject);
                    frameScript.setshoudian(Vector3.one);
                    // m_tishidianji is moved to local (0, -70, 0) after show, so it sits below the
                    // button; step 31 uses the same mode and vector without this move.
                    frameScript.m_tishidianji.localPosition = new Vector3(0f, -70f, 0f);


                    UIButtonMessage btnMessage = qianghuaPanelBtn.GetComponent<UIButtonMessage>();
                    C_StrengthenManager qianghuaMono = btnMessage.target.GetComponent<C_StrengthenManager>();
                    m_guideaction = qianghuaMono.qianghua;
                    m_valuecollider.enabled = true;

                    // g_next_is_hide_valuebg is left false for this last highlighted step of the
                    // series, unlike steps 25 and 26.
                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                }
                break;
            case 28:
                // Step 28 changes no UI; it only marks guide id 28 finished by id, not by series.
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(28);
                break;
        }

    }

    /// <summary>
    /// Handles steps 29 to 31: step 29 checks and resets the series and highlights the daily
    /// button, step 30 highlights the first table entry and step 31 highlights the start button.
    /// </summary>
    public void LuanDouGuide(int type)
    {
        switch (type)
        {

            case 29:
                // If guide 30 is already finished, series 9 is finished as a whole and the method
                // returns with no highlight.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(30))
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(9);
                    return;
                }
                else
                {
                    // The loop runs once, for i = 30 only, so guide 30 is reset while guides 29
                    // and 31 are not.
                    for (int i = 30; i < 31; i++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);

                    }
                }
                // The daily button is found by its full path under the hall's top-right anchor; if
                // it is missing, step 29 stops after the reset.
                GameObject MeiriLeft = GameObject.Find("HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/02_MeiRi");
                if (null != MeiriLeft)
                {
                    Transform guideframe = MeiriLeft.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = MeiriLeft.transform;
                        frame.transform.localPosition = new Vector3(0, 0, -1100);
                        frame.transform.localScale = Vector3.one;

                        destroyguideframe();

                        guideframe = frame.transform;

                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    // This step takes its text from the player guide info's m_streagth_guide data,
                    // not from C_NewbieGuideManager.g_showguide as the other steps do.
                    frameScript.show(5, new Vector3(4, 9, 12), Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide.m_guide_data.getGuide_value(),gameObject);
                    frameScript.setshoudian(Vector3.one);

                    // m_kongtex gets a 70 by 70 texture area.
                    frameScript.m_kongtex.showTex(70, 70);

                    UIButtonMessage btnMessage = MeiriLeft.GetComponent<UIButtonMessage>();
                    // The action is bound to ShowCangBao on the Z_Hall_MonoManager singleton, so
                    // Z_Hall_MonoManager.Instance must exist at this point.
                    m_guideaction = Z_Hall_MonoManager.Instance.ShowCangBao;
                    // Actor control is turned off only here in this method; steps 30 and 31 leave
                    // it unchanged.
                    Const.setGameActorControl(false);
                    m_valuecollider.enabled = true;

                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 30:
                // Step 30 highlights the TurnGo object of the first table entry under CangBao,
                // with the frame at (0, 0, -1100).
                GameObject chengzhangbao = GameObject.Find("CangBao/Game/Table/00/TurnGo");
                if (null != chengzhangbao)
                {
                    Transform guideframe = chengzhangbao.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = chengzhangbao.transform;
                        frame.transform.localPosition = new Vector3(0, 0, -1100);
                        frame.transform.localScale = Vector3.one;

                        destroyguideframe();

                        guideframe = frame.transform;

                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    frameScript.show(3, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), gameObject);
                    frameScript.setshoudian(Vector3.one);

                    // The UIButtonMessage is read from TurnGo's parent, not from TurnGo itself.
                    // Its target must carry Z_CangBao_UIManager, whose GoInLuanDou becomes the
                    // action.
                    UIButtonMessage luandouMono = (chengzhangbao.transform.parent).GetComponent<UIButtonMessage>();
                    Z_CangBao_UIManager cangbaoMono = luandouMono.target.GetComponent<Z_CangBao_UIManager>();
                    m_guideaction = cangbaoMono.GoInLuanDou;
                    m_valuecollider.enabled = true;

                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                }
                break;
            case 31:
                // Step 31 highlights the ZhenWu start button, with the frame at (0, -10, -900).
                GameObject startBtn = GameObject.Find("LuanDou/ZhenWu/StartButton");
                if (null != startBtn)
                {
                    Transform guideframe = startBtn.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = startBtn.transform;
                        frame.transform.localPosition = new Vector3(0, -10, -900);
                        frame.transform.localScale = Vector3.one;
                        guideframe = frame.transform;

                        destroyguideframe();
                    }
                    // The frame is not explicitly activated in this step, so a reused frame keeps
                    // whatever active state it already had.
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    frameScript.show(6, new Vector3(6, 6, 16), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(),gameObject);
                    frameScript.setshoudian(Vector3.one);

                    UIButtonMessage btnMessage = startBtn.GetComponent<UIButtonMessage>();
                    Z_LuanDouUI_ZhenWu luandouMono = btnMessage.target.GetComponent<Z_LuanDouUI_ZhenWu>();
                    m_guideaction = luandouMono.ZhenWuStartButton;
                    // m_valuecollider is switched off in this step while m_guideaction is still
                    // set to ZhenWuStartButton; every other highlight step enables it.
                    m_valuecollider.enabled = false;

                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                }
                break;
        }
    }


    /// <summary>
    /// Handles steps 32 to 36. Step 32 checks and resets the series and sets hall flags, steps 33
    /// to 35 highlight a button each, and step 36 shows the detail panel.
    /// </summary>
    public void ChengHaoGuide(int type)
    {
        switch (type)
        {
            case 32:
                // If guide 34 is finished, series 10 is finished as a whole and the method returns
                // before any flags change.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(34))
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(10);
                    return;
                }
                else
                {
                    // Otherwise guides 33, 34 and 35 are reset (i from 33 up to but not including
                    // 36); guides 32 and 36 are left as they are.
                    for (int i = 33; i < 36; i++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                    }
                }
                // These are the same hall flag values step 24 sets, including g_showid = 7.
                Z_Hall_MonoManager.g_showid = 7;
                Z_Hall_MonoManager.g_strength = true;
                Z_Hall_MonoManager.g_showguide = true;
                Const.guide_hall_is_show = false;

                m_valuecollider.enabled = true;
                Const.setGameActorControl(false);

                C_NewbieGuideManager.g_next_is_hide_valuebg = true;

                break;
            case 33:
                // Step 33 highlights the title button in MyRole's lower function bar, with the
                // frame at (0, 0, -900).
                GameObject chengHaoBtn = GameObject.Find("MyRole/UI/DownFuncBtns/Chenghao_btn");
                if (null != chengHaoBtn)
                {
                    Transform guideframe = chengHaoBtn.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = chengHaoBtn.transform;
                        frame.transform.localPosition = new Vector3(0, 0, -900);
                        frame.transform.localScale = Vector3.one;

                        destroyguideframe();

                        guideframe = frame.transform;

                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    frameScript.show(3, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(),gameObject);
                    frameScript.setshoudian(Vector3.one);

                    UIButtonMessage btnMessage = chengHaoBtn.GetComponent<UIButtonMessage>();
                    // SL_MyRoleManager must be on the button message target; its ShowChengHao
                    // becomes the action.
                    SL_MyRoleManager rolebtnMono = btnMessage.target.GetComponent<SL_MyRoleManager>();
                    m_guideaction = rolebtnMono.ShowChengHao;
                    m_valuecollider.enabled = true;

                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 34:
                // Step 34 highlights the description button in the ChengHao main panel, using show
                // mode 4 with the same vector as step 33.
                GameObject desBtn = GameObject.Find("ChengHao/Main/Des/Btn");
                if (null != desBtn)
                {
                    Transform guideframe = desBtn.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = desBtn.transform;
                        frame.transform.localPosition = new Vector3(0, 0, -900);
                        frame.transform.localScale = Vector3.one;

                        destroyguideframe();

                        guideframe = frame.transform;

                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    frameScript.show(4, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(),gameObject);
                    frameScript.setshoudian(Vector3.one);

                    UIButtonMessage btnMessage = desBtn.GetComponent<UIButtonMessage>();
                    Z_ChengHao_UIDes desBtnMono = btnMessage.target.GetComponent<Z_ChengHao_UIDes>();
                    // The guided action is BtnClick on the target's Z_ChengHao_UIDes.
                    m_guideaction = desBtnMono.BtnClick;
                    m_valuecollider.enabled = true;

                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 35:
                // Step 35 highlights the ChengHao back button, with the frame at (0, 0, -900).
                GameObject backBtn = GameObject.Find("ChengHao/Button/BackButton");
                if (null != backBtn)
                {
                    Transform guideframe = backBtn.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        var frame = UnityEngine.Object.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        frame.transform.name = "guideframe";
                        frame.transform.parent = backBtn.transform;
                        frame.transform.localPosition = new Vector3(0, 0, -900);
                        frame.transform.localScale = Vector3.one;
                        guideframe = frame.transform;

                        destroyguideframe();
                    }
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    var frameScript = guideframe.gameObject.GetComponent<C_GuideFrameMono>();
                    // Uses vector (2.2, 2.2, 1.0), much smaller than the values in the other
                    // steps.
                    frameScript.show(4, new Vector3(2.2f, 2.2f, 1.0f), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), gameObject);
                    frameScript.setshoudian(Vector3.one);

                    UIButtonMessage btnMessage = backBtn.GetComponent<UIButtonMessage>();
                    Z_ChengHao_UIManager luandouMono = btnMessage.target.GetComponent<Z_ChengHao_UIManager>();
                    // The action is the target's Z_ChengHao_UIManager.hide, so following the guide
                    // closes the title panel.
                    m_guideaction = luandouMono.hide;
                    m_valuecollider.enabled = true;

                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 36:
                // Step 36 builds the same FuncDetail panel as step 23, with the same show
                // arguments, parented under this object.
                GameObject funcDetailGo = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                var newfloatDetail = UnityEngine.Object.Instantiate(funcDetailGo, Vector3.zero, Quaternion.identity) as GameObject;
                newfloatDetail.transform.name = "guideframe";
                newfloatDetail.transform.parent = transform;
                newfloatDetail.transform.localPosition = new Vector3( 0, -50, -100);
                newfloatDetail.transform.localScale = Vector3.one;
                C_FuncDetail newDetailMono = newfloatDetail.GetComponent<C_FuncDetail>();
                newDetailMono.show(C_NewbieGuideManager.g_showguide, true, true, 10207);

                m_valuecollider.enabled = true;
                Const.setGameActorControl(false);
                // Unlike step 23, g_next_is_hide_valuebg is set to false at the end of this
                // series.
                C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                break;
        }

    }
}
