/*
 * Shows a tutorial callout next to a target point. show() writes the text, caps the label width at
 * 220, sizes the background to the text plus padding, and places the highlight, click collider,
 * tip marker and text box around the target according to type. It also sets
 * Z_Hall_MonoManager.isHideMiddleTip, which OnDestroy clears. setshoudian is meant to follow show,
 * replacing the arrow effect with a hand icon centred on the target. hide destroys the whole
 * callout.
 */
using UnityEngine;
//新手指引边框
public class C_GuideFrameMono : MonoBehaviour
{
    // Frame types for show() (1 to 6); the sources do not fix which: first values in order.
    public enum FrameShapeEnum { FRAME_SHAPE_hora = 1, FRAME_SHAPE_round = 2 }
    public Transform m_showparent;
    public GameObject m_jiantoutexiao;

    public UILabel m_showlabel;
    public Transform m_showbg;

    public Transform m_tishidianji;
    public Transform m_shoudianji;
    public UIButtonMessage m_guideclick;
    public BoxCollider m_guidecolder;
    public Z_KongTex m_kongtex;
    //type:框的朝向，1到6．ftarget：为空时不响应点击，否则点击转发给该gameobject．
    public void show(int type, Vector3 selectsco, string showtext, GameObject ftarget = null)
    {
        // show always hides the hand icon and the kongtex object; only setshoudian turns the hand
        // back on.
        m_shoudianji.gameObject.SetActive(false);
        m_kongtex.gameObject.SetActive(false);

        // Both branches set the click target to ftarget. Only the collider differs: with a null
        // ftarget the collider is off, so the callout takes no clicks.
        if (null == ftarget)
        {
            m_guidecolder.enabled = false;
            m_guideclick.target = ftarget;
        }
        else
        {
            m_guidecolder.enabled = true;
            m_guideclick.target = ftarget;
        }

        m_showlabel.text = showtext;

        // The text is measured first and wrapped only when it is wider than 220. It is measured
        // again because setting lineWidth changes the layout.
        int showlen = Z_Tools.GetLabelTextLength(m_showlabel);
        if (showlen > 220)
        {
            m_showlabel.lineWidth = 220;
        }
        showlen = Z_Tools.GetLabelTextLength(m_showlabel);
        int showkuan = Z_Tools.GetLabelTextKuan(m_showlabel);

        // The background gets 40 units of padding on each axis. For example, wrapped text
        // measuring 220 by 60 gives a scale of (260, 100, 1).
        m_showbg.transform.localScale = new Vector3(showlen + 40, showkuan + 40, 1);

        // In type 1 the tip, hole and collider sit at x -70 and the text box at x 160, with the
        // arrow unrotated. Type 2 mirrors this with the arrow turned 180. Types 3 and 4 repeat 1
        // and 2. Any other value leaves positions from an earlier call.
        if (1 == type)
        {
            m_tishidianji.localPosition = new Vector3(-70, 0, 0f);
            m_kongtex.transform.localPosition = new Vector3(-70, 0, 1f);
            m_guidecolder.transform.localPosition = new Vector3(-70, 0, 0f);
            m_showparent.localPosition = new Vector3(160, 0, -2f);
            m_jiantoutexiao.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        }
        else if (2 == type)
        {
            m_tishidianji.localPosition = new Vector3(70, 0, 0f);
            m_kongtex.transform.localPosition = new Vector3(70, 0, 1f);
            m_guidecolder.transform.localPosition = new Vector3(70, 0, 0f);
            m_showparent.localPosition = new Vector3(-160, 0, -2f);
            m_jiantoutexiao.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
        }
        else if (3 == type)
        {
            m_tishidianji.localPosition = new Vector3(-70, 0, 0f);
            m_kongtex.transform.localPosition = new Vector3(-70, 0, 1f);
            m_guidecolder.transform.localPosition = new Vector3(-70, 0, 0f);
            m_showparent.localPosition = new Vector3(160, 0, -2f);
            m_jiantoutexiao.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        }
        else if (4 == type)
        {
            m_tishidianji.localPosition = new Vector3(70, 0, 0f);
            m_kongtex.transform.localPosition = new Vector3(70, 0, 1f);
            m_guidecolder.transform.localPosition = new Vector3(70, 0, 0f);
            m_showparent.localPosition = new Vector3(-160, 0, -2f);
            m_jiantoutexiao.transform.localEulerAngles = new Vector3(0f, 0f, 180f);
        }
        else if (5 == type)
        {
            // Types 5 and 6 stack vertically: the target is 70 above or below, and the text box 85
            // on the opposite side.
            m_tishidianji.localPosition = new Vector3(0, 70, 0f);
            m_kongtex.transform.localPosition = new Vector3(0, 70, 1f);
            m_guidecolder.transform.localPosition = new Vector3(0, 70, 0f);
            m_showparent.localPosition = new Vector3(0, -85, -2f);
            m_jiantoutexiao.transform.localEulerAngles = new Vector3(0f, 0f, 270f);
        }
        else if (6 == type)
        {
            m_tishidianji.localPosition = new Vector3(0, -70, 0f);
            m_kongtex.transform.localPosition = new Vector3(0, -70, 1f);
            m_guidecolder.transform.localPosition = new Vector3(0, -70, 0f);
            m_showparent.localPosition = new Vector3(0, 85, -2f);
            m_jiantoutexiao.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
        }
        else { }

        Z_Hall_MonoManager.isHideMiddleTip = true;
    }
    /// <summary>
    /// The collider and kongtex are recentred on zero, dropping the offset that show applied.
    /// </summary>
    public void setshoudian(Vector3 showscale)
    {
        m_jiantoutexiao.gameObject.SetActive(false);
        m_shoudianji.localScale = showscale;
        m_shoudianji.gameObject.SetActive(true);

        m_guidecolder.transform.localPosition = Vector3.zero;
        m_kongtex.transform.localPosition = Vector3.zero;
    }
    public void hide()
    {
        // Destroying the object triggers OnDestroy, which does the remaining cleanup.
        Destroy(this.gameObject);
    }
    void OnDestroy()
    {
        // The null check covers the case where the kongtex object was already destroyed.
        if (null != m_kongtex)
        {
            Destroy(m_kongtex.gameObject);
        }
        Z_Hall_MonoManager.isHideMiddleTip = false;
    }
}
