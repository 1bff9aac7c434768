/*
 * Tab button look. Select swaps the background sprite and nudges the text sprite vertically.
 */
using UnityEngine;

public class Z_LuanDouUI_UpButton : MonoBehaviour {
    public UISprite wz_sp;
    public UILabel wz_label;
    public UISprite bg_sp;
    /*
     * 
     * unity生命周期-初始化
     */
	void Start () {
	
	}

    public void Select(bool isSelect) {
        if (isSelect)
        {
            // The x and z values come from wz_label rather than wz_sp. Selected places y at -2
            // with com_bg_red01, and unselected places y at -3 with com_bg_red02.
            wz_sp.transform.localPosition = new Vector3(wz_label.transform.localPosition.x, -2, wz_label.transform.localPosition.z);
            bg_sp.spriteName = "com_bg_red01";
        }
        else {
            wz_sp.transform.localPosition = new Vector3(wz_label.transform.localPosition.x, -3, wz_label.transform.localPosition.z);
            bg_sp.spriteName = "com_bg_red02";
        }
    }
}
