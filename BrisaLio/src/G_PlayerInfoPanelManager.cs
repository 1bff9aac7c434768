/*
 * Fills one player slot in an info panel, showing either an empty placeholder or the player's
 * leader badge, profession icon, shortened name and level. Two overloads do the same work from
 * different sources: one reads a C_Player_showInfo record, the other reads a Z_Player_Manager's
 * player info. A null source in either shows the empty state. Both set every widget's visibility
 * on each call, so the slot needs no reset between calls.
 */
using UnityEngine;

public class G_PlayerInfoPanelManager : MonoBehaviour
{
    public GameObject iconLeader;

    public GameObject iconPlayerNone;

    public GameObject bgLv;

    public UISprite iconPlayer;

    public UILabel playerName;

    public UILabel playerLv;

    /// <summary>
    /// Sprite names for each profession's portrait. The CK one is also the fallback when the
    /// profession matches none of the four constants.
    /// </summary>
    private string spriteNameCK = "icon_01";

    private string spriteNameXSS = "icon_02";

    private string spriteNameMX = "icon_04";

    private string spriteNameWD = "icon_03";

    /// <summary>
    /// isLeader is only read when showInfo is non-null. The default null argument shows the empty
    /// slot.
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
            // Starts from the CK icon so that an unrecognised profession still gets a sprite.
            string iconSpriteName = this.spriteNameCK;
            switch (showInfo.getM_profession())
            {
                case Const.PLAYER_KIND_CK:
                    iconSpriteName = this.spriteNameCK;
                    break;
                case Const.PLAYER_KIND_XSS:
                    iconSpriteName = this.spriteNameXSS;
                    break;
                case Const.PLAYER_KIND_WD:
                    iconSpriteName = this.spriteNameWD;
                    break;
                case Const.PLAYER_KIND_MX:
                    iconSpriteName = this.spriteNameMX;
                    break;
            }
            string displayName = showInfo.getM_username(true);
            // Names longer than five characters keep their first five and gain the three dots, so
            // a seven-character name shows five characters plus "···".
            if (displayName.Length > 5)
            {
                displayName = displayName.Substring(0, 5) + "···";
            }
            this.iconPlayer.spriteName = iconSpriteName;
            this.playerName.text = displayName;
            this.playerLv.text = showInfo.getM_actorlv().ToString();
        }
    }

    /// <summary>
    /// Same layout as the other overload, but profession, name and level come through
    /// getPlayeInfo(). A null manager shows the empty slot.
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
            string iconSpriteName = this.spriteNameCK;
            switch (playerManager.getPlayeInfo().getProfession())
            {
                case Const.PLAYER_KIND_CK:
                    iconSpriteName = this.spriteNameCK;
                    break;
                case Const.PLAYER_KIND_XSS:
                    iconSpriteName = this.spriteNameXSS;
                    break;
                case Const.PLAYER_KIND_WD:
                    iconSpriteName = this.spriteNameWD;
                    break;
                case Const.PLAYER_KIND_MX:
                    iconSpriteName = this.spriteNameMX;
                    break;
            }
            string displayName = playerManager.getPlayeInfo().getName(true);
            // Same five-character truncation as the other overload.
            if (displayName.Length > 5)
            {
                displayName = displayName.Substring(0, 5) + "···";
            }
            this.iconPlayer.spriteName = iconSpriteName;
            this.playerName.text = displayName;
            this.playerLv.text = playerManager.getPlayeInfo().getActorlv().ToString();
        }
    }
}
