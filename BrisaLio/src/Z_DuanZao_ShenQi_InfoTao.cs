/*
 * One equipment row in the set detail list: Init shows the equipment as a single item with its
 * level text, and OnClick asks the owning panel to select it. The panel then calls Select on every
 * row to move the highlight.
 */
using UnityEngine;

public class Z_DuanZao_ShenQi_InfoTao : MonoBehaviour {

    public Z_OnlyItem only_item;
    public UISprite select_sp;
    public UILabel lv_label;

    private Z_DuanZao_ShenQi_Info shenqi_info;
    private Z_Equip_data item_data;

    private itemObject item_o;
	// Use this for initialization
	void Start () {
	
	}

    public void Init(Z_Equip_data item_data, Z_DuanZao_ShenQi_Info shenqi_info)
    {
        this.shenqi_info = shenqi_info;
        this.item_data = item_data;

        item_o = new itemObject();
        // A count of 1 is used both for the item object and for the display.
        item_o.NewItemObject(item_data, 1);

        only_item.Init(item_o, 1, false);
        lv_label.gameObject.SetActive(true);
        lv_label.text = item_data.getLevel() + Z_Tools.ui_chars_get("ji");
    }

    public void Select(Z_Equip_data item_data)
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
        shenqi_info.UpdateMiddleInfo(this.item_data);
    }
}
