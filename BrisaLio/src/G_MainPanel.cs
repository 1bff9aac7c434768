/*
 * Main page of the settings screen. It picks channel-specific button art at start and passes
 * graphics, audio, notice and GM-contact clicks to G_SettingManager. It also handles quitting the
 * game and returning to character selection. The return goes through a confirmation dialog whose
 * two outcomes are executeLogout and cancelLogout.
 */
using UnityEngine;

public class G_MainPanel : MonoBehaviour {

    public G_SettingManager settingManager;

    public UISprite quitGameFg;
    public GameObject titleQuit;
    public GameObject titleUserCenter;

    public UISprite ChangeRoleFg;

    #region 常量定义

    private const string iconDefault = "iconDefault";
    private const string icon91 = "icon91";
    private const string iconPPAssistor = "iconDefault";
    private const string iconTBPush = "iconDefault";

    #endregion
    void Start()
    {
        string logChannel = PlayerDevID.getInstants().channelID;
        // Only the "91_ios" channel gets the icon91 art; every other channel, including an empty
        // one, uses iconDefault.
        if ("91_ios".Equals(logChannel))
        {
            quitGameFg.spriteName = icon91;
            ChangeRoleFg.spriteName = icon91;
        }
        else
        {
            quitGameFg.spriteName = iconDefault;
            ChangeRoleFg.spriteName = iconDefault;
        }

        bool isQuitGame = false;
        // isQuitGame ends up true, so the quit title and quit button are shown and the user-centre
        // title is hidden.
        isQuitGame = true;

        titleQuit.SetActive(isQuitGame);
        titleUserCenter.SetActive(!isQuitGame);
        quitGameFg.gameObject.SetActive(isQuitGame);
    }

    public void executeLogout()
    {
        G_SceneManager.logoutGame();
    }

    public void cancelLogout()
    {
        // Declining the confirmation gives control of the player's actor back.
        Const.setGameActorControl(true);
    }

    /** 点击图像及画质处理 */
    public void clickGraphicBtn()
    {
        settingManager.showGraphicPanel();
    }

    /** 点击音频处理 */
    public void clickAudioBtn()
    {
        settingManager.showAudioPanel();
    }

    public void clickHeadSettingBtn()
    {
    }

    /** 最新公告 */
    public void clickNewestNoticeBtn()
    {
        settingManager.showNewestPanel();
    }

    public void clickRelationGMBtn()
    {
        settingManager.showRelationGMPanel();
    }

    /** 退出游戏按钮处理函数 */
    public void clickQuitGameBtn()
    {
        // The settings view is hidden before the account switch starts.
        settingManager.hideSetting();
        LocalApi.SwitchAccount();
    }

    /** 切换角色 */
    public void clickChangeRoleBtn()
    {
        settingManager.hideSetting();
        C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("shifouquedingfanhuixuanrenjiemian"), executeLogout, cancelLogout, string.Empty, string.Empty, true);
    }

    public void clickCancelBtn()
    {
        settingManager.hideSetting();
    }

    private bool showQuit()
    {
        string logChannel = PlayerDevID.getInstants().channelID;
        // True for an empty channel ID or for any of the listed iOS channels.
        return string.Empty.Equals(logChannel)
                || ("apple_ios".Equals(logChannel))
                || ("91_ios".Equals(logChannel))
                || ("cmgegenuine_ios".Equals(logChannel))
                || ("cmgepiracy_ios".Equals(logChannel))
                || "haima_ios".Equals(logChannel)
                || "dangle_ios".Equals(logChannel);
    }
}
