/*
 * Keeps one shared list of PlayerMiniVo summaries, refilled from an ISFSArray that holds a count
 * followed by seven values per summary.
 */
using System.Collections.Generic;

using UnityEngine;
using Sfs2X.Entities.Data;

public class PlayerMiniVoControl
{

    private List<PlayerMiniVo> miniVoList = new List<PlayerMiniVo>();

    public PlayerMiniVoControl()
    {
    }

    private static PlayerMiniVoControl instance = null;

    public static PlayerMiniVoControl getInstance()
    {
        if (instance == null)
        {
            instance = new PlayerMiniVoControl();

           
        }

        return instance;
    }

    public List<PlayerMiniVo> getEmployList()
    {
        return miniVoList;
    }

    public void setEmployList(List<PlayerMiniVo> employList)
    {
        this.miniVoList = employList;
    }

    /// <summary>
    /// Clears the list in place before reading, so a list taken earlier from getEmployList is
    /// refilled. A count of 0 leaves the list empty and returns the slot after the count.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        miniVoList.Clear();

        int size = sfsa.GetInt(index++);
        for (int i = 0; i < size; i++)
        {
            PlayerMiniVo vo = new PlayerMiniVo();

            index = vo.getData(sfsa, index);
            miniVoList.Add(vo);
        }
        return index;
    }
}
