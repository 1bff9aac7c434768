/*
 * Quantity dialog for buying one shop item with a chosen currency. ShowShopBuySelectNumber builds
 * the dialog under the prompt root and calls show with the item, currency id and unit price. The
 * plus, minus and submit handlers keep the quantity in 1..99. Changes only set isChange; Update
 * then redraws the total and tints it red when checkCanExchange says the player cannot afford it.
 * OKBtn repeats the affordability check before asking the shop manager to exchange, then destroys
 * the dialog.
 */
using UnityEngine;

public class Z_BuySelectNumber : MonoBehaviour {

    private string item_pid;
    private int item_basic_id;
    private int cost_id;
    private int one_price;
    private int total_price;
    public int select_number;
    public int min_number;
    public int max_number;
    public UIInput number_input;

    public UISprite m_ico;
    public UISprite m_ico_lv;
    public UILabel name_label;
    public UILabel buy_label;

    public UISprite cost_icon;

    private bool isChange;


	void Start () {
	
	}

    public void show(int goods_basicID,int basicID, int price)
    {
        min_number = 1;
        max_number = 99;
        item_basic_id = goods_basicID;
		Z_Item_data _tmp = Z_Item_data_Control.getInstants().getItemDataByID(item_basic_id);
        cost_id = basicID;
        // Currency ids 0 and 1 use the gold and diamond sprites; any other id is used directly as
        // the sprite name, so 57 gives "57".
        if (cost_id == 0)
        {
            cost_icon.spriteName = "icon_gold";
        }
        else if (cost_id == 1)
        {
            cost_icon.spriteName = "icon_diamond";
        }
        else
        {
            cost_icon.spriteName = basicID+"";
        }
        one_price = price;


        //设置ico
        int _rank = Z_Tools.GetGoodsRankByID(item_basic_id);
        // The name is wrapped in the rank's colour prefix and closed with "[-]". The resource
        // string splits into an atlas name at index 0 and a sprite name at index 1.
        name_label.text = Const.item_rank_colors[_rank] + Z_Tools.GetGoodsNameByID(item_basic_id,true) + "[-]";
        string[] _arr = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(item_basic_id));
        m_ico.atlas = Z_Tools.GetUIAtlasByName(_arr[0]);
        m_ico.spriteName = _arr[1];
        m_ico_lv.spriteName = "itemstate_" + _rank;

        select_number = min_number;
        number_input.text = select_number + "";
        total_price = select_number * one_price;
        // The first frame shows the bare total; setting isChange lets Update replace it with the
        // prefixed, tinted text.
        buy_label.text = "" + total_price;
        isChange = true;
    }

	void Update () {
        if (isChange)
        {
			// Affordability is checked again only when isChange is set, not on every frame.
			if(G_ShopPanelManager.checkCanExchange(cost_id, one_price * select_number))
			{
				buy_label.color = new Color(1f, 1f, 1f);
			}
			else
			{
				buy_label.color = new Color(1f, 0f, 0f, 1f);
			}
            total_price = select_number * one_price;
            buy_label.text = Z_Tools.ui_chars_get("huafei") + total_price;
            isChange = false;
        }
	}

	public void hide()
	{
        Destroy(this.gameObject);
	}

    #region 数量框 加 减
    
    public void AddBtn()
    {
        OnSubmit(number_input.text);
        if (select_number < max_number)
        {
            select_number++;
        }
        number_input.text = select_number + "";
    }

    public void SubBtn()
    {
        OnSubmit(number_input.text);
        if (select_number > min_number)
        {
            select_number--;
        }
        number_input.text = select_number + "";
    }

    public void OnSubmit(string inputtext)
    {
        select_number = 0;
        // Text that does not parse gives 0, which is raised to 1; "250" is cut to 99.
        if (int.TryParse(number_input.text, out select_number))
        { }
        if (select_number > max_number)
        {
            select_number = max_number;
        }
        else if (select_number < min_number)
        {
            select_number = min_number;
        }
        isChange = true;
        number_input.text = select_number + "";
    }

    #endregion

    public void OKBtn()
    {
		// The typed text is clamped and applied by OnSubmit before affordability is checked.
		OnSubmit(number_input.text);
		total_price = select_number * one_price;
		if(G_ShopPanelManager.checkCanExchange(cost_id, total_price))
        {
            // total_price matches the quantity set just above.
            G_ShopPanelManager.getInstance().exchangeGoods(0, item_basic_id, cost_id, total_price, select_number);
            Destroy(this.gameObject);
        }
        else
        {
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duihuansuoshiyongdewupianbuzu"), 0f, false);
        }
    }

    #region 这个界面的父窗口
    public static void ShowShopBuySelectNumber(int goods_basicID, int basicID, int price)
    {
        Transform _panel = G_PanelRoot.instance.promptRoot.FindChild("BuySelectNumber");
        // An existing dialog is left untouched, so a second call while one is open does not switch
        // it to the new item.
        if (_panel == null)
        {
            GameObject _o = Instantiate(Z_Tools.LoadResourcesPrefab("UI/SelectNumber/BuySelectNumber")) as GameObject;
            _panel = _o.transform;
            _panel.name = "BuySelectNumber";
            _panel.parent = G_PanelRoot.instance.promptRoot;
            _panel.localScale = Vector3.one;
            _panel.localPosition = new Vector3(0, 0, -500);
            Z_BuySelectNumber change_t = _panel.GetComponent<Z_BuySelectNumber>();
            change_t.show(goods_basicID, basicID, price);
        }
    }
    #endregion
}
