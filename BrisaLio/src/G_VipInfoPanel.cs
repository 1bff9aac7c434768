/*
 * Shows the player's VIP level as one or two digit sprites named vip_ followed by a digit.
 */
using UnityEngine;
public class G_VipInfoPanel : MonoBehaviour
{

    public UISprite vipNum1;
    public UISprite vipNum2;

    private string prefix = "vip_";

    public void refreshVipInfo()
    {
        int vipNum = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
        refreshVipInfo(vipNum);
    }

    /// <summary>
    /// Levels 10 and above show a leading 1 and the remainder, so 12 gives vip_1 and vip_2.
    /// </summary>
    public void refreshVipInfo(int vipNum)
    {
        if (vipNum < 10)
        {
            vipNum2.gameObject.SetActive(false);
            vipNum1.spriteName = prefix + vipNum;
        }
        else
        {
            vipNum2.gameObject.SetActive(true);
            vipNum1.spriteName = prefix + 1;
            vipNum2.spriteName = prefix + (vipNum - 10);
        }

    }

}
