/*
 * Shows the world-boss damage ranking as a fixed pool of ten row widgets plus the player's own
 * rank, and turns a server SFS object into the row data. UpdateUI builds the pool on its first
 * call and afterwards only refreshes and toggles rows. GetRankItemDataFrom is static, so it can
 * run before any UI exists.
 */
using UnityEngine;
using System.Collections.Generic;

namespace WorldBoss
{
    public class UI_Fight_WorldBoss_RankList : MonoBehaviour
    {
        /// <summary>
        /// Size of the row pool; data entries past this count are never shown.
        /// </summary>
        const int MAX_ITEM = 10;

        [SerializeField]
        UIGrid grid;

        [SerializeField]
        UI_Fight_WorldBoss_RankItem rankItemPrefab;

        [SerializeField]
        UILabel label_myRank;

        List<UI_Fight_WorldBoss_RankItem> itemList;
        public void UpdateUI(Data_damangeInWorldBossRankItem[] data, int myRank)
        {
            // The pool is created once; later calls reuse the same rows and add or destroy none.
            if (itemList == null)
            {
                itemList = new List<UI_Fight_WorldBoss_RankItem>();

                for (int i = 0; i < MAX_ITEM; i++)
                {
                    GameObject go = NGUITools.AddChild(grid.gameObject, rankItemPrefab.gameObject);

                    UI_Fight_WorldBoss_RankItem item = go.GetComponent<UI_Fight_WorldBoss_RankItem>();

                    itemList.Add(item);
                }
            }

            for (int i = 0; i < itemList.Count; i++)
            {
                // Row i shows data only if data has an element at i; with 3 entries, rows 0 to 2
                // are filled and rows 3 to 9 hidden.
                if (data.Length - 1 >= i)
                {
                    itemList[i].UpdateUI(data[i]);

                    if (!itemList[i].gameObject.activeSelf)
                    {
                        itemList[i].gameObject.SetActive(true);
                    }
                }
                else
                {
                    itemList[i].gameObject.SetActive(false);
                }
            }

            label_myRank.text = myRank.ToString();
            // Asks the NGUI grid to lay out its children again, since rows may have been switched
            // on or off.
            grid.repositionNow = true;
        }

        /// <summary>
        /// Reads "count" entries named "item0", "item1" and so on, scales each by the shared
        /// "maxhp" value, and flags the entry whose rank equals "myrank".
        /// </summary>
        public static Data_damangeInWorldBossRankItem[] GetRankItemDataFrom(Sfs2X.Entities.Data.ISFSObject so)
        {
            int count = so.GetInt("count");
            long maxdam = so.GetLong("maxhp");
            int myrank = so.GetInt("myrank");

            Data_damangeInWorldBossRankItem[] data = new Data_damangeInWorldBossRankItem[count];
            for (int i = 0; i < count; i++)
            {
                data[i] = new Data_damangeInWorldBossRankItem();

                Sfs2X.Entities.Data.ISFSObject item = so.GetSFSObject("item" + i);

                data[i].rank = item.GetInt("rank");

                data[i].name = item.GetUtfString("name");

                long dam = data[i].dam = item.GetLong("dam");

                // Fraction of max HP dealt: dam 2500 with maxhp 10000 gives 0.25.
                data[i].damRate = (float)dam / (float)maxdam;

                data[i].maxHp = maxdam;

                data[i].isMyRank = (myrank == data[i].rank);
            }
            return data;
        }
    }

    public class Data_damangeInWorldBossRankItem
    {
        public int rank;

        public string name;

        public float damRate;

        public long dam;

        public long maxHp;

        public bool isMyRank;
    }
}
