/*
 * Shows a message dialog with only the confirm button, plus an optional title.
 * ShowBaseTipOnlyOKBtn finds the dialog by name under promptRoot or instantiates the prefab, then
 * calls showOnlyOKBtn with a null cancel callback. OkBtn runs the stored callback, if any, and
 * then deactivates the dialog. CancelBtn has no callback when opened this way, so it would only
 * hide.
 */
using UnityEngine;

/// <summary>
/// 功能：乱斗组提示框
/// </summary>
public class Z_LuanDouZuTip : MonoBehaviour {

    public GameObject ok_btn_go;
    public GameObject cancel_btn_go;

    public GameObject title_go;
    public UILabel title_label;

    public UILabel des_label;

    private System.Action m_okbtn;
    private System.Action m_cancelbtn;

    void Start()
    {
	
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="okbtn"></param>
    /// <param name="cancelbtn"></param>
    public void showOnlyOKBtn(System.Action okbtn, System.Action cancelbtn, string des, string title)
    {
        m_okbtn = okbtn;
        m_cancelbtn = cancelbtn;
        des_label.text = des;
        this.gameObject.SetActive(true);
        // A null title hides the title row, while an empty string shows it blank.
        if (title == null)
        {
            title_go.SetActive(false);
        }
        else
        {
            title_go.SetActive(true);
            title_label.text = title;
        }

        ok_btn_go.SetActive(true);
        cancel_btn_go.SetActive(false);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void hide()
    {
        this.gameObject.SetActive(false);

    }

    private void OkBtn()
    {
        if (m_okbtn != null)
        {
            m_okbtn();
        }

        hide();
    }

    private void CancelBtn()
    {

        if (m_cancelbtn != null)
        {
            m_cancelbtn();
        }

        hide();
    }

    /// <summary>
    /// 让外部调用的
    /// </summary>
    public static void ShowBaseTipOnlyOKBtn(System.Action okbtn, string des, string title_str = null)
    {
        Transform tip_tran;

        tip_tran = G_PanelRoot.instance.promptRoot.FindChild("LuanDouZuTip");
        Transform finallyPObj = null;
        if (null == finallyPObj)
        {

            if (BattleZoneManager.getInstants().state != (byte)BattleZoneManager.BattlezoneType.PVP)
            {
                finallyPObj = G_PanelRoot.instance.promptRoot;
            }
            else
            {
                finallyPObj = G_PanelRoot.instance.promptRoot;
            }
        }


        if (tip_tran == null)
        {
            GameObject temp_go;

                temp_go =
                        Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/LuanDouZuTip")) as GameObject;
            

            tip_tran = temp_go.transform;
            tip_tran.name = "LuanDouZuTip";
            tip_tran.parent = finallyPObj;
            tip_tran.localScale = Vector3.one;
            tip_tran.localPosition = new Vector3(0, 0, -1500);
        }
        Z_LuanDouZuTip tip_mb = tip_tran.GetComponent<Z_LuanDouZuTip>();
        // Cancel is passed as null, so only the ok callback can run.
        tip_mb.showOnlyOKBtn(okbtn,null, des, title_str);
    }

}
