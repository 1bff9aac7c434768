/*
 * Fills one row of a task list from a Z_Task and starts pathing when the row is clicked. InitData
 * sets the name, a status sprite named after the numeric state, the description and the background
 * colours, and stores a callback. xunlu paths to the task, then invokes that callback.
 */
using System;
using UnityEngine;

public class C_HallTaskPack : MonoBehaviour
{
    private Z_Task m_showtask;

    public UILabel m_deslabel;
    public UISprite m_taskstatus;

    public UISprite m_bg1;
    public UISprite m_bg2;

    public C_Guide_Jiantou m_jiantou;
    public UILabel m_namelabel;

    System.Action m_hideleft;

    public void InitData(Z_Task showtask, System.Action hideleft)
    {
        this.m_showtask = showtask;

        m_hideleft = hideleft;

        string taskname = Z_Tools.dialog_text_get(m_showtask.task_data.getQuest_name());
        // Adds a colon before every NGUI colour-end tag, so a colour-wrapped name shows its
        // trailing colon inside the colour.
        taskname = taskname.Replace("[-]", ":[-]");
        m_namelabel.text = taskname;

        // The sprite name is built from the state number; for example, state 2 gives
        // "wz_xun_status_2".
        m_taskstatus.spriteName = "wz_xun_status_" + m_showtask.m_TaskState;
        m_taskstatus.transform.parent.gameObject.SetActive(true);

        if (m_showtask.m_TaskState == (int)TaskStateType.Guide)
        {
            //接受状态时下列文本
            m_deslabel.text = Z_Task.GetTaskAccept(m_showtask);

            // Only type 1 tasks are checked for acceptability here. A locked task hides the status
            // sprite's parent and appends its requirement. Every other Guide-state task gets a red
            // "weijieshou" note.
            if (m_showtask.type == 1)
            {
                if (!Z_Scene_AtHome_Manager.getInstants().CheckTaskCanAccept(m_showtask))
                {
                    m_taskstatus.transform.parent.gameObject.SetActive(false);
                    m_deslabel.text += "[ff0000](" + m_showtask.task_data.getObtain_con_par() + Z_Tools.ui_chars_get( "jikejie") +")[-]";
                }
                else
                {
                    m_deslabel.text += "[ff0000](" + Z_Tools.ui_chars_get("weijieshou") + ")[-]";
                }
            }
            else
            {
                m_deslabel.text += "[ff0000](" + Z_Tools.ui_chars_get( "weijieshou") + ")[-]";
            }
        }
        else if (m_showtask.m_TaskState == (int)TaskStateType.Prefinish)
        {
            //如果是完成状态
            m_deslabel.text = Z_Task.GetTaskComplete(m_showtask);
        }
        else
        {
            m_deslabel.text = Z_Task.GetTaskDes(m_showtask, 0);
        }


        m_jiantou.gameObject.SetActive(false);

        // The backgrounds are visible only for task 100002 in Going state; for every other task
        // they are transparent.
        if (showtask.task_data.getID() == 100002 && showtask.m_TaskState == (int)TaskStateType.Going)
        {
            m_bg1.color = Color.white;
            m_bg2.color = Color.white;
        }
        else
        {
            m_bg1.color = Color.clear;
            m_bg2.color = Color.clear;
        }
    }


    /// <summary>
    /// Does nothing before InitData has set a task. The callback is optional.
    /// </summary>
    public void xunlu()
    {
        if (null != m_showtask)
        {
            C_AutoFindPath.CheckTaskPath(m_showtask);

            if (null != m_hideleft)
            {
                m_hideleft();
            }
        }
    }
}
