/*
 * Shows a given string in its label, set through Init.
 */
using UnityEngine;

public class Z_ZhuanZhiUI_Info : MonoBehaviour
{
    public UILabel info_label;

    void Start()
    {
    }

    public void Init(string str)
    {
        info_label.text = str;
    }
}
