/*
 * Shows a reusable prompt with a description, an optional title and OK and cancel buttons, and
 * runs the caller's callback when a button is used. The static helpers find the one prompt object
 * under the prompt root by name, creating it from a prefab on first use, then call show or
 * showOnlyOKBtn on it. Each show overwrites the stored callbacks, so a prompt reopened before it
 * is answered fires only the latest pair.
 */
using UnityEngine;
using System;
public class Z_XianShiTip01 : MonoBehaviour
{

    public GameObject ok_btn_go;
    public GameObject cancel_btn_go;
    public GameObject title_go;
    public UILabel title_label;
    public UILabel des_label;
    void Start ()
    {
	
	}
    Action m_okbtn;
    Action m_cancelbtn;
    /// <summary>
    /// A null title hides the title object; an empty string still shows it with blank text.
    /// </summary>
    public void show(Action okbtn,Action cancelbtn,string des,string title)
    {
        m_okbtn = okbtn;
        m_cancelbtn = cancelbtn;
        des_label.text = des;
        this.gameObject.SetActive(true);
        if(title == null)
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
    /// Same setup as show, except that the cancel button object is deactivated.
    /// </summary>
    public void showOnlyOKBtn(Action okbtn, Action cancelbtn, string des, string title)
    {
        m_okbtn = okbtn;
        m_cancelbtn = cancelbtn;
        des_label.text = des;
        this.gameObject.SetActive(true);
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
    public void hide()
    {
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// The dialog hides before its callback runs, so a callback that calls show again leaves the
    /// new prompt shown.
    /// </summary>
    void OkBtn()
    {
        hide();
        if (m_okbtn != null)
            m_okbtn();
    }

    void CancelBtn()
    {
        hide();
        if (m_cancelbtn != null)
            m_cancelbtn();
    }
    public static void ShowBaseTip01(Action okbtn, Action cancelbtn, string des, string title_str = null,UIWidget.Pivot des_pivot = UIWidget.Pivot.Center)
    {
        // Searches promptRoot's children for the name that a new instance is given below, so every
        // call after the first reuses one prompt.
        var tip_t = G_PanelRoot.instance.promptRoot.FindChild("XianShiTip01");
        Transform parent_t = null;
        if(null == parent_t)
        {
            // Both the arena state and every other state resolve the parent to promptRoot.
            if (BattleZoneManager.getInstants().state != BattleZoneManager.BattleState.arena)
            {
                parent_t = G_PanelRoot.instance.promptRoot;
            }
            else
            {
                
                parent_t = G_PanelRoot.instance.promptRoot;
            }
        }
        if (tip_t == null)
        {
            var go = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/XianShiTip01")) as GameObject;
            tip_t = go.transform;
            tip_t.name = "XianShiTip01";
            tip_t.parent = parent_t;
            tip_t.localScale = Vector3.one;
            // Scale and position are set only when the prompt is created; a reused prompt keeps
            // its transform.
            tip_t.localPosition = new Vector3(0, 0,-1500f);
        }
        var tip = tip_t.GetComponent<Z_XianShiTip01>();
        // Set on every call because the shared label keeps whatever pivot the previous caller
        // chose.
        tip.des_label.pivot = des_pivot;
        tip.show(okbtn, cancelbtn, des, title_str);
    }
    public static void ShowBaseTipOnlyOKBtn(Action okbtn, string des, string title_str = null)
    {
        var tip_t = G_PanelRoot.instance.promptRoot.FindChild("XianShiTip01");
        Transform parent_t = null;
        if (null == parent_t)
        {
            if (BattleZoneManager.getInstants().state != BattleZoneManager.BattleState.arena)
            {
                parent_t = G_PanelRoot.instance.promptRoot;
            }
            else
            {
                parent_t = G_PanelRoot.instance.promptRoot;
            }
        }
        if (tip_t == null)
        {
            var go = UnityEngine.Object.Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/XianShiTip01")) as GameObject;
            tip_t = go.transform;
            tip_t.name = "XianShiTip01";
            tip_t.parent = parent_t;
            tip_t.localScale = Vector3.one;
            tip_t.localPosition = new Vector3(0, 0,-1500f);
        }
        var tip = tip_t.GetComponent<Z_XianShiTip01>();
        // Passes a null cancel callback and leaves the pivot alone, so the label keeps the pivot
        // from the last ShowBaseTip01 call, or the prefab's if there was none.
        tip.showOnlyOKBtn(okbtn, null, des, title_str);
    }
    /// <summary>
    /// A click on this object itself counts as OK: the prompt hides and the stored OK callback
    /// runs.
    /// </summary>
    void OnClick()
    {
        OkBtn();
    }
}
