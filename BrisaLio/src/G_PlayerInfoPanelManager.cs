using UnityEngine;

/// <summary>
/// Fills one party slot card, either from a server snapshot or from the local player manager; both
/// overloads must stay visually identical.
/// </summary>
public class G_PlayerInfoPanelManager : MonoBehaviour
{
    public GameObject iconLeader;

    public GameObject iconPlayerNone;

    public GameObject bgLv;

    public UISprite iconPlayer;

    public UILabel playerName;

    public UILabel playerLv;

    private string spriteNameCK = "icon_01";

    private string spriteNameXSS = "icon_02";

    private string spriteNameMX = "icon_04";

    private string spriteNameWD = "icon_03";

    /// <summary>
    /// A null showInfo means an empty slot: only the placeholder icon stays visible and isLeader is
    /// ignored.
    /// </summary>
    public void refreshShowInfo(bool isLeader, C_Player_showInfo showInfo = null)
    {
        if (showInfo == null)
        {
            this.iconLeader.SetActive(false);
            this.iconPlayerNone.SetActive(true);
            this.bgLv.SetActive(false);
            this.iconPlayer.gameObject.SetActive(false);
            this.playerName.gameObject.SetActive(false);
            this.playerLv.gameObject.SetActive(false);
        }
        else
        {
            this.iconLeader.SetActive(isLeader);
            this.iconPlayerNone.SetActive(false);
            this.bgLv.SetActive(true);
            this.iconPlayer.gameObject.SetActive(true);
            this.playerName.gameObject.SetActive(true);
            this.playerLv.gameObject.SetActive(true);
            // Professions outside 1 to 4 keep this default icon instead of leaving the sprite name
            // blank.
            string text = this.spriteNameCK;
            switch (showInfo.getM_profession())
            {
                case 1:
                    text = this.spriteNameCK;
                    break;
                case 2:
                    text = this.spriteNameXSS;
                    break;
                case 3:
                    text = this.spriteNameWD;
                    break;
                case 4:
                    text = this.spriteNameMX;
                    break;
            }
            string text2 = showInfo.getM_username(true);
            // Names longer than five characters are cut to five plus an ellipsis, so "Abcdefg"
            // becomes "Abcde···".
            if (text2.Length > 5)
            {
                text2 = text2.Substring(0, 5) + "···";
            }
            this.iconPlayer.spriteName = text;
            this.playerName.text = text2;
            this.playerLv.text = showInfo.getM_actorlv().ToString();
        }
    }

    /// <summary>
    /// Same layout as the snapshot overload, read from a live player manager; a null manager shows
    /// the empty slot.
    /// </summary>
    public void refreshShowInfo(bool isLeader, Z_Player_Manager playerManager)
    {
        if (playerManager == null)
        {
            this.iconLeader.SetActive(false);
            this.iconPlayerNone.SetActive(true);
            this.bgLv.SetActive(false);
            this.iconPlayer.gameObject.SetActive(false);
            this.playerName.gameObject.SetActive(false);
            this.playerLv.gameObject.SetActive(false);
        }
        else
        {
            this.iconLeader.SetActive(isLeader);
            this.iconPlayerNone.SetActive(false);
            this.bgLv.SetActive(true);
            this.iconPlayer.gameObject.SetActive(true);
            this.playerName.gameObject.SetActive(true);
            this.playerLv.gameObject.SetActive(true);
            string text = this.spriteNameCK;
            switch (playerManager.getPlayeInfo().getProfession())
            {
                case 1:
                    text = this.spriteNameCK;
                    break;
                case 2:
                    text = this.spriteNameXSS;
                    break;
                case 3:
                    text = this.spriteNameWD;
                    break;
                case 4:
                    text = this.spriteNameMX;
                    break;
            }
            string text2 = playerManager.getPlayeInfo().getName(true);
            if (text2.Length > 5)
            {
                text2 = text2.Substring(0, 5) + "···";
            }
            this.iconPlayer.spriteName = text;
            this.playerName.text = text2;
            this.playerLv.text = playerManager.getPlayeInfo().getActorlv().ToString();
        }
    }
}
