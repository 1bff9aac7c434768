namespace RENLETEC.AIFun
{
    /// <summary>
    /// Phases of a timeline's own process counter. RENLETEC_AITimeLine.MoveToBack sets process to 3
    /// once the point behind the target is reached; IsMoveToBackOver tests for that.
    /// </summary>
    public enum Enum_AISelfTimeCurrentProcess
    {
        BACKENDOVER = 3,
    }
}
