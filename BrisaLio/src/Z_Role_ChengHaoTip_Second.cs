/*
 * A two-button confirmation dialog: show() stores the actions for OK and cancel, and each button
 * runs its action if one is set, then hides the dialog.
 */
using UnityEngine;
using System;
public class Z_Role_ChengHaoTip_Second : MonoBehaviour {

    private Action m_okbtn;
    private Action m_cancelbtn;
    void Start() { }

    /// <summary>
    /// The stored actions are not cleared when the dialog hides; the next show() replaces them.
    /// </summary>
    public void show(Action okbtn, Action cancelbtn) {

        m_okbtn = okbtn;
        m_cancelbtn = cancelbtn;
        this.gameObject.SetActive(true);
    }

    public void OkBtn() {
        if( m_okbtn != null ){
            m_okbtn();
        }
        hide();
    }

    public void CancelBtn() {
        if (m_cancelbtn != null) {
            m_cancelbtn();
        }
        hide();
    }
    public void hide() {
        this.gameObject.SetActive(false);
    }

}
