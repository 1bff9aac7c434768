/*
 * Pairs a store item ID with how many have been bought.
 */
using UnityEngine;

public class Z_Store_ItemBuyLimit {

	//商品ID
	public int item_basic_id;
	//已经购买的数量
	public int buy_num;

}
