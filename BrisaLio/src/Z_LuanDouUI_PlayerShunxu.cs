/*
 * Pairs an array index with a jiangpai count.
 */
using UnityEngine;

public class Z_LuanDouUI_PlayerShunxu {

    public int arr_index;
    public int jiangpai_num;
}
