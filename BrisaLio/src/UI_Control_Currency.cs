using UnityEngine;

/// <summary>
/// 货币UI控制
/// </summary>
public class UI_Control_Currency:MonoBehaviour {
    /// <summary>
    /// 货币数据
    /// </summary>
    public Data_Currency data;

    /// <summary>
    /// 图标
    /// </summary>
    [SerializeField]
    TUISprite sprite_currencyIcon;

    /// <summary>
    /// 数量文本
    /// </summary>
    [SerializeField]
    UILabel label_num;

    /// <summary>
    /// 更新UI
    /// </summary>
    public void UpdateUI()
    {
        // With no data the UI keeps its earlier values.
        if (data == null)
            return;
        //图标
        sprite_currencyIcon.SetSpriteName(data.iconName);
        //数量
        label_num.text = data.num.ToString();
    }

    public void UpdateUI(Data_Currency _data)
    {
        data = _data;
        UpdateUI();
    }

    /// <summary>
    /// Builds a new data object each call rather than changing the current one.
    /// </summary>
    public void UpdateUI(int id, int num)
    {
        Data_Currency dataCurrency = new Data_Currency();
        dataCurrency.Init(id,num);
        UpdateUI(dataCurrency);
    }
}
