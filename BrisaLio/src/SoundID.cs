/// <summary>
/// Effect sound names for G_MusicManager.playEffectMusic (other callers pass "UI03").
/// </summary>
public class SoundID
{
    public const string UI03 = "UI03";
}
