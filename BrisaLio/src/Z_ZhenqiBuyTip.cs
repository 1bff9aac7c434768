/*
 * Confirmation dialog with OK, cancel and an extra toggle button, each backed by a callback from
 * the caller. ShowZhenqiBuyQueRen finds or creates the dialog under the given parent, or under the
 * UI root when the parent is null, and calls show. show fills the four labels, stores the
 * callbacks, clears the toggle mark and, when a hall manager is present, adds hide to its list. OK
 * and cancel run their callback and then destroy the dialog. The extra button runs its callback
 * and flips its selection sprite without closing the dialog.
 */
using UnityEngine;

public class Z_ZhenqiBuyTip : MonoBehaviour {

    public UILabel m_showlabel;
    public UILabel m_tishilabel;
    public UILabel m_oklabel;
    public UILabel m_otherlabel;
    public GameObject m_other_btn_go;
    public UISprite m_other_select;
    public UISprite m_tishilabel_bg;

    private System.Action m_okbtn;
    private System.Action m_cancelbtn;
    private System.Action m_otherbtn;

    public void show(string showlabel, string tishilabel, string oklabel, string otherlabel, System.Action okbtn, System.Action cancelbtn, System.Action otherbtn) 
    {
        m_showlabel.text = showlabel;
        m_tishilabel.text = tishilabel;
        m_oklabel.text = oklabel;
        m_otherlabel.text = otherlabel;
        m_okbtn = okbtn;
        m_cancelbtn = cancelbtn;
        m_otherbtn = otherbtn;

        m_other_select.enabled = false;
        // An empty hint text hides the hint background, and show does not turn it back on for a
        // later non-empty hint.
        if (tishilabel.Equals(string.Empty))
        {
            m_tishilabel_bg.enabled = false;
        }
        this.transform.localPosition = new Vector3(0, 0, -1500);

        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.AddHideActionToList(hide);
        }
    }

    public void OkBtn()
    {
        if (m_okbtn != null)
        {
            m_okbtn();
        }
        hide();
    }

    public void CancelBtn()
    {
        if (m_cancelbtn != null)
        {
            m_cancelbtn();
        }
        hide();
    }

	public void OtherBtn()
	{
		if (m_otherbtn != null)
		{
			m_otherbtn();
		}
        // The mark flips on each press, so an even number of presses leaves it cleared.
        if (m_other_select.enabled)
        {
            m_other_select.enabled = false;
        }
        else
        {
            m_other_select.enabled = true;
        }
	}

	public void hide()
	{
        Destroy(this.gameObject);
        // The hide action is removed from the hall list under the same condition under which it
        // was added.
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
	}


    public static void ShowZhenqiBuyQueRen(string showlabel, string tishilabel, string oklabel, string otherlabel, System.Action okbtn, System.Action cancelbtn,System.Action otherbtn, Transform parentform)
    {
        if (null == parentform)
        {
            parentform = G_PanelRoot.instance.uiRoot;
        }
        // At most one dialog with this name exists per parent; an existing one is refilled by show
        // instead of being created again.
        Transform _panel = parentform.FindChild("ZhenqiBuyPanel");
        if (_panel == null)
        {
            GameObject _o = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/ZhenqiBuyPanel")) as GameObject;
            _panel = _o.transform;
            _panel.name = "ZhenqiBuyPanel";
            _panel.parent = parentform;
            _panel.localScale = Vector3.one;
            _panel.localPosition = new Vector3(0, 0, -1500);
        }
        Z_ZhenqiBuyTip _monotip = _panel.GetComponent("Z_ZhenqiBuyTip") as Z_ZhenqiBuyTip;
        _monotip.show(showlabel, tishilabel, oklabel, otherlabel, okbtn, cancelbtn, otherbtn);
    }
}
