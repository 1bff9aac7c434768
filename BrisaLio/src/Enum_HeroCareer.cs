/// <summary>
/// Hero class of a trailer actor; TrailerAnimPlay_Manager uses its name as the actor name and its
/// number as the ActorKind (Chikuang is CK, Const.PLAYER_KIND_CK).
/// </summary>
public enum Enum_HeroCareer
{
    Chikuang = 1,
}
