/*
 * Builds the world boss ranking reward list under an NGUI grid from an array of BossPaiming_Data.
 * UpdateUI destroys the rows it made before, then turns each non-null entry into one row. For each
 * row it parses a rank range and two reward strings, picks one of two prefabs by the rank start,
 * and passes the parsed values to the row's own UpdateUI. The grid is repositioned at once and
 * again a moment later.
 */
using UnityEngine;
using System.Collections.Generic;
using WorldBoss;

namespace WorldBoss
{
    public class UI_Lobby_DayActive_WordBoss_DetailInfo_RandData : MonoBehaviour
    {
        [SerializeField]
        UIGrid grid;
        [SerializeField]
        UI_Control_WorldBoss_PaimingItem itemPrefab;
        [SerializeField]
        UI_Control_WorldBoss_PaimingItem _4ItemPrefab;

        List<GameObject> items = new List<GameObject>();

        BossPaiming_Data[] lastdatas;

        public void UpdateUI(BossPaiming_Data[] datas)
        {
            // The check compares array references, not contents, so passing the same array
            // instance again returns before anything is rebuilt.
            if (lastdatas == datas)
            {
                return;
            }
            // Rows from the previous call are destroyed first, so the grid holds only the rows for
            // the new data.
            for (int i = 0; i < items.Count; i++)
            {
                Destroy(items[i]);
            }
            items.Clear();
            for (int i = 0; i < datas.Length; i++)
            {

                // A null entry adds no row, so the row count can be smaller than datas.Length.
                if (datas[i] == null)
                {
                    continue;
                }
                int paimingqu1 = 0;
                int paimingqu2 = 0;
                itemObject[] _itemObjects;
                Data_Currency[] _Data_Currencys;
                // The rank range must split into at least two parts on ';'. For example, "4;10"
                // gives 4 and 10. A part that fails TryParse leaves that bound at 0.
                string[] ss = datas[i].getPaimingqu().Split(';');
                int.TryParse(ss[0], out paimingqu1);
                int.TryParse(ss[1], out paimingqu2);
                // The item rewards are flat id;count pairs, e.g. "101;5;102;1" gives two items. An
                // unpaired trailing part is skipped.
                ss = datas[i].getReward_item().Split(';');
                _itemObjects = new itemObject[ss.Length / 2];
                int j = 0;
                for (int k = 0; k + 1 < ss.Length; )
                {
                    _itemObjects[j] = new itemObject();
                    _itemObjects[j].NewItemObject(int.Parse(ss[k++]));
                    _itemObjects[j].num = int.Parse(ss[k++]);
                    j++;
                }
                // Currency rewards use the same flat pair layout as items, and each pair goes in
                // order into Data_Currency.Init.
                ss = datas[i].getReward_currency().Split(';');

                _Data_Currencys = new Data_Currency[ss.Length / 2];
                j = 0;
                for (int k = 0; k + 1 < ss.Length; )
                {
                    _Data_Currencys[j] = new Data_Currency();
                    _Data_Currencys[j].Init(int.Parse(ss[k++]), int.Parse(ss[k++]));
                    j++;
                }

                GameObject prefab;
                // Ranks starting at 1 to 3 use itemPrefab. Any range starting at 4 or higher, such
                // as "4;10", uses _4ItemPrefab.
                if (paimingqu1 <= 3)
                {
                    prefab = itemPrefab.gameObject;
                }
                else
                {
                    prefab = _4ItemPrefab.gameObject;
                }
                GameObject palstnew = NGUITools.AddChild(grid.gameObject, prefab);
                // The prefab's local scale is copied onto the new child so the row keeps the
                // prefab's size.
                palstnew.transform.localScale = prefab.transform.localScale;
                palstnew.SetActive(true);
                UI_Control_WorldBoss_PaimingItem itemcontrol = palstnew.GetComponent<UI_Control_WorldBoss_PaimingItem>();
                itemcontrol.UpdateUI(paimingqu1, paimingqu2, _itemObjects, _Data_Currencys);
                items.Add(palstnew);
            }
            // The grid is repositioned now and again 0.1 seconds later. Invoke finds ResetGrid by
            // its string name, so renaming the method silently breaks the delayed call.
            ResetGrid();
            this.Invoke("ResetGrid", 0.1f);
        }
        void ResetGrid()
        {
            grid.repositionNow = true;
        }
    }
}
