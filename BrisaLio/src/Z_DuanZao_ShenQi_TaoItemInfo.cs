/*
 * Fills one set slot from a split field string and opens that set's details on click.
 */
using UnityEngine;

public class Z_DuanZao_ShenQi_TaoItemInfo : MonoBehaviour {


    public UISprite bg_sp;
    public UISprite icon_sp;

    public UILabel name_label;

    private Z_DuanZao_ShenQi shenqi;

    private int tao_id;
	// Use this for initialization
	void Start () {
	
	}

    public string Init(string item_str, Z_DuanZao_ShenQi shenqi)
    {
        this.shenqi = shenqi;

        // Fields used: 0 set id, 1 name, 2 level returned to the row, 3 rank, 5 icon sprite name.
        string[] temp = Z_Tools.SplitStringToArray(item_str);

        tao_id = int.Parse(temp[0]);
        string tao_name = temp[1];

        int rank = int.Parse(temp[3]);
        string icon_str = temp[5];

        // Rank 3 gets its own background, and the rank also indexes the name color table.
        if (rank == 3)
        {
            bg_sp.spriteName = "shenqi_di01";
        }
        else 
        {
            bg_sp.spriteName = "shenqi_di02";
        }

        icon_sp.spriteName = icon_str;
        name_label.text = Const.item_rank_colors[rank] + tao_name + "[-]";


        return temp[2];
    }

    void OnClick()
    {
        shenqi.show_info(tao_id);
    }
}
