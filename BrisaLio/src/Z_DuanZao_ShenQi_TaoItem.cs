/*
 * Shows one row of up to two set entries and labels it with the level string returned by the first
 * entry.
 */
using UnityEngine;

public class Z_DuanZao_ShenQi_TaoItem : MonoBehaviour {

    public Z_DuanZao_ShenQi_TaoItemInfo[] items;
    public UILabel lv_label;
	
    // Use this for initialization
	void Start () {
	
	}

    public void Init(string item01_str, string item02_str, Z_DuanZao_ShenQi shenqi)
    {
        string lv_01 = items[0].Init(item01_str, shenqi);

        if (item02_str.Equals(string.Empty))
        {
            items[1].gameObject.SetActive(false);
        }
        else
        {
            items[1].gameObject.SetActive(true);
            items[1].Init(item02_str, shenqi);

        }

        


        // Only the first entry's level is used for the row label.
        lv_label.text = lv_01  + Z_Tools.ui_chars_get("ji") +Z_Tools.ui_chars_get("shenqi");
    }
}
