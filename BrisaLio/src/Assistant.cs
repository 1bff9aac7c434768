using Sfs2X.Entities.Data;

/// <summary>
/// One game helper (小助手) row: the category it is listed under (outline, from 1), its title
/// (describe2), the module it opens (moduleID), its text (describe) and its profit stars
/// (profit_coefficient, 0 to 5).
/// </summary>
public class Assistant
{
    private int outline;//分类
    private string describe2 = string.Empty;//标题
    private int moduleID;//功能模块
    private string describe = string.Empty;//描述
    private int profit_coefficient;//收益星级

    public Assistant()
    {
    }

    /// <summary>
    /// Reads outline, describe2, moduleID, describe, profit_coefficient; returns the next index.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        outline = sfsa.GetInt(index++);
        describe2 = sfsa.GetUtfString(index++);
        moduleID = sfsa.GetInt(index++);
        describe = sfsa.GetUtfString(index++);
        profit_coefficient = sfsa.GetInt(index++);
        return index;
    }

    public int getOutline()
    {
        return outline;
    }

    public string getDescribe2()
    {
        return describe2;
    }

    public int getModuleID()
    {
        return moduleID;
    }

    public string getDescribe()
    {
        return describe;
    }

    public int getProfit_coefficient()
    {
        return profit_coefficient;
    }
}
