namespace XmlData
{
    /// <summary>
    /// Hero class kinds, as the player's ActorKind holds them (GalvaTraManager switches on ActorKind
    /// with these cases); the numbers are Const.PLAYER_KIND_CK / _XSS / _MX.
    /// </summary>
    public class heroAttributeKind
    {
        public const int jZhan = 1;     // CK
        public const int jCiShi = 2;    // XSS
        public const int jFashi = 4;    // MX
    }
}
