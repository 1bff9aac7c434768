/*
 * Sets up the account button on the settings screen according to the distribution channel. Start
 * deactivates the whole object for some channels and shows the user-center button for only one
 * channel. It sets the logout caption through Init and shifts the button row to x = 100 when the
 * user-center button is hidden. The handlers either log out through the SDK and flag an account
 * switch, or open the user center.
 */
using UnityEngine;
public class Z_ZhuXiao: MonoBehaviour {
    public UISprite zhuxiao_sp;
    public GameObject SB_CenterBtn_go;
    public Transform btn_pos_tran;
    string channelID;
    void Start()
    {
        // These channels get no account button at all, so the rest of Start is skipped.
        if (PlayerDevID.getInstants().IsHanruiChannel() || "lehaihai_ios".Equals(PlayerDevID.getInstants().channelID))
        {
            this.gameObject.SetActive(false);
            return;
        }
        channelID = PlayerDevID.getInstants().channelID;
        if (channelID.Equals("iccgame_android"))
        {
            SB_CenterBtn_go.SetActive(true);
        }
        else
        {
            SB_CenterBtn_go.SetActive(false);
        }
        
        Init();
        // Reads the active state set just above to choose the row offset.
        if (SB_CenterBtn_go.activeSelf)
        {
            btn_pos_tran.localPosition = Vector3.zero;
        }
        else
        {
            btn_pos_tran.localPosition = new Vector3(100, 0, 0);
        }
    }

    public void Init(int type = 0)
    {
        // Types 0 and 2 share the same 52.2 by 24 scale, type 1 is wider at 93, and any other
        // value changes nothing.
        if (0 == type)
        {
            zhuxiao_sp.spriteName = "wz_zhuxiao";
            zhuxiao_sp.transform.localScale = new Vector3(52.2f, 24, 1);
        }
        else if (1==type)
        {
            zhuxiao_sp.spriteName = "wz_yonghuzhongxin";
            zhuxiao_sp.transform.localScale = new Vector3(93, 24, 1);
        }
        else if(2==type)
        {
            zhuxiao_sp.spriteName = "wz_tuichu";
            zhuxiao_sp.transform.localScale = new Vector3(52.2f, 24, 1);
        }
    }

    //注销
    public void clickQuitGameBtn()
    {
        quicksdk.QuickSDKImp.getInstance().logout();
        // Sets the account-switch flag on EventHandle right after requesting logout.
        EventHandle.instance.swithAccount = true;
    }
    //用户中心
    public void SB_CenterBtn()
    {
        LocalApi.ShowUserCenter();
    }
    //显示注销
    private bool showQuit()
    {
        // Returns true when the channel ID is empty or matches any entry in the fixed list below.
        string channelId = PlayerDevID.getInstants().channelID;
        return string.Empty.Equals(channelId) ||
            "lehaihai_ios".Equals(channelId) ||
            "ppassistor_ios".Equals(channelId) ||
            "apple_ios".Equals(channelId) ||
            "91_ios".Equals(channelId) ||
            "cmgegenuine_ios".Equals(channelId) ||
            "cmgepiracy_ios".Equals(channelId) ||
            "haima_ios".Equals(channelId) ||
            "dangle_ios".Equals(channelId) ||
            "xx_ios".Equals(channelId) ||
            "ky_ios".Equals(channelId);
    }
}
