/*
 * One right-hand list entry for Z_DuanZao_MT_AY. Init wraps the item data in an itemObject for
 * only_item, builds an info line from the second value of the item's effect string, and keeps a
 * back reference so that a click calls UpdateMiddleInfo with this entry's item. Select toggles the
 * highlight sprite by comparing item data with Equals.
 */
using UnityEngine;

public class Z_DuanZao_MakeItem : MonoBehaviour
{
    //Only_Item 物品组件
    public Z_OnlyItem only_item;
    //物品信息
    public UILabel item_info_label;
    //item_name
    public Transform item_name_tran;

    //选中图片
    public UISprite select_sp;
    //name的背景
    public UISprite name_bg;


    //物品数据
    private Z_Item_data item_data;
    //itemObject
    private itemObject item_o;
    //引用锻造界面脚本
    private Z_DuanZao_MT_AY mt_ay;
    void Start()
    {

    }

    //初始化
    public void Init(Z_Item_data item_data , Z_DuanZao_MT_AY mt_ay)
    {
        this.item_data = item_data;
        this.mt_ay = mt_ay;
        item_o = new itemObject();
        item_o.NewItemObject(item_data , 2);
        only_item.Init(item_o,1, false);

        //只显示第二个信息
        int[] caiOption1 = Z_Tools.SplitStringToIntArray(item_data.getEffect());
        //取得第二个元素
        int price = caiOption1[1];
        string info_str = Z_Tools.ui_chars_get("duanzaomotieshiinfo").Replace("XX", price.ToString());
        item_info_label.text = info_str;
        item_info_label.enabled = false;

        name_bg.transform .localPosition= new Vector3(name_bg.transform.localPosition.x,2f, name_bg.transform.localPosition.z);
        item_name_tran.localPosition = new Vector3(item_name_tran.localPosition.x, 0f, item_name_tran.localPosition.z);
    }

    //选中
    public void Select(Z_Item_data item_data)
    {
        if (this.item_data.Equals(item_data))
        {
            select_sp.enabled = true;
        }
        else
        {
            select_sp.enabled = false;
        }
    }

    void OnClick()
    {
        //刷新中间界面
        mt_ay.UpdateMiddleInfo(item_data);
    }
}
