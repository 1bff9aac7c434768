/// <summary>
/// UI ids of G_LevelManager.openUI: the brawl start is the fight preparation panel (99, Fight_Zhunbei), leaving to the hall is the map jump (1).
/// </summary>
public class G_WindowID
{
    public const int WINDOWID_LDTDTISHI = 99;
    public const int WINDOWID_LAYOUT_HALL = 1;
}
