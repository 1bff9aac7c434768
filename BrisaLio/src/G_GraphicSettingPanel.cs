/*
 * Edits three graphics options: how many players are drawn on screen, a fight-effect level and a
 * scene-effect level. It uses the same snapshot and current split as the audio panel. refresh
 * loads the saved values into personNum, fightEffect and sceneEffect and copies them into the
 * current* fields. It then redraws the slider, the count label and the two three-way sprite
 * selectors. The handlers change only the current* values. saveBtnHandler saves them, reloads the
 * snapshot, applies the effect level and reloads the scene if anything changed; cancelBtnHandler
 * restores the snapshot.
 */
using UnityEngine;

public class G_GraphicSettingPanel : MonoBehaviour {

    public G_SettingManager settingManager;

    /** 显示人物数量调节滑块 */
    public UISlider ajustPersonNum;
    /** 显示人物数量提示 */
    public UILabel showPersonNumLabel;

    /** 低质量 */
    public UISprite effectLow;
    /** 流畅 */
    public UISprite effectCenter;
    /** 高质量 */
    public UISprite effectHigh;

    /** 低质量 */
    public UISprite sceneLow;
    /** 流畅 */
    public UISprite sceneCenter;
    /** 高质量 */
    public UISprite sceneHigh;

    /// <summary>
    /// Width of the player-count range (max minus min), used to map counts onto the 0..1 slider and
    /// back.
    /// </summary>
    private int personNumSection;//总间隔数
    private int personNum;      //记录画面中的人物数量个数
    private int fightEffect;    //记录战斗特效设置
    private int sceneEffect;  //记录场景特效设置

    private int currentPersonNum;
    private int currentFightEffect;
    private int currentSceneEffect;

    private string icon_low_select = "icon_low_select";
    private string icon_low_unSelect = "icon_low_unSelect";

    private string icon_center_select = "icon_center_select";
    private string icon_center_unSelect = "icon_center_unSelect";

    private string icon_high_select = "icon_high_select";
    private string icon_high_unSelect = "icon_high_unSelect";

    void Start()
    {

    }

    /** 对面板中的显示动态加载的人物数量上限/特效级别等进行刷新 */
    public void refresh()
    {
        personNum = G_PlayerPrefsHandler.getInstance().getShowPlayerCountForScreen();
        fightEffect = G_PlayerPrefsHandler.getInstance().getFightEffectSetting();
        sceneEffect = G_PlayerPrefsHandler.getInstance().getSceneEffectSetting();
        currentPersonNum = personNum;
        currentFightEffect = fightEffect;
        currentSceneEffect = sceneEffect;
        // Computed after the fields are loaded and before refreshPersonSlider, which divides by
        // it.
        personNumSection = ClientConst.getInstants().getMaxCountOfShowPlayer() - ClientConst.getInstants().getMinCountOfShowPlayer();

        refreshPersonSlider();
        refreshPersonNumInfo();
        refreshFightEffectState();
        refreshSceneEffectState();
    }

    private void refreshPersonSlider()
    {

        // Maps a count to a slider position. With min 5 and max 25 the section is 20, so 15
        // players gives (15 - 5) / 20 = 0.5.
        ajustPersonNum.sliderValue = (float)(currentPersonNum - ClientConst.getInstants().getMinCountOfShowPlayer()) / personNumSection;
    }

    private void refreshPersonNumInfo()
    {
        // The maximum count is labelled with the localized "quanbu" text instead of a number.
        if (currentPersonNum == ClientConst.getInstants().getMaxCountOfShowPlayer())
        {
            showPersonNumLabel.text = Z_Tools.ui_chars_get("quanbu");
        }
        else
        {
            showPersonNumLabel.text = currentPersonNum.ToString();
        }
    }

    /** 战斗特效设置切换 */
    private void refreshFightEffectState()
    {
        effectLow.spriteName = icon_low_unSelect;
        effectCenter.spriteName = icon_center_unSelect;
        effectHigh.spriteName = icon_high_unSelect;

        // Levels are 1 for low, 2 for centre and 3 for high; any other value leaves all three
        // sprites unselected.
        switch (currentFightEffect)
        {
            case 1:
                effectLow.spriteName = icon_low_select;
                break;

            case 2:
                effectCenter.spriteName = icon_center_select;
                break;

            case 3:
                effectHigh.spriteName = icon_high_select;
                break;
        }
    }

