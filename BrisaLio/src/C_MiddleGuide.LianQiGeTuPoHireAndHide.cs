/*
 * Shows the centred pop-up tutorial steps for three features and handles clicks while a step is
 * shown. Each entry method switches on a guide step id and finds the target control by its scene
 * path. It then reuses or creates a "guideframe" highlight under that control and stores the
 * control's handler in m_guideaction. The static g_guideframe holds the one frame that
 * destroyguideframe removes. guideclick hides the step, runs the stored handler and reports event
 * "8". otherclick counts clicks that miss a step or closes listed steps. The
 * C_NewbieGuideManager.g_next_is_hide_valuebg flag, set by each step, decides whether hide()
 * leaves this object active.
 */
using System;
using System.Linq;
using UnityEngine;
/// <summary>
/// 新手引导，中间弹出式的
/// </summary>
public partial class C_MiddleGuide : MonoBehaviour
{
    /// <summary>
    /// 练气阁功能引导
    /// </summary>
    /// <param name="type"></param>
    public void LianQiGeGuide(int type)
    {

        // Ids 124 to 129 each form one step of this sequence, and any other id does nothing.
        switch (type)
        {
            // This entry step does not draw a frame. It resets the later steps and sets hall flags
            // so the hall opens the first one.
            case 124:
            //引导进入练气阁
                if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(127))
            {
                // If step 127 is already done, the whole of series 26 is marked finished and the
                // reset below is skipped.
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(26);
                return;
            }
                // The loop resets steps 125 through 129, which is five ids, so the series can run
                // again from the start.
                for (int i = 125; i < 130; i++)
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                }
Z_Hall_MonoManager.g_showid = 1;

                Z_Hall_MonoManager.g_strength = true;
            Z_Hall_MonoManager.g_showguide = true;

            Const.guide_hall_is_show = false;
            // The collider is enabled and actor control is turned off, so input goes to this
            // overlay.
            this.m_valuecollider.enabled = true;


                Const.setGameActorControl(false);

