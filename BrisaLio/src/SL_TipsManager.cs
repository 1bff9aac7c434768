/*
 * Keeps a notice panel in the scene and shows or hides it by moving it: ShowWindow fills the
 * labels, moves the panel to the origin and plays its animation, while CloseWindow restores the
 * default title, clears the text and parks the panel far off-screen.
 */
using UnityEngine;

public class SL_TipsManager : MonoBehaviour {

    public UILabel m_labelTitle;
    public UILabel m_labelDescribe;
    private Animation m_animShow;

	void Start () {
        m_labelTitle.text = Z_Tools.ui_chars_get ("wenxintishi");
        m_labelDescribe.text = string.Empty;
        m_animShow = transform.GetComponent<Animation>();
	}

    void OnClickClose()
    {
        CloseWindow();
    }

    public void ShowWindow(string title, string describe)
    {
        // Only a non-empty description makes the panel appear; a title alone just updates the
        // label.
        bool bAction = (describe != null && describe.Length > 0);
        if (title != null && title.Length > 0)
            m_labelTitle.text = title;
        if (describe != null && describe.Length > 0)
            m_labelDescribe.text = describe;
        if (bAction)
        {
            this.transform.localPosition = new Vector3(0.0f, 0.0f, -100.0f);
            m_animShow.Play();
        }
    }

    public void CloseWindow()
    {
        m_labelTitle.text = Z_Tools.ui_chars_get("wenxintishi");
        m_labelDescribe.text = string.Empty;
        this.transform.localPosition = new Vector3(10000.0f, 10000.0f, 0.0f);
    }
}
