/*
 * Controls one difficulty button on the level info panel. refreshShow stores the button's
 * difficulty and unlock level, resets it to the grey unselected look, shows the lock icon when the
 * difficulty is above the unlock level, and sets the rating sprite. Clicking an unlocked button
 * asks G_LevelInfoPanelManager to select that difficulty; changeSeleteState switches the button
 * between white and grey.
 */
using UnityEngine;

/// <summary>
/// 功能说明：副本难度选择按钮响应脚本。
/// </summary>
public class G_DifficultyButtonHandler : MonoBehaviour {

    private string diff_puTong = "bg_btn_puTong_0";
	private string diff_kunNan = "bg_btn_kunNan_0";
	private string diff_jingYing = "bg_btn_jingYing_0";
	private string diff_lingZhu = "bg_btn_lingZhu_0";

    public UISprite bg_btn;
    public GameObject icon_lock;

    public UISprite m_pingjia;//评价

    private string spriteName = string.Empty;

    private int difficulty; //按钮对应难度
    private int unlockDifficulty;   //解锁难度，小于改难度则按钮为锁住
    private bool hasTask;      //是否存在任务奖励
	/// <summary>
	/// The lock rule matches OnClick, so a difficulty equal to the unlock level counts as unlocked.
	/// </summary>
	public void refreshShow(int difficulty, int unlockDifficulty, bool hasTask,int evaluateValue)
    {
        this.difficulty = difficulty;
        this.unlockDifficulty = unlockDifficulty;
        changeSeleteState(false);
        refreshHasTask(hasTask);
        if (difficulty > unlockDifficulty)
        {
            icon_lock.SetActive(true);
        }
        else
        {
            icon_lock.SetActive(false);
        }

        //设置评价
        setpingjia(evaluateValue);
    }

    /// <summary>
    /// 改变选择状态
    /// </summary>
    /// <param name="isSelect">true为被选择态，false为普通态</param>
    public void changeSeleteState(bool isSelect)
    {
        if (isSelect)
        {
            bg_btn.color = Color.white;
        }
        else
        {
            bg_btn.color = Color.gray;
        }
    }

    /// <summary>
    /// 改变是否存在任务奖励状态
    /// </summary>
    /// <param name="hasTask"></param>
    public void refreshHasTask(bool hasTask)
    {
        this.hasTask = hasTask;
    }

    /// <summary>
    /// 点击按钮响应，接受当前按钮为当前选择的难度按钮
    /// </summary>
    public void OnClick()
    {
        // A click on a locked button does nothing and shows no message.
        if (difficulty <= unlockDifficulty)
        {
            G_LevelInfoPanelManager.getInstance().changeSelectDifficulty(difficulty, true);
        }
    }

    /// <summary>
    /// Ratings 7–8, 4–6, 2–3 and 1 map to four sprites. Any other value, including 0 or a negative
    /// number, disables the sprite.
    /// </summary>
    private void setpingjia(int evaluateValue)
    {
        string str = Z_Tools.ui_chars_get("tongguanpingjia") + "[ffcb3b]";
        m_pingjia.enabled = true;
        switch (evaluateValue)
        {
            case 8:
                m_pingjia.spriteName = "icon_jia";
                break;
            case 7:
                m_pingjia.spriteName = "icon_jia";
                break;
            case 6:
                m_pingjia.spriteName = "icon_yi";
                break;
            case 5:
                m_pingjia.spriteName = "icon_yi";
                break;
            case 4:
                m_pingjia.spriteName = "icon_yi";
                break;
            case 3:
                m_pingjia.spriteName = "icon_bing";
                break;
            case 2:
                m_pingjia.spriteName = "icon_bing";
                break;
            case 1:
                m_pingjia.spriteName = "icon_ding";
                break;
            default:
                m_pingjia.enabled = false;
                break;
        }
    }
}
