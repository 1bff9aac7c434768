/*
 * Builds one reward cell per entry under a grid. Each cell is cloned from itemPrefab and given an
 * itemObject made from the id, with num set. The grid is then flagged to re-layout. Cells already
 * present stay, so each call adds to them.
 */
using UnityEngine;
namespace WorldBoss
{
    public class UI_Control_SettleAccount_WorldBoss_RewardItems : MonoBehaviour
    {
        [SerializeField]
        private UIGrid grid;
        [SerializeField]
        private Z_OnlyItem itemPrefab;

        public void UpdateUI(Data_WorldBossResult.RewardItem[] datas)
        {
            for (int i = 0; i < datas.Length; i++)
            {
                GameObject go = NGUITools.AddChild(grid.gameObject, itemPrefab.gameObject);
                go.SetActive(true);

                itemObject item = new itemObject();
                item.NewItemObject(datas[i].id);
                item.num = datas[i].num;
                go.GetComponent<Z_OnlyItem>().Init(item, item.num, false);
            }
            grid.repositionNow = true;
        }
    }
}
