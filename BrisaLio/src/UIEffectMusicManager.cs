/// <summary>
/// UI sound effects; the name is the sound id G_MusicManager.playEffectMusic plays.
/// </summary>
public class UIEffectMusicManager
{
    public enum s_musicType
    {
        UI01,
    }
}
