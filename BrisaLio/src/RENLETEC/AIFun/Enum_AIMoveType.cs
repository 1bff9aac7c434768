namespace RENLETEC.AIFun
{
    /// <summary>
    /// Move type of a MoveTo state in the AI files. AIMoveTypeValue.Init matches the names exactly and
    /// casts the index, so values run 0, 1, 2... in this order; RENLETEC_AICondCheckFactory.getMoveTo
    /// reads the name back ("x", "z", "p", "all").
    /// </summary>
    public enum Enum_AIMoveType
    {
        x,
        z,
        p,
        all,
    }
}
