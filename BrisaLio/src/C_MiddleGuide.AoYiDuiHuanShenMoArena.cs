/*
 * Drives four newbie-guide chains, one method per chain, each a switch over contiguous step ids:
 * 66–73, 74–76, 77–81 and 82–86. Each case builds one step in one of two ways. It either
 * instantiates the FuncDetail prefab as a popup, or finds a named UI object in the scene and
 * attaches a guide frame to it, then binds m_guideaction to a handler on that object's controller.
 * The opening step of three chains first checks progress: it either finishes the whole series or
 * resets the later step ids. All steps share the class fields m_valuecollider, m_guideaction and
 * g_guideframe. They also share the static flags on C_NewbieGuideManager, Z_Hall_MonoManager and
 * Const.
 */
using UnityEngine;
using System;

public partial class C_MiddleGuide : MonoBehaviour
{
    /// <summary>
    /// Runs one step of the 66–73 chain. An id outside that range matches no case and the call does
    /// nothing.
    /// </summary>
    public void AoYiGuide(int type)
    {
        switch (type)
        {
            // Popup step: builds a FuncDetail instance under this component's transform and feeds
            // it the current guide, C_NewbieGuideManager.g_showguide.
            case 66:
                {
                    // The prefab is reloaded and re-instantiated on every call. Nothing here
                    // checks whether a popup from an earlier call still exists.
                    GameObject go = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                    GameObject m_guide = Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
                    m_guide.transform.name = "guideframe";
                    // Assigning transform.parent keeps the world pose. The next two lines
                    // therefore overwrite the local position and scale, so the popup sits at a
                    // fixed offset from this object.
                    m_guide.transform.parent = transform;
                    m_guide.transform.localPosition = new Vector3(0, -50, -100);
                    m_guide.transform.localScale = Vector3.one;
                    C_FuncDetail _funcdetail = m_guide.GetComponent<C_FuncDetail>();
                    // The guide object and flags are passed through unchanged. The same literal
                    // 10207 appears in every FuncDetail popup in this file.
                    _funcdetail.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
                    // Enables the shared collider and turns off actor control; every popup step in
                    // this file does both before it returns.
                    m_valuecollider.enabled = true;
                    Const.setGameActorControl(false);
                    // Set to true for the steps in the middle of a chain; the last popup of each
                    // chain sets it to false.
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 67:
                // Progress gate. If step 70, a middle step of this chain, is already finished,
                // series 14 is closed as a whole and nothing is shown.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(70) == true)
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(14);
                    return;
                }
                // Resets ids 68 through 73, six steps (i < 74), so the chain can replay from its
                // first target step after an earlier partial run.
                for (int i = 68; i < 74; i++)
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                }
                // This step builds no UI. It only sets static hall flags (g_showid = 4 plus two
                // booleans) and blocks input, leaving the next visible step to whatever reads
                // those flags.
                Z_Hall_MonoManager.g_showid = 4;
                Z_Hall_MonoManager.g_strength = true;
                Z_Hall_MonoManager.g_showguide = true;
                Const.guide_hall_is_show = false;
                m_valuecollider.enabled = true;
                Const.setGameActorControl(false);
                C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                break;
            case 68:
                {
                    // GameObject.Find returns only active objects. When the forge panel is not
                    // open, go is null and the whole step is skipped, leaving m_guideaction and
                    // g_guideframe as they were.
                    GameObject go = GameObject.Find("ForgePanel/basePanel/CuiHuoBtn");
                    if (null != go)
                    {
                        // Transform.FindChild matches direct children by name only. A frame left
                        // from an earlier pass is reused, and no second frame is stacked on the
                        // button.
                        Transform t = go.transform.FindChild("guideframe");
                        if (null == t)
                        {
                            GameObject guideobj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            guideobj.transform.name = "guideframe";
                            guideobj.transform.parent = go.transform;
                            guideobj.transform.localPosition = new Vector3(0, 0, -900);
                            guideobj.transform.localScale = Vector3.one;
                            // destroyguideframe runs only when a new frame was just built. It runs
                            // before g_guideframe is reassigned below, so any field it reads still
                            // refers to the earlier step's frame.
                            destroyguideframe();
                            t = guideobj.transform;
                        }
                        // Reactivates the frame explicitly because a reused child may have been
                        // left inactive.
                        t.gameObject.SetActive(true);
                        g_guideframe = t.gameObject;
                        C_GuideFrameMono CGFM = t.GetComponent<C_GuideFrameMono>();
                        // The first argument and the vector differ from step to step; the guide
                        // value always comes from the shared g_showguide.
                        CGFM.show(5, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        CGFM.setshoudian(Vector3.one);

                        // The button must carry a UIButtonMessage whose target holds a
                        // C_LianQiMonoManager. Otherwise one of these lookups dereferences null
                        // and throws before m_guideaction is set.
                        UIButtonMessage uibtnmsg = go.GetComponent<UIButtonMessage>();
                        C_LianQiMonoManager mono = uibtnmsg.target.GetComponent<C_LianQiMonoManager>();
                        // The delegate captures this specific controller instance, so it stays
                        // tied to that object even if the panel is rebuilt later.
                        m_guideaction = new Action(mono.CuiHuoBtn);

                        m_valuecollider.enabled = true;
                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                }
                break;
            case 69:
                {
                    // Same frame-and-action pattern as step 68, aimed at a function button in the
                    // CuiHuo panel.
                    GameObject go = GameObject.Find("CuiHuo/Left/FuncBtns/FuncBtn_aoyi");
                    if (null != go)
                    {
                        Transform t = go.transform.FindChild("guideframe");
                        if (null == t)
                        {
                            GameObject guideobj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            guideobj.transform.name = "guideframe";
                            guideobj.transform.parent = go.transform;
                            guideobj.transform.localPosition = new Vector3(0, 0, -900);
                            guideobj.transform.localScale = Vector3.one;
                            destroyguideframe();
                            t = guideobj.transform;
                        }
                        t.gameObject.SetActive(true);
                        g_guideframe = t.gameObject;
                        C_GuideFrameMono CGFM = t.GetComponent<C_GuideFrameMono>();
                        CGFM.show(3, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        CGFM.setshoudian(Vector3.one);

                        // Here the handler component sits on the button object itself, not on a
                        // UIButtonMessage target, so no message component is needed.
                        Z_CuiHuo_FuncBtn mono = go.GetComponent<Z_CuiHuo_FuncBtn>();
                        m_guideaction = new Action(mono.OnClick);

                        m_valuecollider.enabled = true;
                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                }
                break;
            case 70:
                {
                    // Targets the DaZao button. Its handler is found through the button's
                    // UIButtonMessage target, which must hold a Z_CuiHuo_Manager.
                    GameObject go = GameObject.Find("CuiHuo/Left/DownInfo/DaZao");
                    if (null != go)
                    {
                        Transform t = go.transform.FindChild("guideframe");
                        if (null == t)
                        {
                            GameObject guideobj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            guideobj.transform.name = "guideframe";
                            guideobj.transform.parent = go.transform;
                            guideobj.transform.localPosition = new Vector3(0, 0, -900);
                            guideobj.transform.localScale = Vector3.one;
                            destroyguideframe();
                            t = guideobj.transform;
                        }
                        t.gameObject.SetActive(true);
                        g_guideframe = t.gameObject;
                        C_GuideFrameMono CGFM = t.GetComponent<C_GuideFrameMono>();
                        CGFM.show(4, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        CGFM.setshoudian(Vector3.one);

                        UIButtonMessage uibtnmsg = go.GetComponent<UIButtonMessage>();
                        Z_CuiHuo_Manager mono = uibtnmsg.target.GetComponent<Z_CuiHuo_Manager>();
                        m_guideaction = new Action(mono.DaZaoBtn);

                        m_valuecollider.enabled = true;
                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                }
                break;
            case 71:
                {
                    // Identical to step 66: same prefab, placement, guide source and flags.
                    GameObject go = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                    GameObject m_guide = Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
                    m_guide.transform.name = "guideframe";
                    m_guide.transform.parent = transform;
                    m_guide.transform.localPosition = new Vector3(0, -50, -100);
                    m_guide.transform.localScale = Vector3.one;
                    C_FuncDetail _funcdetail = m_guide.GetComponent<C_FuncDetail>();
                    _funcdetail.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
                    m_valuecollider.enabled = true;
                    Const.setGameActorControl(false);
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case 72:
                {
                    // Targets the forge panel's hide control. It uses a smaller scale vector than
                    // the other frames and binds the controller's Hide method.
                    GameObject go = GameObject.Find("ForgePanel/basePanel/ForgeHide");
                    if (null != go)
                    {
                        Transform t = go.transform.FindChild("guideframe");
                        if (null == t)
                        {
                            GameObject guideobj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            guideobj.transform.name = "guideframe";
                            guideobj.transform.parent = go.transform;
                            guideobj.transform.localPosition = new Vector3(0, 0, -900);
                            guideobj.transform.localScale = Vector3.one;
                            // Here t is taken before destroyguideframe runs; because t is a local,
                            // the order gives the same frame either way.
                            t = guideobj.transform;
                            destroyguideframe();
                        }
                        t.gameObject.SetActive(true);
                        g_guideframe = t.gameObject;
                        C_GuideFrameMono CGFM = t.GetComponent<C_GuideFrameMono>();
                        CGFM.show(4, new Vector3(2.2f, 2.2f, 1), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        CGFM.setshoudian(Vector3.one);

                        UIButtonMessage uibtnmsg = go.GetComponent<UIButtonMessage>();
                        C_LianQiMonoManager mono = uibtnmsg.target.GetComponent<C_LianQiMonoManager>();
                        // After this assignment m_guideaction points at Hide on the same
                        // C_LianQiMonoManager type used in step 68, looked up again from this
                        // button's target.
                        m_guideaction = new Action(mono.Hide);

                        m_valuecollider.enabled = true;
                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                }
                break;
            case 73:
                {
                    // Last step of the chain. It is the same popup as 66 and 71, but it clears
                    // g_next_is_hide_valuebg instead of setting it.
                    GameObject go = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                    GameObject m_guide = Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
                    m_guide.transform.name = "guideframe";
                    m_guide.transform.parent = transform;
                    m_guide.transform.localPosition = new Vector3(0, -50, -100);
                    m_guide.transform.localScale = Vector3.one;
                    C_FuncDetail _funcdetail = m_guide.GetComponent<C_FuncDetail>();
                    _funcdetail.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
                    m_valuecollider.enabled = true;
                    Const.setGameActorControl(false);
                    // False on the final step, so the value background is not marked for hiding
                    // after the chain ends.
                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                }
                break;
        }
    }

    /// <summary>
    /// Runs one step of the 74–76 chain. None of its cases assign g_next_is_hide_valuebg, so the
    /// flag keeps whatever value the previous step left.
    /// </summary>
    public void DuiHuanGuide(int type)
    {
        switch (type)
        {
            case 74:
                {
                    // Progress gate. If step 75 is finished, series 13 is closed and the method
                    // returns before any UI is built.
                    if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(75) == true)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(13);
                        return;
                    }
                    // Resets ids 75 and 76, the two later steps of this chain (i < 77).
                    for (int i = 75; i < 77; i++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                    }
                    // The popup is built inside the same case as the gate. On the first pass, the
                    // reset and the popup happen in one call.
                    GameObject go = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                    GameObject m_guide = Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
                    m_guide.transform.name = "guideframe";
                    m_guide.transform.parent = transform;
                    m_guide.transform.localPosition = new Vector3(0, -50, -100);
                    m_guide.transform.localScale = Vector3.one;
                    C_FuncDetail _funcdetail = m_guide.GetComponent<C_FuncDetail>();
                    // Unlike the other popups, this one is fed the player's m_streagth_guide
                    // object instead of C_NewbieGuideManager.g_showguide.
                    _funcdetail.show(Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide, true, true, 10207);
                    m_valuecollider.enabled = true;
                    Const.setGameActorControl(false);
                }
                break;
            case 75:
                {
                    // The full scene path must match exactly, and the shop panel must be active.
                    // Otherwise Find returns null and the step is skipped.
                    GameObject go = GameObject.Find("ShopPanel/body/forePanel/ShopItemsPanel/Table/00ShopGoods/Pos/BuyButton");
                    if (null != go)
                    {
                        Transform t = go.transform.FindChild("guideframe");
                        if (null == t)
                        {
                            GameObject guideobj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            guideobj.transform.name = "guideframe";
                            guideobj.transform.parent = go.transform;
                            guideobj.transform.localPosition = new Vector3(0, 0, -900);
                            guideobj.transform.localScale = Vector3.one;
                            destroyguideframe();
                            t = guideobj.transform;
                        }
                        t.gameObject.SetActive(true);
                        g_guideframe = t.gameObject;
                        C_GuideFrameMono CGFM = t.GetComponent<C_GuideFrameMono>();
                        CGFM.show(3, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        CGFM.setshoudian(Vector3.one);

                        UIButtonMessage uibtnmsg = go.GetComponent<UIButtonMessage>();
                        // The handler comes from the UIButtonMessage target's G_ShopGoodsManager.
                        // That component must exist there, or the delegate creation fails.
                        G_ShopGoodsManager mono = uibtnmsg.target.GetComponent<G_ShopGoodsManager>();
                        m_guideaction = new Action(mono.BuyButton);

                        m_valuecollider.enabled = true;
                    }
                }
                break;
            case 76:
                {
                    // Closing step: frames the shop's close button and binds
                    // G_ShopPanelManager.BackButton as the guide action.
                    GameObject go = GameObject.Find("ShopPanel/body/forePanel/closeBtn");
                    if (null != go)
                    {
                        Transform t = go.transform.FindChild("guideframe");
                        if (null == t)
                        {
                            GameObject guideobj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            guideobj.transform.name = "guideframe";
                            guideobj.transform.parent = go.transform;
                            guideobj.transform.localPosition = new Vector3(0, 0, -900);
                            guideobj.transform.localScale = Vector3.one;
                            // t is assigned before destroyguideframe here as well; the reference
                            // is the same either way.
                            t = guideobj.transform;
                            destroyguideframe();
                        }
                        t.gameObject.SetActive(true);
                        g_guideframe = t.gameObject;
                        C_GuideFrameMono CGFM = t.GetComponent<C_GuideFrameMono>();
                        CGFM.show(4, new Vector3(2.2f, 2.2f, 1), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        CGFM.setshoudian(Vector3.one);

                        UIButtonMessage uibtnmsg = go.GetComponent<UIButtonMessage>();
                        G_ShopPanelManager mono = uibtnmsg.target.GetComponent<G_ShopPanelManager>();
                        m_guideaction = new Action(mono.BackButton);

                        m_valuecollider.enabled = true;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Runs one step of the 77–81 chain, which passes from the hall through CangBao into a
    /// world-boss list and its challenge button.
    /// </summary>
    public void ShenMoGuide(int type)
    {
        switch (type)
        {
            case 77:
                {
                    // Progress gate: if step 80 is finished, series 17 is closed and nothing is
                    // shown.
                    if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(80) == true)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(17);
                        return;
                    }
                    // Resets ids 78 to 81, four steps (i < 82).
                    for (int i = 78; i < 82; i++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                    }
                    // The first visible step frames a hall top-right button. This case does the
                    // reset and builds the frame in one call.
                    GameObject go = GameObject.Find("HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/02_MeiRi");
                    if (null != go)
                    {
                        Transform t = go.transform.FindChild("guideframe");
                        if (null == t)
                        {
                            GameObject guideobj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            guideobj.transform.name = "guideframe";
                            guideobj.transform.parent = go.transform;
                            // This frame is placed with z -1100 instead of the -900 used by most
                            // forge and shop frames.
                            guideobj.transform.localPosition = new Vector3(0, 0, -1100);
                            guideobj.transform.localScale = Vector3.one;
                            destroyguideframe();
                            t = guideobj.transform;
                        }
                        t.gameObject.SetActive(true);
                        g_guideframe = t.gameObject;
                        C_GuideFrameMono CGFM = t.GetComponent<C_GuideFrameMono>();
                        // Reads the guide value from m_streagth_guide, the same source as the
                        // step-74 popup, not from g_showguide.
                        CGFM.show(5, new Vector3(4, 9, 12), Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide.m_guide_data.getGuide_value(), this.gameObject);
                        CGFM.setshoudian(Vector3.one);
                        // Passes an explicit size to the frame's m_kongtex. Only the hall-button
                        // and arena steps do this.
                        CGFM.m_kongtex.showTex(70, 70);

                        UIButtonMessage uibtnmsg = go.GetComponent<UIButtonMessage>();
                        // The action is bound through the hall singleton
                        // Z_Hall_MonoManager.Instance, not through the button's message target.
                        // The hall manager must already exist when this step runs.
                        m_guideaction = new Action(Z_Hall_MonoManager.Instance.ShowCangBao);
                        // Blocks actor control while the hall button is framed, as the FuncDetail
                        // popups do.
                        Const.setGameActorControl(false);
                        m_valuecollider.enabled = true;
                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                }
                break;
            case 78:
                {
                    // Targets the first entry's TurnGo object inside the CangBao table.
                    GameObject go = GameObject.Find("CangBao/Game/Table/00/TurnGo");
                    if (null != go)
                    {
                        Transform t = go.transform.FindChild("guideframe");
                        if (null == t)
                        {
                            GameObject guideobj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            guideobj.transform.name = "guideframe";
                            guideobj.transform.parent = go.transform;
                            guideobj.transform.localPosition = new Vector3(0, 0, -1100);
                            guideobj.transform.localScale = Vector3.one;
                            destroyguideframe();
                            t = guideobj.transform;
                        }
                        t.gameObject.SetActive(true);
                        g_guideframe = t.gameObject;
                        C_GuideFrameMono CGFM = t.GetComponent<C_GuideFrameMono>();
                        CGFM.show(3, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        CGFM.setshoudian(Vector3.one);

                        // The UIButtonMessage is read from TurnGo's parent, so the parent entry
                        // must carry it. Its target must hold a Z_CangBao_UIManager.
                        UIButtonMessage uibtnmsg = go.transform.parent.GetComponent<UIButtonMessage>();
                        Z_CangBao_UIManager mono = uibtnmsg.target.GetComponent<Z_CangBao_UIManager>();
                        m_guideaction = new Action(mono.GoInWorldBoss);

                        m_valuecollider.enabled = true;
                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                }
                break;
            case 79:
                {
                    // With an empty boss list, the step returns with no frame, no action and no
                    // flag change, so it can be retried on a later call.
                    if (UI_Lobby_DayActive_WordBoss_BriefInfoList.bossBriefButtonList.Count == 0)
                        return;
                    // Always frames the first button in the list, index 0. A null entry skips the
                    // step.
                    GameObject go = UI_Lobby_DayActive_WordBoss_BriefInfoList.bossBriefButtonList[0];
                    if (null != go)
                    {
                        Transform t = go.transform.FindChild("guideframe");
                        if (null == t)
                        {
                            GameObject guideobj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            guideobj.transform.name = "guideframe";
                            // The new frame becomes a sibling of the button and copies the
                            // button's local position, so it overlaps the button within their
                            // shared parent.
                            guideobj.transform.parent = go.transform.parent;
                            guideobj.transform.localPosition = go.transform.localPosition;
                            guideobj.transform.localScale = Vector3.one;
                            t = guideobj.transform;
                            destroyguideframe();
                        }
                        // No SetActive(true) here. A reused frame keeps its current active state.
                        g_guideframe = t.gameObject;
                        C_GuideFrameMono CGFM = t.GetComponent<C_GuideFrameMono>();
                        // Uses a smaller vector, (6, 6, 16), than the forge and shop steps, which
                        // use (10, 9, 28).
                        CGFM.show(3, new Vector3(6, 6, 16), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        CGFM.setshoudian(Vector3.one);

                        UIButtonMessage uibtnmsg = go.GetComponent<UIButtonMessage>();
                        UI_Lobby_DayActive_WordBoss_BriefInfo mono = uibtnmsg.target.GetComponent<UI_Lobby_DayActive_WordBoss_BriefInfo>();
                        m_guideaction = new Action(mono.Button);

                        m_valuecollider.enabled = true;
                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                }
                break;
            case 80:
                {
                    // Found by a short relative path. Find still requires the object to be active,
                    // or the step is skipped.
                    GameObject go = GameObject.Find("Button_Challenge/CanChallenge/Button");
                    if (null != go)
                    {
                        Transform t = go.transform.FindChild("guideframe");
                        if (null == t)
                        {
                            GameObject guideobj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            guideobj.transform.name = "guideframe";
                            guideobj.transform.parent = go.transform;
                            // Offset by 20 on x from the button's origin, unlike the zero offset
                            // of most frames.
                            guideobj.transform.localPosition = new Vector3(20, 0, -900);
                            guideobj.transform.localScale = Vector3.one;
                            t = guideobj.transform;
                            destroyguideframe();
                        }
                        g_guideframe = t.gameObject;
                        C_GuideFrameMono CGFM = t.GetComponent<C_GuideFrameMono>();
                        CGFM.show(4, new Vector3(6, 6, 16), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        CGFM.setshoudian(Vector3.one);

                        UIButtonMessage uibtnmsg = go.GetComponent<UIButtonMessage>();
                        UI_Lobby_DayActive_WordBoss_DetailInfo mono = uibtnmsg.target.GetComponent<UI_Lobby_DayActive_WordBoss_DetailInfo>();
                        // Binds the challenge handler on the detail component found through the
                        // button's UIButtonMessage target.
                        m_guideaction = new Action(mono.OnClick_StartBossBattle);

                        m_valuecollider.enabled = true;
                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                }
                break;
            case 81:
                {
                    // The final popup of this chain is parented to
                    // G_PanelRoot.instance.promptRoot, not this transform. G_PanelRoot.instance
                    // must be set before this step runs.
                    GameObject go = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                    GameObject m_guide = Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
                    m_guide.transform.name = "guideframe";
                    m_guide.transform.parent = G_PanelRoot.instance.promptRoot;
                    m_guide.transform.localPosition = new Vector3(0, -50, -100);
                    m_guide.transform.localScale = Vector3.one;
                    C_FuncDetail _funcdetail = m_guide.GetComponent<C_FuncDetail>();
                    _funcdetail.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
                    m_valuecollider.enabled = true;
                    Const.setGameActorControl(false);
                    // Cleared on this last step, matching the final popups of the other chains.
                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                }
                break;
        }
    }

    /// <summary>
    /// Runs one step of the 82–86 chain. Steps 83 and 85 build no UI and only mark themselves
    /// finished.
    /// </summary>
    public void ArenaGuide(int type)
    {
        switch (type)
        {
            case 82:
                {
                    // Progress gate: if step 84 is finished, series 15 is closed and nothing is
                    // shown.
                    if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(84) == true)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(15);
                        return;
                    }
                    // Resets ids 83, 84 and 85 (i < 86). Step 86 is not reset here.
                    for (int i = 83; i < 86; i++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                    }
                    GameObject go = GameObject.Find("HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/01_JingJi");
                    if (null != go)
                    {
                        Transform t = go.transform.FindChild("guideframe");
                        if (null == t)
                        {
                            GameObject guideobj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            guideobj.transform.name = "guideframe";
                            guideobj.transform.parent = go.transform;
                            guideobj.transform.localPosition = new Vector3(0, 0, -1100);
                            guideobj.transform.localScale = Vector3.one;
                            destroyguideframe();
                            t = guideobj.transform;
                        }
                        t.gameObject.SetActive(true);
                        g_guideframe = t.gameObject;
                        C_GuideFrameMono CGFM = t.GetComponent<C_GuideFrameMono>();
                        // Like step 77, this reads the guide value from m_streagth_guide and
                        // passes a size to m_kongtex below.
                        CGFM.show(2, new Vector3(4, 9, 12), Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide.m_guide_data.getGuide_value(), this.gameObject);
                        CGFM.setshoudian(Vector3.one);
                        CGFM.m_kongtex.showTex(70, 70);

                        UIButtonMessage uibtnmsg = go.GetComponent<UIButtonMessage>();
                        // The action calls the hall singleton directly, so
                        // Z_Hall_MonoManager.Instance must be set.
                        m_guideaction = new Action(Z_Hall_MonoManager.Instance.okjinruzhenwu);
                        Const.setGameActorControl(false);
                        m_valuecollider.enabled = true;
                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                }
                break;
            case 83:
                // Marks step 83 finished and returns at once. No frame or action is prepared, and
                // the current m_guideaction is left as it was.
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(83);
                return;
            case 84:
                {
                    // Targets a button inside the zhenwu info panel under the right anchor.
                    GameObject go = GameObject.Find("anchor_right/baseinfo/zhenwu/xunzhaobtn");
                    if (null != go)
                    {
                        Transform t = go.transform.FindChild("guideframe");
                        if (null == t)
                        {
                            GameObject guideobj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            guideobj.transform.name = "guideframe";
                            guideobj.transform.parent = go.transform;
                            // Offset (7, -5) from the button and placed at z -1100. Because this
                            // case never calls SetActive, a reused frame keeps its current active
                            // state.
                            guideobj.transform.localPosition = new Vector3(7, -5, -1100);
                            guideobj.transform.localScale = Vector3.one;
                            t = guideobj.transform;
                            destroyguideframe();
                        }
                        g_guideframe = t.gameObject;
                        C_GuideFrameMono CGFM = t.GetComponent<C_GuideFrameMono>();
                        CGFM.show(4, new Vector3(6, 6, 16), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        CGFM.setshoudian(Vector3.one);
                        // Passes 80×80 to m_kongtex instead of the 70×70 used by the hall-button
                        // steps.
                        CGFM.m_kongtex.showTex(80, 80);

                        UIButtonMessage uibtnmsg = go.GetComponent<UIButtonMessage>();
                        C_ZhenwuInfo mono = uibtnmsg.target.GetComponent<C_ZhenwuInfo>();
                        // The button's message target must hold a C_ZhenwuInfo; its xunzhaobtn
                        // method becomes the guide action.
                        m_guideaction = new Action(mono.xunzhaobtn);

                        m_valuecollider.enabled = true;
                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                }
                break;
            case 85:
                // Same as step 83: the step is marked finished by id and the method returns
                // without touching any UI.
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(85);
                return;
            case 86:
                {
                    // The chain's final popup, parented to this transform like the popups for
                    // steps 66, 71 and 73, and fed g_showguide.
                    GameObject go = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                    GameObject m_guide = Instantiate(go, Vector3.zero, Quaternion.identity) as GameObject;
                    m_guide.transform.name = "guideframe";
                    m_guide.transform.parent = transform;
                    m_guide.transform.localPosition = new Vector3(0, -50, -100);
                    m_guide.transform.localScale = Vector3.one;
                    C_FuncDetail _funcdetail = m_guide.GetComponent<C_FuncDetail>();
                    _funcdetail.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
                    m_valuecollider.enabled = true;
                    Const.setGameActorControl(false);
                    // Cleared because this is the last step of the chain.
                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                }
                break;
        }
    }
}
