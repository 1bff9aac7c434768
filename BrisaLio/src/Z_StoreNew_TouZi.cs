/*
 * Builds the investment page. When the player owns no investment, it lists buyable offers for the
 * device channel; when the player owns one, it lists that investment's reward tiers. Both lists
 * reuse children named "TouZiItemNN" under the table and place them by hand. show decides which
 * list to build, and static flags let other code ask for a rebuild or a per-item refresh on the
 * next frame. getTouziTipNum computes the badge count that the shop manager shows.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 商店中的投资界面
/// </summary>
public class Z_StoreNew_TouZi : MonoBehaviour
{

    public enum TOUZI_TYPE
    {
        NONE,
        BUY_TZ,     //购买投资
        GET_TZ,     //拥有投资
    }

    public TOUZI_TYPE touzi_type = TOUZI_TYPE.NONE;

    /// <summary>
    /// isUpdateBuyTZ reruns show, which rereads the investment data and can switch from the buy
    /// list to the owned list. isUpdateGetTZ only refreshes the owned-tier items that are already
    /// built.
    /// </summary>
    public static bool isUpdateBuyTZ = false;
    public static bool isUpdateGetTZ = false;

    public ArrayList current_page_item_basicID_list = new ArrayList();     //当前页面显示的购买投资ID

    public UITable table;
    /// <summary>
    /// Filled only by the owned-investment branch, so isUpdateGetTZ refreshes tier items and never
    /// buy offers.
    /// </summary>
    public ArrayList store_item_list = new ArrayList();

    public UIScrollBar scroll_bar;

    /// <summary>
    /// The player's investment string as read by show. Its first integer is a reward-record ID.
    /// </summary>
    private string touzi_str;//当前玩家身上的投资数据信息

    void Start()
    {

    }

    /// <summary>
    /// Returns early when the type is unchanged; show resets the type to NONE first, so opening the
    /// page always rebuilds the list.
    /// </summary>
    public void SetTouZiType(TOUZI_TYPE touzi_type)
    {
        if (this.touzi_type == touzi_type)
        {
            return;
        }

        this.touzi_type = touzi_type;

        store_item_list.Clear();
        if (touzi_type == TOUZI_TYPE.BUY_TZ)
        {
            string channelId = PlayerDevID.getInstants().channelID;
            current_page_item_basicID_list = DemonStore_Data_Control.getInstance().GetIDListByChannel(channelId,"touzi");

            for (int i = 0; i < table.transform.childCount; i++)
            {
                table.transform.GetChild(i).gameObject.SetActive(false);
            }
            for (int i = 0; i < current_page_item_basicID_list.Count; i++)
            {
                // Items are found by a two-digit index name, such as "TouZiItem00" or
                // "TouZiItem01", so a later rebuild reuses them; only missing ones are
                // instantiated.
                Transform item_tf = table.transform.FindChild("TouZiItem" + i.ToString("d2"));
                if (null == item_tf)
                {
                    GameObject item_go = Instantiate(Resources.Load(
                                    "Prefabs/UI/StoreNew/TouZiItem")) as GameObject;
                    item_tf = item_go.transform;
                }
                item_tf.name = "TouZiItem" + i.ToString("d2");
                item_tf.parent = table.transform;
                // Buy offers are placed by hand 197 units apart starting at x = 166, so item 0 is
                // at 166 and item 1 is at 363.
                item_tf.localPosition = new Vector3(166 + i * 197, -23.7f, 0);
                item_tf.localScale = Vector3.one;

                Z_StoreNew_TouZiItem script = item_tf.GetComponent<Z_StoreNew_TouZiItem>();
                int id = (int)current_page_item_basicID_list[i];
                DemonStore_Data data = DemonStore_Data_Control.getInstance().GetDataByID(id);

                // The offer's reward record is found by matching the store entry's function value
                // against the records' descriptions; the offer also gets its ID and its price as a
                // whole number of diamonds.
                LingJiangData ling_jiang_data = LingJiangDataControl.getInstance().getLingJiangDataByDes(data.getFunction());

                script.touzi_id = id;
                script.buy_diamond_num = (int)data.getPrice();
                script.Init(this, ling_jiang_data, i);
            }
            // Disabled so the table component does not rearrange the positions set above.
            table.enabled = false;
        }
        else if (touzi_type == TOUZI_TYPE.GET_TZ)
        {
            // The first integer of the investment string picks the reward record, and the number
            // of conditions in that record sets how many tier items are built.
            int[] ling_jiang_data_id = Z_Tools.SplitStringToIntArray(touzi_str);
            int touzi_id = ling_jiang_data_id[0];
            int id = touzi_id;
            LingJiangData ling_jiang_data = LingJiangDataControl.getInstance().getLingJiangDataByID(id);

            int[] array_tiaojian = Z_Tools.SplitStringToIntArray(ling_jiang_data.getTiaoJian());

            for (int i = 0; i < table.transform.childCount; i++)
            {
                table.transform.GetChild(i).gameObject.SetActive(false);
            }
            for (int i = 0; i < array_tiaojian.Length; i++)
            {
                Transform item_tf = table.transform.FindChild("TouZiItem" + i.ToString("d2"));
                if (null == item_tf)
                {
                    GameObject item_go = Instantiate(Resources.Load(
                                    "Prefabs/UI/StoreNew/TouZiItem")) as GameObject;
                    item_tf = item_go.transform;
                }
                item_tf.name = "TouZiItem" + i.ToString("d2");
                item_tf.parent = table.transform;
                // Owned-investment tiers are spaced 144 units apart starting at x = 139.
                item_tf.localPosition = new Vector3(139 + i * 144, -29, 0);
                item_tf.localScale = Vector3.one;

                Z_StoreNew_TouZiItem script = item_tf.GetComponent<Z_StoreNew_TouZiItem>();
                script.Init(this, ling_jiang_data, i);
                store_item_list.Add(script);
            }
            table.enabled = false;
        }

        // Each rebuild scrolls the list back to the start.
        scroll_bar.scrollValue = 0;
    }

    /// <summary>
    /// Reads the investment string fresh on each call: an empty or null string shows the buy
    /// offers, and any other string shows the owned tiers.
    /// </summary>
    public void show()
    {
        gameObject.SetActive(true);
        touzi_type = TOUZI_TYPE.NONE;
        touzi_str = Z_Player_Manager.getInstants().getPlayeInfo().getTouZiInfo();
        if (string.IsNullOrEmpty(touzi_str))//为空
        {
            SetTouZiType(TOUZI_TYPE.BUY_TZ);
        }
        else
        {
            SetTouZiType(TOUZI_TYPE.GET_TZ);
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    private void Update()
    {
        if (isUpdateBuyTZ)
        {
            show();
            isUpdateBuyTZ = false;
        }

        if (isUpdateGetTZ)
        {
            for (int i = 0; i < store_item_list.Count; i++)
            {
                Z_StoreNew_TouZiItem script = (Z_StoreNew_TouZiItem)store_item_list[i];
                script.UpdateInfo();
            }
            isUpdateGetTZ = false;
        }
    }

    /// <summary>
    /// Counts the tiers whose level condition the player has met and which are not matched by any
    /// ID after the first in the investment string. For example, if the string splits to [7, 10]
    /// and record 7's conditions split to [10, 20, 30], then at level 25 tier 10 is excluded by the
    /// match, tier 20 counts and tier 30 is not reached, so the result is 1. With no investment it
    /// returns 0.
    /// </summary>
    public static int getTouziTipNum()
    {
        int tip = 0;
        string TouZiInfo = Z_Player_Manager.getInstants().getPlayeInfo().getTouZiInfo();
        if (string.IsNullOrEmpty(TouZiInfo))
        {
            tip = 0;
        }
        else
        {
            int[] ling_jiang_data_id = Z_Tools.SplitStringToIntArray(TouZiInfo);
            int touzi_id = ling_jiang_data_id[0];
            int id = touzi_id;
            LingJiangData ling_jiang_data = LingJiangDataControl.getInstance().getLingJiangDataByID(id);

            int[] array_tiaojian = Z_Tools.SplitStringToIntArray(ling_jiang_data.getTiaoJian());

            int tempTip = 0;
            for (int i = 0; i < array_tiaojian.Length; i++)
            {
                //跟当前玩家的等级
                int array_tiaojians = Z_Tools.SplitStringToIntArray(ling_jiang_data.getTiaoJian()) [i];
                string itemAddLH = ling_jiang_data.getItem1().Split(new char[] { '#' }) [i];
                int[] item_id_list = Z_Tools.SplitStringToIntArray(itemAddLH);
                // tempTip is set again on each pass: 1 means the level is met, 2 means a matching
                // ID was found, and only 1 adds to the count.
                if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() >= array_tiaojians)
                {
                    tempTip = 1;
                }
                else
                {
                    tempTip = 0;
                }
                string touzi_str = Z_Player_Manager.getInstants().getPlayeInfo().getTouZiInfo();
                int[] ling_jiang_id_list = Z_Tools.SplitStringToIntArray(touzi_str);

                for (int j = 1; j < ling_jiang_id_list.Length; j++)
                {
                    int ling_jiang_id = ling_jiang_id_list[j];
                    if (array_tiaojians == ling_jiang_id)
                    {
                        tempTip = 2;
                    }
                }

                if (tempTip == 1)
                {
                    tip++;
                }
            }
        }
        return tip;
    }
}
