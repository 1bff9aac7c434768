/// <summary>
/// Z_Task.m_TaskState values (Const.TASK_STATE_*): 0 not accepted, 1 accepted, 2 done and not handed in, 3 handed in.
/// </summary>
public enum TaskStateType
{
    Finish = Const.TASK_STATE_ACCEPT_COMPLETE_SUBMIT,
    Guide = Const.TASK_STATE_UNACCEPT,
    Going = Const.TASK_STATE_ACCEPT_UNCOMPLETE,
    Prefinish = Const.TASK_STATE_ACCEPT_COMPLETE_UNSUBMIT,
}
