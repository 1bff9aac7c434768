/// <summary>
/// Named values compared with RENLETEC_ActorBasic's int fields.
/// </summary>
public class RENLETEC_EnumData
{
    /// <summary>
    /// ActorType values (RENLETEC_Const.ACTOR_TYPE_*: player 0, monster 1, bullet 2). Nothing in the
    /// sources sets a separate type for a normal monster or a boss: they take numbers no actor uses.
    /// </summary>
    public class ActorType
    {
        public const int Player = RENLETEC_Const.ACTOR_TYPE_PLAYER;
        public const int Monster = RENLETEC_Const.ACTOR_TYPE_ENEMY;
        public const int Bullet = RENLETEC_Const.ACTOR_TYPE_BULLET;
        public const int MonsterNormal = 6;
        public const int BOSS = 7;
    }
}
