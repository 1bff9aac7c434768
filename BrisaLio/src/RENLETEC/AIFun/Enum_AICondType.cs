namespace RENLETEC.AIFun
{
    /// <summary>
    /// How the parts of an AI condition string are joined (AICondInfo.Init: "|" gives OR, "@" gives AND).
    /// </summary>
    public enum Enum_AICondType
    {
        None,
        OR,
        AND,
    }
}
