/*
 * Drives three tutorial sequences, each a method that switches on a step id. The opening step of a
 * sequence (96, 116, 121) checks the player's saved guide progress, either finishes the whole
 * series or resets its later steps, and hands off to the hall by setting static flags. Most later
 * steps find a UI button in the scene and attach or reuse a highlight child named "guideframe" on
 * it. They then store that button's click handler in m_guideaction and enable m_valuecollider, so
 * the overlay can run the real handler when the player taps. The steps share g_guideframe,
 * m_guideaction, m_valuecollider and the static C_NewbieGuideManager.g_next_is_hide_valuebg flag,
 * so whichever step ran last decides what they hold.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class C_MiddleGuide : MonoBehaviour {

	/// <summary>
	/// Handles steps 96 to 109 of the ShiHun guide; an id outside that range falls through the
	/// switch and does nothing. Step 96 is the gate that decides whether the later steps may run at
	/// all; 97, 98 and 109 only record themselves as finished; and the rest build highlights or
	/// detail panels.
	/// </summary>
	public void ShiHunGuide(int type){
        switch (type) {
        case 96://点击蚀魂“石头”图标 
        {
                // If step 105 is already done, the whole series 19 is closed and nothing else
                // runs, so replaying the opening step after that point never shows the guide
                // again.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(105))
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(19);
                    return;
                }

                // Fetches goods of category 3 from the player's package, passing a {-1,-1} filter
                // pair. The list is used twice below: to find an item other than basicID 300010,
                // and for its Count.
                ArrayList package = Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(3,Z_Player_Manager.getInstants(),new int[]{-1,-1});
                bool v = false;
                // The scan stops at the first item whose basicID differs from 300010. For example,
                // a list of [300010, 300010] leaves v false, while [300010, 500] sets v on the
                // second item. An empty list never enters the loop, so v stays false.
                for (int i = 0; i < package.Count; i++)
                {
                    itemObject io = package[i] as itemObject;
                    if (io.basicID != 300010)
                    {
                        v = true;
                        break;
                    }
                }
                // With no qualifying item, the series is finished at once rather than guiding the
                // player into a panel they can't use.
                if (!v)
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(19);
                    return;
                }




                // When step 100 is already complete, only steps 102 to 109 (eight ids) are reset,
                // so the guide resumes after the part already seen instead of replaying 97 to 101.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(100))
                {
                    for (int i = 102; i < 110; i++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                    }
                }
                else
                {
                    // On a fresh run at least two goods are needed. For example, a package holding
                    // only one non-300010 item passes the scan above but ends the series here.
                    if (package.Count < 2)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(19);
                        return;
                    }
                    // Resets all thirteen steps 97 to 109, so the whole sequence can replay from
                    // its first real step.
                    for (int i = 97; i < 110; i++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                    }
                }

                // These statics are read by the hall manager, not here. g_showid is 3 for this
                // guide, while HuanRenWuGuide uses 6 for the same hand-off.
                Z_Hall_MonoManager.g_showid = 3;
                Z_Hall_MonoManager.g_strength = true;
                Z_Hall_MonoManager.g_showguide = true;
                Const.guide_hall_is_show = false;
                // The collider is enabled before control returns, so input is blocked by the
                // overlay while the hall takes over. Actor control is also switched off.
                m_valuecollider.enabled = true;
                Const.setGameActorControl(false);
                C_NewbieGuideManager.g_next_is_hide_valuebg = true;
            }
            break;
        // Steps 97 and 98 show nothing; they are marked finished by id and the method returns
        // straight away.
        case 97:
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(97);
                return;
            }
        case 98://选中魂师
            {
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(98);
                return;
            }
        case 99:
            {
                // Picks the first slot in m_kongs whose m_xiangqianbtn is active. If no slot's
                // button is active, selectedobj stays null and the whole step is skipped, leaving
                // m_guideaction unchanged from the previous step.
                GameObject selectedobj = null;
                for (int i = 0; i < C_ShiHunPanelManager.getInstance().m_xiangqianmanager.m_kongs.Length; i++)
                {
                    if (C_ShiHunPanelManager.getInstance().m_xiangqianmanager.m_kongs[i].m_xiangqianbtn.activeSelf == true)
                    {
                        selectedobj = C_ShiHunPanelManager.getInstance().m_xiangqianmanager.m_kongs[i].m_xiangqianbtn;
                        break;
                    }
                }
                if (null != selectedobj)
                {
                    // An existing "guideframe" child is reused, so running the step twice doesn't
                    // stack two highlights on the same button.
                    Transform guideframe = selectedobj.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        // A new frame is parented to the target with a local z of -900, which puts
                        // it in front of the button on the depth axis. Its scale is forced to one
                        // so the parent's scale doesn't carry over at creation.
                        GameObject temp = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        temp.transform.name = "guideframe";
                        temp.transform.parent = selectedobj.transform;
                        temp.transform.localPosition = new Vector3(0f, 0f, -900f);
                        temp.transform.localScale = Vector3.one;
                        // This runs after the new frame is parented but before g_guideframe is
                        // reassigned two lines below. At this point the field still refers to the
                        // frame from an earlier step, not the one just created.
                        destroyguideframe();
                        guideframe = temp.transform;
                    }

                    // The frame is activated in both branches, because a reused child may have
                    // been deactivated earlier.
                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    // The frame's component gets the text value of the guide currently shown by
                    // C_NewbieGuideManager.g_showguide, plus this object as the caller.
                    // setshoudian is then given Vector3.one.
                    C_GuideFrameMono key = guideframe.GetComponent<C_GuideFrameMono>();

                    key.show(4, new Vector3(10f, 9f, 28f),
                        C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    key.setshoudian(Vector3.one);

                    // The real click handler is found through the button's UIButtonMessage target.
                    // The guide invokes the same manager method the button would, rather than
                    // sending a message.
                    UIButtonMessage msg = selectedobj.GetComponent<UIButtonMessage>();
                    C_XiangQianManager question = msg.target.GetComponent<C_XiangQianManager>();

                    // m_guideaction holds the handler until the overlay is tapped. A later step
                    // overwrites it, so only the most recent step's handler survives.
                    m_guideaction = new System.Action(question.xiangqianbtn);
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
            }
            break;
        case 100:
            {
                // GameObject.Find only returns active objects, so if the panel isn't open yet the
                // step quietly does nothing.
                GameObject guideobj = GameObject.Find("xianghun/xiangqianbtn");
                if (null != guideobj)
                {
                    Transform guideframe = guideobj.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        GameObject temp = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        temp.transform.name = "guideframe";
                        temp.transform.parent = guideobj.transform;
                        temp.transform.localPosition = new Vector3(0f, 0f, -900f);
                        temp.transform.localScale = Vector3.one;
                        destroyguideframe();
                        guideframe = temp.transform;
                    }

                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    C_GuideFrameMono key = guideframe.GetComponent<C_GuideFrameMono>();

                    key.show(4, new Vector3(10f, 9f, 28f),
                        C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    key.setshoudian(Vector3.one);

                    UIButtonMessage msg = guideobj.GetComponent<UIButtonMessage>();
                    C_XiangHunManager question = msg.target.GetComponent<C_XiangHunManager>();

                    m_guideaction = new System.Action(question.xiangqianbtn);
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
            }
            break;
        case 101:
            {
                // Explanation steps don't highlight a button. They load the FuncDetail prefab as a
                // child of this guide object, also name it "guideframe", and never call
                // destroyguideframe or set g_guideframe, so an existing highlight frame stays in
                // place.
                GameObject guide = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                GameObject guideobj = GameObject.Instantiate(guide, Vector3.zero, Quaternion.identity) as GameObject;
                guideobj.transform.name = "guideframe";
                guideobj.transform.parent = this.transform;
                guideobj.transform.localPosition = new Vector3(0f, -50f, -100f);
                guideobj.transform.localScale = Vector3.one;
                C_FuncDetail value = guideobj.GetComponent<C_FuncDetail>();
                // The detail panel is handed the active guide from g_showguide together with two
                // true flags and 10207. Steps 108, 119 and 120 pass the same arguments.
                value.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
                m_valuecollider.enabled = true;
                Const.setGameActorControl(false);
                C_NewbieGuideManager.g_next_is_hide_valuebg = true;
            }
            break;
        case 102:
            {
                // Same highlight routine as step 100, but it targets the tunshi button and passes
                // 5 instead of 4 as the first argument to show.
                GameObject guideobj = GameObject.Find("ShiHunPanel/basePanel/tunshi");
                if (null != guideobj)
                {
                    Transform guideframe = guideobj.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        GameObject temp = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        temp.transform.name = "guideframe";
                        temp.transform.parent = guideobj.transform;
                        temp.transform.localPosition = new Vector3(0f, 0f, -900f);
                        temp.transform.localScale = Vector3.one;
                        destroyguideframe();
                        guideframe = temp.transform;
                    }

                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    C_GuideFrameMono key = guideframe.GetComponent<C_GuideFrameMono>();

                    key.show(5, new Vector3(10f, 9f, 28f),
                        C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    key.setshoudian(Vector3.one);

                    UIButtonMessage msg = guideobj.GetComponent<UIButtonMessage>();
                    C_ShiHunPanelManager question = msg.target.GetComponent<C_ShiHunPanelManager>();

                    m_guideaction = new System.Action(question.tunshi);
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
            }
            break;
        case 103:  //魂吞暗门点击
            {
                // The parent is looked up first and its child "fangru" second. If Left/taiziquan
                // isn't active, am stays null and the step is skipped.
                GameObject frou = GameObject.Find("Left/taiziquan");
                GameObject am = null;
                if (null != frou) am = frou.transform.FindChild("fangru").gameObject;

                if (null != am)
                {
                    Transform guideframe = am.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        GameObject temp = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        temp.transform.name = "guideframe";
                        temp.transform.parent = am.transform;
                        temp.transform.localPosition = new Vector3(0f, 0f, -900f);
                        temp.transform.localScale = Vector3.one;
                        destroyguideframe();
                        guideframe = temp.transform;
                    }

                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    C_GuideFrameMono key = guideframe.GetComponent<C_GuideFrameMono>();
                    key.show(4, new Vector3(10f, 9f, 28f),
                        C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    key.setshoudian(Vector3.one);

                    UIButtonMessage msg = am.GetComponent<UIButtonMessage>();
                    C_SoulEaterManager question = msg.target.GetComponent<C_SoulEaterManager>();

                    m_guideaction = new System.Action(question.fangru);
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
            }
            break;
        case 104:  //魂师0点击（选中一个背包里的魂师)
            {
                // The target is whatever C_SoulEaterManager.g_selectobj currently holds, so this
                // step depends on that static having been set before it runs; when it is null
                // nothing happens.
                GameObject answer = C_SoulEaterManager.g_selectobj;
                if (null != answer)
                {
                    Transform guideframe = answer.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        GameObject temp = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        temp.transform.name = "guideframe";
                        temp.transform.parent = answer.transform;
                        temp.transform.localPosition = new Vector3(0f, 0f, -900f);
                        temp.transform.localScale = Vector3.one;
                        destroyguideframe();
                        guideframe = temp.transform;
                    }

                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    C_GuideFrameMono key = guideframe.GetComponent<C_GuideFrameMono>();
                    key.show(4, new Vector3(10f, 9f, 28f),
                        C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    key.setshoudian(Vector3.one);

                    // Unlike the button-driven steps, the handler comes straight from a component
                    // on the selected object itself, not from a UIButtonMessage target.
                    C_SoulEaterpackManager nswer = answer.GetComponent<C_SoulEaterpackManager>();

                    m_guideaction = new System.Action(nswer.OnClick);
                    m_valuecollider.enabled = true;

                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
            }
            break;
        case 105: //吞噬按钮
            {
                // Highlights SwallowButton under the same Left/taiziquan parent as step 103 and
                // wires the guide to SwallowBtn. Step 107 below repeats this exactly.
                GameObject frou = GameObject.Find("Left/taiziquan");
                GameObject am = null;
                if (null != frou) am = frou.transform.FindChild("SwallowButton").gameObject;

                if (null != am)
                {
                    Transform guideframe = am.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        GameObject temp = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        temp.transform.name = "guideframe";
                        temp.transform.parent = am.transform;
                        temp.transform.localPosition = new Vector3(0f, 0f, -900f);
                        temp.transform.localScale = Vector3.one;
                        destroyguideframe();
                        guideframe = temp.transform;
                    }

                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    C_GuideFrameMono key = guideframe.GetComponent<C_GuideFrameMono>();
                    key.show(4, new Vector3(10f, 9f, 28f),
                        C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    key.setshoudian(Vector3.one);

                    UIButtonMessage msg = am.GetComponent<UIButtonMessage>();
                    C_SoulEaterManager question = msg.target.GetComponent<C_SoulEaterManager>();

                    m_guideaction = new System.Action(question.SwallowBtn);
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
            }
            break;
        case 106://介绍吞噬功能
            {
                // Step 106 builds no UI; it only sets the flag that the next step reads.
                C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                break;
            }
        case 108:
            {
                // Identical to step 101: another FuncDetail panel with the same arguments.
                GameObject guide = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                GameObject guideobj = GameObject.Instantiate(guide, Vector3.zero, Quaternion.identity) as GameObject;
                guideobj.transform.name = "guideframe";
                guideobj.transform.parent = this.transform;
                guideobj.transform.localPosition = new Vector3(0f, -50f, -100f);
                guideobj.transform.localScale = Vector3.one;
                C_FuncDetail value = guideobj.GetComponent<C_FuncDetail>();
                value.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
                m_valuecollider.enabled = true;
                Const.setGameActorControl(false);
                C_NewbieGuideManager.g_next_is_hide_valuebg = true;
            }
            break;
        case 109:
            {
                // Step 109 only records its own completion, ending the sequence that step 96
                // reset.
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(109);
                return;
            }

        case 107:
            {
                // Step 107 is placed after 109 in the switch, but case order doesn't affect
                // dispatch. It repeats step 105's SwallowButton highlight.
                GameObject frou = GameObject.Find("Left/taiziquan");
                GameObject am = null;
                if (null != frou) am = frou.transform.FindChild("SwallowButton").gameObject;

                if (null != am)
                {
                    Transform guideframe = am.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        GameObject temp = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        temp.transform.name = "guideframe";
                        temp.transform.parent = am.transform;
                        temp.transform.localPosition = new Vector3(0f, 0f, -900f);
                        temp.transform.localScale = Vector3.one;
                        destroyguideframe();
                        guideframe = temp.transform;
                    }

                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    C_GuideFrameMono key = guideframe.GetComponent<C_GuideFrameMono>();
                    key.show(4, new Vector3(10f, 9f, 28f),
                        C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    key.setshoudian(Vector3.one);

                    UIButtonMessage msg = am.GetComponent<UIButtonMessage>();
                    C_SoulEaterManager question = msg.target.GetComponent<C_SoulEaterManager>();

                    m_guideaction = new System.Action(question.SwallowBtn);
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
            }
            break;
            
        }
    }


    /// <summary>
    /// Handles steps 116 to 120 of the FuTuTa guide. Step 116 is the gate and hall-button
    /// highlight, 117 and 118 highlight buttons inside the CangBao and DiYuNew panels, and 119 and
    /// 120 show detail panels.
    /// </summary>
    public void FuTuTaGuide(int type) {
        switch (type)
        {
            case 116:   //服饰塔引导开启引导
                {
                // Completion of step 117 closes series 24 at once, so the opening highlight is
                // shown only until the player has passed the next step.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(117))
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(24);
                    return;
                }
                // The loop bound 117 to 118 resets only step 117; step 118 onward is left as
                // stored.
                for (int i = 117; i < 118; i++)
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                }

                // Targets a button nested under the hall's top-right anchor; if that path isn't
                // active, the step does nothing.
                GameObject box = GameObject.Find("HallPanel/UpPanel/Anchor_TopRight/UpBtns/Up/02_MeiRi");
                if (null != box)
                {
                    Transform guideframe = box.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {
                        GameObject temp = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        temp.transform.name = "guideframe";
                        temp.transform.parent = box.transform;
                        // This frame sits at z -1100, further forward than the -900 used
                        // elsewhere, as does step 117's.
                        temp.transform.localPosition = new Vector3(0f, 0f, -1100f);
                        temp.transform.localScale = Vector3.one;
                        destroyguideframe();
                        guideframe = temp.transform;
                    }

                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    C_GuideFrameMono key = guideframe.GetComponent<C_GuideFrameMono>();

                    // The text comes from the player's m_streagth_guide data rather than
                    // C_NewbieGuideManager.g_showguide as in the other steps. The first argument
                    // here is 5 and the vector is (4, 9, 12).
                    key.show(5, new Vector3(4f, 9f, 12f),
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide.m_guide_data.getGuide_value(), this.gameObject);
                    key.setshoudian(Vector3.one);
                    // m_kongtex is sized through showTex(70, 70), a call no other step in this
                    // file makes.
                    key.m_kongtex.showTex(70, 70);

                    UIButtonMessage msg = box.GetComponent<UIButtonMessage>();
                    // The action is the hall manager's ShowCangBao, called through its static
                    // Instance rather than through the button's message target.
                    m_guideaction = new System.Action(Z_Hall_MonoManager.Instance.ShowCangBao);
                    Const.setGameActorControl(false);
                    m_valuecollider.enabled = true;
                    C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                }
                }
                break;

            case 117: //藏宝阁聚焦引导
                {

                    // Looks for the TurnGo child of the first table entry in the CangBao panel;
                    // the frame again uses z -1100.
                    GameObject clicknpc = GameObject.Find("CangBao/Game/Table/00/TurnGo");
                    if (null != clicknpc)
                    {
                        Transform guideframe = clicknpc.transform.FindChild("guideframe");
                        if (null == guideframe)
                        {
                            GameObject temp = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            temp.transform.name = "guideframe";
                            temp.transform.parent = clicknpc.transform;
                            temp.transform.localPosition = new Vector3(0f, 0f, -1100f);
                            temp.transform.localScale = Vector3.one;
                            destroyguideframe();
                            guideframe = temp.transform;
                        }

                        guideframe.gameObject.SetActive(true);
                        g_guideframe = guideframe.gameObject;
                        C_GuideFrameMono key = guideframe.GetComponent<C_GuideFrameMono>();
                        key.show(3, new Vector3(10f, 9f, 28f), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        key.setshoudian(Vector3.one);

                        // The UIButtonMessage is read from TurnGo's parent, not from the object
                        // that receives the highlight. The frame therefore sits on the child while
                        // the handler comes from the parent's target.
                        UIButtonMessage msg = clicknpc.transform.parent.GetComponent<UIButtonMessage>();
                        Z_CangBao_UIManager question = msg.target.GetComponent<Z_CangBao_UIManager>();
                        m_guideaction = new System.Action(question.GoInFuTuTa);
                        m_valuecollider.enabled = true;
                        // From here on the FuTuTa steps set the shared flag to false, whereas
                        // every ShiHun highlight step sets it to true.
                        C_NewbieGuideManager.g_next_is_hide_valuebg = false;

                    }
                    break;
                } 
            case 118://跳转服饰塔聚焦引导
                {
                    // Highlights TiaoZhanBtn inside DiYuNewPanel, using the smaller (6, 6, 16)
                    // vector also used by step 123.
                    GameObject box = GameObject.Find("DiYuNewPanel/TiaoZhanBtn");
                    if (null != box)
                    {
                        Transform guideframe = box.transform.FindChild("guideframe");
                        if (null == guideframe)
                        {
                            GameObject temp = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            temp.transform.name = "guideframe";
                            temp.transform.parent = box.transform;
                            temp.transform.localPosition = new Vector3(0f, 0f, -900f);
                            temp.transform.localScale = Vector3.one;
                            // Here guideframe is assigned before destroyguideframe runs, but
                            // g_guideframe is still not reassigned until after the call, so the
                            // call sees the same field state as in the other steps.
                            guideframe = temp.transform;
                            destroyguideframe();
                        }
                        // Unlike most steps, the frame isn't explicitly activated, so a reused
                        // frame keeps whatever active state it already had.
                        g_guideframe = guideframe.gameObject;
                        C_GuideFrameMono key = guideframe.GetComponent<C_GuideFrameMono>();

                        key.show(4, new Vector3(6f, 6f, 16f),
                            C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(),
                            this.gameObject);
                        key.setshoudian(Vector3.one);

                        UIButtonMessage msg = box.GetComponent<UIButtonMessage>();
                        Z_DiYu_NewUIManager question = msg.target.GetComponent<Z_DiYu_NewUIManager>();

                        m_guideaction = new System.Action(question.TiaoZhanBtn);
                        // The value collider is disabled here rather than enabled, unlike the
                        // other highlight steps in this file.
                        m_valuecollider.enabled = false;
                        C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                    }
                }
                break;
            case 119: //介绍服饰塔
                {
                    // Steps 119 and 120 build the same FuncDetail panel as the ShiHun detail
                    // steps. The only difference is that they leave g_next_is_hide_valuebg false.
                    GameObject guide = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                    GameObject guideobj = GameObject.Instantiate(guide, Vector3.zero, Quaternion.identity) as GameObject;
                    guideobj.transform.name = "guideframe";
                    guideobj.transform.parent = this.transform;
                    guideobj.transform.localPosition = new Vector3(0f, -50f, -100f);
                    guideobj.transform.localScale = Vector3.one;
                    C_FuncDetail value = guideobj.GetComponent<C_FuncDetail>();
                    value.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
                    m_valuecollider.enabled = true;
                    Const.setGameActorControl(false);
                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;

                } 
                break;
            case 120://打开服饰塔
                {
                    GameObject guide = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                    GameObject guideobj = GameObject.Instantiate(guide, Vector3.zero, Quaternion.identity) as GameObject;
                    guideobj.transform.name = "guideframe";
                    guideobj.transform.parent = this.transform;
                    guideobj.transform.localPosition = new Vector3(0f, -50f, -100f);
                    guideobj.transform.localScale = Vector3.one;
                    C_FuncDetail value = guideobj.GetComponent<C_FuncDetail>();
                    value.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
                    m_valuecollider.enabled = true;
                    Const.setGameActorControl(false);
                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;

                } 
                break;
        }
    }

    /// <summary>
    /// Handles steps 121 to 123 of the HuanRenWu guide. Step 121 gates the series and hands off to
    /// the hall; 122 and 123 highlight task buttons. None of these steps writes
    /// g_next_is_hide_valuebg, so it keeps the value set by whichever guide step ran before.
    /// </summary>
    public void HuanRenWuGuide(int type) {
        switch (type)
        {
            case 121:
                // If step 122 is done, series 25 is closed and the hall hand-off below is skipped.
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(122))
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(25);
                    return;
                }
                // Resets steps 122 and 123, the two highlight steps of this series.
                for (int i = 122; i < 124; i++)
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                }
                // Same hall hand-off as ShiHun step 96, but g_showid is 6.
                Z_Hall_MonoManager.g_showid = 6;
                Z_Hall_MonoManager.g_strength = true;
                Z_Hall_MonoManager.g_showguide = true;
                Const.guide_hall_is_show = false;
                m_valuecollider.enabled = true;
                Const.setGameActorControl(false);
                break;
            case 122:
                // Highlights HuanButton in the Task panel and routes the tap to the task manager's
                // HuanButton method. The frame is activated explicitly, as in the ShiHun steps.
                GameObject huanbtn = GameObject.Find("Task/BasePanel/HuanButton");
                if (null != huanbtn)
                {
                    Transform guideframe = huanbtn.transform.FindChild("guideframe");
                    if (null == guideframe)
                    {

                        GameObject temp = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        temp.transform.name = "guideframe";
                        temp.transform.parent = huanbtn.transform;
                        temp.transform.localPosition = new Vector3(0f, 0f, -900f);
                        temp.transform.localScale = Vector3.one;
                        destroyguideframe();
                        guideframe = temp.transform;
                    }

                    guideframe.gameObject.SetActive(true);
                    g_guideframe = guideframe.gameObject;
                    C_GuideFrameMono key = guideframe.GetComponent<C_GuideFrameMono>();

                    key.show(5, new Vector3(10f, 9f, 28f),
                        C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                    key.setshoudian(Vector3.one);

                    UIButtonMessage msg = huanbtn.GetComponent<UIButtonMessage>();
                    Z_TaskManager question = msg.target.GetComponent<Z_TaskManager>();
                    m_guideaction = new System.Action(question.HuanButton);
                    m_valuecollider.enabled = true;
                }
                break;
            case 123:
                // Targets AutoFindButton in HuanPanel's right task info; it only runs when that
                // panel is active.
                GameObject huan = GameObject.Find("HuanPanel/RightTaskInfo/AutoFindButton");
                if (null != huan)
                {
                    Transform guideframe = huan.transform.FindChild("guideframe");
                    if (null == guideframe) {
                        GameObject temp = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                        temp.transform.name = "guideframe";
                        temp.transform.parent = huan.transform;
                        temp.transform.localPosition = new Vector3(0f, 0f, -900f);
                        temp.transform.localScale = Vector3.one;
                        // As in step 118, the frame is assigned first and destroyguideframe runs
                        // before g_guideframe changes. A reused frame is also not reactivated
                        // here.
                        guideframe = temp.transform;
                        destroyguideframe();
                    }
                    g_guideframe = guideframe.gameObject;
                    C_GuideFrameMono key = guideframe.GetComponent<C_GuideFrameMono>();

                    key.show(4, new Vector3(6f, 6f, 16f),
                        C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(),
                        this.gameObject);
                    key.setshoudian(Vector3.one);

                    UIButtonMessage msg = huan.GetComponent<UIButtonMessage>();
                    C_HuanTaskManager question = msg.target.GetComponent<C_HuanTaskManager>();

                    // Tapping the overlay then runs AutoFindButtonLogic on the HuanTask manager.
                    // The collider is enabled so that tap is caught.
                    m_guideaction = new System.Action(question.AutoFindButtonLogic);
                    m_valuecollider.enabled = true;
                }
                break;
        }
    }
}
