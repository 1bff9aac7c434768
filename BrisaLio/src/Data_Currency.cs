/*
 * Holds a currency ID and amount; the display name and icon name are looked up through
 * UI_Control_Tools each time they are read.
 */
using UnityEngine;

/// <summary>
/// 货币
/// </summary>
public class Data_Currency
{
    /// <summary>
    /// 货币ID
    /// </summary>
    public int currencyID;
    /// <summary>
    /// 数量
    /// </summary>
    public int num;

    /// <summary>
    /// 货币名字
    /// </summary>
    public string name
    {
        get
        {
            return UI_Control_Tools.GetCurrencyNameByID(currencyID);
        }
    }

    /// <summary>
    /// icon名字
    /// </summary>
    public string iconName
    {
        get
        {
            return UI_Control_Tools.GetCurrencyIconNameByID(currencyID);
        }
    }

    /// <summary>
    /// 根据货币ID和数量string(如：1;1000)初始化
    /// </summary>
    /// <param name="info">货币ID和数量string(如：1;1000)</param>
    public void InitWithIDSemicolonNum(string info)
    {
        // For "1;1000" this yields currencyID 1 and num 1000; any other part count, such as
        // "1;1000;5", logs an error and returns.
        string[] strArray = info.Split(new char[]{';'});
        int[] intArray = new int[2];
        if (strArray.Length!=intArray.Length)
        {
            Debug.LogError("货币格式错误");
            return;
        }

        for (int i = 0; i < strArray.Length; i++)
        {
            if (!int.TryParse(strArray[i], out intArray[i]))
            {
                Debug.LogError("货币格式错误");
                return;
            }
        }
        // The fields are assigned only after both parts parse, so a failed parse leaves the
        // previous values untouched.
        currencyID = intArray[0];
        num = intArray[1];
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="id">货币ID</param>
    /// <param name="num">数量</param>
    public void Init(int id,int num)
    {
        currencyID = id;
        this.num = num;
    }
}
