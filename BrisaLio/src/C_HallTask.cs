/*
 * Drives one task slot in the hall task panel: either the main-task slot (m_iszhu true) or a
 * side-task slot that cycles through the player's shown side tasks. InitData fills the name,
 * description, type badge, icon and icon background from a Z_Task, and decides whether the task
 * can be pathed to. zhizhankai slides the panel between a collapsed x of -195 and m_zhanend and
 * flips the shared Const expanded flag. xunlu starts pathing. Update polls the static flags and
 * Const guide state every frame to show or hide the guide arrow, highlight and mask overlay, so
 * other code drives this slot by setting those statics rather than by calling it.
 */
using System;
using UnityEngine;

public class C_HallTask : MonoBehaviour
{
    /// <summary>
    /// One-shot request for the main slot to show its guide highlight again. Update clears it only
    /// in a frame where the highlight is hidden, so a request made while it is visible stays
    /// pending.
    /// </summary>
    public static bool g_showvalue = false;
    /// <summary>
    /// One-shot request for side slots. The first side slot whose Update sees it clears it, expands
    /// its panel if it is collapsed, and shows its guide arrow.
    /// </summary>
    public static bool g_zhishow;
    /// <summary>
    /// While true, Update hides the guide pieces every frame and skips the mask-show branch. Start
    /// and the side-slot click paths reset it to false.
    /// </summary>
    public static bool g_hideguide;

    //是否显示蒙版
    private bool m_showmeng = true;


    public UILabel m_taskname;

    public UILabel m_taskdes;

    public UISprite m_ico;

    public UISprite m_icobg;

    public UISprite m_icobgother;

    public GameObject m_mobgobj;

    public GameObject m_movedetailobj;

    public GameObject m_yindao;

    public GameObject m_showvalue;

    public GameObject m_jiantoutexiao;

    /// <summary>
    /// Selects main-slot behaviour. Main and side slots read different Const expanded flags, and
    /// only the main slot manages the mask in Update.
    /// </summary>
    public bool m_iszhu = false;

    public GameObject m_newrenwu;


    public GameObject m_finishrenwu;

    public C_Task_Jiangli myjiangli;

    /// <summary>
    /// Mask overlay. Update keeps actor control off while it is active, and the methods null-check
    /// it before using it.
    /// </summary>
    public GameObject m_huimeng;
    public GameObject m_dianjitexiao;

    public UISprite m_type;

    public GameObject m_suo;

    public GameObject m_shijietexiao;

    /// <summary>
    /// False when a Guide-state main or world task fails CheckTaskCanAccept. In that case xunlu
    /// refuses to path and Update skips the mask-show branch.
    /// </summary>
    private bool m_canxun;

    /// <summary>
    /// Restores the layout from the shared Const expanded flags without animating, so a newly
    /// created slot matches the previous panel state. The main slot also sets its guide pieces to
    /// match.
    /// </summary>
    void Start()
    {
        
        C_HallTask.g_hideguide = false;
        if (m_iszhu)
        {
            if (Const.hall_task_zhu_zhankai)
            {
                m_mobgobj.transform.localPosition = new Vector3(m_zhanend, 0, 0);
                m_movedetailobj.transform.localPosition = new Vector3(m_zhanend, 0, 0);

                m_showvalue.SetActive(true);
                m_yindao.SetActive(true);

                m_jiantoutexiao.SetActive(true);
            }
            else
            {
                m_mobgobj.transform.localPosition = new Vector3(-195, 0, 0);
                m_movedetailobj.transform.localPosition = new Vector3(-195, 0, 0);

                m_showvalue.SetActive(false);
                m_jiantoutexiao.SetActive(false);


                m_yindao.SetActive(false);
            }
        }
        else
        {
            if (Const.hall_task_zhi_zhankai)
            {
                m_mobgobj.transform.localPosition = new Vector3(m_zhanend, 0, 0);
                m_movedetailobj.transform.localPosition = new Vector3(m_zhanend, 0, 0);
            }
            else
            {
                m_mobgobj.transform.localPosition = new Vector3(-195, 0, 0);
                m_movedetailobj.transform.localPosition = new Vector3(-195, 0, 0);
            }
        }
    }

