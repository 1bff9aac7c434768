/*
 * Maps currency IDs to icon and display names, and checks whether the player holds enough of a
 * currency, optionally showing a tip panel when not.
 */
using UnityEngine;

/// <summary>
/// 与UI控制相关的工具
/// </summary>
public static class UI_Control_Tools 
{
    /// <summary>
    /// 根据id返回icon名字
    /// </summary>
    /// <param name="currencyID">货币ID</param>
    /// <returns></returns>
    public static string GetCurrencyIconNameByID(int currencyID)
    {
        // IDs 1, 2 and 3 have icon names; any other ID returns an empty string.
        switch (currencyID)
        {
            case 1:
                return "icon_gold";
            case 2:
                return "icon_diamond";
            case 3:
                return "420012";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// 根据id返回货币名字
    /// </summary>
    /// <param name="currencyID">货币的ID</param>
    /// <returns></returns>
    public static string GetCurrencyNameByID(int currencyID)
    {
        switch (currencyID)
        {
            case 1:
                return "金币";
            case 2:
                return "玄石";
            case 3:
                return "经验";
            default:
                return "未识别";
        }
    }




    /// <summary>
    /// 判断是否有充足的货币
    /// </summary>
    /// <param name="currencyID">货币ID</param>
    /// <param name="currencyNum">需要的数量</param>
    /// <returns>是否充足</returns>
    public static bool IsCurrencyEnough(int currencyID, int currencyNum,bool isTip = true)
    {
        bool isEnough = false;
        int numNow = 0;
        // Only IDs 1 and 2 read a balance, gold and diamonds; for any other ID numNow stays 0, so
        // the check passes only when currencyNum is 0 or less.
        switch (currencyID)
        {
            case 1:
                numNow = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
                break;
            case 2:
                numNow = Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();
                break;
            default:
                break;
        }

        isEnough = numNow >= currencyNum;

        // Needing 500 of ID 1 with 300 gold returns false and, when isTip is true, shows a tip
        // with [n] replaced by 500 and [i] by the name from GetCurrencyNameByID.
        if (!isEnough&&isTip)
        {
            UI_General_TipPanel uiGTP = UI_General_TipPanel.CreatePanel();
            uiGTP.UpdateTip(null,("开启此活动需要[ff0000][n][-]个[i]，您没有足够的货币").Replace("[n]", currencyNum.ToString()).Replace("[i]", GetCurrencyNameByID(currencyID)));
        }

        return isEnough;
    }
}
