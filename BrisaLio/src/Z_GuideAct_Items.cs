/*
 * Shows reward items for a guide panel in a fixed set of slots.
 */
using UnityEngine;

public class Z_GuideAct_Items : MonoBehaviour {

    public Z_OnlyItem[] items;

    void Start () {
	
	}

    /// <summary>
    /// Hides every slot, then fills slots in order with one item per id, without names. basic_ids
    /// must be no longer than items, and unused slots stay hidden.
    /// </summary>
    public void Init(int[] basic_ids)
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < basic_ids.Length; i++)
        {
            itemObject io = new itemObject();
            io.NewItemObject(basic_ids[i]);
            items[i].isNeedName = false;
            items[i].Init(io, 0, false);
            items[i].gameObject.SetActive(true);
        }
    }

}