            // A true value makes hide() return before it deactivates this object, so the overlay
            // stays up for the next step.
            C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                break;
            case 125:
                {
                    // Nothing happens when the path does not resolve, so the step depends on that
                    // panel being open.
                    GameObject jingmai = GameObject.Find("JingMaiPanel/BasePanel/lianqige");

                    if (null != jingmai)
                    {
                        Transform m_guideframe = jingmai.transform.FindChild("guideframe");

                        // A frame that is already present is reused; a new one is made only when
                        // none exists.
                        if (null == m_guideframe)
                        {
                            GameObject go = (GameObject)GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            go.transform.name = "guideframe";
                            go.transform.parent = jingmai.transform;
                            // The frame is put at z -900 under the target so that it draws in
                            // front of the button.
                            go.transform.localPosition = new Vector3(0, 0, -900);
                            go.transform.localScale = Vector3.one;
                            m_guideframe = go.transform;
                            // This call runs before g_guideframe is set to the new frame, so it
                            // removes the previous frame, not the one just made. Calling it after
                            // the assignment would destroy the new frame.
                            destroyguideframe();
                        }


                        // The frame is reactivated because a reused frame may have been left
                        // inactive.
                        m_guideframe.gameObject.SetActive(true);

                        g_guideframe = m_guideframe.gameObject;
                        C_GuideFrameMono m_C_GuideFrameMono = m_guideframe.GetComponent<C_GuideFrameMono>();
                        // The first argument and the vector set up the frame and come from fixed
                        // numbers. The last argument passes this object to the frame.
                        m_C_GuideFrameMono.show(5, new Vector3(10, 9, 15 + 13), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        m_C_GuideFrameMono.setshoudian(Vector3.one);

                        // The stored handler is the method the real button would reach through its
                        // UIButtonMessage target, so guideclick does what the button does.
                        UIButtonMessage m_UIButtonMessage = jingmai.GetComponent<UIButtonMessage>();
                        C_JingMaiManager m_C_S_RoomUpManager = m_UIButtonMessage.target.GetComponent<C_JingMaiManager>();
                        m_guideaction = m_C_S_RoomUpManager.lianqige;
                        this.m_valuecollider.enabled = true;

                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                    break;
                }
            case 126:
                {
                    GameObject jingmai = GameObject.Find("LianQiGePanel/mainpanel/shangceng/roombtn");
                    
                    if (null != jingmai)
                    {
                        Transform m_guideframe = jingmai.transform.FindChild("guideframe");

                        if (null == m_guideframe)
                        {
                            GameObject go = (GameObject)GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            go.transform.name = "guideframe";
                            go.transform.parent = jingmai.transform;
                            go.transform.localPosition = new Vector3(0, 0, -900);
                            go.transform.localScale = Vector3.one;
                            m_guideframe = go.transform;
                            destroyguideframe();
                        }
                        g_guideframe = m_guideframe.gameObject;
                        C_GuideFrameMono m_C_GuideFrameMono = m_guideframe.GetComponent<C_GuideFrameMono>();

                            
                        m_C_GuideFrameMono.show(3, new Vector3(6, 6, 16), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        m_C_GuideFrameMono.setshoudian(Vector3.one);

                        UIButtonMessage m_UIButtonMessage = jingmai.GetComponent<UIButtonMessage>();
                        C_LianQiGeManager m_C_S_RoomUpManager = m_UIButtonMessage.target.GetComponent<C_LianQiGeManager>();
                        m_guideaction = m_C_S_RoomUpManager.roombtn;
                        this.m_valuecollider.enabled = true;

                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                    break;
                }
            // The target is the "zhanyong" child of whichever object
            // C_RoomSelectManager.g_upqualitobj holds, not a fixed path.
            case 127://点击战翁，房间升级
                {
                    GameObject zhanwengobj = null;
                    int fanwei = 70;
                    // type2 picks the frame style passed to show; it is 3 unless the name check
                    // below switches it to 4.
                    int type2 = 3;
                    if (null != C_RoomSelectManager.g_upqualitobj)
                    {
                        // This step needs the selected object to have a child named "zhanyong",
                        // because .gameObject is read straight from the FindChild result.
                        zhanwengobj = C_RoomSelectManager.g_upqualitobj.transform.FindChild("zhanyong").gameObject;
                        // Contains matches any name with the digit 3, so a name such as "x13" also
                        // gives type2 4. A name such as "x2" keeps 3.
                        if (C_RoomSelectManager.g_upqualitobj.name.Contains("3"))
                        {
                            fanwei = -fanwei;
                            type2 = 4;
                        }
                    }


                    // When no object is selected, zhanwengobj stays null and the step draws
                    // nothing.
                    if (null != zhanwengobj)
                    {
                        Transform childobj = zhanwengobj.transform.FindChild("guideframe");

                        if (null == childobj)
                        {
                            GameObject go = (GameObject)GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            go.transform.name = "guideframe";
                            go.transform.parent = zhanwengobj.transform;
                            go.transform.localPosition = new Vector3(0, 0, -900);
                            go.transform.localScale = Vector3.one;
                            childobj = go.transform;
                            destroyguideframe();
                        }

                        g_guideframe = childobj.gameObject;
                        C_GuideFrameMono m_C_GuideFrameMono = childobj.GetComponent<C_GuideFrameMono>();
                        m_C_GuideFrameMono.show(type2, new Vector3(6, 6, 16), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        m_C_GuideFrameMono.setshoudian(Vector3.one);

                        UIButtonMessage m_UIButtonMessage = zhanwengobj.GetComponent<UIButtonMessage>();
                        C_RoomPack m_C_S_RoomUpManager = m_UIButtonMessage.target.GetComponent<C_RoomPack>();
                        m_guideaction = m_C_S_RoomUpManager.zhanyong;
                        this.m_valuecollider.enabled = true;

                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                }
                break;
            case 128:
                {
                    // The same pattern targets the return button on the lianqige panel, and the
                    // stored handler is C_LianQiGeManager.fanhui.
                    GameObject jingmai = GameObject.Find("LianQiGePanel/mylianqige/fanhui");

                    if (null != jingmai)
                    {
                        Transform m_guideframe = jingmai.transform.FindChild("guideframe");

                        if (null == m_guideframe)
                        {
                            GameObject go = (GameObject)GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            go.transform.name = "guideframe";
                            go.transform.parent = jingmai.transform;
                            go.transform.localPosition = new Vector3(0, 0, -900);
                            go.transform.localScale = Vector3.one;
                            m_guideframe = go.transform;
                            destroyguideframe();
                        }


                        g_guideframe = m_guideframe.gameObject;
                        C_GuideFrameMono m_C_GuideFrameMono = m_guideframe.GetComponent<C_GuideFrameMono>();
                            m_C_GuideFrameMono.show(3, new Vector3(6, 6, 16), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        m_C_GuideFrameMono.setshoudian(Vector3.one);

                        UIButtonMessage m_UIButtonMessage = jingmai.GetComponent<UIButtonMessage>();
                        C_LianQiGeManager m_C_S_RoomUpManager = m_UIButtonMessage.target.GetComponent<C_LianQiGeManager>();
                        m_guideaction = m_C_S_RoomUpManager.fanhui;
                        this.m_valuecollider.enabled = true;

                        C_NewbieGuideManager.g_next_is_hide_valuebg = true;
                    }
                    break;
                }
            // The last step shows a FuncDetail panel in place of a highlight frame.
            case 129:
                {
                    // The panel is parented to this object, so it is hidden along with it when
                    // hide() deactivates this object.
                    GameObject gongjilgameobj = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                    // The local m_tempobj shadows the field of the same name, so the field that
                    // hide() destroys is never set here.
                    GameObject m_tempobj = (GameObject)GameObject.Instantiate(gongjilgameobj, Vector3.zero, Quaternion.identity) as GameObject;
                m_tempobj.transform.name = "guideframe";
                m_tempobj.transform.parent = this.transform;
                m_tempobj.transform.transform.localPosition = new Vector3(0, -50, -100);
                    m_tempobj.transform.localScale = Vector3.one;
                    C_FuncDetail C_FuncDetail = m_tempobj.GetComponent<C_FuncDetail>();
                    // The current guide and the number 10207 are passed straight to
                    // C_FuncDetail.show.
                    C_FuncDetail.show(C_NewbieGuideManager.g_showguide, true, true, 10207);
                this.m_valuecollider.enabled = true;

                Const.setGameActorControl(false);
                // A false value lets hide() deactivate this object, which ends the overlay after
                // this panel.
                C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                break;
                }
        }
    }
    /// <summary>
    /// 突破引导
    /// </summary>
    /// <param name="type"></param>
    public void TuPoGuide(int type)
    {

        // Ids 130 to 132 are the steps of this sequence, and any other id is ignored.
        switch (type)
        {
            case 130:
                {
                    GameObject gongjilgameobj = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
                    GameObject m_tempobj = (GameObject)GameObject.Instantiate(gongjilgameobj, Vector3.zero, Quaternion.identity) as GameObject;
                    m_tempobj.transform.name = "guideframe";
                    m_tempobj.transform.parent = this.transform;
                    m_tempobj.transform.transform.localPosition = new Vector3(0, -50, -100);
                    m_tempobj.transform.localScale = Vector3.one;
                    C_FuncDetail C_FuncDetail = m_tempobj.GetComponent<C_FuncDetail>();
                    // Unlike case 129, the panel gets the player's m_streagth_guide and not the
                    // current guide.
                    C_FuncDetail.show(Z_Player_Manager.getInstants().getPlayer_GuideInfo().m_streagth_guide, true, true, 10207);
                    this.m_valuecollider.enabled = true;

                    Const.setGameActorControl(false);
                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                    break;
                }
            case 131:
                {
                    // If step 132 is done, series 33 is finished and the method returns without
                    // changing any hall flag.
                    if (Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(132))
                    {
                        Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(33);
                        return;
                    }
                    // The loop bounds 132 and 133 reset exactly one step, id 132.
                    for (int i = 132; i <133; i++)
                    {
                       Z_Player_Manager.getInstants().getPlayer_GuideInfo().ResetGuide(i);
                    }
                    // Unlike case 124, this sets g_showid 7 and leaves
                    // Z_Hall_MonoManager.g_strength unchanged.
                    Z_Hall_MonoManager.g_showid = 7;
                    

                    Z_Hall_MonoManager.g_showguide = true;

                    Const.guide_hall_is_show = false;
                    
                    C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                    break;
                }
            case 132:
                {
                    // The target is a button under MyRole, and the stored handler opens ZhuanZhi
                    // through SL_MyRoleManager.
                    GameObject jingmai = GameObject.Find("MyRole/UI/DownFuncBtns/ZhuanZhi_btn");

                    if (null != jingmai)
                    {
                        Transform m_guideframe = jingmai.transform.FindChild("guideframe");

                        if (null == m_guideframe)
                        {
                            GameObject go = (GameObject)GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            go.transform.name = "guideframe";
                            go.transform.parent = jingmai.transform;
                            go.transform.localPosition = new Vector3(0, 0, -900);
                            go.transform.localScale = Vector3.one;
                            m_guideframe = go.transform;
                            destroyguideframe();
                        }


                        m_guideframe.gameObject.SetActive(true);

                        g_guideframe = m_guideframe.gameObject;
                        C_GuideFrameMono m_C_GuideFrameMono = m_guideframe.GetComponent<C_GuideFrameMono>();
                        m_C_GuideFrameMono.show(3, new Vector3(10, 9, 15 + 13), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        m_C_GuideFrameMono.setshoudian(Vector3.one);

                        UIButtonMessage m_UIButtonMessage = jingmai.GetComponent<UIButtonMessage>();
                        SL_MyRoleManager m_C_S_RoomUpManager = m_UIButtonMessage.target.GetComponent<SL_MyRoleManager>();
                        // This case does not enable m_valuecollider, unlike the other frame steps.
                        m_guideaction = m_C_S_RoomUpManager.ShowZhuanZhi;

                        C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// 雇佣引导
    /// </summary>
    /// <param name="type"></param>
    public void HireGuide(int type)
    {
        // Ids 147, 148, 149 and 150 are handled here; 149 only marks itself finished.
        switch (type)
        {
            case 147:
                {
                    GameObject jingmai = GameObject.Find("LevelInfoPanel(Clone)/uiPanel/levelPanel/btnPanelRight/employBtn");
                    if (null != jingmai)
                    {
                        Transform m_guideframe = jingmai.transform.FindChild("guideframe");

                        // Everything in this case, including show and the change to g_guideframe,
                        // happens only when the button has no frame yet. If a frame exists, the
                        // step changes nothing.
                        if (null == m_guideframe)
                        {
                            GameObject go = (GameObject)GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            go.transform.name = "guideframe";
                            go.transform.parent = jingmai.transform;
                            // This frame sits at z -80, nearer than the -900 the other steps use.
                            go.transform.localPosition = new Vector3(0, 0, -80);
                            go.transform.localScale = Vector3.one;

                            destroyguideframe();
                            g_guideframe = go;
                            // The string form of GetComponent with an as-cast gives null if the
                            // prefab has no C_GuideFrameMono, and show then throws.
                            C_GuideFrameMono m_C_GuideFrameMono = go.GetComponent("C_GuideFrameMono") as C_GuideFrameMono;
                            // null is passed in place of this object, and m_guideaction is not
                            // set, so guideclick runs no handler for this step.
                            m_C_GuideFrameMono.show(4, new Vector3(6, 1, 10 + 12), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), null);
                            m_C_GuideFrameMono.setshoudian(Vector3.one);

                        }

                    }
                }
                break;
            case 148:
                {
                    GameObject jingmai = GameObject.Find("LevelInfoPanel(Clone)/uiPanel/employPanel/friendListPanel");
                    
                    if (null != jingmai)
                    {
                        Transform m_guideframe = jingmai.transform.FindChild("guideframe");

                        if (null == m_guideframe)
                        {
                            GameObject go = (GameObject)GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            go.transform.name = "guideframe";
                            go.transform.parent = jingmai.transform;
                            // The offset (270, 35, -300) moves the frame away from the centre of
                            // the friend list.
                            go.transform.localPosition = new Vector3(270, 35, -300);
                            go.transform.localScale = Vector3.one;
                            // Here destroyguideframe runs before g_guideframe is reassigned below,
                            // so only the old frame is removed.
                            destroyguideframe();
                            m_guideframe = go.transform;

                        }


                        m_guideframe.gameObject.SetActive(true);

                        g_guideframe = m_guideframe.gameObject;
                        C_GuideFrameMono m_C_GuideFrameMono = m_guideframe.GetComponent("C_GuideFrameMono") as C_GuideFrameMono;

                         m_C_GuideFrameMono.show(4, new Vector3(4, 9, 12), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        m_C_GuideFrameMono.setshoudian(Vector3.one);
                        // The handler is bound only when the list has at least two children. It
                        // uses the child at index 1, so a list with one child leaves m_guideaction
                        // unchanged.
                        if (jingmai.transform.childCount>1)
                        {
                            Transform guyongobj = jingmai.transform.GetChild(1);
                            G_EmployFriendItem m_G_EmployFriendItem = guyongobj.GetComponent<G_EmployFriendItem>();
                            m_guideaction = m_G_EmployFriendItem.guyong;
                        }

                        this.m_valuecollider.enabled = true;
                    }
                    break;
                }
            case 149:
                {
                    // Step 149 has no UI; it is marked finished by id and the method returns at
                    // once.
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(149);
                    return;
                }
            case 150:
                {
                    GameObject jingmai = GameObject.Find("LevelInfoPanel(Clone)/uiPanel/employPanel/tongguan");

                    if (null != jingmai)
                    {
                        Transform m_guideframe = jingmai.transform.FindChild("guideframe");

                        if (null == m_guideframe)
                        {
                            GameObject go = (GameObject)GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            go.transform.name = "guideframe";
                            go.transform.parent = jingmai.transform;
                            go.transform.localPosition = new Vector3(0, 0, -300);
                            go.transform.localScale = Vector3.one;
                            m_guideframe = go.transform;
                            destroyguideframe();
                        }


                        g_guideframe = m_guideframe.gameObject;
                        C_GuideFrameMono m_C_GuideFrameMono = m_guideframe.GetComponent("C_GuideFrameMono") as C_GuideFrameMono;
                        m_C_GuideFrameMono.show(2, new Vector3(6, 1, 10 + 12), C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value(), this.gameObject);
                        m_C_GuideFrameMono.setshoudian(Vector3.one);

                        UIButtonMessage m_UIButtonMessage = jingmai.GetComponent<UIButtonMessage>();
                        G_EmployFriendManager m_G_EmployFriendManager = m_UIButtonMessage.target.GetComponent<G_EmployFriendManager>();
                        m_guideaction = m_G_EmployFriendManager.guyongenter;
                        this.m_valuecollider.enabled = true;
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// 隐藏引导
    /// </summary>
    public void hide()
    {
        // The state is reset in a fixed order: flags and effects first, then the temporary
        // objects, then the shared frame.
        this.m_isshow = false;
        this.m_rightjiantoutexiao.SetActive(false);
        this.m_diantexiao.SetActive(false);
        if (null != this.m_tempobj)
        {
            Destroy(this.m_tempobj);
            this.m_tempobj = null;
        }
        // The shared highlight frame is removed here, so every hide leaves at most the tip objects
        // inactive but still present.
        destroyguideframe();
        if (null != this.m_tishiguide)
        {
            this.m_tishiguide.SetActive(false);
        }
        if (null != this.m_shangtexiao)
        {
            this.m_shangtexiao.SetActive(false);
        }
        if (null != this.m_instaobj)
        {
            Destroy(this.m_instaobj);
        }
        // g_showtype returns to 0, and hall guides are allowed to show again through
        // Const.guide_hall_is_show.
        g_showtype = 0;
        Const.guide_hall_is_show = true;


        // Steps that set this flag to true keep this object active, so the next step can reuse the
        // overlay without reactivating it.
        if (C_NewbieGuideManager.g_next_is_hide_valuebg)
        {
            return;
        }
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 删除指引框
    /// </summary>
    public static void destroyguideframe()
    {
        // Only the frame held in g_guideframe is removed. Frames found and reused through
        // FindChild are removed only after they have been assigned to it.
        if (null != g_guideframe)
        {
            // DestroyImmediate removes the object now, not at the end of the frame, so a FindChild
            // for "guideframe" later in the same frame will not find it.
            DestroyImmediate(g_guideframe);
            g_guideframe = null;
        }
    }
    /// <summary>
    /// 点击其他位置
    /// </summary>
    public void otherclick()
    {
        // The counting branch runs only when there is no current guide and no stored handler.
        if (C_NewbieGuideManager.g_showguide == null && null==m_guideaction)
        {
            m_kong_click += 1;
            // Clicks one to five raise the count to 5, and the sixth makes it 6, which is more
            // than 5. The count then resets and the overlay closes.
            if (m_kong_click > 5)
            {
                m_kong_click = 0;

                
                // The flag is forced to false before hide(), so the object is deactivated even if
                // the last step had set it to true.
                C_NewbieGuideManager.g_next_is_hide_valuebg = false;
                hide();
            }
        }
        else
        {
            // If a handler is stored but there is no current guide, ChecOther returns false and
            // the click is ignored.
            if (ChecOther())
            {
                hide();
                // hide() does not clear C_NewbieGuideManager.g_showguide, so its m_ID can still be
                // read after the hide.
                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("8", C_NewbieGuideManager.g_showguide.m_ID.ToString());
            }

        }
    }
    /// <summary>
    /// 点击引导操作
    /// </summary>
    public void guideclick()
    {
        // hide runs before the handler, so any frame or flag the handler sets up is not undone by
        // this click.
        hide();
        if (null != m_guideaction)
        {
            m_guideaction();
        }
        // The handler is cleared after one run, so a second click does nothing more than hide and
        // report.
        m_guideaction = null;
        // The report is skipped when no guide is current, such as after a handler that changes
        // g_showguide to null.
        if (null != C_NewbieGuideManager.g_showguide)
        {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("8", C_NewbieGuideManager.g_showguide.m_ID.ToString());
        }
    }
    /// <summary>
    /// 查看是不是观看
    /// </summary>
    /// <returns></returns>
    public bool ChecOther()
    {
        // This is a linear scan for the current guide's id in otherlist. It returns false for an
        // empty list or when there is no current guide.
        for (int i = 0; i < otherlist.Length; i++)
        {
            if (C_NewbieGuideManager.g_showguide !=null && otherlist[i]== C_NewbieGuideManager.g_showguide.m_ID)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 查看是不是爆气
    /// </summary>
    /// <param name="func"></param>
    /// <returns></returns>
    public bool ChecFuncStreagth(int func)
    {
        // The same linear scan is applied to funcstreagthlist with the func value, and an empty
        // list gives false.
        for (int i = 0; i < funcstreagthlist.Length; i++)
        {
            if (funcstreagthlist[i] == func)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 隐藏功能详细
    /// </summary>
    public void HideGongJI()
    {
        // This goes through the same path as a click elsewhere, so a listed guide closes and
        // reports, and with no guide the click counts toward the six.
        otherclick();
    }
}
