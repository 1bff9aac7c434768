/*
 * A panel whose two buttons each call C_DengLuXiTongManager (show_Zhuche or youkebangding) and
 * then hide this panel.
 */
using UnityEngine;

public class C_ZhuanZhengQueRen : MonoBehaviour {
    public void show()
    {
        gameObject.SetActive(true);
    }


    public void hide()
    {
        gameObject.SetActive(false);
    }


    public void zhuce()
    {
        C_DengLuXiTongManager.getInstance().show_Zhuche();
        hide();
    }


    public void bangding()
    {
        C_DengLuXiTongManager.getInstance().youkebangding();
        hide();
    }
}
