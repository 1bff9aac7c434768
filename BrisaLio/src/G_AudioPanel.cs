/*
 * Edits the sound-effect and background-music on/off settings by previewing first and committing
 * later. refresh loads the saved values from player prefs into effectSetting and musicSetting and
 * copies them into the current* fields that the controls edit. Each state change mutes or unmutes
 * at once through G_MusicManager, so the player hears a choice before saving it. Save writes the
 * current values back and reloads the snapshot; cancel restores the snapshot and returns to the
 * main settings panel.
 */
using UnityEngine;

public class G_AudioPanel : MonoBehaviour {

    private const string icon_on = "icon_on";	//声音开启图标
    private const string icon_off = "icon_off";	//声音关闭图标

    public G_SettingManager settingManager;

    /** 音效滑动条 */
    public UISlider effectSlider;
    /** 音效图标 */
    public UISprite effectIcon;
    /** 音乐滑动条 */
    public UISlider musicSlider;
    /** 音乐图标 */
    public UISprite musicIcon;

    private int effectSetting;	//记录面板加载时的音效设置
    private int musicSetting;	//记录面板加载时的背景音乐设置

    private int currentEffectSetting;	//记录当前的音效设置
    private int currentMusicSetting;	//记录当前的背景音乐设置

    void Start()
    {

    }

    /** 对面板进行刷新 */
    public void refresh()
    {
        effectSetting = G_PlayerPrefsHandler.getInstance().getIntValue(G_PlayerPrefsHandler.key_effect);
        musicSetting = G_PlayerPrefsHandler.getInstance().getIntValue(G_PlayerPrefsHandler.key_music);
        currentEffectSetting = effectSetting;
        currentMusicSetting = musicSetting;
        setEffectPanelState();
        setMusicPanelState();
    }

    /** 改变音效设置 */
    private void changeEffect()
    {
        // Any non-zero slider position counts as on. A value of 0.3 becomes 1, and
        // setEffectPanelState then snaps the slider to 1.
        if (effectSlider.sliderValue == 0)
        {
            currentEffectSetting = 0;
        }
        else
        {
            currentEffectSetting = 1;
        }
        setEffectPanelState();
    }

    //设置音效面板的状态
    private void setEffectPanelState()
    {
        // Only 1 means on; any other stored value is shown and applied as off.
        if (currentEffectSetting == 1)
        {
            effectSlider.sliderValue = 1;
            effectIcon.spriteName = icon_on;
            G_MusicManager.cancelMuteEffectMusic();
        }
        else
        {
            effectSlider.sliderValue = 0;
            effectIcon.spriteName = icon_off;
            G_MusicManager.muteEffectMusic();
        }
    }

    /** 改变音乐设置 */
    private void changeMusic()
    {
        if (musicSlider.sliderValue == 0)
        {
            currentMusicSetting = 0;
        }
        else
        {
            currentMusicSetting = 1;
        }
        setMusicPanelState();
    }

    //设置音乐面板的状态
    private void setMusicPanelState()
    {
        if (currentMusicSetting == 1)
        {
            musicSlider.sliderValue = 1;
            musicIcon.spriteName = icon_on;
            G_MusicManager.cancelMuteBgMusic();
        }
        else
        {
            musicSlider.sliderValue = 0;
            musicIcon.spriteName = icon_off;
            G_MusicManager.muteBgMusic();
        }
    }

    /** 保存按钮处理函数 */
    public void clickSaveBtn()
    {
        G_PlayerPrefsHandler.getInstance().updateIntValue(G_PlayerPrefsHandler.key_effect, currentEffectSetting);
        G_PlayerPrefsHandler.getInstance().updateIntValue(G_PlayerPrefsHandler.key_music, currentMusicSetting);

        // Logs are sent only for settings that are saved in the off state.
        if (currentMusicSetting == 0)
        {
            LogSender.getInstants().sendLog("click;CloseMusic");
        }
        if (currentEffectSetting == 0)
        {
            LogSender.getInstants().sendLog("click;CloseMusicEffect");
        }

        // Re-reading prefs makes the values just saved the new baseline, so checkchange reports
        // false until the next edit.
        refresh();
    }

    /** 取消按钮处理函数 */
    public void clickCancelBtn()
    {
        // Each channel is restored only when it differs, and restoring it also undoes the mute or
        // unmute the preview applied.
        if (currentEffectSetting != effectSetting)
        {
            currentEffectSetting = effectSetting;
            setEffectPanelState();
        }
        if (currentMusicSetting != musicSetting)
        {
            currentMusicSetting = musicSetting;
            setMusicPanelState();
        }
        settingManager.showMainPanel();
    }

    /** 音效选项中on按钮处理函数 */
    public void clickEffectOnBtn()
    {
        // These buttons set only the slider value; the current settings change only when
        // changeEffect or changeMusic reads the slider.
        effectSlider.sliderValue = 1;
    }

    /** 音效选项中off按钮处理函数 */
    public void clickEffectOffBtn()
    {
        effectSlider.sliderValue = 0;
    }

    /** 音乐选项中on按钮处理函数 */
    public void clickMusicOnBtn()
    {
        musicSlider.sliderValue = 1;
    }

    /** 音乐选项中off按钮处理函数 */
    public void clickMusicOffBtn()
    {
        musicSlider.sliderValue = 0;
    }

    /** 返回方式 */
    public bool checkchange()
    {
        // True while the controls hold values that differ from the last ones loaded or saved.
        if (currentEffectSetting != effectSetting || currentMusicSetting != musicSetting)
        {
            return true;
        }
        return false;
    }
}
