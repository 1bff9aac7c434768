/// <summary>
/// Buff kinds (kind2 of the state data) the skill side names.
/// </summary>
public class RENLETEC_SkillManager
{
    public enum BUFF_ATTRIBUTES
    {
        TEMP_INITIATIVE = 2,        //中毒：可叠层，结算时记层数
    }
}
