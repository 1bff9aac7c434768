/// <summary>
/// Special-state bits cleared through RENLETEC_AI_Object_Manager.clearSpecialState when the AI
/// changes its action. Nothing in the sources fixes the bit: first value (clears nothing).
/// </summary>
public enum Enum_SpecialEffect
{
    eerto,
}
