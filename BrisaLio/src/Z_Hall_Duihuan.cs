/*
 * Shows an item's icon and rank frame for a stored item id. The object becomes active only when
 * the item data lookup succeeds. IconBtn opens the item info tip for that id.
 */
using UnityEngine;

public class Z_Hall_Duihuan : MonoBehaviour {

    public UISprite icon;
    public UISprite icon_lv;
    private int basic_id;
    public string tip_chars;
    public Z_ItemRankEff item_rank_eff;

// Use this for initialization
	void Start () {
	
	}

    public void Init(int m_basic_id)
    {
        basic_id = m_basic_id;
        // The rank effect is set up before the data lookup, so it is initialised even when the id
        // has no item data.
        if (item_rank_eff != null)
        {
            item_rank_eff.Init(basic_id, 0);
        }
        Z_Item_data data = Z_Item_data_Control.getInstants().getItemDataByID(basic_id);
        if (data != null)
        {
            // The icon sprite is named by the bare id, for example 1203 gives "1203". The frame
            // sprite uses the item's rank.
            icon.spriteName = basic_id + "";
            icon_lv.spriteName = "itemstate_" + data.getRank();
            tip_chars = Z_Tools.ui_chars_get("hallduihuantip");
            gameObject.SetActive(true);
        }
    }
    private void IconBtn()
    {
        Z_Tip_Manager.getInstants().StartTipPopItemInfo(0, basic_id.ToString(), (itemObject)null, null);
    }
}
