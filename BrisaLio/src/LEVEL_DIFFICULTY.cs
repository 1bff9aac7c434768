/// <summary>
/// Level difficulty numbers: normal 1, hard 2, elite 3, lord 4 (G_SettleAccountInfoHandler shows the same labels for 1 to 4).
/// </summary>
public enum LEVEL_DIFFICULTY
{
    putong = 1,
    kunnan = 2,
    jingying = 3,
    lingzhu = 4,
}
