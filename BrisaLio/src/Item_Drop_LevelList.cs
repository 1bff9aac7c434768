/*
 * Holds one item id with two parallel lists of level ids and difficulty ids. It is written to an
 * SFSArray as the id, a pair count and then each level and difficulty pair interleaved, and read
 * back in the same layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Entities.Data;

public class Item_Drop_LevelList
{
    public int itemID ;
    /// <summary>
    /// 掉落关卡ID,
    /// </summary>
    public List<int> levelID = new List<int>();
    /// <summary>
    /// 掉落难度ID
    /// </summary>
    public List<int> diffcultID = new List<int>();

    public Item_Drop_LevelList()
    {

    }

    /// <summary>
    /// 保存数据到服务器格式
    /// </summary>
    /// <param name="sfsa"></param>
    public void saveData(Sfs2X.Entities.Data.SFSArray sfsa)
    {
        sfsa.AddInt(this.itemID);
        sfsa.AddInt(this.levelID.Count);
        for (int i = 0; i < this.levelID.Count; i++)
        {
            int level = this.levelID[i] ;
            // Both lists are indexed by the same i up to levelID.Count, so diffcultID must be at
            // least as long as levelID.
            int diffcult = this.diffcultID[i];
            sfsa.AddInt(level);
            sfsa.AddInt(diffcult);
        }
    }

    /// <summary>
    /// 得到数据
    /// </summary>
    /// <param name="sfsa"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public int getData(ISFSArray sfsa, int index)
    {
        this.itemID = sfsa.GetInt(index++);
        int c1 = sfsa.GetInt(index++);
        // The lists are not cleared first, so reading into the same object twice appends the pairs
        // again.
        for (int i = 0; i < c1; i++)
        {
            int level = sfsa.GetInt(index++);
            int diffcult = sfsa.GetInt(index++);
            this.levelID.Add(level);
            this.diffcultID.Add(diffcult);
        }

        return index;
    }
}
