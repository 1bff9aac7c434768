/*
 * Loads a count-prefixed run of limit entries from a server SFS array into one shared list. Each
 * entry's fields are read by BlackMarketSerLimitEntity.getData, which advances the shared cursor.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class BlackMarketSerDataControl
{
    public static BlackMarketSerDataControl instance;
    //黑市数据
    private List<BlackMarketSerLimitEntity> blackMarketSerList = new List<BlackMarketSerLimitEntity>();

    public List<BlackMarketSerLimitEntity> getBlackMarketSerList()
    {
        return blackMarketSerList;
    }
    public void setBlackMarketSerList(List<BlackMarketSerLimitEntity> blackMarketSerList)
    {
        this.blackMarketSerList = blackMarketSerList;
    }

    public static BlackMarketSerDataControl getInstance()
    {
        if (instance == null)
        {
            instance = new BlackMarketSerDataControl();
        }
        return instance;
    }

    /// <summary>
    /// Each entry takes five slots, so starting at 0 with a count of 2 returns 11; a count of 0
    /// leaves the list empty and returns index + 1.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        blackMarketSerList.Clear();
        int nums = sfsa.GetInt(index++);
        for (int i = 0; i < nums; i++)
        {
            BlackMarketSerLimitEntity tempLimitEntity = new BlackMarketSerLimitEntity();
            index = tempLimitEntity.getData(sfsa, index);
            blackMarketSerList.Add(tempLimitEntity);

        }
        return index;
    }


}
