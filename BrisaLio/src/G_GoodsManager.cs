/*
 * Fills one item-use entry with the item's rank-coloured name, icon, count and skill-point bonus,
 * and sends one use request for that item and count to the server.
 */
using UnityEngine;
using System.Collections;


public class G_GoodsManager : MonoBehaviour
{
    public UISprite icon;//icon
    public UISprite icon_lv;
    public UILabel name_label;//名字
    public UILabel num_label;//数量
    public UILabel describe;//描述
    private itemObject goodsData;

    private int goodsNum;
    private Z_Player_Manager player_manager;
    public void Init(itemObject goodsData, int goodsNum)
    {
        this.goodsData = goodsData;
        this.goodsNum = goodsNum;
        player_manager = Z_Player_Manager.getInstants();
        Z_Item_data itempropData = (Z_Item_data)goodsData.Data;
        int itemObject_rank = goodsData.Rank;
        string name_color = "[ffff00]";
        // The item's rank indexes Const.item_rank_colors, replacing the default colour before it
        // is ever used.
        name_color = Const.item_rank_colors[itemObject_rank];
        name_label.text = name_color + itempropData.getName(true) + "[-]";
        // The resource string splits into an atlas name first and a sprite name second.
        string[] icon_arr = Z_Tools.SplitStringToArray(itempropData.getResource());
        icon.atlas = Z_Tools.GetUIAtlasByName(icon_arr[0]);
        icon.spriteName = icon_arr[1];
        icon_lv.spriteName = "itemstate_" + itemObject_rank;
        num_label.text = "x" + goodsNum;
        ArrayList array_effect = Z_Tools.createIntListFromString(itempropData.Effect);
        // The second number parsed from the item's Effect string is shown as the bonus amount.
        describe.text = Z_Tools.ui_chars_get("jinengdian") + "+" + (int)array_effect[1];
        isUsed = false;
    }

    private bool isUsed;
    public void clickUseBtn()
    {
        if (isUsed)//按钮已经被点击，避免服务器那边卡住时可以进行多次数据发送。
            return;
        NetworkManager.getInstants().updataUseItemInfo(goodsData.propID,goodsNum);
        // isUsed stays true until Init runs again, so later clicks and the info popup are ignored
        // while the request is pending.
        isUsed = true;
        C_WaiteControl.ShowDialog();
    }
    /// <summary>
    /// 详细内容
    /// </summary>
    private void showGoodsInfo()
    {
        if (isUsed)//按钮已经被点击，避免服务器那边卡住时可以进行多次数据发送。
            return;
        Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, goodsData.propID);
    }
}
