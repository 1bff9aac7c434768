/// <summary>
/// Plain holder for a level id, its difficulty and a suggested level.
/// </summary>
public class G_LevelItemDropSearchInfo
{
    public int levelID;
    public int difficulty;
    public int suggestLv;
}
