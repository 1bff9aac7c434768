/*
 * Turns the player's current task into an automatic route and then walks that route one step at a
 * time. CheckTaskPath reads the first incomplete task condition and passes it to CheckPosition or
 * CheckFinishPosition. For destinations in another scene, SelectPath and the recursive findpath
 * build a portal chain in pathlist. SetPath turns that chain into the current step
 * (G_GameDataCentre.g_findpathtype plus its value) and a queue in the parallel lists
 * g_pathtypes/g_pathvalues, then SetStart switches autopath on. Each frame, Update pops the next
 * queued step whenever g_change is raised and acts on the current one. stopfindpath or hide reset
 * the shared state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// 向导脚本
/// </summary>
public class C_AutoFindPath : MonoBehaviour
{
    // CheckPosition types: 4 paths to a level by its id.
    public enum AUTOFINDTYPE { AUTOFINDLEVEL = 4 }
    /// <summary>
    /// Indicator object: activated by Update when g_isshow is consumed, deactivated by stopfindpath
    /// and hide.
    /// </summary>
    public GameObject m_zidong;
    /// <summary>
    /// Started alongside m_zidong in Update and stopped in stopfindpath and hide.
    /// </summary>
    public C_Bowen m_bowen;
    public Transform m_parent;

    /// <summary>
    /// One-shot request to show the indicator. SetStart and Start raise it, Update consumes it and
    /// clears it, and the stop methods clear it.
    /// </summary>
    public static bool g_isshow = false;
    public static bool g_automove = false;
    /// <summary>
    /// Level the player is redirected to when a requested level is not open yet. tomaxopenlevel and
    /// CheckOpen write it, and ToOpenLevel reads it when the confirm dialog is accepted.
    /// </summary>
    public static int m_openlevelid = 0;
    /// <summary>
    /// Scratch list used by SelectPath to hold the first leg of a two-stage route while pathlist is
    /// reused for the second leg.
    /// </summary>
    public static ArrayList temppathlist = new ArrayList();
    /// <summary>
    /// Portal route filled by findpath and SelectPath. It is ordered from the portal at the target
    /// end (index 0) back to the portal in the player's current scene (last index). SetPath reads
    /// it from the end.
    /// </summary>
    public static ArrayList pathlist = new ArrayList();
    /// <summary>
    /// Convey object for the portal of the current step. Update only moves the player toward the
    /// portal when GetMyConvey returns non-null.
    /// </summary>
    private G_ConveyManager m_toconvey;

    // 寻路时的目标关卡ID
    public static int g_leveid = -1;
    // 寻路时的搜索关卡ID（用于找从当前关卡到目标关卡的路径）
    public static int g_searchlevelid = -1;
    // 寻路搜索场景ID
    public static int g_searchscenid = -1;

    /// <summary>
    /// Output list of GetPortal. GetTaskPortal clears it and returns this same instance, so each
    /// call overwrites what an earlier caller received.
    /// </summary>
    public static List<G_PortalBaseInfo> partlsit = new List<G_PortalBaseInfo>();
    /// <summary>
    /// Scene keys ("level_district") on the current recursion branch of findpath. Each key is added
    /// just before recursing into that scene and removed right after, so the set is empty again
    /// once the top-level call returns.
    /// </summary>
    private static HashSet<string> m_findpathscenes = new HashSet<string>();
    /// <summary>
    /// Same branch-local visited set as m_findpathscenes, kept separately for GetPortal so the two
    /// searches cannot interfere.
    /// </summary>
    private static HashSet<string> m_getportalscenes = new HashSet<string>();
    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        // If autopath is already active when this component starts, the indicator is requested so
        // the first Update shows it.
        if (G_GameDataCentre.g_isautofindpath)
        {
            g_isshow = true;
        }
    }

    /// <summary>
    /// Update
    /// </summary>
    void Update()
    {
        //点了路径按钮时停止寻路
        if (G_GameDataCentre.g_stopfindpath)
        {
            // The stop request is cleared before stopping so that it is acted on exactly once.
            G_GameDataCentre.g_stopfindpath = false;

            // An explicit stop takes priority over everything else this frame, including showing
            // the indicator.
            stopfindpath();
            return;
        }

        if (G_GameDataCentre.g_isautofindpath)
        {
            // While one of the two listed guide steps is showing, the guide is told that the
            // pathfinding action happened.
            if (C_NewbieGuideManager.g_showguide != null)
            {
                if (C_NewbieGuideManager.g_showguide.m_ID == 7 || C_NewbieGuideManager.g_showguide.m_ID == 122)
                {
                    Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "xunlu");
                }
            }             

            // g_change asks for the head of the queue to become the current step. g_showid is
            // reset to -1 first; the type-5 handling below relies on that -1 to take its paired
            // type-6 entry only once.
            if (G_GameDataCentre.g_change)
            {
                G_GameDataCentre.g_change = false;
                G_GameDataCentre.g_showid = -1;
                // An empty queue means the route is finished, so pathfinding stops instead of
                // leaving a stale step active.
                if (G_GameDataCentre.g_pathtypes.Count == 0)
                {
                    stopfindpath();
                    return;
                }

                // The head entry type selects how its value is cast. Types 2, 4 and 7 carry an int
                // id in g_showid, type 1 carries a Vector3 position, and types 3 and 5 carry a
                // G_PortalBaseInfo. A head of any other type, such as 6, is left in the queue and
                // the previous current step stays in effect.
                if ((int)G_GameDataCentre.g_pathtypes[0] == 1)
                {
                    // Type 1: a target position to walk to. The entry is removed from both
                    // parallel lists so they stay aligned.
                    G_GameDataCentre.g_findpathtype = (int)G_GameDataCentre.g_pathtypes[0];
                    G_GameDataCentre.g_pathposition = (Vector3)G_GameDataCentre.g_pathvalues[0];
                    G_GameDataCentre.g_pathtypes.RemoveAt(0);
                    G_GameDataCentre.g_pathvalues.RemoveAt(0);
                }
                else if ((int)G_GameDataCentre.g_pathtypes[0] == 2)
                {
                    // Type 2: an NPC id that is resolved and clicked each frame below.
                    G_GameDataCentre.g_findpathtype = (int)G_GameDataCentre.g_pathtypes[0];
                    G_GameDataCentre.g_showid = (int)G_GameDataCentre.g_pathvalues[0];
                    G_GameDataCentre.g_pathtypes.RemoveAt(0);
                    G_GameDataCentre.g_pathvalues.RemoveAt(0);
                }
                else if ((int)G_GameDataCentre.g_pathtypes[0] == 3)
                {
                    // Type 3: a portal to walk to. The next step is dequeued when g_change is
                    // raised again.
                    G_GameDataCentre.g_findpathtype = (int)G_GameDataCentre.g_pathtypes[0];
                    G_GameDataCentre.g_portalbaseinfo = (G_PortalBaseInfo)G_GameDataCentre.g_pathvalues[0];
                    G_GameDataCentre.g_pathtypes.RemoveAt(0);
                    G_GameDataCentre.g_pathvalues.RemoveAt(0);
                }
                else if ((int)G_GameDataCentre.g_pathtypes[0] == 4)
                {
                    // Type 4: a UI id that is handed to showdailog below.
                    G_GameDataCentre.g_findpathtype = (int)G_GameDataCentre.g_pathtypes[0];
                    G_GameDataCentre.g_showid = (int)G_GameDataCentre.g_pathvalues[0];
                    G_GameDataCentre.g_pathtypes.RemoveAt(0);
                    G_GameDataCentre.g_pathvalues.RemoveAt(0);
                }
                else if ((int)G_GameDataCentre.g_pathtypes[0] == 5)
                {
                    // Type 5: a map-type portal. It is followed in the queue by a type-6 entry
                    // holding the level id to search for.
                    G_GameDataCentre.g_findpathtype = (int)G_GameDataCentre.g_pathtypes[0];
                    G_GameDataCentre.g_portalbaseinfo = (G_PortalBaseInfo)G_GameDataCentre.g_pathvalues[0];
                    G_GameDataCentre.g_pathtypes.RemoveAt(0);
                    G_GameDataCentre.g_pathvalues.RemoveAt(0);
                }
                    //寻路到商城
                else if ((int)G_GameDataCentre.g_pathtypes[0] == 7)
                {
                    // Type 7: an NPC id for the shop action.
                    G_GameDataCentre.g_findpathtype = (int)G_GameDataCentre.g_pathtypes[0];
                    G_GameDataCentre.g_showid = (int)G_GameDataCentre.g_pathvalues[0];
                    G_GameDataCentre.g_pathtypes.RemoveAt(0);
                    G_GameDataCentre.g_pathvalues.RemoveAt(0);
                }
            }

            // Steps only run while playerState is 0, which SetStart sets. The matching action is
            // repeated on every frame that passes this check, not just once per step.
            if (Z_Player_Manager.getInstants().playerState == 0)
            {
                // Walk to the stored position. The same position is sent again on every frame
                // until the step changes.
                if (G_GameDataCentre.g_findpathtype == 1)
                {
                    G_CityManager.getInstance().player_touch_controller.Touch_moveTOPostion(G_GameDataCentre.g_pathposition);
                }
                else if (G_GameDataCentre.g_findpathtype == 2)
                {
                    // The NPC is looked up each frame, so if it is not in npcList yet, this step
                    // waits instead of failing.
                    G_GameDataCentre.g_pathnpc = GetToNPC(G_GameDataCentre.g_showid);
                    if (null != G_GameDataCentre.g_pathnpc)
                    {
                        G_CityManager.getInstance().NPCOnClick(G_GameDataCentre.g_pathnpc);
                    }
                }
                else if (G_GameDataCentre.g_findpathtype == 3)
                {
                    // Movement starts only when GetMyConvey finds a convey for the stored portal.
                    m_toconvey = G_GameDataCentre.GetMyConvey(G_GameDataCentre.g_portalbaseinfo);
                    if (null != m_toconvey)
                    {
                        G_CityManager.getInstance().player_touch_controller.Touch_moveTOPostion(
                        G_GameDataCentre.g_portalbaseinfo.getPosition());
                    }
                }
                else if (G_GameDataCentre.g_findpathtype == 4)
                {
                    // Opens the feature for g_showid. Most branches of showdailog stop
                    // pathfinding, which ends the route here.
                    showdailog(G_GameDataCentre.g_showid);
                }
                else if (G_GameDataCentre.g_findpathtype == 5)
                {
                    // Map-type portal step: walk to the portal and, on the first frame only, take
                    // the paired type-6 entry from the queue.
                    m_toconvey = G_GameDataCentre.GetMyConvey(G_GameDataCentre.g_portalbaseinfo);
                    if ( null != m_toconvey )
                    {
                        // Without a touch controller, nothing can move. g_change is raised again
                        // so that the next frame dequeues the following step.
                        if (null == G_CityManager.getInstance().player_touch_controller)
                        {
                            G_GameDataCentre.g_change = true;
                            return;
                        }
                        G_CityManager.getInstance().player_touch_controller.Touch_moveTOPostion(
                        G_GameDataCentre.g_portalbaseinfo.getPosition());
                        // g_showid is -1 only on the first frame after this step was dequeued.
                        // Taking the type-6 entry then sets g_showid, so later frames skip this
                        // block. Example: the queue [6, 1002003] makes g_showid and the current
                        // find level 1002003.
                        if (G_GameDataCentre.g_showid == -1)
                        {
                            if ((int)G_GameDataCentre.g_pathtypes[0] == 6)
                            {
                                G_GameDataCentre.g_showid = (int)G_GameDataCentre.g_pathvalues[0];
                                SetCurrentfindlevel(G_GameDataCentre.g_showid);
                                G_GameDataCentre.g_pathtypes.RemoveAt(0);
                                G_GameDataCentre.g_pathvalues.RemoveAt(0);
                            }
                        }
                    }
                }
                    //寻路到商城
                else if (G_GameDataCentre.g_findpathtype == 7)
                {
                    // Shop step: resolves the NPC each frame and passes it to ShopOnClick.
                    G_GameDataCentre.g_pathnpc = GetToNPC(G_GameDataCentre.g_showid);
                    G_CityManager.getInstance().ShopOnClick(G_GameDataCentre.g_pathnpc);
                }
                else
                {
                    // Any other current type, including the -1 left by a reset, ends pathfinding.
                    stopfindpath();
                }
            }
        }

        // Shows the indicator once and moves this transform to the origin with z = -1000. The stop
        // methods move it back to (10000, 10000, -400).
        if (g_isshow)
        {
            m_zidong.SetActive(true);
            m_bowen.SetStart();
            g_isshow = false;
            transform.localPosition = new Vector3(0, 0, -1000f);
        }
    }
    /// <summary>
    /// Starts a route that callers have already stored in G_GameDataCentre. It takes movement
    /// control away from the player, sets playerState to 0 so Update's step block runs, enables
    /// autopath and requests the indicator.
    /// </summary>
    public static void SetStart()
    {
        //寻路时角色进入寻路状态
        Const.setGameActorControl(false);
        Z_Player_Manager.getInstants().playerState = 0;

        G_GameDataCentre.g_isautofindpath = true;
        g_isshow = true;
    }
    /// <summary>
    /// Opens the feature panel for a UI id chosen by the route (g_findpathtype 4). Most cases first
    /// stop pathfinding and then check an unlock flag in function_open or function_other_open. A
    /// flag of 0 shows a tip and returns instead of opening the panel. Ids with no case, and case
    /// 10, only stop pathfinding.
    /// </summary>
    public void showdailog(int type)
    {
        switch (type)
        {
            case 1:

                stopfindpath();
                // This case opens the panel only when the flag is greater than 0. Every other case
                // tests for == 0 instead.
                if (Z_Player_Function.getInstants().function_open[3] > 0)
                    Z_Hall_MonoManager.Instance.Hall_Func_Btn03();
                else
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }

                break;
            case 2:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_open[1] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                    

                Z_Hall_MonoManager.Instance.Hall_Func_Btn01();
                break;
            case 3:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_open[0] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                    

                Z_Hall_MonoManager.Instance.Hall_Func_Btn00();
                break;
            case 4:
                // Case 4 does not stop pathfinding. It switches the current step to the shop type
                // with the fixed NPC id 10020, and the next Update runs the shop branch.
                G_GameDataCentre.g_showid = 10020;
                G_GameDataCentre.g_findpathtype = 7;
                G_GameDataCentre.g_isautofindpath = true;
                break;
            case 5:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_other_open[2] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                    

                // Cases 5 and 36 check the same flag and open the same panel.
                Z_Hall_MonoManager.Instance.ShowDiYu(0);

                break;
            case 6:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_other_open[3] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }

                Z_Hall_MonoManager.Instance.ShowQiangHua(null);


                break;
            case 7:
                stopfindpath();
                Z_Hall_MonoManager.Instance.Hall_Func_Btn02();
                break;
            case 8:
                stopfindpath();
                Z_Hall_MonoManager.Instance.Hall_Func_Btn08();
                break;
            case 9:
                stopfindpath();
                Z_Hall_MonoManager.Instance.Hall_Func_Btn07();
                break;
            case 10:
                stopfindpath();
                break;
            case 11:
                stopfindpath();
                // An id of -1 means there is no level-map portal, so only the stop happens.
                if (G_GameDataCentre.showLevelMapPortalId != -1)
                {
                    G_LevelManager.instance.showLevelMap(G_GameDataCentre.showLevelMapPortalId);
                }
                
                break;
            case 12:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_other_open[13] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                    
                // Cases 12 and 37 perform the same check and open the same panel.
                Z_Hall_MonoManager.Instance.ShowZhenHun();
                break;
            case 13:
                stopfindpath();
                G_BuyActivityHandler.getInstance().show(false);
                break;
            case 14:

                stopfindpath();
                Z_Hall_MonoManager.Instance.Hall_Func_Btn06();
                break;
            case 15:
                stopfindpath();
                Z_Hall_MonoManager.Instance.Hall_Func_Btn17();
                break;
            case 16:
                {
                    stopfindpath();
                    // The store page state is set before ShangCheng runs, so it is already in
                    // place when the store opens. Cases 18 and 19 do the same with other pages.
                    Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_REXIAO);

                    Z_Hall_MonoManager.Instance.ShangCheng();
                    break;
                }

            case 17:
                stopfindpath();
                C_ChatManager.g_showcom = true;
                break;
            case 18:
                {
                    stopfindpath();
                    Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_DAOJU);

                    Z_Hall_MonoManager.Instance.ShangCheng();               
                    break;
                }
            case 19:
                {
                    stopfindpath();
                    Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI);

                    Z_Hall_MonoManager.Instance.ShangCheng();
                    break;
                }
                //幻界
            case 20:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_other_open[20] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }

                Z_Hall_MonoManager.Instance.huanrenwu();
                break;
            //降临
            case 21:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_other_open[6] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                
                // Cases 21 and 23 both check function_other_open[6] but pass different indices (5
                // and 6) to StartUIIndex before opening the same panel.
                Z_CangBao_UIManager.StartUIIndex(5);
                Z_Hall_MonoManager.Instance.ShowCangBao();
                break;
            case 22:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_other_open[5] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                
                // Case 22 sets show_ui_type instead of calling StartUIIndex before opening the
                // panel.
                Z_CangBao_UIManager.show_ui_type = 1;
                Z_Hall_MonoManager.Instance.ShowCangBao();
                break;
            case 23:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_other_open[6] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                
                Z_CangBao_UIManager.StartUIIndex(6);
                Z_Hall_MonoManager.Instance.ShowCangBao();
                break;
            case 24:
            case 25:
                stopfindpath();
                // Cases 24 and 25 share one body.
                if (Z_Player_Function.getInstants().function_other_open[8] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                Z_Hall_MonoManager.Instance.ShowJingJi();
                break;
            //淬火
            case 30:
                stopfindpath();
                // Cases 30 and 33 both check function_open[4] but open different panels.
                if (Z_Player_Function.getInstants().function_open[4] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                
                Z_Hall_MonoManager.Instance.Hall_Func_Btn04();
                
                break;
            case 33:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_open[4] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }

                Z_Hall_MonoManager.Instance.showcuihuo();
                break;
            //突破
            case 31:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_open[5] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                
                Z_Hall_MonoManager.Instance.Hall_Func_Btn05();
                break;
            //乱斗山
            case 32:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_other_open[18] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                
                Z_Hall_MonoManager.Instance.ShowLuanDou();
                break;
            //世界boss
            case 35:

                stopfindpath();
                if (Z_Player_Function.getInstants().function_other_open[19] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                Z_Hall_MonoManager.Instance.ShowWorldBoss();
                break;
            case 36:

                stopfindpath();
                if (Z_Player_Function.getInstants().function_other_open[2]== 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                
                Z_Hall_MonoManager.Instance.ShowDiYu(0);
                break;

            case 37:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_other_open[13] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                Z_Hall_MonoManager.Instance.ShowZhenHun();
                break;
            case 38:
                stopfindpath();
                if (Z_Player_Function.getInstants().function_other_open[24] == 0)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                    return;
                }
                Z_Hall_MonoManager.Instance.ShowLianQiGe();
                break;
            case 39:
                {
                    stopfindpath();
                    if (Z_Player_Function.getInstants().function_other_open[0] == 0)
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                        return;
                    }
                    Z_Hall_MonoManager.Instance.ShowChouJiang();
                    break;
                }
            case 40:
                {
                    stopfindpath();
                    if (Z_Player_Function.getInstants().function_other_open[21] == 0)
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gongnengzanweikaiqi"), 0f, false);
                        return;
                    }
                    Z_Hall_MonoManager.Instance.bianqiang();
                    break;
                }
            default:
                stopfindpath();
                break;
        }
    }

    /// <summary>
    /// Ends the route and resets every piece of shared route state to its idle value: current type
    /// -1, g_showid -1, difficulty 1, both queues empty, no portal and no NPC. It returns control
    /// to the player, stops touch movement if a controller exists, and hides the indicator. It also
    /// sets g_canstopfindpath to true, which hide requires.
    /// </summary>
    public void stopfindpath()
    {
        // Control is returned first, so the player can move even if a later step in this method
        // depends on scene objects.
        Const.setGameActorControl(true);
        G_GameDataCentre.g_isautofindpath = false;
        G_GameDataCentre.g_canstopfindpath = true;
        // The touch controller can be null, for example outside a city scene, so it is checked
        // before stopping movement.
        if (null != G_CityManager.getInstance().player_touch_controller)
        {
            G_CityManager.getInstance().player_touch_controller.SetStop();
        }

        G_GameDataCentre.g_findpathtype = -1;
        G_GameDataCentre.g_pathnpc = null;
        G_GameDataCentre.g_showid = -1;
        G_GameDataCentre.g_difficulty = 1;
        G_GameDataCentre.g_pathtypes.Clear();
        G_GameDataCentre.g_pathvalues.Clear();
        G_GameDataCentre.g_isguanka = false;
        G_GameDataCentre.g_portalbaseinfo = null;
        g_isshow = false;
        m_bowen.SetStop();
        m_zidong.SetActive(false);
        // Moves this transform to (10000, 10000, -400), the same position hide uses.
        transform.localPosition = new Vector3(10000f, 10000f, -400f);
    }
    /// <summary>
    /// 键盘摇杆停止寻路
    /// </summary>
    public void hide()
    {
        // Unlike stopfindpath, this reset runs only when g_canstopfindpath is true, and it leaves
        // that flag unchanged. The two methods reset the same fields, so any route state added to
        // one needs adding to the other.
        if (!G_GameDataCentre.g_canstopfindpath)
        {
            return;
        }
        G_GameDataCentre.g_isautofindpath = false;
        Const.setGameActorControl(true);
        if (null != G_CityManager.getInstance().player_touch_controller)
        {
            G_CityManager.getInstance().player_touch_controller.SetStop();
        }
        G_GameDataCentre.g_findpathtype = -1;
        G_GameDataCentre.g_pathnpc = null;
        G_GameDataCentre.g_showid = -1;
        G_GameDataCentre.g_difficulty = 1;
        G_GameDataCentre.g_pathtypes.Clear();
        G_GameDataCentre.g_pathvalues.Clear();
        G_GameDataCentre.g_isguanka = false;
        G_GameDataCentre.g_portalbaseinfo = null;
        g_isshow = false;
        m_bowen.SetStop();
        m_zidong.SetActive(false);
        transform.localPosition = new Vector3(10000f, 10000f, -400f);
    }

    /// <summary>
    /// 第一个进度头顶的提示
    /// </summary>
    public static void CheckFirstTask()
    {
        // Uses the first task from the quest info. With no task, a tip is shown and the route
        // state is left unchanged.
        Z_Task firsttask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetFirstTask();
        if (null != firsttask)
        {
            CheckTaskPath(firsttask);

        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqianmeiyourenwukeyixunlu"), 0f, false); 
        }
    }

    /// <summary>
    /// 第一条任务，目前没有做任务ICO特殊处理，只是根据显示的名字区分，跳转时的问题
    /// </summary>
    public static string GetFirstTaskIco(out string showname)
    {
        // Returns "normal" for both outputs when there is no first task or its state matches none
        // of the branches in GetTaskIco. The process_sort outputs are discarded here.
        string res = "normal";
        showname = "normal";

        Z_Task firsttask = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetFirstTask();
        int process_sort = -1;
        int process_sort_par0 = -1;


        res = GetTaskIco(firsttask, out showname, out process_sort, out process_sort_par0);

        return res;
    }

    /// <summary>
    /// 外部调用用到的
    /// </summary>
    /// <param name="firsttask"></param>
    /// <param name="showname"></param>
    /// <param name="process_sort"></param>
    /// <param name="process_sort_par01"></param>
    /// <returns></returns>
    public static string GetTaskIco( Z_Task firsttask, out string showname, out int process_sort, out int process_sort_par01)
    {
        // Computes an icon key and display name for a task. A Going task uses its first incomplete
        // condition, a Prefinish task uses its completion kind and parameter, and a Guide task
        // uses its obtain kind and parameter. Any other state, or a null task, returns "normal"
        // for both. process_sort and process_sort_par01 report the last condition examined. They
        // stay -1 when the task is not Going.
        string res = "normal";
        showname = "normal";

        process_sort = -1;
        process_sort_par01 = -1;

        
        if (null != firsttask)
        {
            if (firsttask.m_TaskState == (int)TaskStateType.Going)
            {
                for (int i = 0; i < firsttask.m_TaskConditionsList.Count; i++)
                {
                    Z_Task_Conditions task_condition = firsttask.m_TaskConditionsList[i];

                    // The outputs are written before the completion test. When every condition is
                    // complete, they hold the last condition's values while res stays "normal".
                    process_sort = task_condition.Process_sort;

                    // process_sort_par01 keeps -1 when the condition has no parameters.
                    if (task_condition.Process_sort_par_List.Count > 0)
                    {
                        process_sort_par01 = (int)task_condition.Process_sort_par_List[0];
                    }
                    int IsComplete = task_condition.detectedCond();
                    if (IsComplete == 1)
                    {
                        continue;
                    }
                    // Condition kinds map to icons: 1 and 2 give "wupin_1" with an item name; 4,
                    // 8, 11, 12 and 13 give "fuben" with a level name; 5 and 14 give "guai_1" with
                    // a monster name; 6, 7 and 10 give "jiemian"; and 9 gives the NPC graphic.
                    if (task_condition.Process_sort == 1)                    //----收集道具
                    {
                        res = "wupin_1";
                        Z_Item_data itemdata = Z_Item_data_Control.getInstants().getItemDataByID((int)task_condition.Process_sort_par_List[0]);
                        showname = itemdata.getName(true);
                    }
                    else if (task_condition.Process_sort == 2)
                    {
                        res = "wupin_1";

                        Z_Item_data itemdata = Z_Item_data_Control.getInstants().getItemDataByID((int)task_condition.Process_sort_par_List[0]);
                        showname = itemdata.getName(true);
                    }
                    else if (task_condition.Process_sort == 4
                        || task_condition.Process_sort == 13)
                    {
                        res = "fuben";
                        showname = C_Level_Status_Control.getInstance().GetLevelNameByLevelID((int)task_condition.Process_sort_par_List[0]);
                    }
                    else if (task_condition.Process_sort == 5     //---杀死怪物
                         || task_condition.Process_sort == 14)
                    {
                        res = "guai_1";
                        Monster_Info_Data monsterinfo = Monster_Info_Data_control.getInstants().GetDataByID((int)task_condition.Process_sort_par_List[0]);
                        // When the monster is not found, showname keeps its default of "normal"
                        // while the icon is "guai_1".
                        if (monsterinfo != null)
                        {
                            showname = monsterinfo.getName();
                        }

                    }
                    else if (task_condition.Process_sort == 6)
                    {
                        res = "jiemian";
                        showname = GetJieMianName((int)task_condition.Process_sort_par_List[0]);
                    }
                    else if (task_condition.Process_sort == 7)
                    {
                        res = "jiemian";
                        showname = GetJieMianName((int)task_condition.Process_sort_par_List[0]);
                    }
                    else if (task_condition.Process_sort == 8)
                    {
                        res = "fuben";
                        showname = C_Level_Status_Control.getInstance().GetLevelNameByLevelID((int)task_condition.Process_sort_par_List[0]);
                    }
                    else if (task_condition.Process_sort == 9)         //---点击NPC
                    {
                        Z_Npc_data npcdata = Z_Npc_control.getInstants().getNpcDataForID((int)task_condition.Process_sort_par_List[0]);
                        res = npcdata.Npc_graphic;
                        showname = Z_Tools.dialog_text_get(npcdata.Npc_name);
                    }
                    else if (task_condition.Process_sort == 10)
                    {
                        res = "jiemian";
                        showname = GetJieMianName((int)task_condition.Process_sort_par_List[0]);
                    }
                    else if (task_condition.Process_sort == 11)
                    {
                        res = "fuben";
                        showname = C_Level_Status_Control.getInstance().GetLevelNameByLevelID((int)task_condition.Process_sort_par_List[0]);
                    }
                    else if (task_condition.Process_sort == 12)
                    {
                        res = "fuben";
                        showname = C_Level_Status_Control.getInstance().GetLevelNameByLevelID((int)task_condition.Process_sort_par_List[0]);
                    }
                    else if (task_condition.Process_sort == 15)
                    {
                        // Kinds 15 and 16 have no parameter-based name, so the display name is
                        // empty.
                        res = "jiemian";
                        showname = string.Empty;

                    }
                    else if (task_condition.Process_sort == 16)
                    {
                        res = "fuben";
                        showname = string.Empty;
                    }
                    else
                    {
                        // Unlisted kinds build the key from the first parameter. Example: kind 3
                        // with parameter 12 gives "other_12" with the name "other".
                        res = "other_" + (int)task_condition.Process_sort_par_List[0];
                        showname = "other";
                    }

                    // Only the first incomplete condition decides the icon, which matches the
                    // condition CheckTaskPath routes to.
                    break;

                }
            }
            else if (firsttask.m_TaskState == (int)TaskStateType.Prefinish)
            {
                // Completion kind 9 shows the NPC to hand in to, and kind 0 shows the interface
                // name for id 9. Every other kind treats the completion parameter as an item id.
                if (firsttask.task_data.getComplete_sort() == 9)
                {

                    Z_Npc_data npcdata = Z_Npc_control.getInstants().getNpcDataForID(firsttask.task_data.getComplete_par());
                    res = npcdata.Npc_graphic;
                    showname = Z_Tools.dialog_text_get(npcdata.Npc_name);
                }
                else if (firsttask.task_data.getComplete_sort() == 0)
                {
                    res = "jiemian";
                    showname = GetJieMianName(9);
                }
                else
                {
                    res = "wupin_1";
                    Z_Item_data itemdata = Z_Item_data_Control.getInstants().getItemDataByID(firsttask.task_data.getComplete_par());
                    showname = itemdata.getName(true);
                }
            }
            else if (firsttask.m_TaskState == (int)TaskStateType.Guide)
            {
                if (firsttask.task_data.getObtain_sort() == 1)
                {
                    res = "wupin_1";
                    Z_Item_data itemdata = Z_Item_data_Control.getInstants().getItemDataByID(firsttask.task_data.getObtain_sort_par());
                    showname = itemdata.getName(true);

                }
                else if (firsttask.task_data.getObtain_sort() == 8)
                {
                    res = "fuben";
                    showname = C_Level_Status_Control.getInstance().GetLevelNameByLevelID(firsttask.task_data.getObtain_sort_par());
                }
                else if (firsttask.task_data.getObtain_sort() == 9)
                {
                    Z_Npc_data npcdata = Z_Npc_control.getInstants().getNpcDataForID(firsttask.task_data.getObtain_sort_par());
                    // Only this NPC lookup is null-checked. When it is null, both outputs keep
                    // "normal".
                    if (npcdata != null)
                    {
                        res = npcdata.Npc_graphic;
                        showname = Z_Tools.dialog_text_get(npcdata.Npc_name);
                    }
                }
                else if (firsttask.task_data.getObtain_sort() == 20)
                {
                    // Obtain kind 20 points to another task by id, and the icon shows the NPC from
                    // that task's completion parameter.
                    int task_id = firsttask.task_data.getObtain_sort_par();
                   
                    Z_Task_Data curenttask_data = Z_Task_Control.getInstants().getTaskDataByID(task_id);

                    if ( curenttask_data != null )
                    {
                        Z_Npc_data npcdata = Z_Npc_control.getInstants().getNpcDataForID(curenttask_data.getComplete_par());
                        res = npcdata.Npc_graphic;
                        showname = Z_Tools.dialog_text_get(npcdata.Npc_name);
                    }

                }
            }
        }

        return res;
    }

    //查找路径
    //首先根据当前任务的上下文来确定类型，只返回第一条提示
    public static void CheckTaskPath(Z_Task checktask)
    {
        // Clears the previous route with the same field resets as stopfindpath. Unlike
        // stopfindpath, it does not stop movement or hide the indicator. Every route below starts
        // from this clean state, and a task in no handled state leaves it cleared without starting
        // anything.
        G_GameDataCentre.g_findpathtype = -1;
        G_GameDataCentre.g_pathnpc = null;
        G_GameDataCentre.g_showid = -1;
        G_GameDataCentre.g_difficulty = 1;
        G_GameDataCentre.g_pathtypes.Clear();
        G_GameDataCentre.g_pathvalues.Clear();
        G_GameDataCentre.g_isguanka = false;
        G_GameDataCentre.g_portalbaseinfo = null;
        SetCurrentfindlevel(-1);

        if (checktask.m_TaskState == (int)TaskStateType.Going)
        {
            for (int i = 0; i < checktask.m_TaskConditionsList.Count; i++)
            {
                Z_Task_Conditions task_condition = checktask.m_TaskConditionsList[i];
                int IsComplete = task_condition.detectedCond();
                if (IsComplete == 1)
                {
                    continue;
                }
                // A kill condition with a nonzero dialog value routes to that value as a level
                // (CheckPosition type 4). With a dialog value of 0, the else branch below routes
                // by monster id instead (type 5).
                if (task_condition.Process_sort == 5 && (int)task_condition.Process_dialog_List[0] != 0)     //---杀死怪物
                {
                    CheckPosition(4, (int)task_condition.Process_dialog_List[0]);
                }
                else if (task_condition.Process_sort == 1)
                {
                    // Kind 1 uses its dialog value both as the difficulty and as the level id to
                    // route to.
                    G_GameDataCentre.g_difficulty = (int)task_condition.Process_dialog_List[0];
                    G_GameDataCentre.g_isguanka = true;
                    
                    CheckPosition(4, (int)task_condition.Process_dialog_List[0]);
                }
                else
                {
                    if (task_condition.Process_sort == 4
                       || task_condition.Process_sort == 11
                       || task_condition.Process_sort == 12)
                    {
                        // For level kinds 4, 11 and 12, dialog values 0 and 1 leave the difficulty
                        // at the default of 1. Any other value is stored as the difficulty, and
                        // the route is marked as a level (g_isguanka).
                        if ((int)task_condition.Process_dialog_List[0] != 0 && (int)task_condition.Process_dialog_List[0] != 1)
                        {
                            G_GameDataCentre.g_difficulty = (int)task_condition.Process_dialog_List[0];
                            G_GameDataCentre.g_isguanka = true;
                        }
                    }
                    CheckPosition(task_condition.Process_sort, (int)task_condition.Process_sort_par_List[0]);
                }

                // Only the first incomplete condition is routed. Later conditions wait until it is
                // done.
                break;


            }
        }
        else if (checktask.m_TaskState == (int)TaskStateType.Prefinish)
        {
            CheckFinishPosition(checktask.task_data.getComplete_sort(), checktask.task_data.getComplete_par());
        }
        else if (checktask.m_TaskState == (int)TaskStateType.Guide)
        {
            if (checktask.task_data.getObtain_sort() == 1)
            {
                // Obtain kind 1 maps to CheckPosition type 2, which opens UI 8.
                CheckPosition(2, checktask.task_data.getObtain_sort_par());
            }
            else if (checktask.task_data.getObtain_sort() == 8)
            {
                CheckPosition(8, checktask.task_data.getObtain_sort_par());
            }
            // 点击NPC 获取任务
            else if (checktask.task_data.getObtain_sort() == 9)
            {
                CheckPosition(9, checktask.task_data.getObtain_sort_par());
            }
            else if (checktask.task_data.getObtain_sort() == 20)
            {
                // Obtain kind 20 routes to the referenced task's completion NPC, but only when
                // that task completes by NPC (kind 9).
                Z_Task curenttask = Z_Scene_AtHome_Manager.getInstants().GetTaskById(checktask.task_data.getObtain_sort_par());

                int work_sort = curenttask.task_data.getComplete_sort();
                int work_par = curenttask.task_data.getComplete_par();
                if (work_sort == 9)
                {
                    CheckPosition(9, work_par);
                }
            }
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Turns a condition kind and its parameter into a route. Kinds 2, 3, 6, 10, 13 and 14 directly
    /// queue a UI step (type 4) with a fixed or given id. Kinds 4, 5, 7, 8, 11 and 12 find a level
    /// and scene, run SelectPath, and finish with a type-6 step. Kind 9 routes to an NPC. Kinds 15
    /// and 16 delegate. Unlisted kinds do nothing, so autopath is not started.
    /// </summary>
    public static void CheckPosition(int type, int process_sort_par)
    {
        switch (type)
        {
            case 2:
                {
                    G_GameDataCentre.g_findpathtype = 4;
                    G_GameDataCentre.g_showid = 8;
                    G_GameDataCentre.g_pathtypes.Clear();
                    G_GameDataCentre.g_pathvalues.Clear();
                    SetStart();
                    break;
                }
            case 3:
                {
                    G_GameDataCentre.g_findpathtype = 4;
                    G_GameDataCentre.g_showid = 40;
                    G_GameDataCentre.g_pathtypes.Clear();
                    G_GameDataCentre.g_pathvalues.Clear();
                    SetStart();
                    break;
                }
            case 4:
                {
                    // When the level is not open, CheckOpen has already shown its own tip, panel
                    // or confirm dialog, so this case just returns.
                    if (!CheckOpen(process_sort_par))
                    {
                        return;
                    }

                    // The level's entry portal depends on the target level, the current level and
                    // the current UI id. When no portal is found, the case ends without starting a
                    // route.
                    int uiid = G_GameDataCentre.GetUIid();
                    int portalid = G_LevelUIInformationControl.getInstance().getPortalIDForLevelID(process_sort_par
                        , G_GameDataCentre.currentLevelID, uiid);

                    G_PortalBaseInfo portalbaseinfo = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(portalid);
                    if ( null == portalbaseinfo)
                    {
                        break;
                    }

                    int levelid = portalbaseinfo.getLevelID();
                    int scenid = portalbaseinfo.getDistrictID();

                    SelectPath(levelid, scenid);
                    // The entry portal is put at index 0, the target end of pathlist, so the route
                    // ends by reaching it. The final step then uses the requested level id.
                    pathlist.Insert(0, portalbaseinfo);
                    SetPath(6, process_sort_par);
                    break;
                }
            case 5:
                {
                    int levelid = -1;
                    int scenid = -1;
                    // The monster's level and scene come from the level monster info first. When
                    // that lookup returns -1, they are derived through incidents and then
                    // districts. If that also fails, no route starts.
                    G_LevelMonsterInfoControl.getInstance().Getlevidanddisid(process_sort_par, out levelid, out scenid);
                    if (levelid == -1 || scenid == -1)
                    {
                        ArrayList incidentids = G_LevelIncidentControl.getInstance().GetIncidentsByMonster(process_sort_par);
                        ArrayList sceniids = G_DistrictBaseInfoControl.getInstance().GetSecidsByIncidetns(incidentids); 
                        G_LevelDistrictInfoControl.getInstance().GetLeveIIDBySencids(sceniids,out levelid, out scenid);
                        if ( levelid == -1 || scenid == -1 )
                        {
                            return;
                        }
                    }

                    // 验证关卡是否开放，未开放则提示前往已开放的关卡
                    if (CheckOpen(levelid) == false)
                    {
                        return;
                    }

                    SelectPath(levelid, scenid);
                    SetPath(6, levelid);
                    break;
                }
            case 6:
                {
                    G_GameDataCentre.g_findpathtype = 4;
                    G_GameDataCentre.g_showid = 6;
                    G_GameDataCentre.g_pathtypes.Clear();
                    G_GameDataCentre.g_pathvalues.Clear();
                    SetStart();
                    break;
                }
            case 7:
            case 8:
                {
                    // The parameter is a district id, and its level comes from the district info.
                    // Either id being -1 cancels the route.
                    int levelid = G_LevelDistrictInfoControl.getInstance().GetLevelID(process_sort_par);
                    if (levelid == -1 || process_sort_par == -1)
                    {
                        return;
                    }

                    // 验证关卡是否开放，未开放则提示前往已开放的关卡
                    if ( CheckOpen(levelid) == false )
                    {
                        return;
                    }

                    SelectPath(levelid, process_sort_par);
                    SetPath(6, levelid);
                    break;
                }

            case 9:
                {
                    // The value from GetNpcLevel is passed as SelectPath's level argument and the
                    // value from GetNpcScenes as its district argument. The final step (type 2)
                    // clicks the NPC once the scene is reached.
                    int levelid = Z_Npc_control.getInstants().GetNpcScenes(process_sort_par);
                    int scenid = Z_Npc_control.getInstants().GetNpcLevel(process_sort_par);
                    if (levelid == -1 || scenid == -1)
                    {
                        return;
                    }
                    SelectPath(scenid, levelid);
                    SetPath(2, process_sort_par);
                    break;
                }
            case 10:
                {
                    G_GameDataCentre.g_findpathtype = 4;
                    G_GameDataCentre.g_showid = process_sort_par;
                    G_GameDataCentre.g_pathtypes.Clear();
                    G_GameDataCentre.g_pathvalues.Clear();
                    SetStart();
                    break;
                }
            case 11:
                {
                    if (!CheckOpen(process_sort_par))
                    {
                        return;
                    }

                    int uiid = G_GameDataCentre.GetUIid();
                    int portalid = G_LevelUIInformationControl.getInstance().getPortalIDForLevelID(process_sort_par,
                         G_GameDataCentre.currentLevelID, uiid);
                    G_PortalBaseInfo portalbaseinfo = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(portalid);
                    if (null == portalbaseinfo)
                    {
                        break;
                    }
                    int levelid = portalbaseinfo.getLevelID();
                    int scenid = portalbaseinfo.getDistrictID();

                    SelectPath(levelid, scenid);
                    pathlist.Insert(0, portalbaseinfo);
                    SetPath(6, process_sort_par);
                    break;
                }
            case 12:
                {
                    if (!CheckOpen(process_sort_par))
                    {
                        return;
                    }

                    int uiid = G_GameDataCentre.GetUIid();
                    int portalid = G_LevelUIInformationControl.getInstance().getPortalIDForLevelID(process_sort_par
                        , G_GameDataCentre.currentLevelID, uiid);

                    G_PortalBaseInfo portalbaseinfo = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(portalid);
                    if (null == portalbaseinfo)
                    {
                        break;
                    }

                    int levelid = portalbaseinfo.getLevelID();
                    int scenid = portalbaseinfo.getDistrictID();

                    SelectPath(levelid, scenid);
                    pathlist.Insert(0, portalbaseinfo);
                    SetPath(6, process_sort_par);
                    break;
                }
            case 13:
            case 14:
                {
                    G_GameDataCentre.g_findpathtype = 4;
                    G_GameDataCentre.g_showid = 36;
                    G_GameDataCentre.g_pathtypes.Clear();
                    G_GameDataCentre.g_pathvalues.Clear();
                    SetStart();
                    break;
                }
            case 15:
                {
                    // Kind 15 parameters are action codes, which jinxingcaozuo maps to UI ids.
                    jinxingcaozuo(process_sort_par);
                    break;
                }
            case 16:
                tomaxopenlevel();
                return;
            default:
                break;
        }
    }

    /// <summary>
    /// Sends the player toward the highest open level. For levels that need the ZhenHun check, the
    /// ZhenHun panel opens when showZhenHunCheck returns an empty string; otherwise that string is
    /// shown as a tip. Other levels go through ToOpenLevel, which routes with CheckPosition type 4.
    /// </summary>
    public static void tomaxopenlevel()
    {

        m_openlevelid = Z_Player_Manager.getInstants().getLevelStateData().getMaxOpenLevelID();

        if (Z_Player_Manager.getInstants().getLevelStateData().checkIsZhenHun(m_openlevelid))
        {
            string str = G_SceneManager.showZhenHunCheck();
            if (string.IsNullOrEmpty(str))
            {
                G_ZhenHunManager.getInstance().show(m_openlevelid);
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(str, 0f, false);
            }
        }
        else
        {
            ToOpenLevel();
        }
    }

    /// <summary>
    /// 进行某些操作, 这些操作通常只需要点击就可以进行
    /// </summary>
    /// <param name="process_sort_par">Process_sort_par.</param>
    public static void jinxingcaozuo(int process_sort_par)
    {
        // The type is set to 4 before the switch, so every mapped code becomes a showdailog id.
        // Example: code 4 sets g_showid to 1, and showdailog case 1 handles it. Codes with no case
        // keep the current g_showid. After CheckTaskPath's reset that is -1, which makes
        // showdailog take its default case and stop pathfinding.
        G_GameDataCentre.g_findpathtype = 4;
        switch (process_sort_par)
        {
            case 1:
                G_GameDataCentre.g_showid = 6;
                break;
            case 2:
                G_GameDataCentre.g_showid = 32;
                break;
            case 3:
                G_GameDataCentre.g_showid = 24;
                break;
            case 4:
                G_GameDataCentre.g_showid = 1;
                break;
            case 5:
                G_GameDataCentre.g_showid = 2;
                break;
            case 6:
                G_GameDataCentre.g_showid = 30;
                break;
            case 7:
                G_GameDataCentre.g_showid = 30;
                break;
            case 8:
                G_GameDataCentre.g_showid = 21;

                break;
            case 9:
                G_GameDataCentre.g_showid = 22;
                break;
            case 10:
                G_GameDataCentre.g_showid = 3;
                break;
            case 11:
                G_GameDataCentre.g_showid = 35;
                break;
            case 12:
                G_GameDataCentre.g_showid = 12;
                break;
            case 13:
                // Codes 13 to 15 return before the queue reset and SetStart, because
                // tomaxopenlevel starts its own route or UI.
                tomaxopenlevel();
                return;
            case 14:
                tomaxopenlevel();
                return;
            case 15:
                tomaxopenlevel();
                return;
            case 16:
                G_GameDataCentre.g_showid = 39;
                break;
            case 17:
                    G_GameDataCentre.g_showid = 39;
                break;
            case 18:
                G_GameDataCentre.g_showid = 8;
                break;
            case 19:
                // Code 19 routes to the fixed NPC 10205 instead of a panel. The type is reset to
                // -1 first, so a failed NPC lookup returns without any active step.
                G_GameDataCentre.g_findpathtype = -1;
                int levelid = Z_Npc_control.getInstants().GetNpcScenes(10205);
                int scenid = Z_Npc_control.getInstants().GetNpcLevel(10205);
                if (levelid == -1 || scenid == -1)
                {
                    return;
                }
                SelectPath(scenid, levelid);
                SetPath(2, 10205);
                return;
            case 20:
                G_GameDataCentre.g_showid = 30;
                break;
            case 21:
                G_GameDataCentre.g_showid = 30;
                break;
        }
        G_GameDataCentre.g_pathtypes.Clear();
        G_GameDataCentre.g_pathvalues.Clear();
        SetStart();
    }

    /// <summary>
    /// Returns true when routing to leveID may proceed. The level kind is leveID / 1000000 with
    /// integer division; for example, 2003004 gives 2. A false result is never silent: it shows a
    /// tip, the ZhenHun panel, or a confirm dialog whose accept button runs ToOpenLevel and whose
    /// cancel runs quxiaogo. Kinds other than ZhenHun levels and kind 2 are always allowed.
    /// </summary>
    public static bool CheckOpen(int leveID)
    {
        int type = leveID / 1000000;
        // ZhenHun levels always return false, because they open through G_ZhenHunManager instead
        // of a route. An open level is shown directly; a closed one falls back to the highest open
        // level.
        if(Z_Player_Manager.getInstants().getLevelStateData().checkIsZhenHun(leveID))
        {
            bool isopen = Z_Player_Manager.getInstants().getLevelStateData().checkLevelIsOpen(leveID);
            if(!isopen)
            {
                m_openlevelid = Z_Player_Manager.getInstants().getLevelStateData().getMaxOpenLevelID();
                if (Z_Player_Manager.getInstants().getLevelStateData().checkIsZhenHun(m_openlevelid))
                {
                    string str = G_SceneManager.showZhenHunCheck();
                    if (string.IsNullOrEmpty(str))
                    {
                        G_ZhenHunManager.getInstance().show(m_openlevelid);
                    }
                    else
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(str, 0f, false);
                    }
                }
                else
                {
                    string name = C_Level_Status_Control.getInstance().GetLevelNameByLevelID(leveID);
                    string openname = C_Level_Status_Control.getInstance().GetLevelNameByLevelID(m_openlevelid);       
                    // The dialog text comes from a localized template. "[XXX]" is replaced with
                    // the requested level's name and "[XX]" with the name of the level to go to
                    // first.
                    string contant = Z_Tools.ui_chars_get("qianwangdefubenweikaiqixuyaotongguanxxfuben");
                    contant = contant.Replace("[XXX]",name);
                    contant = contant.Replace("[XX]",openname);
                    C_AffirmManager.ShowAffirm(contant,ToOpenLevel,quxiaogo, Z_Tools.ui_chars_get("qianwang"),string.Empty,true);
                }
            }
            else
            {
                string str = G_SceneManager.showZhenHunCheck();
                if (string.IsNullOrEmpty(str))
                {
                    G_ZhenHunManager.getInstance().show(leveID);
                }
                else
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(str, 0f, false);
                }
            }
            return false;
        }
        else if (type == 2)
        {
            bool isopen = Z_Player_Manager.getInstants().getLevelStateData().checkLevelIsOpen(leveID);
            if(!isopen)
            {
                // A closed kind-2 level redirects to the open level before it. When there is none
                // (-1), it falls back to the highest open level.
                m_openlevelid = Z_Player_Manager.getInstants().getLevelStateData().getPrveOpenLevelForID(leveID);

                if(leveID == -1)
                {
                    return false;
                }

                if (m_openlevelid == -1)
                {
                    m_openlevelid = Z_Player_Manager.getInstants().getLevelStateData().getMaxOpenLevelID();
                }

                if (Z_Player_Manager.getInstants().getLevelStateData().checkIsZhenHun(m_openlevelid))
                {
                    string str = G_SceneManager.showZhenHunCheck();
                    if (string.IsNullOrEmpty(str))
                    {
                        G_ZhenHunManager.getInstance().show(m_openlevelid);
                    }
                    else
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(str, 0f, false);
                    }
                }
                else
                {
                    string name = C_Level_Status_Control.getInstance().GetLevelNameByLevelID(leveID);
                    string openname = C_Level_Status_Control.getInstance().GetLevelNameByLevelID(m_openlevelid);
                    string contant = Z_Tools.ui_chars_get("qianwangdefubenweikaiqixuyaotongguanxxfuben");
                    contant = contant.Replace("[XXX]",name);
                    contant = contant.Replace("[XX]",openname);
                    C_AffirmManager.ShowAffirm(contant,ToOpenLevel,quxiaogo, Z_Tools.ui_chars_get("qianwang"),string.Empty,true);
                }
                return false;
            }
            else
            {
                return true;
            }
        }
        return true;
    }

    /// <summary>
    /// Accept handler for CheckOpen's dialog and the fallback of tomaxopenlevel. It hides the hall
    /// actions only when both managers exist, then routes to m_openlevelid through CheckPosition
    /// type 4, which runs CheckOpen on that level again.
    /// </summary>
    public static void ToOpenLevel()
    {
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.hideAllAction();
        }
        CheckPosition(4, m_openlevelid);
    }

    public static void quxiaogo()
    {
        // Cancel handler of the confirm dialog: it only gives movement control back.
        Const.setGameActorControl(true);
    }

    //查找任务快要接近完成时的路径
    public static void CheckFinishPosition(int type, int process_sort_par)
    {
        // Routes a task that is ready to hand in. Kind 0 opens UI 20, kind 1 opens UI 8, and kind
        // 9 routes to the NPC with the same argument order as CheckPosition case 9. Other kinds
        // start nothing.
        switch (type)
        {
            case 0:
                {
                    G_GameDataCentre.g_findpathtype = 4;
                    G_GameDataCentre.g_showid = 20;
                    G_GameDataCentre.g_pathtypes.Clear();
                    G_GameDataCentre.g_pathvalues.Clear();
                    SetStart();
                    break;
                }
            case 1:
                {

                    G_GameDataCentre.g_findpathtype = 4;
                    G_GameDataCentre.g_showid = 8;
                    G_GameDataCentre.g_pathtypes.Clear();
                    G_GameDataCentre.g_pathvalues.Clear();
                    SetStart();
                    break;
                }
            case 9:
                {
                    int levelid = Z_Npc_control.getInstants().GetNpcScenes(process_sort_par);
                    int scenid = Z_Npc_control.getInstants().GetNpcLevel(process_sort_par);
                    SelectPath(scenid, levelid);
                    SetPath(2, process_sort_par);

                    break;
                }
            default:
                {
                    break;
                }
        }
    }
    /// <summary>
    /// Converts pathlist into the current step and queue. With an empty list the target is in this
    /// scene, so the final step (type, value) becomes current. Otherwise the last portal (the one
    /// in the current scene) becomes current as type 3, or as type 5 for map-type portals, and
    /// later portals are queued. Example: pathlist [T, P2, P1] with no map-type portal gives
    /// current 3:P1 and the queue 3:P2, 3:T, type:value.
    /// </summary>
    public static void SetPath(int type, int process_sort_par)
    {
        if (pathlist.Count == 0)
        {
            G_GameDataCentre.g_findpathtype = type;
            G_GameDataCentre.g_showid = process_sort_par;
            G_GameDataCentre.g_pathtypes.Clear();
            G_GameDataCentre.g_pathvalues.Clear();
            SetStart();
        }
        else if (pathlist.Count == 1)
        {
            G_GameDataCentre.g_findpathtype = 3;
            G_GameDataCentre.g_portalbaseinfo = pathlist[pathlist.Count - 1] as G_PortalBaseInfo;
            G_GameDataCentre.g_pathtypes.Clear();
            G_GameDataCentre.g_pathvalues.Clear();
            // A map-type portal needs a level id after it, so the current step becomes type 5 and
            // a type-6 entry is queued. The level id is g_leveid when findpath set it; otherwise
            // it is the given value.
            if (G_GameDataCentre.g_portalbaseinfo.getType() == Const.PORTAL_TYPE_OPEN_MAP
                || G_GameDataCentre.g_portalbaseinfo.getType() == Const.PORTAL_TYPE_SHOW_FUTUTA)
            {
                G_GameDataCentre.g_findpathtype = 5;
                G_GameDataCentre.g_pathtypes.Add(6);
                if (g_leveid == -1)
                {
                    G_GameDataCentre.g_pathvalues.Add(process_sort_par);
                }
                else
                {
                    G_GameDataCentre.g_pathvalues.Add(g_leveid);
                }
            }
            else
            {
                // For an ordinary portal, the final step is queued to run after the player arrives
                // through it.
                G_GameDataCentre.g_pathtypes.Add(type);
                G_GameDataCentre.g_pathvalues.Add(process_sort_par);
            }

            SetStart();
        }
        else
        {
            G_GameDataCentre.g_findpathtype = 3;
            G_GameDataCentre.g_portalbaseinfo = pathlist[pathlist.Count - 1] as G_PortalBaseInfo;
            G_GameDataCentre.g_pathtypes.Clear();
            G_GameDataCentre.g_pathvalues.Clear();
            if (G_GameDataCentre.g_portalbaseinfo.getType() == Const.PORTAL_TYPE_OPEN_MAP
                || G_GameDataCentre.g_portalbaseinfo.getType() == Const.PORTAL_TYPE_SHOW_FUTUTA)
            {
                // When the current-scene portal is map-type, the next portal in pathlist is queued
                // as its type-6 entry and removed from the list so the loop below does not add it
                // again.
                G_GameDataCentre.g_findpathtype = 5;
                G_GameDataCentre.g_pathtypes.Add(6);
                G_GameDataCentre.g_pathvalues.Add(pathlist[pathlist.Count - 2]);
                pathlist.RemoveAt(pathlist.Count - 2);
            }
            // Walks the rest of the route toward the target end (index 0). A map-type portal
            // queues a 5 and pairs the next element as its 6, skipping that element with the extra
            // decrement.
            for (int i = pathlist.Count - 2; i > -1; i--)
            {
                G_PortalBaseInfo portalbaseinfo = pathlist[i] as G_PortalBaseInfo;
                if (portalbaseinfo.getType() == Const.PORTAL_TYPE_OPEN_MAP
                    || portalbaseinfo.getType() == Const.PORTAL_TYPE_SHOW_FUTUTA)
                {
                    G_GameDataCentre.g_pathtypes.Add(5);
                    G_GameDataCentre.g_pathvalues.Add(pathlist[i]);
                    if (i - 1 > -1)
                    {
                        i--;
                        G_GameDataCentre.g_pathtypes.Add(6);
                        G_GameDataCentre.g_pathvalues.Add(pathlist[i]);
                    }
                }
                else
                {
                    G_GameDataCentre.g_pathtypes.Add(3);
                    G_GameDataCentre.g_pathvalues.Add(pathlist[i]);
                }
            }

            // The entry at index 0 decides how the route ends: a type-6 level id for a map-type
            // portal, otherwise the requested final step.
            G_PortalBaseInfo portalBaseInfo = pathlist[0] as G_PortalBaseInfo;
            if (portalBaseInfo.getType() == Const.PORTAL_TYPE_OPEN_MAP
                || portalBaseInfo.getType() == Const.PORTAL_TYPE_SHOW_FUTUTA)
            {
                G_GameDataCentre.g_pathtypes.Add(6);
                if (g_leveid == -1)
                {
                    G_GameDataCentre.g_pathvalues.Add(process_sort_par);
                }
                else
                {
                    G_GameDataCentre.g_pathvalues.Add(g_leveid);
                }
            }
            else
            {
                G_GameDataCentre.g_pathtypes.Add(type);
                G_GameDataCentre.g_pathvalues.Add(process_sort_par);
            }
            SetStart();
        }
    }
    /// <summary>
    /// 根据NPC ID查找场景中的NPC，找不到时返回null
    /// </summary>
    /// <returns></returns>
    public static Z_Npc_Manager GetToNPC(int npcid)
    {

        // Update calls this every frame for steps of types 2 and 7, so an NPC added to npcList
        // later is still found. The first NPC with a matching id wins.
        List<Z_Npc_Manager> npcList = G_GameDataCentre.npcList;
        for (int i = 0; i < npcList.Count; i++)
        {
            Z_Npc_Manager newitem = npcList[i];

            if (npcid == newitem.npc.npc_data.NpcID)
            {
                return newitem;
            }
        }
        return null;
    }
    /// <summary>
    /// Fills pathlist with the portal route from the player's current level and district to the
    /// target. When the level kind (levelid / 1000000) is 1, the search runs directly. For other
    /// kinds, the target level's entry portal is looked up and reached in one or two searches, and
    /// the entry portal is placed at index 0. g_leveid is cleared first so only this search can set
    /// it.
    /// </summary>
    public static void SelectPath(int levelid, int secid)
    {
        g_leveid = -1;
        int tmptype = levelid / 1000000;
        if (tmptype == 1)
        {
            // Already in the target scene: an empty pathlist makes SetPath use the final step
            // directly.
            if (levelid == G_GameDataCentre.currentLevelID && secid == G_GameDataCentre.currentDistrictID)
            {
                pathlist.Clear();
                return;
            }
            else
            {
                ArrayList portals = G_PortalBaseInfoControl.getInstance().
                    getPortalBaseInfoForID(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDistrictID);

                pathlist.Clear();
                // The search target is recorded in g_searchlevelid and g_searchscenid before each
                // findpath call.
                g_searchlevelid = levelid;
                g_searchscenid = secid;
                findpath(portals, levelid, secid);
            }
        }
        else
        {
            int uiid = G_GameDataCentre.GetUIid();
            int portalid = G_LevelUIInformationControl.getInstance().getPortalIDForLevelID(levelid, G_GameDataCentre.currentLevelID, uiid);

            G_PortalBaseInfo portalbaseinfo = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(portalid);

            int levelid1 = portalbaseinfo.getLevelID();
            int secid1 = portalbaseinfo.getDistrictID();

            // When the entry portal lies in a different level, a second portal that leads to that
            // level is looked up from the current level. The route is then built in two legs:
            // first from here to the second portal's scene, then from that scene to the entry
            // portal's scene.
            if (levelid1 != G_GameDataCentre.currentLevelID)
            {
                int portalid1 = G_LevelUIInformationControl.getInstance().getPortalIDForLevelID(
                    levelid1, G_GameDataCentre.currentLevelID, uiid);

                G_PortalBaseInfo portalbaseinfo1 = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(portalid1);
                if (portalbaseinfo1 == null)
                {
                    return;
                }
                int levelid2 = portalbaseinfo1.getLevelID();
                int secid2 = portalbaseinfo1.getDistrictID();

                ArrayList portals = G_PortalBaseInfoControl.getInstance().
                    getPortalBaseInfoForID(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDistrictID);

                pathlist.Clear();
                g_searchlevelid = levelid2;
                g_searchscenid = secid2;
                findpath(portals, levelid2, secid2);
                //先将当前portal的点添加进去
                temppathlist.Clear();

                // The first leg is saved before pathlist is cleared for the second leg.
                for (int i = 0; i < pathlist.Count; i++)
                {
                    temppathlist.Add(pathlist[i]);
                }
                //将当前传送点添加进去
                temppathlist.Insert(0, levelid2);

                //判断，如果连接前面点的场景不是目的关卡场景，则再次寻路
                pathlist.Clear();
                // The second search is skipped when the first leg already ends in the entry
                // portal's scene.
                if (levelid2 != levelid1 || secid2 != secid1)
                {
                    portals = G_PortalBaseInfoControl.getInstance().
                    getPortalBaseInfoForID(levelid2, secid2);

                    g_searchlevelid = levelid1;
                    g_searchscenid = secid1;
                    findpath(portals, levelid1, secid1);
                }

                //将连接的传送门添加
                pathlist.Insert(0, portalbaseinfo);

                //将前面添加的点添加进去
                for (int i = 0; i < temppathlist.Count; i++)
                {
                    // The first leg is appended after the second leg, keeping pathlist ordered
                    // from the target end back to the current scene.
                    pathlist.Add(temppathlist[i]);
                }
            }
            else
            {
                // Same level and same scene: the route is just the entry portal itself.
                if (levelid1 == G_GameDataCentre.currentLevelID && secid1 == G_GameDataCentre.currentDistrictID)
                {
                    pathlist.Clear();
                    pathlist.Add(portalbaseinfo);
                    return;
                }
                else
                {
                    ArrayList portals = G_PortalBaseInfoControl.getInstance().
                    getPortalBaseInfoForID(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDistrictID);

                    pathlist.Clear();
                    g_searchlevelid = levelid1;
                    g_searchscenid = secid1;
                    findpath(portals, levelid1, secid1);
                    // The entry portal goes in front of the found chain as the final portal to
                    // take.
                    pathlist.Insert(0, portalbaseinfo);
                }
            }


        }
    }

    /// <summary>
    /// Depth-first search over portals: for each portal in the list, succeed if the portal itself
    /// is already in the target level and district, otherwise follow its connected portal into the
    /// next scene and recurse. On success each portal taken is appended after the recursive call
    /// returns, so pathlist ends up ordered from the portal nearest the target back to the first
    /// portal in the current scene. Example: current scene A, portal P1 leads to B, portal P2 in B
    /// leads to target C; the recursion adds P2 first, then P1, giving [P2, P1]. The portal that
    /// leads straight back to the one just used is dropped, and a scene already on the current
    /// search path is not entered again.
    /// </summary>
    public static bool findpath(ArrayList showinfors, int levelid, int secenid)
    {
        for (int i = 0; i < showinfors.Count; i++)
        {
            G_PortalBaseInfo portal = showinfors[i] as G_PortalBaseInfo;
            // An element that is not a portal ends the search of this list with false.
            if (portal == null)
            {
                return false;
            }
            int levelid2 = portal.getLevelID();
            int secid2 = portal.getDistrictID();

            if (levelid2 == levelid && secid2 == secenid)
            {
                // One of the listed portals is already in the target scene, so no portal needs to
                // be taken. g_leveid records the level for SetPath.
                g_leveid = levelid;
                return true;
            }

            // A connect id of 0 means the portal leads nowhere, so it is skipped.
            if (portal.getConnectPortalID() == 0)
            {
                continue;
            }

            //检查传送门是否连接别的场景传送门
            G_PortalBaseInfo portal1 = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(portal.getConnectPortalID());

            levelid2 = portal1.getLevelID();
            secid2 = portal1.getDistrictID();

            if (levelid2 == levelid && secid2 == secenid)
            {
                pathlist.Add(portal);
                return true;
            }

            // Scene keys join level and district. For example, level 1001 and district 3 give
            // "1001_3".
            string scenekey = levelid2 + "_" + secid2;
            if (m_findpathscenes.Contains(scenekey))
            {
                continue;
            }

            ArrayList portals = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(
                portal1.getLevelID(), portal1.getDistrictID());

            // In the next scene, any portal whose connect id points back to the portal just used
            // is removed. The j-- keeps the index right after a removal.
            for (int j = 0; j < portals.Count; j++)
            {
                G_PortalBaseInfo portal2 = portals[j] as G_PortalBaseInfo;
                if (portal.getID() == portal2.getConnectPortalID())
                {
                    portals.RemoveAt(j);
                    j--;
                }
            }

            // The scene is marked only for the duration of the recursive call, so other branches
            // may still pass through it.
            m_findpathscenes.Add(scenekey);
            bool istrue = findpath(portals, levelid, secenid);
            m_findpathscenes.Remove(scenekey);
            if (istrue)
            {
                pathlist.Add(portal);
                return true;
            }
        }
        return false;
    }

    public static List<G_PortalBaseInfo> GetTaskPortal(Z_Task checktask, int levelid)
    {
        // The shared list is cleared first, so a task that matches nothing returns an empty list.
        partlsit.Clear();

        if (checktask.m_TaskState == (int)TaskStateType.Going)
        {
            for (int i = 0; i < checktask.m_TaskConditionsList.Count; i++)
            {
                Z_Task_Conditions task_condition = checktask.m_TaskConditionsList[i];
                int IsComplete = task_condition.detectedCond();
                if (IsComplete == 1)
                {
                    continue;
                }
                // Only kill-monster conditions (kind 5) produce portals. The loop goes on to later
                // conditions until one of them finds a district.
                if (task_condition.Process_sort == 5)     //---杀死怪物
                {
                    //判断该怪物是否在当前关卡，如果在不是问题，如果不在，则需要判断
                    int secondid = 0;
                    G_LevelMonsterInfoControl.getInstance().Getdistricbymonstandlevel(
                        (int)task_condition.Process_sort_par_List[0], G_GameDataCentre.currentLevelID,
                        out secondid);
                    // -1 means the monster is not in any district of the current level. The
                    // districts of the given level are then searched through their incidents.
                    if (secondid == -1)
                    {
                        ArrayList scens = G_LevelDistrictInfoControl.getInstance().getDistrictListForLevelID(levelid);

                        if (scens.Count > 0)
                        {
                            ArrayList secids = G_DistrictBaseInfoControl.getInstance().GetDistidsBylist(scens);
                            secondid = G_LevelIncidentControl.getInstance().
                                GetIncidentMonster((int)task_condition.Process_sort_par_List[0], secids);

                            if (secondid != -1)
                            {
                                ArrayList portals = G_PortalBaseInfoControl.getInstance().
                               getPortalBaseInfoForID(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDistrictID);

                                // The portal chain is searched from the current scene toward the
                                // monster's district. The target uses currentLevelID with that
                                // district, not the levelid argument.
                                GetPortal(portals, G_GameDataCentre.currentLevelID, secondid);
                                break;
                            }
                        }
                    }
                    else
                    {
                        ArrayList portals = G_PortalBaseInfoControl.getInstance().
                               getPortalBaseInfoForID(G_GameDataCentre.currentLevelID, G_GameDataCentre.currentDistrictID);

                        GetPortal(portals, G_GameDataCentre.currentLevelID, secondid);
                        break;
                    }
                }
            }
        }

        return partlsit;
    }

    //获得要过的传送门
    public static bool GetPortal(ArrayList showinfors, int levelid, int secenid)
    {
        // Works like findpath but writes to partlsit, uses its own visited set, and does not set
        // g_leveid. The list ends up ordered from the target end back to the current scene.
        for (int i = 0; i < showinfors.Count; i++)
        {
            G_PortalBaseInfo portal = showinfors[i] as G_PortalBaseInfo;
            if (portal == null)
            {
                return false;
            }

            // Portals whose resource name contains "4" are left out of this search.
            if (portal.getResourceName().Contains("4"))
            {
                continue;
            }
            int levelid2 = portal.getLevelID();
            int secid2 = portal.getDistrictID();
            if (levelid2 == levelid && secid2 == secenid)
            {
                return true;
            }

            if (portal.getConnectPortalID() == 0)
            {
                continue;
            }

            //检查传送门是否连接别的场景传送门
            G_PortalBaseInfo portal1 = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(portal.getConnectPortalID());

            levelid2 = portal1.getLevelID();
            secid2 = portal1.getDistrictID();

            if (levelid2 == levelid && secid2 == secenid)
            {
                partlsit.Add(portal);
                return true;
            }

            string scenekey = levelid2 + "_" + secid2;
            if (m_getportalscenes.Contains(scenekey))
            {
                continue;
            }

            ArrayList portals = G_PortalBaseInfoControl.getInstance().getPortalBaseInfoForID(
                portal1.getLevelID(), portal1.getDistrictID());

            for (int j = 0; j < portals.Count; j++)
            {
                G_PortalBaseInfo portal2 = portals[j] as G_PortalBaseInfo;
                if (portal.getID() == portal2.getConnectPortalID())
                {
                    portals.RemoveAt(j);
                    j--;
                }
            }

            m_getportalscenes.Add(scenekey);
            bool istrue = GetPortal(portals, levelid, secenid);
            m_getportalscenes.Remove(scenekey);
            if (istrue)
            {
                partlsit.Add(portal);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Maps an interface id from 1 to 9 to its localized name through ui_chars_get keys. Any other
    /// id returns an empty string.
    /// </summary>
    public static string GetJieMianName(int id)
    {
        string res = string.Empty;
        switch (id)
        {
            case 1:
                res = Z_Tools.ui_chars_get("shihun");
                break;
            case 2:
                res = Z_Tools.ui_chars_get("jintmai");
                break;
            case 3:
                res = Z_Tools.ui_chars_get("jingjie");
                break;
            case 4:
                res = Z_Tools.ui_chars_get("cailiaodian");
                break;
            case 5:
                res = Z_Tools.ui_chars_get("shihundian");
                break;
            case 6:
                res = Z_Tools.ui_chars_get("qianghua");
                break;
            case 7:
                res = Z_Tools.ui_chars_get("shejiling");
                break;
            case 8:
                res = Z_Tools.ui_chars_get("juese");
                break;
            case 9:
                res = Z_Tools.ui_chars_get("renwu");
                break;
            default:
                break;
        }
        return res;
    }

    /// <summary>
    /// CheckTaskPath sets this to -1 at the start of each route, and Update sets it to the level id
    /// when a type-5 step takes its type-6 entry.
    /// </summary>
    public static void SetCurrentfindlevel(int findlevelid)
    {
        G_GameDataCentre.g_curentfindlevel = findlevelid;
    }

    /// <summary>
    /// Reads back the value stored by SetCurrentfindlevel.
    /// </summary>
    public static int GetCurrentfindlevel()
    {
        return G_GameDataCentre.g_curentfindlevel;
    }
}
