/*
 * Pops up a rewarded item. show fills the item cell, writes a rank-coloured message with the rank
 * name in place of XX, and starts a spin of pos_tran. A click hides it.
 */
using UnityEngine;

public class Z_Settle_NBItem : MonoBehaviour {
    public Z_OnlyItem only_item;
    public UILabel des_label;
    public Transform pos_tran;
    int anim_index = 0;
    float angle = 0;

	void Start () {
	
	}
    public void show(itemObject io)
    {
        gameObject.SetActive(true);
        only_item.Init(io, 0, false);
        string color = Const.item_rank_colors[io.Rank];
        string text = Z_Tools.ui_chars_get("gongxinihuodewupin").Replace("XX", Z_Tools.ui_chars_get("rankname_" + io.Rank));
        des_label.text = color + text + "[-]";
        anim_index = 1;
        angle = 0;
        G_MusicManager.playEffectMusic("sys15", true, false, 0, 0);
    }
    public void hide()
    {
        gameObject.SetActive(false);
    }
    void OnClick()
    {
        hide();
    }
    void Update()
    {
        if (anim_index == 1)
        {
            // Spins at 10000 degrees per second until it passes -3600, which is ten full turns in
            // about 0.36 s, then resets to zero.
            angle -= 10000 * Time.deltaTime;
            pos_tran.localEulerAngles = new Vector3(0, 0, angle);
            if (angle < -3600)
            {
                anim_index = 0;
                pos_tran.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
    }
}
