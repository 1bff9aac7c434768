/*
 * Keeps the shared list of PlayerWorldBossReward entries behind the Instance property, which
 * creates it on first use. The list is refilled from an ISFSArray holding a count followed by
 * seven values per entry.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class PlayerWorldBossRewardManager
{
    private static PlayerWorldBossRewardManager instance;
    private List<PlayerWorldBossReward> worldBossRewardList = new List<PlayerWorldBossReward>();
    public PlayerWorldBossRewardManager()
    {
    }

    public static PlayerWorldBossRewardManager Instance

    {

        get

        {

            if (instance == null)

            {

                instance = new PlayerWorldBossRewardManager();

               
            }



            return PlayerWorldBossRewardManager.instance;

        }
    }

    public List<PlayerWorldBossReward> getWorldBossRewardList()
    {
        return worldBossRewardList;
    }

    public void setWorldBossRewardList(List<PlayerWorldBossReward> worldBossRewardList)
    {
        this.worldBossRewardList = worldBossRewardList;
    }

    /// <summary>
    /// Clears in place, so earlier references to the list see the new entries. Returns the slot
    /// after the last entry.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        worldBossRewardList.Clear();

        int size = sfsa.GetInt(index++);
        for (int i = 0; i < size; i++)
        {
            PlayerWorldBossReward vo = new PlayerWorldBossReward();
            index = vo.getData(sfsa, index);
            worldBossRewardList.Add(vo);
        }
        return index;
    }

}
