/*
 * One team member's slot on the team loading screen: name, fight power, progress bar and a
 * disconnect marker over an icon owned by the team panel. The greyed disconnect look needs both
 * the end of the intro (animFinish) and a leave flag (from init or lostConnection), and whichever
 * comes second applies it, so their order does not matter.
 */
using UnityEngine;

public class G_PlayerStateManager : MonoBehaviour
{
    public UILabel playerNameLabel;
    public G_Number fightPowerNumber;
    public G_PlayerLoadingPanel playerLoading;
    public GameObject lostConnectionIcon;

    static Color32 showColor = new Color32(255, 255, 255, 255);
    static Color32 hideColor = new Color32(128, 128, 128, 255);

    UISprite playerIcon;

    bool isAnimFinish = false;
    bool levelFight = false;

    /// <summary>
    /// Blanks the slot; a slot the team panel leaves unfilled stays like this.
    /// </summary>
    public void reset()
    {
        playerNameLabel.text = string.Empty;
        fightPowerNumber.gameObject.SetActive(false);

        playerLoading.gameObject.SetActive(false);
        lostConnectionIcon.SetActive(false);
    }

    /// <summary>
    /// playerIcon is kept so the disconnect handler can grey it; isLeaveFight marks a player
    /// already out of the battle, who is shown as lost once the intro ends.
    /// </summary>
    public void init(string playerName, int fightPower, int playerProgress, UISprite playerIcon, bool isLeaveFight)
    {
        playerNameLabel.text = playerName;
        fightPowerNumber.refreshShow(fightPower);
        setProgress(playerProgress);

        this.playerIcon = playerIcon;
        fightPowerNumber.gameObject.SetActive(true);
        playerLoading.gameObject.SetActive(true);
        playerIcon.color = showColor;

        levelFight = isLeaveFight;
    }

    public void animFinish()
    {
        isAnimFinish = true;
        if (levelFight)
        {
            lostConnetionHandler();
        }
    }

    public void lostConnection()
    {
        levelFight = true;
        if (isAnimFinish)
        {
            lostConnetionHandler();
        }
    }

    void lostConnetionHandler()
    {
        lostConnectionIcon.SetActive(true);
        playerIcon.color = hideColor;
    }

    public void addProgress(float addProgress)
    {
        playerLoading.addProgress(addProgress);
    }

    public void setProgress(float progress)
    {
        playerLoading.setProgress(progress);
    }
}