    /** 场景特效设置切换 */
    private void refreshSceneEffectState()
    {
        sceneLow.spriteName = icon_low_unSelect;
        sceneCenter.spriteName = icon_center_unSelect;
        sceneHigh.spriteName = icon_high_unSelect;

        switch (currentSceneEffect)
        {
            case 1:
                sceneLow.spriteName = icon_low_select;
                break;

            case 2:
                sceneCenter.spriteName = icon_center_select;
                break;

            case 3:
                sceneHigh.spriteName = icon_high_select;
                break;
        }
    }

    /** 改变人物数量设置相应处理 */
    public void changePersonNum()
    {
        // Reverses refreshPersonSlider, rounding to the nearest step. A slider value of 0.52 over
        // a section of 20 gives 10.4 + 0.5 = 10.9, truncated to 10, so 5 + 10 = 15 players. Only
        // the label is redrawn; the slider keeps its free position.
        currentPersonNum = ClientConst.getInstants().getMinCountOfShowPlayer() + (int)(ajustPersonNum.sliderValue * personNumSection + 0.5f);
        refreshPersonNumInfo();
    }

    /** 质量按钮相应函数 */
    public void fightEffectLowBtnHandler()
    {
        currentFightEffect = 1;
        refreshFightEffectState();
        LogSender.getInstants().sendLog("click;SettingFightEffectButton");
    }

    public void fightEffectCenterBtnHandler()
    {
        currentFightEffect = 2;
        refreshFightEffectState();
        LogSender.getInstants().sendLog("click;SettingFightEffectButton");
    }

    public void fightEffectHighBtnHandler()
    {
        currentFightEffect = 3;
        refreshFightEffectState();
        LogSender.getInstants().sendLog("click;SettingFightEffectButton");
    }

    /** 场景 3档 */
    public void sceneEffectLowBtnHandler()
    {
        currentSceneEffect = 1;
        refreshSceneEffectState();
        LogSender.getInstants().sendLog("click;SettingFightEffectButton");
    }

    public void sceneEffectCenterBtnHandler()
    {
        currentSceneEffect = 2;
        refreshSceneEffectState();
        LogSender.getInstants().sendLog("click;SettingFightEffectButton");
    }

    public void sceneEffectHighBtnHandler()
    {
        currentSceneEffect = 3;
        refreshSceneEffectState();
        LogSender.getInstants().sendLog("click;SettingFightEffectButton");
    }

    /** 取消图像画质设置 */
    public void cancelBtnHandler()
    {
        // Only values that differ are reset and redrawn, and then the main settings panel is
        // shown.
        if (currentPersonNum != personNum)
        {
            currentPersonNum = personNum;
            refreshPersonNumInfo();
            refreshPersonSlider();
        }
        if (currentFightEffect != fightEffect)
        {
            currentFightEffect = fightEffect;
            refreshFightEffectState();
        }
        if (currentSceneEffect != sceneEffect)
        {
            currentSceneEffect = sceneEffect;
            refreshSceneEffectState();
        }

        settingManager.showMainPanel();
    }

    /** 保存图像画质设置 */
    public void saveBtnHandler()
    {
        // The comparison runs before the snapshot is overwritten, because afterwards the current
        // and saved values always match.
        bool changeScene = false;
        if (currentPersonNum != personNum
            || currentFightEffect != fightEffect
            || currentSceneEffect != sceneEffect)
        {
            changeScene = true;
        }

        personNum = currentPersonNum;
        fightEffect = currentFightEffect;
        sceneEffect = currentSceneEffect;

        G_PlayerPrefsHandler.getInstance().updateIntValue(G_PlayerPrefsHandler.key_showPlayerCountForScreen, personNum);
        G_PlayerPrefsHandler.getInstance().updateIntValue(G_PlayerPrefsHandler.key_fightEffectSetting, fightEffect);
        G_PlayerPrefsHandler.getInstance().updateIntValue(G_PlayerPrefsHandler.key_sceneEffectSetting, sceneEffect);

        // refresh re-reads the prefs just written, so the snapshot and controls match the saved
        // values before Const.SetEffectLevel runs. The level reload follows only if the comparison
        // above found a change.
        refresh();
        Const.SetEffectLevel();

        if (changeScene)
        {
            G_SceneManager.reLoadLevel();
        }
    }

    /** 返回方式 */
    public bool checkchange()
    {
        // Same test as in saveBtnHandler: true while any of the three options is unsaved.
        if (currentPersonNum != personNum
            || currentFightEffect != fightEffect
            || currentSceneEffect != sceneEffect)
        {
            return true;
        }
        return false;
    }
}
