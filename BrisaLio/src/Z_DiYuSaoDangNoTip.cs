/*
 * Shows a confirm/cancel dialog with three text lines supplied by the caller. ShowTip finds the
 * dialog by name under promptRoot or creates it from the prefab, then calls show to set the texts
 * and store the callbacks. Each button runs its callback, if any, and then deactivates the dialog.
 * The dialog stays in the hierarchy so the next ShowTip reuses it.
 */
using UnityEngine;

/// <summary>
/// 功能：地域扫荡失败tip
/// </summary>
public class Z_DiYuSaoDangNoTip : MonoBehaviour {

    public GameObject ok_btn_go;
    public GameObject cancel_btn_go;

    private System.Action m_okbtn;
    private System.Action m_cancelbtn;

    public UILabel des01_label;
    public UILabel des02_label;
    public UILabel des03_label;

    void Start()
    {
	
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="okbtn"></param>
    /// <param name="cancelbtn"></param>
    public void show(System.Action okbtn, System.Action cancelbtn, string str01, string str02, string str03)
    {
        this.gameObject.SetActive(true);

        m_okbtn = okbtn;
        m_cancelbtn = cancelbtn;

        // All three labels are overwritten on every show, so a reused dialog never keeps the
        // previous call's lines.
        des01_label.text = str01;
        des02_label.text = str02;
        des03_label.text = str03;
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
    public static void ShowTip(System.Action okbtn, System.Action cancelbtn, string str01, string str02, string str03)
    {
        Transform tip_tran;

        tip_tran = G_PanelRoot.instance.promptRoot.FindChild("DiYuSaoDangNoTip");
        Transform finallyPObj = null;
        if (null == finallyPObj)
        {
            finallyPObj = G_PanelRoot.instance.promptRoot;
        }


        if (tip_tran == null)
        {
            GameObject temp_go;

                temp_go =
                        Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/DiYuSaoDangNoTip")) as GameObject;

            tip_tran = temp_go.transform;
            tip_tran.name = "DiYuSaoDangNoTip";
            tip_tran.parent = finallyPObj;
            tip_tran.localScale = Vector3.one;
            // Placed at z -1000, whereas the tips in this set that use -1500 sit further forward.
            tip_tran.localPosition = new Vector3(0, 0, -1000);
        }
        Z_DiYuSaoDangNoTip tip_mb = tip_tran.GetComponent<Z_DiYuSaoDangNoTip>();
        tip_mb.show(okbtn, cancelbtn, str01, str02, str03);
    }

}
