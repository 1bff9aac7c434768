using UnityEngine;

/// <summary>
/// One entry of the world boss list (UI_Lobby_DayActive_WordBoss_BriefInfoList): the boss's name,
/// icon and level limit, and an enter button that opens the boss's detail panel.
/// </summary>
public class UI_Lobby_DayActive_WordBoss_BriefInfo : MonoBehaviour
{
    [SerializeField]
    private UILabel label_bossName;
    [SerializeField]
    private UISprite sprite_nameIcon;
    [SerializeField]
    private UILabel label_lvLimit;
    [SerializeField]
    private GameObject go_enterButton;

    Data_WorldBossLevel _data;
    int _dataIndex;

    /// <summary>
    /// The boss room this entry shows; null before UpdateBossBriefInfo.
    /// </summary>
    public Data_WorldBossLevel Data
    {
        get
        {
            return _data;
        }
    }

    /// <summary>
    /// The button the newbie guide points at: the enter button, or the entry itself without one.
    /// </summary>
    public GameObject GetEnterButton()
    {
        if (go_enterButton != null)
        {
            return go_enterButton;
        }
        return gameObject;
    }

    /// <summary>
    /// Shows one boss room; dataIndex is its place in WorldBossInfoManager's list, which the detail
    /// panel needs to refresh itself.
    /// </summary>
    public void UpdateBossBriefInfo(Data_WorldBossLevel data, int dataIndex)
    {
        _data = data;
        _dataIndex = dataIndex;
        if (label_bossName != null)
        {
            label_bossName.text = data.bossName;
        }
        if (sprite_nameIcon != null)
        {
            sprite_nameIcon.spriteName = data.NameIcon;
        }
        if (label_lvLimit != null)
        {
            label_lvLimit.text = data.lvLimit.ToString();
        }
    }

    /// <summary>
    /// The enter button: hides the list and opens this boss room's detail panel.
    /// </summary>
    public void Button()
    {
        if (_data == null)
        {
            return;
        }
        if (UI_Lobby_DayActive_WordBoss_BriefInfoList.Instance != null)
        {
            UI_Lobby_DayActive_WordBoss_BriefInfoList.Instance.HideSelf();
        }
        UI_Lobby_DayActive_WordBoss_DetailInfo detail = UI_Lobby_DayActive_WordBoss_DetailInfo.GetOrCreateInstance;
        detail.UpdateDetailPanel(_data, _dataIndex);
        detail.show();
    }
}
