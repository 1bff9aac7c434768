/*
 * Places tutorial highlight frames and hint overlays on specific UI elements, chosen by a numeric
 * guide step passed to the three entry points of this part of C_MiddleGuide. Each framed step
 * finds its target by scene path or level-map lookup and returns quietly when the target is
 * missing. It creates nothing when the target already has a child named guideframe, so repeated
 * calls do not stack copies. New frames come from m_guideframeprefab, are parented under the
 * target and are stored in the shared g_guideframe after destroyguideframe() runs. ShanghuaGuide
 * instead instantiates a detail panel under this object, shows m_shangtexiao, and positions both
 * by a screen aspect bucket.
 */
using UnityEngine;


public partial class C_MiddleGuide : MonoBehaviour {
    // 关卡成功引导
    public void GuankaGuide(int type)
    {
        // Types not listed here, meaning every value other than 115 and 140 to 146, fall to
        // default and do nothing.
        switch (type)
        {
            case 140:
                {
                    // m_uipanel is cached across calls, so the scene lookup runs only while it is
                    // still null; the second check returns when the panel is absent from the
                    // scene.
                    if (null == m_uipanel)
                    {
                        m_uipanel = GameObject.Find("uiPanel/levelPanel");
                    }
                    if (null == m_uipanel)
                    {
                        return;
                    }

                    //引导大厅按钮
                    Transform uitra = m_uipanel.transform.FindChild("btnPanelDown/enterBtn");
                    // FindChild returns null when the path is missing, and then nothing is
                    // created.
                    if (null != uitra)
                    {
                        Transform haveTra2 = uitra.FindChild("guideframe");
                        // An existing guideframe child means the frame is already there, so a
                        // second call leaves it untouched instead of adding another copy.
                        if (null == haveTra2)
                        {
                            // The prefab is spawned at the origin and then reparented, so the
                            // local position and scale set next are relative to the button.
                            GameObject btnFrame = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            btnFrame.transform.name = "guideframe";
                            btnFrame.transform.parent = uitra;

                            btnFrame.transform.localPosition = new Vector3(0, 0, -80);
                            btnFrame.transform.localScale = Vector3.one;

                            // destroyguideframe() runs before g_guideframe is reassigned, so
                            // anything it does through that field still refers to the previous
                            // frame, not the one just created.
                            destroyguideframe();
                            g_guideframe = btnFrame;
                            C_GuideFrameMono frameMono = btnFrame.GetComponent("C_GuideFrameMono") as C_GuideFrameMono;
                            // The hora shape gets (6, 1, 22) as its vector argument, while the
                            // round shapes in the other cases pass (1, 1, 1); the last argument
                            // comes from the current guide data.
                            frameMono.show(
                            (int)C_GuideFrameMono.FrameShapeEnum.FRAME_SHAPE_hora,
                            new Vector3(6, 1, 22),
                            C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value());
                            frameMono.setshoudian(Vector3.one);
                            // The m_showparent object of the frame is switched off after show(),
                            // so it stays hidden whatever show() did to it.
                            frameMono.m_showparent.gameObject.SetActive(false);
                        }

                    }
                }
                break;
            case 141:
                {
                    // Steps 141 and 142 both mark guide 141 as finished in the player's guide info
                    // and create no frame.
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(141);
                }
                break;
            case 142:
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(141);
                }
                break;
            case 143:
                {
                    // Without a level manager there is no map to search, so the step returns.
                    if (null == G_LevelManager.instance)
                    {
                        return;
                    }
                    //引导第一关
                    GameObject levelFirst = G_LevelManager.instance.getLevelIconInMapForID(2601011);
                    // A null icon for this level ID skips the frame entirely.
                    if (null != levelFirst)
                    {
                        Transform haveTra = levelFirst.transform.FindChild("guideframe");
                        if (null == haveTra)
                        {
                            GameObject btnFrame = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            btnFrame.transform.name = "guideframe";
                            btnFrame.transform.parent = levelFirst.transform;

                            // The offset (98, 11, -60) is shared with step 145, so both level
                            // icons get the frame at the same relative spot.
                            btnFrame.transform.localPosition = new Vector3(98, 11, -60);
                            btnFrame.transform.localScale = Vector3.one;

                            destroyguideframe();
                            g_guideframe = btnFrame;
                            C_GuideFrameMono frameMono = btnFrame.GetComponent("C_GuideFrameMono") as C_GuideFrameMono;
                            frameMono.show(
                            (int)C_GuideFrameMono.FrameShapeEnum.FRAME_SHAPE_round,
                            new Vector3(1, 1, 1),
                            C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value());
                            frameMono.setshoudian(Vector3.one);
                            frameMono.m_showparent.gameObject.SetActive(false);
                        }
                    }
                }
                break;
            case 144:
                {
                    // The button is looked up by its full scene path on each call; if any segment
                    // of the path is missing, Find returns null and the step does nothing.
                    GameObject btnzidong = GameObject.Find("Anchor_TL/Self_Hp/Guaji/gua_btn");
                    if (null != btnzidong)
                    {
                        Transform haveTra = btnzidong.transform.FindChild("guideframe");
                        if (null == haveTra)
                        {
                            GameObject btnFrame = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            btnFrame.transform.name = "guideframe";
                            btnFrame.transform.parent = btnzidong.transform;
                            btnFrame.transform.localPosition = new Vector3(70, 0, -20);
                            btnFrame.transform.localScale = Vector3.one;

                            destroyguideframe();
                            g_guideframe = btnFrame;
                            C_GuideFrameMono frameMono = btnFrame.GetComponent("C_GuideFrameMono") as C_GuideFrameMono;
                            // Unlike the other framed steps, this one neither calls setshoudian
                            // nor hides m_showparent after show().
                            frameMono.show(
                            (int)C_GuideFrameMono.FrameShapeEnum.FRAME_SHAPE_round,
                            new Vector3(1, 1, 1),
                            C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value());
                        }
                    }
                }
                break;
            case 145:
                {
                    if (null == G_LevelManager.instance)
                    {
                        return;
                        
                    }
                    //引导第2关
                    if (!Z_Player_Manager.getInstants().getLevelStateData().checkLevelIsOpen(2601021))
                    {
                        // The frame is placed only once the level with this ID is open for the
                        // player; a locked level gets no hint.
                        return;
                    }
                    GameObject levelsecond = G_LevelManager.instance.getLevelIconInMapForID(2601021);
                    if (null != levelsecond)
                    {
                        Transform haveTra = levelsecond.transform.FindChild("guideframe");
                        if (null == haveTra)
                        {
                            GameObject btnFrame = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            btnFrame.transform.name = "guideframe";
                            btnFrame.transform.parent = levelsecond.transform;

                            btnFrame.transform.localPosition = new Vector3(98, 11, -60);
                            btnFrame.transform.localScale = Vector3.one;

                            destroyguideframe();
                            g_guideframe = btnFrame;
                            C_GuideFrameMono frameMono = btnFrame.GetComponent("C_GuideFrameMono") as C_GuideFrameMono;
                            frameMono.show(
                            (int)C_GuideFrameMono.FrameShapeEnum.FRAME_SHAPE_round,
                            new Vector3(1, 1, 1),
                            C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value());
                            frameMono.setshoudian(Vector3.one);
                            frameMono.m_showparent.gameObject.SetActive(false);
                        }
                    }
                }
                break;
            case 146:
                {
                    if (null == m_uipanel)
                    {
                        m_uipanel = GameObject.Find("uiPanel/levelPanel");
                    }
                    if (null == m_uipanel)
                    {
                        return;
                    }
                    //引导大厅按钮
                    Transform enterTra = m_uipanel.transform.FindChild("btnPanelDown/enterBtn");
                    // The child lookup is converted to a GameObject first; the frame, offset and
                    // size then match step 140, with the last two calls in swapped order.
                    GameObject uitra = null != enterTra ? enterTra.gameObject : null;
                    if (null != uitra)
                    {
                        Transform haveTra2 = uitra.transform.FindChild("guideframe");
                        if (null == haveTra2)
                        {
                            GameObject btnFrame = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            btnFrame.transform.name = "guideframe";
                            btnFrame.transform.parent = uitra.transform;

                            btnFrame.transform.localPosition = new Vector3(0, 0, -80);
                            btnFrame.transform.localScale = Vector3.one;

                            destroyguideframe();
                            g_guideframe = btnFrame;
                            C_GuideFrameMono frameMono = btnFrame.GetComponent("C_GuideFrameMono") as C_GuideFrameMono;
                            frameMono.show(
                            (int)C_GuideFrameMono.FrameShapeEnum.FRAME_SHAPE_hora,
                            new Vector3(6, 1, 22),
                            C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value());
                            frameMono.m_showparent.gameObject.SetActive(false);
                            frameMono.setshoudian(Vector3.one);
                        }

                    }
                }
                break;
            case 115:
                {
                    // The path runs through a cloned panel instance named baoXiangPanel(Clone), so
                    // the lookup succeeds only while that instance exists under currentPower.
                    GameObject temp = GameObject.Find("currentPower/baoXiangPanel(Clone)/Scale_Pos/AwardBtns/Award_Btn_Point0");
                    if (null != temp)
                    {
                        Transform haveTra = temp.transform.FindChild("guideframe");
                        if (null == haveTra)
                        {
                            GameObject btnFrame = GameObject.Instantiate(m_guideframeprefab, Vector3.zero, Quaternion.identity) as GameObject;
                            btnFrame.transform.name = "guideframe";
                            btnFrame.transform.parent = temp.transform;
                            btnFrame.transform.localPosition = new Vector3(0, 0, -20);
                            btnFrame.transform.localScale = Vector3.one;

                            destroyguideframe();
                            g_guideframe = btnFrame;
                            C_GuideFrameMono frameMono = btnFrame.GetComponent("C_GuideFrameMono") as C_GuideFrameMono;
                            frameMono.show(
                            (int)C_GuideFrameMono.FrameShapeEnum.FRAME_SHAPE_round,
                            new Vector3(1, 1, 1),
                            C_NewbieGuideManager.g_showguide.m_guide_data.getGuide_value());
                            frameMono.m_showparent.gameObject.SetActive(false);
                            frameMono.setshoudian(Vector3.one);
                         }
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only type 112 has an effect: it passes the strings "12" and "112" to UpdateGuideHideEvent,
    /// and every other type is ignored.
    /// </summary>
    public void showxueGuide(int type)
    {
        if (type == 112)
        {
            Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "112");
           
        }
    }

    /// <summary>
    /// Handles steps 113 and 114, which share the same guards and setup and differ in the rotation
    /// of m_shangtexiao, the offsets for each bucket, and an extra archer-only texture in 114.
    /// </summary>
    public void ShanghuaGuide(int type)
    {
        // Both branches run only when m_shangtexiao is assigned, the current level is of the fight
        // type and the level ID is not 2000001; any other combination does nothing.
        if (type == 113 && null != m_shangtexiao && G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT && G_GameDataCentre.currentLevelID != 2000001)
        {
            // An active m_shangtexiao marks the hint as already shown, so a repeated call returns
            // before instantiating a second panel.
            if (m_shangtexiao.activeSelf)
            {
                return;
            }
           // Height over width times 100, truncated to an int: 640 by 1136 gives 56.34, so 56, and
           // 768 by 1024 gives exactly 75. The if chain below uses this value as a bucket.
           int screenhigh = (int)((float)Screen.height/(float)Screen.width*100);
           
           GameObject resgameObj = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
           // The instance is parented to this object and also named guideframe; m_tempobj now
           // points at it, replacing any reference stored there before.
           GameObject gameObj = GameObject.Instantiate(resgameObj, Vector3.zero, Quaternion.identity) as GameObject;
           gameObj.transform.name = "guideframe";
           gameObj.transform.parent = this.transform;
           // This position is only a default, because every branch of the bucket chain below
           // overwrites it.
           gameObj.transform.transform.localPosition = new Vector3(0, 0, -100);
           gameObj.transform.localScale = Vector3.one;
           m_tempobj = gameObj;
           C_FuncDetail funcmono = gameObj.GetComponent<C_FuncDetail>();
           // The two false flags and 10207 are passed unchanged to C_FuncDetail.show together with
           // the current guide.
           funcmono.show(C_NewbieGuideManager.g_showguide, false, false, 10207);
            
       
            m_shangtexiao.SetActive(true);
            // Step 113 resets the effect to no rotation, whereas step 114 turns it 180 degrees
            // about z.
            m_shangtexiao.transform.localEulerAngles = new Vector3(0, 0, 0);
           // Values from 57 to 60, from 64 to 70 and above 75 match none of the named ranges and
           // take the final else; for example 600 by 960 gives 62 and takes the second branch,
           // while 66 falls through to the last.
           if (screenhigh < 57)
            {
                gameObj.transform.transform.localPosition = new Vector3(-10, -50, -100);
                m_shangtexiao.transform.localPosition = new Vector3(0, -10 , -2);

            }
            else if (screenhigh > 60 && screenhigh <= 63) //苹果6
            {
                gameObj.transform.transform.localPosition = new Vector3(-55,-65, -100);
                m_shangtexiao.transform.localPosition = new Vector3(0, -10, -2);
            }
            else if ((screenhigh > 70 && screenhigh <= 75))// 苹果4 //屏幕等比率 2 //ipad3
            {
                gameObj.transform.transform.localPosition = new Vector3(-40, -40, -100);
                m_shangtexiao.transform.localPosition = new Vector3(-15, -10, -2);
            }
            else//其他机型
            {
                gameObj.transform.transform.localPosition = new Vector3(-40, -40, -100);
                m_shangtexiao.transform.localPosition = new Vector3(0, -10, -2);

            }
        }
        else if (type == 114 && null != m_shangtexiao && G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT && G_GameDataCentre.currentLevelID != 2000001)
        {
            if (m_shangtexiao.activeSelf)
            {
                return;
            }
            int screenhigh = (int)((float)Screen.height/(float)Screen.width*100);
            
            GameObject resgameObj = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/FuncDetail");
            GameObject gameObj = GameObject.Instantiate(resgameObj, Vector3.zero, Quaternion.identity) as GameObject;
            gameObj.transform.name = "guideframe";
            gameObj.transform.parent = this.transform;
            gameObj.transform.transform.localPosition = new Vector3(0, 0, -100);
            gameObj.transform.localScale = Vector3.one;
            m_tempobj = gameObj;
            C_FuncDetail funcmono = gameObj.GetComponent<C_FuncDetail>();
            funcmono.show(C_NewbieGuideManager.g_showguide, false, false, 10207);
           
            m_shangtexiao.SetActive(true);
            m_shangtexiao.transform.localEulerAngles = new Vector3(0, 0, 180);
            // The same bucket thresholds as step 113 apply, but the panel and effect offsets
            // differ.
            if (screenhigh < 57)
            {
                gameObj.transform.transform.localPosition = new Vector3(-70, -90, -100);
                m_shangtexiao.transform.localPosition = new Vector3(0, -20, -2);
                
            }
            else if (screenhigh > 60 && screenhigh <= 63) //苹果6
            {
                gameObj.transform.transform.localPosition = new Vector3(-55, - 65, -100);
                m_shangtexiao.transform.localPosition = new Vector3(0, -10, -2);
            }
            else if ((screenhigh > 70 && screenhigh <= 75))// 苹果4 //屏幕等比率 2 //ipad3
            {
                gameObj.transform.transform.localPosition = new Vector3(-40, -30, -100);
                m_shangtexiao.transform.localPosition = new Vector3(-13, -60, -2);
            }
            else//其他机型
            {
                gameObj.transform.transform.localPosition = new Vector3(-40, -30, -100);
                m_shangtexiao.transform.localPosition = new Vector3(0, -10, -2);
                
            }
            // Only archer players get the extra texture and the enabled collider; other
            // professions stop after positioning.
            if (Z_Player_Manager.getInstants().getPlayeInfo().getProfession()==(int)Player_Profession.Archer)
            {
                {
                // The texture sits next to m_diantexiao under its parent and is found by the name
                // kongtex; it is created from the GuideKongTex prefab only when absent, so later
                // calls reuse and reposition the existing one.
                Transform haveTra2 = m_diantexiao.transform.parent.FindChild("kongtex");
                if (null == haveTra2)
                {
                    GameObject btnkongtex = Z_Tools.LoadResourcesPrefab("UI/NewbieGuide/GuideKongTex");
                    GameObject btnTexture = GameObject.Instantiate(btnkongtex, Vector3.zero, Quaternion.identity) as GameObject;
                    btnTexture.transform.name = "kongtex";
                    btnTexture.transform.parent = m_diantexiao.transform.parent;
                    haveTra2 = btnTexture.transform;
                }
                // showTex receives a pair of sizes per bucket: 150 and 160 below 57 and from 61 to
                // 63, 120 and 130 from 71 to 75, and 130 and 140 otherwise.
                if (screenhigh < 57)
                {
                    haveTra2.localPosition = new Vector3(-85, 82, 0);
                    Z_KongTex kongtexSc = haveTra2.GetComponent<Z_KongTex>();
                    kongtexSc.showTex(150, 160);
                }
                else if (screenhigh > 60 && screenhigh <= 63) //苹果6
                {
                    haveTra2.localPosition = new Vector3(-75, 92, 0);
                    Z_KongTex kongtexSc = haveTra2.GetComponent<Z_KongTex>();
                    kongtexSc.showTex(150, 160);
                }
                else if ((screenhigh > 70 && screenhigh <= 75))// 苹果4 //屏幕等比率 2 //ipad3
                {
                    haveTra2.localPosition = new Vector3(-78, 75, 0);
                    Z_KongTex kongtexSc = haveTra2.GetComponent<Z_KongTex>();
                    kongtexSc.showTex(120, 130);
                }
                else//其他机型
                {
                    haveTra2.localPosition = new Vector3(-78, 75, 0);
                    Z_KongTex kongtexSc = haveTra2.GetComponent<Z_KongTex>();
                    kongtexSc.showTex(130, 140);
                   
                }
                // m_valuecollider is enabled only on this archer path, after the texture is
                // placed.
                m_valuecollider.enabled = true;
            }
        }
        }
    }
}
