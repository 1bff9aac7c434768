/*
 * Fills one row of a world boss ranking reward list. UpdateUI shows a medal icon for ranks 1 to 3
 * and picks a background by rank. It builds the rank range text and spawns reward item and
 * currency entries under a grid. Finally, it asks the grid to reposition its children.
 */
using UnityEngine;

namespace WorldBoss
{
    public class UI_Control_WorldBoss_PaimingItem : MonoBehaviour
    {
        //--------------------------------------------------------
        [SerializeField]
        GameObject[] gos_ranknum;

        [SerializeField]
        GameObject[] gos_bg;

        [SerializeField]
        UIGrid grid;

        [SerializeField]
        Z_OnlyItem itemPrefab;

        [SerializeField]
        UILabel label_rankRange;

        [SerializeField]
        UI_Control_Currency currencyItemPrefab;
        //--------------------------------------------------------

        public void UpdateUI(int rank, int endrank, itemObject[] itemArray, Data_Currency[] currencyItemArray)
        {
            this.SetRankNum(rank);
            // A single background needs no rank choice, so SetRankBg runs only when there are at
            // least two.
            if (gos_bg.Length > 1)
            {
                this.SetRankBg(rank);
            }

            if (label_rankRange != null)
            {
                string rankstr = string.Empty;
                // An end rank of 9999 or more means an open-ended range, so only the start rank is
                // shown.
                if (endrank >= 9999)
                {
                    rankstr = rank + "名以后";
                }
                else if (rank == endrank)
                {
                    rankstr = "第" + rank + "名";
                }
                else
                {
                    rankstr = "第" + rank + "-" + endrank + "名";
                }
                // Longer texts get a smaller label scale: exactly 10 characters gives 23, e.g.
                // "第100-1000名", and more gives 22, e.g. "第1000-2000名" at 11 characters; shorter
                // text keeps the current scale.
                if (rankstr.Length == 10)
                {
                    var scale = label_rankRange.transform.localScale;
                    scale.x = 23;
                    scale.y = 23;
                    label_rankRange.transform.localScale = scale;
                }
                else if (rankstr.Length > 10)
                {
                    var scale = label_rankRange.transform.localScale;
                    scale.x = 22;
                    scale.y = 22;
                    label_rankRange.transform.localScale = scale;
                }

                label_rankRange.text = rankstr;
            }

            this.AddItems(itemArray);
            this.AddCurrencyItem(currencyItemArray);
            // Repositioning runs after both kinds of entries are added so the grid lays them all
            // out together.
            grid.repositionNow = true;
        }


        /// <summary>
        /// Adds one currency entry per element under the grid; a null or empty array adds nothing.
        /// Entries are only ever added here, so each UpdateUI call appends to what is already in
        /// the grid.
        /// </summary>
        void AddCurrencyItem(Data_Currency[] currencyItemArray)
        {
            if (currencyItemArray == null || currencyItemArray.Length == 0)
            {
                return;
            }

            for (int i = 0; i < currencyItemArray.Length; i++)
            {
				
                GameObject obj = NGUITools.AddChild(grid.gameObject, currencyItemPrefab.gameObject);
                obj.GetComponent<UI_Control_Currency>().UpdateUI(currencyItemArray[i]);
            }
        }

        /// <summary>
        /// Adds one active reward item per element, initialised with the item and its count. Scale
        /// is reset to one after AddChild, and a null or empty array adds nothing.
        /// </summary>
        void AddItems(itemObject[] itemArray)
        {
            if (itemArray == null || itemArray.Length == 0)
            {
                return;
            }

            for (int i = 0; i < itemArray.Length; i++)
            {
				
                GameObject obj = NGUITools.AddChild(grid.gameObject, itemPrefab.gameObject);
                obj.SetActive(true);
                obj.GetComponent<Z_OnlyItem>().Init(itemArray[i], itemArray[i].num);
                obj.transform.localScale = Vector3.one;

            }
        }

        void SetRankNum(int rank)
        {
            // All medal objects are hidden first, so ranks outside 1 to 3 show none.
            for (int i = 0; i < gos_ranknum.Length; i++)
            {
                gos_ranknum[i].SetActive(false);
            }

            if (rank > 0 && rank <= 3)
            {
                // Expects at least three medal objects, one for each of ranks 1, 2 and 3.
                gos_ranknum[rank - 1].SetActive(true);
            }
        }

        void SetRankBg(int rank)
        {
            // Ranks at or past the array length share the last background, e.g. with 4
            // backgrounds, rank 6 shows index 3.
            if (rank >= gos_bg.Length)
            {
                for (int i = 0; i < gos_bg.Length; i++)
                {
                    gos_bg[i].SetActive(false);
                }
                gos_bg[gos_bg.Length - 1].SetActive(true);
            }
            else
            {
                for (int i = 0; i < gos_bg.Length; i++)
                {
                    // Otherwise only index rank - 1 is shown, e.g. rank 2 shows index 1; rank 0 or
                    // below matches no index and hides them all.
                    gos_bg[i].SetActive(i == rank - 1);
                }
            }
        }


    }
}
