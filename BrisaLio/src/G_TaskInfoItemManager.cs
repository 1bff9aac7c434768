/*
 * Shows one task row in a scrolling list and lets the player accept a task that has not been taken
 * yet. init sets the name with a state suffix and shows the accept button only for tasks in the
 * Guide state. Clicking accept sends a request and sets a shared status value. Update then polls
 * the shared Z_TaskCompleteMonoManager fields until the reply arrives, adds the task locally,
 * updates the level info panel and resets the shared fields.
 */
using System;
using UnityEngine;

public class G_TaskInfoItemManager : MonoBehaviour
{
    public UIDragPanelContents dragPanelContents;

    public UILabel taskName;

    public UILabel taskDes;

    public GameObject acceptTaskBtn;

    public GameObject acceptEffect;

    private Z_Task data;

    private bool isWaitServerResponse;

    public void init(Z_Task task, UIDraggablePanel dragPanel)
    {
        this.data = task;
        this.acceptTaskBtn.SetActive(false);
        this.acceptEffect.SetActive(false);
        string text = string.Empty;
        // Guide-state tasks get the not-accepted suffix and the accept button. Going tasks get the
        // in-progress suffix unless their type is 1. All other tasks get no suffix.
        if (task.m_TaskState == (int)TaskStateType.Guide)
        {
            text = Z_Tools.ui_chars_get("renwuweijieshou");
            this.acceptTaskBtn.SetActive(true);
        }
        else if (task.type != 1 && task.m_TaskState == (int)TaskStateType.Going)
        {
            text = Z_Tools.ui_chars_get("renwujingxingzhong");
        }
        this.taskName.text = task.task_name + text;
        this.taskDes.text = Z_Task.GetTaskDes(task, 0);
        this.dragPanelContents.draggablePanel = dragPanel;
        this.isWaitServerResponse = false;
    }

    /// <summary>
    /// Acts only for the row that sent the request, and only once status is 5 and the received flag
    /// is set. On failure it just hides the wait dialog and clears the shared fields.
    /// </summary>
    private void Update()
    {
        if (this.isWaitServerResponse && Z_TaskCompleteMonoManager.g_status == 5 && Z_TaskCompleteMonoManager.g_reciveaddtask)
        {
            C_WaiteControl.HideDialog();
            if (Z_TaskCompleteMonoManager.g_result)
            {
                Z_Player_Manager.getInstants().getPlayer_QuestInfo().PlayerAddTask(this.data, new int[]
                    {
                        9,
                        Z_Player_QuestInfo.GetAcceptTaskNpcid(this.data)
                    });
                // The task is looked up again after adding it, and the level panel is told to
                // replace the old record with the new one before this row keeps it.
                Z_Task taskByID = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetTaskByID(this.data.task_data.getID());
                G_LevelInfoPanelManager.getInstance().updateTaskData(this.data, taskByID);
                this.data = taskByID;
                this.taskName.text = this.data.task_name + Z_Tools.ui_chars_get("renwujingxingzhong");
                this.acceptTaskBtn.SetActive(false);
                this.acceptEffect.SetActive(true);
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("renwuyijingchenggongjieshou").Replace("XXX", this.data.task_name), 0f, false);
                G_LevelInfoPanelManager.getInstance().refreshBtnHasTaskState();
            }
            Z_TaskCompleteMonoManager.g_status = 0;
            Z_TaskCompleteMonoManager.g_reciveaddtask = false;
            this.isWaitServerResponse = false;
        }
    }

    /// <summary>
    /// Status 5 marks the pending accept request that Update waits for. The click is ignored when
    /// no task has been set.
    /// </summary>
    private void onClickAcceptTaskBtn()
    {
        if (this.data != null)
        {
            C_WaiteControl.ShowDialog();
            Z_TaskCompleteMonoManager.g_status = 5;
            NetworkManager.getInstants().checkTaskInfo("PlayerAddTask", this.data.task_data.getID(), new int[]
                {
                    9,
                    Z_Player_QuestInfo.GetAcceptTaskNpcid(this.data)
                });
            this.isWaitServerResponse = true;
        }
    }
}
