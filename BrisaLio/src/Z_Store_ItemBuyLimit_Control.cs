/*
 * Lazily created singleton holding how many of each store item have been bought. UpdateLimitList
 * overwrites or appends an entry, and GetBuyNum reads one back.
 */
using UnityEngine;
using System.Collections.Generic;

public class Z_Store_ItemBuyLimit_Control{

	public static Z_Store_ItemBuyLimit_Control Instants = null;
	public List<Z_Store_ItemBuyLimit> item_buy_limit_list = new List<Z_Store_ItemBuyLimit>();
	
	public static Z_Store_ItemBuyLimit_Control getInstants(){
		if (Instants == null) {
			Instants = new Z_Store_ItemBuyLimit_Control();
		}
		return Instants;
	}

	//更新当前已购买数量
	public void UpdateLimitList(int basic_id,int num){
		// Linear search; the count of the first entry with this ID is replaced, not added to, so
		// this method never creates a second entry for an ID.
		for (int i=0; i<item_buy_limit_list.Count; i++) {
			Z_Store_ItemBuyLimit mylimit = item_buy_limit_list[i];
			if (mylimit.item_basic_id == basic_id) {
				mylimit.buy_num = num;
				return;
			}
		}
		// No entry yet for this ID, so a new one is appended with the given count.
		Z_Store_ItemBuyLimit new_limit = new Z_Store_ItemBuyLimit();
		new_limit.item_basic_id = basic_id;
		new_limit.buy_num = num;
		item_buy_limit_list.Add(new_limit);
	}

	//获得当前已购买数量
	public int GetBuyNum(int basic_id){
		for (int i=0; i<item_buy_limit_list.Count; i++) {
			Z_Store_ItemBuyLimit mylimit = item_buy_limit_list[i];
			if (mylimit.item_basic_id == basic_id) {
				return mylimit.buy_num;
			}
		}
		// An ID with no entry reads as 0, the same as never bought.
		return 0;
	}
}
