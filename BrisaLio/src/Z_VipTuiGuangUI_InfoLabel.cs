/*
 * Holds one label whose text Init replaces with the given string.
 */
using UnityEngine;

public class Z_VipTuiGuangUI_InfoLabel : MonoBehaviour {
    public UILabel text_label;

    public void Init(string str) {
        text_label.text = str;
    }
}
