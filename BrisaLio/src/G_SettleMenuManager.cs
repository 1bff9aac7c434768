/*
 * Holds the select-level button's background and foreground sprites, along with grey and
 * full-white colors for its disabled and enabled looks; init receives the wanted state.
 */
using UnityEngine;

public class G_SettleMenuManager : MonoBehaviour
{

    public UISprite selectLevelBtnBg;

    public UISprite selectLevelBtnFg;

    /// <summary>
    /// 灰色
    /// </summary>
    private static Color32 disableColor = new Color32(0x80, 0x80, 0x80, 0xff);
    /// <summary>
    /// 高亮
    /// </summary>
    private static Color32 enableColor = new Color32(0xff, 0xff, 0xff, 0xff);

    /// <summary>
    /// 初始化按钮状态
    /// </summary>
    /// <param name="enable"></param>
    public void init(bool enable)
    {
    }
}
