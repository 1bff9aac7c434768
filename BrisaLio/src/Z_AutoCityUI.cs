/*
 * Scales the UI root at start by height divided by width times 100, truncated to an int. Values
 * over 70 up to 75 use 0.8, over 58 up to 70 use 0.9, and all others use 1. For example, 1920 by
 * 1080 gives 56, so the scale is 1.
 */
using UnityEngine;

public class Z_AutoCityUI : MonoBehaviour {

    private bool noGUI;

    // 隐藏摇杆
    public static bool hide_joy = false;

    private bool isShow=false;

    void Start()
    {
        int racio = (int)(((float)Screen.height / Screen.width) * 100);

        if (racio > 70 && racio <= 75)
        {
            G_PanelRoot.instance.uiRoot.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        else if (racio > 58 && racio <= 70)
        {
            G_PanelRoot.instance.uiRoot.localScale = new Vector3(0.9f, 0.9f, 0.9f);
        }
        else
        {
            G_PanelRoot.instance.uiRoot.localScale = Vector3.one;
        }
    
    }
}
