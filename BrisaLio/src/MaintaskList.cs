
/// <summary>
/// The ids of the first main quests, the tutorial ones that also push a guide event when done.
/// Main quest ids start at 100000 (Z_TalkManager, Z_TaskCompleteMonoManager treat 100000 to
/// 100002 as the tutorial); the order of the five steps after it is assumed.
/// </summary>
public enum MaintaskList
{
    Intro = 100000,
    MoveRight = 100001,
    MoveLeft = 100002,
    Jump = 100003,
    Attack = 100004,
}
