namespace RENLETEC.AIFun
{
    /// <summary>
    /// Comparison sign of an AI condition: "{" gives Lesser and "}" gives Greater (AIFun.cs); the
    /// checks in RENLETEC_AICondCheckFactory test the same "}" sign under the name More.
    /// </summary>
    public enum Enum_AIMathSign
    {
        None,
        Lesser,
        Greater,
        More = Greater,
    }
}
