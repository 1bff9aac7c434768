/// <summary>
/// Collider kinds under the name Z_FightUI_Item compares Z_Collider_Info.Collider_kind with: a
/// normal body is Z_Collider_Info.Collider_Kind.Collider_Kind_Body.
/// </summary>
public class Collider_kind
{
    public const Z_Collider_Info.Collider_Kind NormalBody = Z_Collider_Info.Collider_Kind.Collider_Kind_Body;
}
