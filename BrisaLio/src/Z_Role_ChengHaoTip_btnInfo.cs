/*
 * One selectable option in the ChengHao tip list. It shows "info+num", swaps its background sprite
 * when selected, and reports clicks to the owning tip by list index.
 */
using UnityEngine;

public class Z_Role_ChengHaoTip_btnInfo : MonoBehaviour {

    public UILabel info_label;
    public UISprite bg_sp;

    public bool isSelect;
    /// <summary>
    /// Position in the tip's list; it is sent back through BtnSelect when clicked.
    /// </summary>
    public int index;
    private Z_Role_ChengHaoTip ch_tip_manager;
    /// <summary>
    /// Data index returned by Select, so the caller can find out which DouShi info this option
    /// refers to.
    /// </summary>
    public int doushi_info_index;

	// Use this for initialization
	void Start () {
	
	}
    public void Init(Z_Role_ChengHaoTip ch_tip,string info, int num, int i,int ds_info_index)
    {
        ch_tip_manager = ch_tip;
        info_label.text = info + "+" + num;
        doushi_info_index = ds_info_index;
        index = i;
        // Every option starts deselected after Init.
        Select(false);
    }

    /// <summary>
    /// Updates the highlight and returns doushi_info_index, whether it was selected or deselected.
    /// </summary>
    public int Select(bool iss) {
        isSelect = iss;

        if (isSelect) {
            bg_sp.spriteName = "btn_bg_02";
        } else {
            bg_sp.spriteName = "btn_bg_01";
        }

        return doushi_info_index;
    }

    /// <summary>
    /// Called on click. It forwards only the list index; the tip object decides which option ends
    /// up selected.
    /// </summary>
    void OnClick() {
        ch_tip_manager.BtnSelect(index);
    }
}