    /// <summary>
    /// Branch order matters. The hide-guide check runs first, then the one-shot requests, mask
    /// show, mask close and guide hide. The talk check runs last, so a dialog that appears in the
    /// same frame still removes a mask that an earlier branch turned on.
    /// </summary>
    void Update()
    {

        // While the mask is up, actor control is forced off every frame, so the only way to act is
        // through the highlighted task.
        if (null != m_huimeng && m_huimeng.activeSelf)
        {
            if (Const.GameActorControl)
            {
                Const.setGameActorControl(false);
            }
        }

        if (g_hideguide)
        {
            if (m_yindao.activeSelf)
            {
                m_showvalue.SetActive(false);
                m_jiantoutexiao.SetActive(false);
                m_yindao.SetActive(false);
            }
        }

        //接受任务后再显示
        if (m_iszhu && g_showvalue && !m_showvalue.activeSelf)
        {
    

            g_showvalue = false;
            m_yindao.SetActive(true);
            m_showvalue.SetActive(true);
            m_jiantoutexiao.SetActive(true);
        }

        if (!m_iszhu && g_zhishow)
        {
          

            g_zhishow = false;
            if(! Const.hall_task_zhi_zhankai)
            {
                zhizhankai();
            }


           

            m_yindao.SetActive(true);
            m_jiantoutexiao.SetActive(true);
        }

        //显示蒙版
        if (m_iszhu && m_canxun)
        {
            if (false == g_hideguide)
            {
                if (Const.GameActorControl || m_huimeng.activeSelf)
                {
                    if (Const.hall_task_zhu_zhankai)
                    {
                        if (!m_yindao.activeSelf)
                        {
                            if (Const.guide_hall_is_show)
                            {
                                m_yindao.SetActive(true);
                                m_jiantoutexiao.SetActive(true);
                                if (m_showtask.task_data.getID() == 100000)
                                {
                                    m_huimeng.SetActive(true);
                                    m_dianjitexiao.SetActive(true);
                                }
                            }
                        }
                    }

                    
                }
            }
        }

        //关闭蒙版
        if (m_iszhu)
        {
               // When the hall guide is off, this drops the mask and hands actor control back. It
               // is the only branch in Update that re-enables control.
               if (false == Const.guide_hall_is_show)
               {
                   if (m_huimeng.activeSelf)
                   {
                       m_huimeng.SetActive(false);
                       m_dianjitexiao.SetActive(false);
                       Const.setGameActorControl(true);
                   }
               }
        }

        if (m_iszhu)
        {
            // Hides the guide pieces when actor control is off or the hall guide is off. They are
            // left alone while the mask is up.
            if (!Const.GameActorControl || !Const.guide_hall_is_show)
            {
                if (!m_huimeng.activeSelf)
                {
                    if (m_yindao.activeSelf)
                    {
                        m_showvalue.SetActive(false);
                        m_jiantoutexiao.SetActive(false);
                        m_yindao.SetActive(false);
                    }
                }
            }
          
        }


        //如果有对话立刻去掉蒙版
        if (m_iszhu && Z_TalkManager.g_talkshow && m_huimeng.activeSelf)
        {
            m_huimeng.SetActive(false);
            m_dianjitexiao.SetActive(false);
        }
    }

    /// <summary>
    /// Task currently shown. It is null only when InitData was given null, and in that case the
    /// slot object is hidden.
    /// </summary>
    Z_Task m_showtask;


    /// <summary>
    /// Reward item id taken from the task's index item; 0 means no reward item. m_isshowitem lets
    /// zhankai know whether there is a tip to open.
    /// </summary>
    int m_itemid;
    bool m_isshowitem;

    /// <summary>
    /// Local x of the expanded panel; the collapsed x is -195.
    /// </summary>
    float m_zhanend;

    public UISprite m_bg;


