/*
 * Shows a jiangpai count as plain text in a label.
 */
using UnityEngine;

public class Z_LuanDouUI_JiangPaiNum : MonoBehaviour {

    public UILabel num_label;
    /*
     * 
     * unity生命周期-初始化
     */
    void Start()
    {
        
    }

    public void SetJiangPaiNum(int num)
    {
        num_label.text = num + "";
    }
}
