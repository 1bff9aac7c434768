namespace RENLETEC.AIFun
{
    /// <summary>
    /// Names of the AI condition functions. AISingleCondInfo.Init takes the first name, in this
    /// order, that the condition string starts with; order of first appearance in the AI files.
    /// </summary>
    public enum Enum_AICondFuncName
    {
        None,
        disToTarget,
        Time,
        RandTime,
        chance,
        targetHp,
        Hp,
        coolDown,
        MonsterInScope,
        ItemInScope,
        BackpackSpace,
        SelfHP,
        SelfMP,
        HittedNum,
        IsApcPlayer,
        IsCanUseItem,
        leftTime,
        TargetAttackControl,
        loopOver,
        findTarget,
        playerAttack,
        groupCD,
        Hurt,
        BackAttackOver,
        TargetHP,
        IsMoveToBackOver,
        currentTD,
        KeepLeaveOver,
        DisACPScope,
        MoveEnd,
        NoEnemy,
        TLineOver,
    }
}
