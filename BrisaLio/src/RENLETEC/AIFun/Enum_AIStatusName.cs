namespace RENLETEC.AIFun
{
    /// <summary>
    /// AI state names. StateInfo.Init takes the first name, in this order, that the state string
    /// contains and casts its index (0, 1, 2... in declaration order), so MoveToTarget and MoveToBack
    /// come before MoveTo. Order of RENLETEC_AITimeLine's switch.
    /// </summary>
    public enum Enum_AIStatusName
    {
        LeaveToTarget,
        MoveToTarget,
        MoveToBack,
        PickupItem,
        moveToPortal,
        UseItem,
        MoveTo,
        ChangeTarget,
        AddSameTeamStateInfo,
        KeepLeaveOver,
        Wait,
        None,
    }
}
