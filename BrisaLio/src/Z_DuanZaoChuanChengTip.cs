/*
 * Shows a confirm/cancel dialog that fills a fixed set of description labels from a string array,
 * with an optional title. ShowTip01 finds the dialog by name under promptRoot or instantiates the
 * prefab, then calls show. show stores the callbacks, fills the labels, and shows or hides the
 * title. Each button runs its callback, if any, and then deactivates the dialog.
 */
using UnityEngine;

/// <summary>
/// 功能：锻造传承引导提示框
/// </summary>
public class Z_DuanZaoChuanChengTip : MonoBehaviour {

    public GameObject ok_btn_go;
    public GameObject cancel_btn_go;

    public GameObject title_go;
    public UILabel title_label;

    public UILabel[] des_label;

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
    public void show(System.Action okbtn, System.Action cancelbtn, string[] des, string title)
    {
        m_okbtn = okbtn;
        m_cancelbtn = cancelbtn;
        // The label count drives the loop. des must have at least as many entries as des_label, or
        // the index throws. Extra entries are ignored, and a null des throws at the first label.
        for (int i = 0; i < des_label.Length; i++)
        {
            des_label[i].text = des[i];
        }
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
        cancel_btn_go.SetActive(true);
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
    public static void ShowTip01(System.Action okbtn, System.Action cancelbtn, string[] des, string title_str = null)
    {
        Transform tip_tran;

        tip_tran = G_PanelRoot.instance.promptRoot.FindChild("DuanZaoChuanChengTip01");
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
                        Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/DuanZaoChuanChengTip01")) as GameObject;
           

            tip_tran = temp_go.transform;
            tip_tran.name = "DuanZaoChuanChengTip01";
            tip_tran.parent = finallyPObj;
            tip_tran.localScale = Vector3.one;
            tip_tran.localPosition = new Vector3(0, 0, -1500);
        }
        Z_DuanZaoChuanChengTip tip_mb = tip_tran.GetComponent<Z_DuanZaoChuanChengTip>();
        // title_str defaults to null, so the title is hidden unless the caller passes one.
        tip_mb.show(okbtn, cancelbtn, des, title_str);
    }

}
