/*
 * Spawns dropped items from the UI/Fight/Item prefab under this transform and keeps them in
 * item_list. Pickup, roll and destroy requests are routed to items by matching the drop's pid
 * string. PickUpItem also counts each picked basic ID above 100 in TeamManager's itemGetList.
 */
using UnityEngine;
using System.Collections;

public class Z_FightUI_ItemManager : MonoBehaviour {
	Transform myTransform;
	
	public Z_FightUI_Manager fightUI_manager;

	int index_ceng;

	public ArrayList item_list = new ArrayList();

	void Start () {
		myTransform = transform;

		item_list.Clear();
	}

	//生成掉落道具
	public void FallDownItem(int list_index,int fall_type,dropItemID io,int num,Vector3 pos,G_FightManager fight_manager,string enemy_p_id,
					int server_random_v_x = 0,int server_random_y = 0,int server_random_z = 0) {
		// The new item is parented and given Show at once, so Show runs before the item's own
		// Start.
		GameObject item_gameobject = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Fight/Item")) as GameObject;
		item_gameobject.transform.parent = myTransform;
		item_gameobject.transform.localScale = Vector3.one;

		Z_FightUI_Item item = item_gameobject.GetComponent<Z_FightUI_Item>();
		item.Show(list_index,fall_type,io,num,pos,fight_manager,fightUI_manager,enemy_p_id,server_random_v_x,server_random_y,server_random_z);

		item_list.Add(item);
	}

	//玩家触碰到道具
	public void PickUpItem(Z_Collider_Manager picker_col_manager,string p_id) {
		bool is_found = false;
		// Every entry with a matching pid is picked and counted, not just the first one.
		foreach(Z_FightUI_Item item in item_list) {
			if(item.io.pid == null) {
				continue;
			} else if(item.io.pid.Equals(p_id)) {
				is_found = true;
				item.PickUp(picker_col_manager);

				if(item.item_basic_id > 100) {
					if(TeamManager.getInstants().itemGetList.ContainsKey(item.item_basic_id)) {
						int num = (int)TeamManager.getInstants().itemGetList[item.item_basic_id];
						TeamManager.getInstants().itemGetList[item.item_basic_id] = num + 1;
					} else {
						TeamManager.getInstants().itemGetList.Add(item.item_basic_id,1);
					}
				}
			}
		}
		if(!is_found) {
			foreach(Z_FightUI_Item item in item_list) {
				Z_Tools.DebugLogError("item.io.pid" + item.io.pid,null);
			}
			Z_Tools.DebugLogError("drop_item_list isn't have this item:" + p_id,null);
		}
	}

	public void RollItem(string p_id) {
		foreach(Z_FightUI_Item item in item_list) {
			if(item.io.pid != null && item.io.pid.Equals(p_id)) {
				// index_ceng grows by 50 for each matched roll and is never reset, so successive
				// roll tips get 50, 100 and so on.
				index_ceng += 50;
				item.RollItem(index_ceng);
			}
		}
	}

	public void DestoryItem(string p_id) {
		Z_FightUI_Item item_td = null;
		// The last match wins. If nothing matches, item_td stays null and Remove leaves the list
		// unchanged.
		foreach(Z_FightUI_Item item in item_list) {
			if(item.io.pid != null && item.io.pid.Equals(p_id)) {
				item_td = item;
			}
		}

		item_list.Remove(item_td);
		if(item_td != null) {
			item_td.DestoryThisItem();
		}
	}
}
