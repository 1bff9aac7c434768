/*
 * Revenge list view. show takes the revenge players from Z_Luandou, toggles the empty-list
 * placeholder, rebuilds the rows and shows the remaining revenge count. Each row gets the parent
 * manager so that its button can hide the whole panel. Back returns to the zhenwu view through the
 * manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class Z_LuanDouUI_ZhanBai : MonoBehaviour {

    public GameObject no_go;
    public UITable table;
    public UILabel fuchou_info_label;
    
    public UIScrollBar scroll_bar;
    public UISlider slider;

    private Z_LuanDouUIManager luan_manager;
    private GameObject fuchou_prefab_go;
    private List<Z_LuanDou_Fuchou> fuchou_list = new List<Z_LuanDou_Fuchou>();
    /*
     * 
     * unity生命周期-初始化
     */
	void Start () {
	}

    public void show(Z_LuanDouUIManager l_manager) {
        luan_manager = l_manager;
        // Replaces the field with the list returned by Z_Luandou.
        fuchou_list = Z_Luandou.getInstants().getFuchou_player_list();

        if (fuchou_list.Count == 0)
        {
            no_go.SetActive(true);
        }
        else {
            no_go.SetActive(false);
        }

        InitFuchouList();
        // Remaining uses are the configured maximum minus uses so far. For example, 5 - 2 gives 3,
        // which replaces "XX" in the text.
        int shengyu_cishu = ClientConst.getInstants().getLuandou_max_fuchou_num() - Z_Luandou.getInstants().getFuchou_num();
        fuchou_info_label.text = Z_Tools.ui_chars_get("luandoufuchoucishu").Replace("XX", shengyu_cishu + "");
        this.gameObject.SetActive(true);
    }

    /// <summary>
    /// 初始化复仇列表
    /// </summary>
    public void InitFuchouList() {
        if (fuchou_prefab_go == null)
        {
            // The row prefab is loaded once and cached for later calls.
            fuchou_prefab_go = Z_Tools.LoadResourcesPrefab("UI/LuanDou/Fuchou_Info");
        }
        // Rows are reused by name ("Fuchou_Info00", "Fuchou_Info01", ...) and made only when
        // missing; rows beyond a shorter new list are hidden.
        for (int i = 0; i < fuchou_list.Count; i++)
        {
            Transform tran = table.transform.FindChild("Fuchou_Info" + i.ToString("d2"));
            if (tran == null)
            {
                GameObject fuchou_go = GameObject.Instantiate(fuchou_prefab_go) as GameObject;
                tran = fuchou_go.transform;
            }
            tran.name = "Fuchou_Info" + i.ToString("d2");
            tran.parent = table.transform;
            // Rows are placed by hand 64 units apart, so row 2 sits at y=-128.
            tran.localPosition = new Vector3(0, -64 * i, 0);
            tran.localScale = Vector3.one;
            tran.gameObject.SetActive(true);
            Z_LuanDouUI_FuchouInfo fuchou_info = tran.GetComponent<Z_LuanDouUI_FuchouInfo>();
            fuchou_info.Init(fuchou_list[i], luan_manager);
        }
        // Walks upward from the first unused index until a name is not found. Leftover rows must
        // therefore keep consecutive names for all of them to be hidden.
        for (int i = fuchou_list.Count; ; i++)
        {
            Transform extra = table.transform.FindChild("Fuchou_Info" + i.ToString("d2"));
            if (extra == null)
            {
                break;
            }
            extra.gameObject.SetActive(false);
        }
        // Each rebuild scrolls back to the top, and the slider is set to match the scroll bar.
        scroll_bar.scrollValue = 0;
        slider.sliderValue = scroll_bar.scrollValue;
    }
    /// <summary>
    ///  隐藏
    /// </summary>
    public void hide()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// [点击事件]  返回事件
    /// </summary>
    void Back()
    {
        // Only switches the manager's view. The manager's SetUIType hides this view as part of the
        // switch.
        luan_manager.SetUIType(Z_LuanDouUIManager.luandou_zhenwu);
    }


}
