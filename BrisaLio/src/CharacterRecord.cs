
/// <summary>
/// Character state codes.
/// </summary>
public class CharacterRecord
{
    /// <summary>
    /// Special state bits of the buff manager (SetSpecialState / ClearSpecialState).
    /// </summary>
    public enum SpecialState : long
    {
        /// <summary>
        /// 0x40000, the bit RENLETEC_AI_Object_Manager.getIsLittle8ti tests.
        /// </summary>
        Little8ti = 262144L,
    }
}