    public GameObject m_qierenwuobj;
    /// <summary>
    /// Shared by every side slot: the index into Show_Zhi_Task that qierenwu advances.
    /// </summary>
    static public int g_showindex;
    /// <summary>
    /// First resets the per-task widgets (new and finish markers, lock, alternate icon background,
    /// type badge, reward) so a reused slot keeps nothing from the previous task. A null task hides
    /// the slot. The description depends on state: accept text for Guide, completion text for
    /// Prefinish, progress text otherwise.
    /// </summary>
    public void InitData(Z_Task showtask)
    {
        m_showtask = showtask;

        m_newrenwu.SetActive(false);
        m_finishrenwu.SetActive(false);

        m_icobgother.enabled = false;

        m_icobg.enabled = true;
        m_type.gameObject.SetActive(true);

        m_suo.SetActive(false);

        if (m_showtask == null)
        {
            this.gameObject.SetActive(false);
        }
        else
        {
            myjiangli.gameObject.SetActive(false);

            

            this.gameObject.SetActive(true);

            string taskname = Z_Tools.dialog_text_get(m_showtask.task_data.getQuest_name());
            m_taskname.text = taskname;

            m_canxun = true;

            if (m_showtask.m_TaskState == (int)TaskStateType.Guide)
            {
                //接受状态时下列文本
                m_taskdes.text = Z_Task.GetTaskAccept( m_showtask);

                // Only main (type 1) and world (type 5) tasks in Guide state are checked for
                // acceptability. A failure locks the slot and appends the requirement value.
                if (m_showtask.type == 1 || m_showtask.type == 5)
                {
                    if (!Z_Scene_AtHome_Manager.getInstants().CheckTaskCanAccept(m_showtask))
                    {
                        m_canxun = false;

                        // The [ff0000]…[-] wrapper is NGUI colour markup that renders the appended
                        // requirement in red.
                        m_taskdes.text += "[ff0000](" + m_showtask.task_data.getObtain_con_par() + Z_Tools.ui_chars_get( "jikejie") + ")[-]";

                        m_suo.SetActive(true);
                    }
                    else
                    {
                        m_taskdes.text = m_taskdes.text;
                    }
                }
                else
                {
                    m_taskdes.text = m_taskdes.text;
                }
            }
            else if (m_showtask.m_TaskState == (int)TaskStateType.Prefinish)
            {
                //如果是完成状态
                m_taskdes.text = Z_Task.GetTaskComplete(m_showtask);
            }
            else
            {
                m_taskdes.text = Z_Task.GetTaskDes(m_showtask, 0);
            }

            // The task type picks the background and type badge. The world effect is switched on
            // for type 5 and off for types other than 1 and 5.
            if (m_showtask.type == 1)
            {
                //如果是主线
                m_bg.spriteName = "zhuxian_bg";
                m_type.spriteName = "rw_zhuxian";
            }
            else if(m_showtask.type == 5)
            {
                //世界
                m_bg.spriteName = "shijie_bg";
                m_type.spriteName = "rw_shijie";

                m_shijietexiao.SetActive(true);
            }
            else
            {
                m_bg.spriteName = "zhixian_bg";
                m_type.spriteName = "rw_zhixian";

                m_shijietexiao.SetActive(false);
            }



            string obtain_type = "normal";
            string goto_type = "normal";
            int goto_graphic = -1;
            int expeid = -1;

            int numrestricted = m_showtask.task_data.getNum_restricted();

            // Returns the icon sprite name and outputs the destination graphic code and a level
            // id, which pick the icon background below.
            obtain_type = C_AutoFindPath.GetTaskIco(m_showtask, out goto_type, out goto_graphic, out expeid);

            // Example: goto_graphic 4 with an expeid whose level is a CART level gives husong_bg.
            // An unknown level, or an expeid of 0 or less, gives fuben_bg. Codes matched by no
            // branch hide the icon background.
            string bgname = "normal_bg";
            m_icobg.enabled = true;
            if (m_showtask.type == 5)
            {
                bgname = "shijie_bg";
            }
            else if (goto_graphic == 1 || goto_graphic == 2)
            {
                bgname = "wupin_bg";
            }
            else if (goto_graphic == 4 || goto_graphic == 13)
            {
                if (expeid > 0)
                {
                    int index = expeid;
                    C_Level_Status eaLevel = (C_Level_Status_Control.getInstance().getLevelStatusForID(index));
                    if (eaLevel != null)
                    {
                        if (eaLevel.getLevelType() == (int)ConstantData.LEVEL_TYPE.CAVERN)
                        {
                            bgname = "paoku_bg";
                        }
                        else if (eaLevel.getLevelType() == (int)ConstantData.LEVEL_TYPE.CART)
                        {
                            bgname = "husong_bg";
                        }
                        else
                        {
                            bgname = "fuben_bg";
                        }
                    }
                    else
                    {
                        bgname = "fuben_bg";
                    }
                }
                else
                {
                    bgname = "fuben_bg";
                }

            }
            else if (goto_graphic == 5 || goto_graphic == 14)
            {
                bgname = "guai_bg";
            }
            else if (goto_graphic == 9)
            {
                bgname = "npc_bg";
            }
            else if (goto_graphic == 11 || goto_graphic == 12)
            {
                bgname = "fuben_te_bg";
            }
            else if (goto_graphic == 16)
            {
                bgname = "shengji_bg";
            }
            else
            {
                m_icobg.enabled = false;
            }

            //2016.2.25更改为只有组队问剑大会任务（除问鼎巅峰）是组队任务
            
            if (numrestricted>1)
            { 
                bgname = "zudui_bg";
            }

            //是否已经完成
            if(m_showtask.m_TaskState  == (int)TaskStateType.Prefinish)
            {
                bgname = "wancheng_bg";
            }

            // These two npc icon names are drawn with the npc_10014 sprite.
            if (obtain_type.Equals("npc_10020") || obtain_type.Equals("npc_10021"))
            {
                obtain_type = "npc_10014";
            }

            m_ico.spriteName = obtain_type;
            m_icobg.spriteName = bgname;

            // During a talk link the mask stays off. Otherwise mask and guide are turned on only
            // for task 100000, and the mask is turned off for any other task.
            if (null != m_huimeng)
            {
                if (Const.talk_link)
                {
                    m_huimeng.SetActive(false);
                    m_dianjitexiao.SetActive(false);
                }
                else
                {
                    if (m_showtask.task_data.getID() == 100000)
                    {
                        m_huimeng.SetActive(true);
                        m_dianjitexiao.SetActive(true);
                        m_yindao.SetActive(true);
                        m_jiantoutexiao.SetActive(true);
                    }
                    else
                    {
                        m_huimeng.SetActive(false);
                        m_dianjitexiao.SetActive(false);
                    }
                }

            }
           

            // If the task has a reward item, the reward widget replaces the icon and the panel
            // slides open over 0.5 s. This slide does not update the Const expanded flag.
            if (m_iszhu)
            {
                if (m_showtask.task_data.getIndex_item() == 0)
                {
                    m_itemid = 0;
                    m_isshowitem = false;
                    m_ico.enabled = true;
                }
                else
                {
                    m_itemid = m_showtask.task_data.getIndex_item();
                    m_isshowitem = true;
                    m_ico.enabled = false;

                    myjiangli.gameObject.SetActive(true);
                    myjiangli.show(m_itemid, 1);

                    Z_Tools.playPositionAnim(m_mobgobj, 0.5f, m_mobgobj.transform.localPosition, new Vector3(m_zhanend, 0, 0),
                          0);
                    Z_Tools.playPositionAnim(m_movedetailobj, 0.5f, m_movedetailobj.transform.localPosition, new Vector3(m_zhanend, 0, 0),
                        0);
                }
            }
            else
            {
                // With exactly one side task the switch button is hidden and the reward logic
                // matches the main slot. With zero or several, the switch button shows, the icon
                // is hidden, and the reward stays hidden because it was deactivated above.
                if (Z_Player_Manager.getInstants().getPlayer_QuestInfo().Show_Zhi_Task.Count == 1)
                {
                    //2016.2.20 控制切按钮显隐
                    m_qierenwuobj.SetActive( false );
                    if (m_showtask.task_data.getIndex_item() == 0)
                    {
                        m_itemid = 0;
                        m_isshowitem = false;
                        m_ico.enabled = true;
                    }
                    else
                    {
                        m_itemid = m_showtask.task_data.getIndex_item();
                        m_isshowitem = true;
                        m_ico.enabled = false;

                        myjiangli.gameObject.SetActive(true);
                        myjiangli.show(m_itemid, 1);

                        Z_Tools.playPositionAnim(m_mobgobj, 0.5f, m_mobgobj.transform.localPosition, new Vector3(m_zhanend, 0, 0),
                              0);
                        Z_Tools.playPositionAnim(m_movedetailobj, 0.5f, m_movedetailobj.transform.localPosition, new Vector3(m_zhanend, 0, 0),
                            0);
                    }
                }
                else
                {
                    m_qierenwuobj.SetActive( true );
                    m_ico.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Acts only when InitData found a reward item. Integer division by 100000 picks the item
    /// family: 123456/100000 = 1 opens the equipment tip, while 312345/100000 = 3 builds an item
    /// object ranked from its hunshuxing data. Afterwards actor control is turned off, and the tip
    /// manager is flagged that it was.
    /// </summary>
    public void zhankai()
    {
        if (m_isshowitem)
        {
            //金币和经验特殊弹出悬浮框
            if (m_itemid == 1 || m_itemid == 2 || m_itemid == 3)
            {
                Z_Tip_Manager.getInstants().StartTipPopGoldAndExp(m_itemid);
            }
            //装备类型ID是1开头，可以弹出强化升星
            else if (m_itemid / 100000 == 1)
            {
                Z_Tip_Manager.getInstants().StartTipPopEquipInfo(0, m_itemid + "", null, false, true);
            }
            else if (m_itemid / 100000 == 3)
            {
                hunshuxing_Data hsdata = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(m_itemid);
                itemObject io = Z_Tools.createItemObject(m_itemid, 1, hsdata.getRank());
                Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_itemid + "", io);
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, m_itemid + "");
            }

            Z_Tip_Manager.getInstants().isSetGameActorControl = true;
            Const.setGameActorControl(false);
        }
    }

    /// <summary>
    /// Toggles the panel. The Const flag is flipped after the animation starts, so each branch
    /// reads the state from before the toggle.
    /// </summary>
    public void zhizhankai()
    {
        if (m_iszhu)
        {
            if (Const.hall_task_zhu_zhankai)
            {


                if (m_huimeng.activeSelf)
                {
                    // Returning here skips the flag flip below, so a main slot under the mask
                    // stays expanded and its state is unchanged.
                    return;
                }

                m_showvalue.SetActive(false);
                m_jiantoutexiao.SetActive(false);

                m_yindao.SetActive(false);

                Z_Tools.playPositionAnim(m_mobgobj, 0.5f, m_mobgobj.transform.localPosition, new Vector3( -195, 0, 0),
                      0);
                Z_Tools.playPositionAnim(m_movedetailobj, 0.5f, m_movedetailobj.transform.localPosition, new Vector3(-195, 0, 0),
                    0);
            }
            else
            {
                m_yindao.SetActive(true);
                m_jiantoutexiao.SetActive(true);

                Z_Tools.playPositionAnim(m_mobgobj, 0.5f, m_mobgobj.transform.localPosition, new Vector3(m_zhanend, 0, 0),
                      0);
                Z_Tools.playPositionAnim(m_movedetailobj, 0.5f, m_movedetailobj.transform.localPosition, new Vector3(m_zhanend, 0, 0),
                    0);
            }

            Const.hall_task_zhu_zhankai = !Const.hall_task_zhu_zhankai;
        }
        else
        {
            if (Const.hall_task_zhi_zhankai)
            {
                //2016.1.13新手引导添加 支线提示隐藏
                if (false == m_iszhu)
                {
                    // Collapsing a side slot while its guide arrow is up reports guide event
                    // "12"/"zhiclick" and clears g_hideguide.
                    if (m_yindao.activeSelf)
                    {
                        m_yindao.SetActive(false);

                          Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent( "12" ,  "zhiclick");
                        

                        C_HallTask.g_hideguide = false;
                    }
                    
                }
                


                Z_Tools.playPositionAnim(m_mobgobj, 0.5f, m_mobgobj.transform.localPosition, new Vector3(-195, 0, 0),
                     0);
                Z_Tools.playPositionAnim(m_movedetailobj, 0.5f, m_movedetailobj.transform.localPosition, new Vector3(-195, 0, 0),
                    0);
            }
            else
            {
                Z_Tools.playPositionAnim(m_mobgobj, 0.5f, m_mobgobj.transform.localPosition, new Vector3(m_zhanend, 0, 0),
                    0);
                Z_Tools.playPositionAnim(m_movedetailobj, 0.5f, m_movedetailobj.transform.localPosition, new Vector3(m_zhanend, 0, 0),
                    0);
            }

            Const.hall_task_zhi_zhankai = !Const.hall_task_zhi_zhankai;
        }




    }

    /// <summary>
    /// Ignored during a talk link or for a locked task. A side slot whose guide arrow is showing
    /// clears its guide state first, as in zhizhankai.
    /// </summary>
    public void xunlu()
    {
        if (Const.talk_link)
        {
            return;
        }

        if( ! m_canxun)
        {
            return;
        }

        G_MusicManager.playEffectMusic("sys26", true,false,0,0);

        if (false == m_iszhu)
        {
            if (m_yindao.activeSelf)
            {
                g_zhishow = false;

                m_yindao.SetActive(false);

                Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "zhiclick");
                C_HallTask.g_hideguide = false;
            }
        }

        // A type 4 task in Going state whose level passes checkIsZhenHun opens that screen
        // directly if showZhenHunCheck returns an empty reason; otherwise the reason is shown as a
        // tip. Every other task goes to CheckTaskPath with tip info hidden.
        if (m_showtask.type == 4 && m_showtask.m_TaskState == (int)TaskStateType.Going && Z_Player_Manager.getInstants().getLevelStateData().checkIsZhenHun(m_showtask.GetTaskLevel()))
        {
            string reason = G_SceneManager.showZhenHunCheck();
            if (string.IsNullOrEmpty(reason))
            {
                //直接打开阵魂界面
                G_ZhenHunManager.getInstance().show(m_showtask.GetTaskLevel());
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(reason, 0, false);
            }
        }
        else
        {
            Z_Tip_InfoMonoManager.HideTipInfo = true;
            C_AutoFindPath.CheckTaskPath(m_showtask);
        }

        // Clicking dismisses the mask together with the highlight and arrow. Actor control is not
        // restored here.
        if (null != m_huimeng)
        {
            if (m_huimeng.activeSelf)
            {
                m_showvalue.SetActive(false);
                m_jiantoutexiao.SetActive(false);

                m_huimeng.SetActive(false);
                m_dianjitexiao.SetActive(false);
            }
        }
        m_showmeng = false;
    }

    public void SetFen16()
    {
    }

    //切换任务逻辑(根据集合里面的任务数)
    public void qierenwu()
    {


        g_showindex++;

        int count = Z_Player_Manager.getInstants().getPlayer_QuestInfo().Show_Zhi_Task.Count;
        if (g_showindex >= count)
        {
            g_showindex = 0;
        }
        if (count > 0)
        {
            Z_Task mTask = (Z_Player_Manager.getInstants().getPlayer_QuestInfo().Show_Zhi_Task[g_showindex]) as Z_Task;

            this.InitData(mTask);
        }
        else
        {
            this.InitData(null);
        }
       
    }

    /// <summary>
    /// With exactly one side task there is nothing to switch to, so the click is ignored.
    /// </summary>
    public void qiebtn()
    {
        if (Z_Player_Manager.getInstants().getPlayer_QuestInfo().Show_Zhi_Task.Count == 1)
        {
            return;
        }

        qierenwu();
    }
}
