/// <summary>
/// Daily task states (Const.TASK_STATE_*): accept button 0, give-up button 1, hand-in button 2, done 3, failed 4.
/// </summary>
public enum Z_TaskStatus
{
    EN_PROCESS = Const.TASK_STATE_ACCEPT_UNCOMPLETE,
    EN_ACCEPT = Const.TASK_STATE_UNACCEPT,
    EN_SUBMIT = Const.TASK_STATE_ACCEPT_COMPLETE_UNSUBMIT,
    EN_COMPLETE = Const.TASK_STATE_ACCEPT_COMPLETE_SUBMIT,
    EN_CANCEL = Const.TASK_STATE_ACCEPT_FAIL,
}
