/*
 * Runs individual steps of four newbie-guide series (YunLing, pulse, ZhenHun and GuaJi), each
 * selected by an EMiddleGuideID value passed as type. Most steps find a target UI object by its
 * scene path, reuse or create a child named guideframe from m_guideframeprefab, and configure its
 * C_GuideFrameMono highlight. They then store the target script's own handler in m_guideaction.
 * The entry step of the YunLing, pulse and ZhenHun series first checks whether a later guide is
 * already finished: if so, it marks the whole series finished and stops; otherwise it resets that
 * series' guide ids. The steps share state through g_guideframe, m_guideaction, m_valuecollider
 * and the static flag C_NewbieGuideManager.g_next_is_hide_valuebg. Each step needs its target
 * object to be active in the scene at call time, because a failed GameObject.Find leaves the step
 * doing nothing.
 */
using UnityEngine;

public partial class C_MiddleGuide : MonoBehaviour {
    /// <summary>
    /// 云岭引导
    /// </summary>
    /// <param name="type"></param>
    public void YunLingGuide(int type)
    {
        // Only the YunLing ids 87 to 90 are matched; any other value falls through the switch, and
        // the call has no effect.
        switch (type)
        {
            case (int)EMiddleGuideID.ID_87:
                // Entry step: if guide-info 89 is already finished, the whole YunLing series is
                // marked finished and the method returns without showing any frame.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis((int)EGuideConst.ECONST_GUIDEINFO_89))
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries((int)EGuideConst.ECONST_SERIES_YUNLINGMIJING);
                    return;
                }
                else
                {
                    // Otherwise each guide-info id in the half-open range from ECONST_GUIDEINFO_88
                    // up to, but not including, ECONST_GUIDEINFO_91 is reset, so the later steps
                    // of this series can run again.
                    for (int i = (int)EGuideConst.ECONST_GUIDEINFO_88; i < (int)EGuideConst.ECONST_GUIDEINFO_91; i++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                    }
                    // GameObject.Find with a slash path matches only an active object at that
                    // exact hierarchy position; if the hall's top-right buttons are not shown,
                    // goop is null and nothing below is set up.
                    GameObject goop = GameObject.Find("HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/02_MeiRi");
                    if (null != goop)
                    {
                        // Reusing an existing child named guideframe keeps repeated calls from
                        // stacking several highlight frames on the same button.
                        Transform trans = goop.transform.FindChild("guideframe");
                        if (null == trans)
                        {
                            // A new frame is instantiated from m_guideframeprefab, parented under
                            // the target, and given a local z offset of -1100 with unit scale, so
                            // it is sized relative to the button.
                            GameObject obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            obj.transform.name = "guideframe";
                            obj.transform.parent = goop.transform;
                            obj.transform.localPosition = new Vector3(0, 0, -1100);
                            obj.transform.localScale = Vector3.one;
                            // destroyguideframe runs only on this creation path, and before
                            // g_guideframe is reassigned below, so that field still refers to the
                            // previous frame when it is called.
                            destroyguideframe();
                            trans = obj.transform;
                        }
                        // A reused frame may have been left inactive by an earlier step, so it is
                        // switched on whether it was reused or newly created.
                        trans.gameObject.SetActive(true);
                        // g_guideframe records the frame currently in use for the rest of this
                        // class.
                        g_guideframe = trans.gameObject;
                        C_GuideFrameMono frame = trans.GetComponent<C_GuideFrameMono>();
                        // This entry step reads its guide value from the player's m_streagth_guide
                        // record, while the later steps read C_NewbieGuideManager.g_showguide.
                        frame.show((int)EGuideStarConst.ECONST_STAR_CANGBAOTU, new Vector3(4, 9, 12), Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide.m_guide_data.getGuide_value(), this.gameObject);
                        frame.setshoudian(Vector3.one);
                        frame.m_kongtex.showTex(70, 70);
                        UIButtonMessage btn = goop.GetComponent<UIButtonMessage>();
                        // m_guideaction is a single field, so each step overwrites the action
                        // stored by the previous one; here it points at the hall manager's
                        // ShowCangBao.
                        m_guideaction = Z_Hall_MonoManager.Instance.ShowCangBao;
                        // Control of the game actor is switched off while this step is shown.
                        Const.setGameActorControl(false);
                        m_valuecollider.enabled = true;
                        // This static flag is set by every step of the first three series, true or
                        // false, so its value always reflects the most recent step.
                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                    
                }

                break;
            case (int)EMiddleGuideID.ID_88:
                // The second step targets TurnGo on the first table cell of the CangBao game,
                // which Find can only reach once that game view is active.
                GameObject dazuo = GameObject.Find("CangBao/Game/Table/00/TurnGo");
                if (null != dazuo)
                {
                    Transform trans = dazuo.transform.FindChild("guideframe");
                    if (null == trans)
                    {
                        GameObject obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = dazuo.transform;
                        obj.transform.localPosition = new Vector3(0, 0, -1100);
                        obj.transform.localScale = Vector3.one;
                        destroyguideframe();
                        trans = obj.transform;
                    }
                    trans.gameObject.SetActive(true);
                    g_guideframe = trans.gameObject;
                    C_GuideFrameMono frame = trans.GetComponent<C_GuideFrameMono>();
                    // From this step on, the guide value comes from
                    // C_NewbieGuideManager.g_showguide, the guide currently being shown.
                    frame.show((int)EGuideStarConst.ECONST_STAR_CANGBAODAZUO, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    frame.setshoudian(Vector3.one);
                    // The Z_CangBao_Game script sits on TurnGo's parent, not on TurnGo itself, so
                    // TurnToTwo is taken from the parent.
                    Z_CangBao_Game game = dazuo.transform.parent.GetComponent<Z_CangBao_Game>();
                    m_guideaction = game.TurnToTwo;
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case (int)EMiddleGuideID.ID_89:
                // The third step highlights the GoIn button of the CangBao tip dialog, using a
                // smaller z offset of -900.
                GameObject buttonobj = GameObject.Find("CangBaoTip/Des/GoInBtn");
                if (null != buttonobj)
                {
                    Transform trans = buttonobj.transform.FindChild("guideframe");
                    if (null == trans)
                    {
                        GameObject obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = buttonobj.transform;
                        obj.transform.localPosition = new Vector3(0, 0, -900);
                        obj.transform.localScale = Vector3.one;
                        trans = obj.transform;
                        destroyguideframe();
                    }
                    // Unlike the two previous steps, this one does not call SetActive, so a reused
                    // frame keeps whatever active state it already had.
                    g_guideframe = trans.gameObject;
                    C_GuideFrameMono frame = trans.GetComponent<C_GuideFrameMono>();
                    frame.show((int)EGuideStarConst.ECONST_STAR_CANGBAOTIP, new Vector3(6, 6, 16), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    frame.setshoudian(Vector3.one);
                    UIButtonMessage button = buttonobj.GetComponent<UIButtonMessage>();
                    // UIButtonMessage.target is the object the button sends its message to; the
                    // Z_CangBao_Tip script is looked up there, and its GoInBtn becomes the stored
                    // action.
                    Z_CangBao_Tip tipscript = button.target.GetComponent<Z_CangBao_Tip>();
                    m_guideaction = tipscript.GoInBtn;
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;

                }
                break;
            case (int)EMiddleGuideID.ID_90:
                // The final YunLing step highlights no button. It loads the FuncDetail prefab from
                // resources and parents it under this guide object, naming it guideframe as well.
                GameObject funcdetailobj = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                GameObject obj2 = Instantiate(funcdetailobj, Vector3.zero, Quaternion.identity) as GameObject;
                obj2.transform.name = "guideframe";
                obj2.transform.parent = this.transform;
                // The detail panel sits at a fixed offset of (0, -50, -100) from this object,
                // whereas button frames sit at their target's origin.
                obj2.transform.localPosition = new Vector3(0, -50, -100);
                obj2.transform.localScale = Vector3.one;
                C_FuncDetail func = obj2.GetComponent<C_FuncDetail>();
                // The current guide, two true flags and ECONST_STAR_HALL are passed to
                // C_FuncDetail.show; the ZhenHun series passes false as the first flag to the same
                // panel.
                func.show(C_NewbieGuideManager.g_showguide, true,true, (int)EGuideStarConst.ECONST_STAR_HALL);
                m_valuecollider.enabled = true;
                Const.setGameActorControl(false);
                // This last YunLing step clears g_next_is_hide_valuebg, where the earlier steps
                // set it.
                C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                break;
        }
    }

    /// <summary>
    /// 脉诊引导
    /// </summary>
    /// <param name="type"></param>
    public void PulseGuide(int type)
    {
        // Handles the pulse series ids 56 to 61; any other value does nothing.
        switch (type)
        {
            case (int)EMiddleGuideID.ID_56:
                // Pulse entry: if guide-info 58 is already finished, the pulse series is marked
                // finished and the method returns.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis((int)EGuideConst.ECONST_GUIDEINFO_58))
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries((int)EGuideConst.ECONST_SERIES_PULSE);
                    return;
                }
                else
                {
                    // Resets the half-open range from ECONST_GUIDEINFO_57 up to, but not
                    // including, ECONST_GUIDEINFO_62, one id per pass.
                    for (int i = (int)EGuideConst.ECONST_GUIDEINFO_57; i < (int)EGuideConst.ECONST_GUIDEINFO_62; i++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                    }
                    // No frame is created at this entry step; instead static hall flags are set
                    // (show id 1, strength and showguide on) and Const.guide_hall_is_show is
                    // cleared.
                    Z_Hall_MonoManager.g_showid = 1;
                    Z_Hall_MonoManager.g_strength = true;
                    Z_Hall_MonoManager.g_showguide = true;
                    Const.guide_hall_is_show = false;
                    m_valuecollider.enabled = true;
                    Const.setGameActorControl(false);
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case (int)EMiddleGuideID.ID_57:

                // The first pulse button is found inside the rolling panel, so the pulse panel
                // must already be open.
                GameObject obj = GameObject.Find("PulsePanel/rollingPanel/01_renMaiBtn");
                if (null != obj)
                {
                    Transform trans = obj.transform.FindChild("guideframe");
                    if (null == trans)
                    {
                        GameObject objj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        objj.transform.name = "guideframe";
                        objj.transform.parent = obj.transform;
                        objj.transform.localPosition = new Vector3(0, 0, -1100);
                        objj.transform.localScale = Vector3.one;
                        destroyguideframe();
                        trans = objj.transform;
                    }
                    trans.gameObject.SetActive(true);
                    g_guideframe = trans.gameObject;
                    C_GuideFrameMono frame = trans.GetComponent<C_GuideFrameMono>();
                    frame.show((int)EGuideStarConst.ECONST_STAR_CANGBAODAZUO, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    frame.setshoudian(Vector3.one);
                    // Z_PulseRollingBtnManager is on the button object itself, so its OnClick is
                    // stored directly, without going through a UIButtonMessage target.
                    Z_PulseRollingBtnManager btnmanager = obj.GetComponent<Z_PulseRollingBtnManager>();
                    m_guideaction = btnmanager.OnClick;
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;

                }
                break;
            case (int)EMiddleGuideID.ID_58:
                // The ChongXue button is nested under the JingMaiInfo view, which Find can only
                // reach while that view is active.
                GameObject buttonobj = GameObject.Find("PulsePanel/jingmai/JingMaiInfo/ChongXueButton");
                if (null != buttonobj)
                {
                    Transform trans = buttonobj.transform.FindChild("guideframe");
                    if (null == trans)
                    {
                        GameObject objj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        objj.transform.name = "guideframe";
                        objj.transform.parent = buttonobj.transform;
                        objj.transform.localPosition = new Vector3(0, 0, -1100);
                        objj.transform.localScale = Vector3.one;
                        destroyguideframe();
                        trans = objj.transform;
                    }
                    trans.gameObject.SetActive(true);
                    g_guideframe = trans.gameObject;
                    C_GuideFrameMono frame = trans.GetComponent<C_GuideFrameMono>();
                    frame.show((int)EGuideStarConst.ECONST_STAR_MAIZHEN, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    frame.setshoudian(Vector3.one);
                    UIButtonMessage button = buttonobj.GetComponent<UIButtonMessage>();
                    // G_PulsePanelManager is taken from the button's message target, and its
                    // ClickChongXueButton is stored as the action.
                    G_PulsePanelManager pulsemanager = button.target.GetComponent<G_PulsePanelManager>();
                    m_guideaction = pulsemanager.ClickChongXueButton;
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;

                }

                break;
            case (int)EMiddleGuideID.ID_59:
                // This step targets the yjcx object in the same JingMaiInfo view and uses the -900
                // z offset.
                GameObject jingmaiobj = GameObject.Find("PulsePanel/jingmai/JingMaiInfo/yjcx");
                if (null != jingmaiobj)
                {
                    Transform trans = jingmaiobj.transform.FindChild("guideframe");
                    if (null == trans)
                    {
                        GameObject obj2 = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj2.transform.name = "guideframe";
                        obj2.transform.parent = jingmaiobj.transform;
                        obj2.transform.localPosition = new Vector3(0, 0, -900);
                        obj2.transform.localScale = Vector3.one;
                        trans = obj2.transform;
                        destroyguideframe();
                    }
                    // As in the other -900 steps, the frame is not switched on here.
                    g_guideframe = trans.gameObject;
                    C_GuideFrameMono frame = trans.GetComponent<C_GuideFrameMono>();
                    frame.show((int)EGuideStarConst.ECONST_STAR_CANGBAODAZUO, new Vector3(6, 6, 16), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    frame.setshoudian(Vector3.one);
                    UIButtonMessage button = jingmaiobj.GetComponent<UIButtonMessage>();
                    G_PulsePanelManager pulsemanager = button.target.GetComponent<G_PulsePanelManager>();
                    // YJCX on the same G_PulsePanelManager becomes the action, replacing
                    // ClickChongXueButton from the previous step.
                    m_guideaction = pulsemanager.YJCX;
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;

                }
                break;
            case (int)EMiddleGuideID.ID_60:
                // Like YunLing's last step, this loads the FuncDetail panel under this object
                // instead of highlighting a button.
                GameObject funcdetailobj1 = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                GameObject obj3 = Instantiate(funcdetailobj1, Vector3.zero, Quaternion.identity) as GameObject;
                obj3.transform.name = "guideframe";
                obj3.transform.parent = this.transform;
                obj3.transform.localPosition = new Vector3(0, -50, -100);
                obj3.transform.localScale = Vector3.one;
                C_FuncDetail func1 = obj3.GetComponent<C_FuncDetail>();
                func1.show(C_NewbieGuideManager.g_showguide, true,true, (int)EGuideStarConst.ECONST_STAR_HALL);
                m_valuecollider.enabled = true;
                Const.setGameActorControl(false);
                // Unlike YunLing's FuncDetail step, this one sets g_next_is_hide_valuebg to true.
                C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                break;
            case (int)EMiddleGuideID.ID_61:
                // The last pulse step targets the hide object of a separate JingMaiPanel.
                GameObject hideobj = GameObject.Find("JingMaiPanel/BasePanel/hide");
                if (null != hideobj)
                {
                    Transform trans = hideobj.transform.FindChild("guideframe");
                    if (null == trans)
                    {
                        GameObject obj4 = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj4.transform.name = "guideframe";
                        obj4.transform.parent = hideobj.transform;
                        obj4.transform.localPosition = new Vector3(0, 0, -900);
                        obj4.transform.localScale = Vector3.one;
                        trans = obj4.transform;
                        destroyguideframe();
                    }
                    trans.gameObject.SetActive(true);
                    g_guideframe = trans.gameObject;
                    C_GuideFrameMono frame = trans.GetComponent<C_GuideFrameMono>();
                    // The highlight size (2.2, 2.2, 1) is much smaller than the (10, 9, 28) or (6,
                    // 6, 16) used for the other targets.
                    frame.show((int)EGuideStarConst.ECONST_STAR_MAIZHEN, new Vector3(2.2f, 2.2f, 1), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    frame.setshoudian(Vector3.one);
                    UIButtonMessage button = hideobj.GetComponent<UIButtonMessage>();
                    C_JingMaiManager jingmaijingmai = button.target.GetComponent<C_JingMaiManager>();
                    // The C_JingMaiManager found through the button's target supplies hide as the
                    // stored action.
                    m_guideaction = jingmaijingmai.hide;
                    m_valuecollider.enabled = true;
                    // The series ends with g_next_is_hide_valuebg cleared.
                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;

                }
                break;
        }

    }

    /// <summary>
    /// 阵魂引导
    /// </summary>
    /// <param name="type"></param>
    public void ZhenHunGuide(int type)
    {
        // In ZhenHun, the FuncDetail step ID_91 comes before the entry check at ID_92 in this
        // switch.
        switch (type)
        {
            case (int)EMiddleGuideID.ID_91:
                GameObject funcdetailobj = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                GameObject obj2 = Instantiate(funcdetailobj, Vector3.zero, Quaternion.identity) as GameObject;
                obj2.transform.name = "guideframe";
                obj2.transform.parent = this.transform;
                obj2.transform.localPosition = new Vector3(0, -50, -100);
                obj2.transform.localScale = Vector3.one;
                C_FuncDetail func = obj2.GetComponent<C_FuncDetail>();
                // The first flag is false here, while YunLing and pulse pass true to the same
                // panel.
                func.show(C_NewbieGuideManager.g_showguide, false, true, (int)EGuideStarConst.ECONST_STAR_HALL);
                m_valuecollider.enabled = true;
                Const.setGameActorControl(false);
                C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                break;
            case (int)EMiddleGuideID.ID_92:

                // ZhenHun entry: if guide-info 94 is already finished, the ZhenHun series is
                // marked finished and the method returns.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis((int)EGuideConst.ECONST_GUIDEINFO_94))
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries((int)EGuideConst.ECONST_SERIES_ZHENHUN);
                    return;
                }
                else
                {
                    // Resets the half-open range from ECONST_GUIDEINFO_93 up to, but not
                    // including, ECONST_GUIDEINFO_96.
                    for (int i = (int)EGuideConst.ECONST_GUIDEINFO_93; i < (int)EGuideConst.ECONST_GUIDEINFO_96; i++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                    }
                    // The same hall button, frame setup and ShowCangBao action as YunLing's entry
                    // step, so both series start from the same place.
                    GameObject goop = GameObject.Find("HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/02_MeiRi");
                    if (null != goop)
                    {
                        Transform trans = goop.transform.FindChild("guideframe");
                        if (null == trans)
                        {
                            GameObject obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            obj.transform.name = "guideframe";
                            obj.transform.parent = goop.transform;
                            obj.transform.localPosition = new Vector3(0, 0, -1100);
                            obj.transform.localScale = Vector3.one;
                            destroyguideframe();
                            trans = obj.transform;
                        }
                        trans.gameObject.SetActive(true);
                        g_guideframe = trans.gameObject;
                        C_GuideFrameMono frame = trans.GetComponent<C_GuideFrameMono>();
                        frame.show((int)EGuideStarConst.ECONST_STAR_CANGBAOTU, new Vector3(4, 9, 12), Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide.m_guide_data.getGuide_value(), this.gameObject);
                        frame.setshoudian(Vector3.one);
                        UIButtonMessage btn = goop.GetComponent<UIButtonMessage>();
                        m_guideaction = Z_Hall_MonoManager.Instance.ShowCangBao;
                        Const.setGameActorControl(false);
                        m_valuecollider.enabled = true;
                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }

                }
                break;
            case (int)EMiddleGuideID.ID_93:
                // This targets the same TurnGo object as YunLing's second step.
                GameObject dazuo = GameObject.Find("CangBao/Game/Table/00/TurnGo");
                if (null != dazuo)
                {
                    Transform trans = dazuo.transform.FindChild("guideframe");
                    if (null == trans)
                    {
                        GameObject obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = dazuo.transform;
                        obj.transform.localPosition = new Vector3(0, 0, -1100);
                        obj.transform.localScale = Vector3.one;
                        destroyguideframe();
                        trans = obj.transform;
                    }
                    trans.gameObject.SetActive(true);
                    g_guideframe = trans.gameObject;
                    C_GuideFrameMono frame = trans.GetComponent<C_GuideFrameMono>();
                    frame.show((int)EGuideStarConst.ECONST_STAR_CANGBAODAZUO, new Vector3(10, 9, 28), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    frame.setshoudian(Vector3.one);
                    // Here the UIButtonMessage is read from TurnGo's parent, and its target's
                    // Z_CangBao_UIManager supplies GoInZhenHun, so the same highlight leads to a
                    // different action than in YunLing.
                    UIButtonMessage btn = dazuo.transform.parent.GetComponent<UIButtonMessage>();
                    Z_CangBao_UIManager uimanager = btn.target.GetComponent<Z_CangBao_UIManager>();
                    m_guideaction = uimanager.GoInZhenHun;
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                break;
            case (int)EMiddleGuideID.ID_94:
                // The path includes "(Clone)", the name Unity gives an instantiated prefab, so
                // this matches only a ZhenHun panel spawned at runtime under that default name.
                GameObject challengeobj = GameObject.Find("zhenHunPanel(Clone)/body/rightPanel/challengeBtn");
                if (null != challengeobj)
                {
                    Transform trans = challengeobj.transform.FindChild("guideframe");
                    if (null == trans)
                    {
                        GameObject obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = challengeobj.transform;
                        obj.transform.localPosition = new Vector3(0, 0, -900);
                        obj.transform.localScale = Vector3.one;
                        trans = obj.transform;
                        destroyguideframe();
                    }
                    g_guideframe = trans.gameObject;
                    C_GuideFrameMono frame = trans.GetComponent<C_GuideFrameMono>();
                    frame.show((int)EGuideStarConst.ECONST_STAR_CANGBAOTIP, new Vector3(6, 6, 16), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    frame.setshoudian(Vector3.one);
                    UIButtonMessage button = challengeobj.GetComponent<UIButtonMessage>();
                    G_ZhenHunManager zhenhunscript = button.target.GetComponent<G_ZhenHunManager>();
                    // OnClickChallegeBtn, found through the challenge button's message target, is
                    // stored as the action.
                    m_guideaction = zhenhunscript.OnClickChallegeBtn;
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;

                }
                break;
            case (int)EMiddleGuideID.ID_95:
                // The closing ZhenHun step shows FuncDetail again, with the same false first flag
                // as ID_91.
                GameObject funcdetailobj1 = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                GameObject obj3 = Instantiate(funcdetailobj1, Vector3.zero, Quaternion.identity) as GameObject;
                obj3.transform.name = "guideframe";
                obj3.transform.parent = this.transform;
                obj3.transform.localPosition = new Vector3(0, -50, -100);
                obj3.transform.localScale = Vector3.one;
                C_FuncDetail func1 = obj3.GetComponent<C_FuncDetail>();
                func1.show(C_NewbieGuideManager.g_showguide,false, true, (int)EGuideStarConst.ECONST_STAR_HALL);
                m_valuecollider.enabled = true;
                Const.setGameActorControl(false);
                // The series ends with g_next_is_hide_valuebg cleared, as the YunLing series does.
                C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                break;
        }
    }

    /// <summary>
    /// 挂机引继
    /// </summary>
    /// <param name="type"></param>
    public void GuaJiGuide(int type)
    {
        // Only ID_111 is handled for GuaJi; any other value does nothing.
        switch (type)
        {
            case (int)EMiddleGuideID.ID_111:
                // The GuaJi button is found under a top-left anchor, so the fight UI holding it
                // must be active.
                GameObject guajiobj = GameObject.Find("Anchor_TL/moveobj/Btns/Guaji/guaji");
                if (null != guajiobj)
                {
                    Transform trans = guajiobj.transform.FindChild("guideframe");
                    if (null == trans)
                    {
                        GameObject obj = Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        obj.transform.name = "guideframe";
                        obj.transform.parent = guajiobj.transform;
                        // This frame uses a much smaller offset of (0, -5, -20) than the other
                        // button frames.
                        obj.transform.localPosition = new Vector3(0,-5,-20);
                        obj.transform.localScale = Vector3.one;
                        trans = obj.transform;
                        destroyguideframe();
                    }
                    g_guideframe = trans.gameObject;
                    C_GuideFrameMono frame = trans.GetComponent<C_GuideFrameMono>();
                    frame.show((int)EGuideStarConst.ECONST_STAR_CANGBAODAZUO, new Vector3(6, 6, 16), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    // The shoudian scale is 1.5 on every axis instead of the unit scale used
                    // elsewhere.
                    frame.setshoudian(new Vector3(1.5f, 1.5f, 1.5f));
                    UIButtonMessage button = guajiobj.GetComponent<UIButtonMessage>();
                    Z_FightUI_Manager btnscript = button.target.GetComponent<Z_FightUI_Manager>();
                    // This step sets only the frame and m_guideaction; m_valuecollider, actor
                    // control and g_next_is_hide_valuebg keep whatever values an earlier step
                    // left.
                    m_guideaction = btnscript.GuaBtn;
                }
                break;
        }
    }
}
