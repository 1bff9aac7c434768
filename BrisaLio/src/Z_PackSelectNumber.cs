/*
 * Quantity dialog for selling a stack from the bag. ShowPackSelectNumber creates it under the
 * prompt root, and show fills it from an itemObject. The allowed range is 1 to the stack size, and
 * the dialog starts at the full stack. Type 3 items use the animated soul icon and their own
 * price; other items use item-table data. On every frame, Update brings the typed text in line
 * with select_number and redraws the total price. OKBtn hands the sale to the bag entry. Both
 * OKBtn and hide destroy the dialog and remove it from the hall's hide list.
 */
using UnityEngine;

public class Z_PackSelectNumber : MonoBehaviour 
{
    private string item_pid;
    private int item_basic_id;
    private int one_price;
    private int total_price;
    public int select_number;
    public int min_number;
    public int max_number;
    public UIInput number_input;

    public UISprite m_ico;
    public UISprite m_ico_lv;
    public GameObject ico_soul_go;
    public UISprite m_ico_soul;
    public UISprite m_soul_kind;
    public UISprite m_soul_lv;
    public UILabel name_label;
    public UILabel sell_label;

    private bool isChange;

    SL_BaoguoGoodsItem m_bgi;

	void Start () {
	
	}

    public void show(itemObject io,SL_BaoguoGoodsItem bgi)
    {
        min_number = 1;
        max_number = io.num;
        item_pid = io.propID;
        item_basic_id = io.basicID;

        m_ico.enabled = true;
        ico_soul_go.SetActive(false);

        // Type 3 switches from the plain icon to the soul icon group and reads the price and rank
        // from the item's hunshuxing_Data.
        if (io.type == 3)
        {
            m_ico.enabled = false;
            ico_soul_go.SetActive(true);

            hunshuxing_Data tmp = (hunshuxing_Data)io.Data;
            one_price = tmp.getPrice();
            int _rank = tmp.getRank();
            name_label.text = Const.item_rank_colors[_rank] + Z_Tools.GetGoodsNameByID(item_basic_id,true) + "[-]";

            UIAtlas _atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
            m_ico_soul.atlas = _atlas;

            // The kind is padded to two digits. Kind 7 gives the prefix "soul_kind_07" and the
            // first frame "soul_kind_07_000", and the sprite animation continues from there.
            string _ico_pre_name = "soul_kind_" + tmp.getKind().ToString("d2");
            m_ico_soul.spriteName = _ico_pre_name + "_000";
            UISpriteAnimation _animation = m_ico_soul.GetComponent<UISpriteAnimation>();
            _animation.namePrefix = _ico_pre_name;

            m_soul_kind.atlas = _atlas;
            m_soul_kind.spriteName = "soul_kind1_" + tmp.getKind1().ToString("d2");
            m_ico_lv.spriteName = "itemstate_" + _rank;

            m_soul_kind.enabled = true;
            m_soul_kind.depth = 5;
            m_ico_soul.depth = 10;

            // Kind 3 animates at 20 frames per second; every other kind animates at 10.
            if (tmp.getKind() == 3)
            {
                _animation.framesPerSecond = 20;
            }
            else
            {
                _animation.framesPerSecond = 10;
            }
            m_ico_soul.transform.localScale = new Vector3(50, 50, 1);

            m_bgi = bgi;
            // Selling starts at the whole stack, so the total is the stack size times the unit
            // price.
            select_number = max_number;
            number_input.text = select_number + "";
            total_price = select_number * one_price;
            sell_label.text = "" + total_price;
        }
        else
        {
			Z_Item_data _tmp = Z_Item_data_Control.getInstants().getItemDataByID(item_basic_id);
            one_price = _tmp.getPrice();
            int _rank = Z_Tools.GetGoodsRankByID(item_basic_id);
            name_label.text = Const.item_rank_colors[_rank] + Z_Tools.GetGoodsNameByID(item_basic_id,true) + "[-]";
            string[] _arr = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(item_basic_id));
            m_ico.atlas = Z_Tools.GetUIAtlasByName(_arr[0]);
            m_ico.spriteName = _arr[1];
            m_ico_lv.spriteName = "itemstate_" + _rank;

            m_bgi = bgi;
            select_number = max_number;
            number_input.text = select_number + "";
            total_price = select_number * one_price;
            sell_label.text = ""+total_price;
        }
        isChange = true;

        // The dialog is added to the hall's hide list only when both the level manager and the
        // hall manager exist; hide and OKBtn remove it under the same condition.
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
        }
    }

	void Update () {
        UpdateInputText();
        if (isChange)
        {
            total_price = select_number * one_price;
            sell_label.text = "" + total_price;
            isChange = false;
        }
	}

    public void UpdateInputText()
    {
        // Runs every frame, so typed text is clamped as soon as it differs from the current count.
        // With a stack of 20, "150" turns into 20 and an empty field into 1 on the next frame.
        if (!number_input.text.Equals(select_number.ToString()))
            OnSubmit(number_input.text);
    }

	public void hide()
	{
        if (this.gameObject == null)
            return;

        // Clears the fast-select mark on the bag entry before the dialog is destroyed.
        m_bgi.isFastSelected = false;
        Destroy(this.gameObject);
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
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
        OnSubmit(number_input.text);
        // The sale is passed as propID, count and total joined with semicolons, such as
        // "p1;3;150". Unlike hide, this path leaves the entry's fast-select mark as it is.
        string _paitstr = item_pid + ";" + select_number + ";" + total_price;
        m_bgi.SetSellStr(_paitstr,select_number);
        Destroy(this.gameObject);
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
    }

    #region 这个界面的父窗口
	public static void ShowPackSelectNumber(itemObject io, SL_BaoguoGoodsItem bgi)
    {
		Transform _panel = G_PanelRoot.instance.promptRoot.FindChild("PackSelectNumber");
        // As in the shop dialog, show runs only for a newly created dialog; an open one keeps its
        // current item.
        if (_panel == null)
        {
			GameObject _o = Instantiate(Z_Tools.LoadResourcesPrefab("UI/SelectNumber/PackSelectNumber")) as GameObject;
            _panel = _o.transform;
            _panel.name = "PackSelectNumber";
            _panel.parent = G_PanelRoot.instance.promptRoot;
            _panel.localScale = Vector3.one;
            _panel.localPosition = new Vector3(0, 0, -500);
            Z_PackSelectNumber change_t = _panel.GetComponent<Z_PackSelectNumber>();
            change_t.show(io, bgi);
        }
    }
    #endregion
}
