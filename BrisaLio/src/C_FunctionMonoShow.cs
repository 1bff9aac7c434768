/*
 * Fills the top-centre introduction label. A localized template is loaded, and its [XX] marker is
 * replaced with the localized name chosen by openid. The middle tip stays suppressed until this
 * object is destroyed; hide destroys it and OnDestroy clears the flag.
 */
using UnityEngine;

/// <summary>
/// 屏幕中上方功能介绍脚本
/// </summary>
public class C_FunctionMonoShow : MonoBehaviour {

    public Transform m_showobj;
    public UILabel m_showlabel;
    public UIButtonMessage m_clickbtn;
    public Z_KongTex m_kongtex;

    /// <summary>
    /// 从guideopenid获取到功能 功能介绍
    /// </summary>
    public void show(int openid)
    {
        string showchar = Z_Tools.ui_chars_get("dianjijinruxxjiemian");
        string showguide = string.Empty;
        // Ids 17, 13 and 15 also move m_showobj to x = -140; every other id leaves its position
        // unchanged.
        if (openid == 17)
        {
            showguide = Z_Tools.ui_chars_get("shejiao");
            m_showobj.localPosition = new Vector3(-140, 0, -2);
        }
        else if (openid == 16)
        {
            showguide = Z_Tools.ui_chars_get("zudui");
        }
        else if (openid == 13)
        {
            showguide = Z_Tools.ui_chars_get("paimai");
            m_showobj.localPosition = new Vector3(-140, 0, -2);
        }
        else if (openid == 8)
        {
            showguide = Z_Tools.ui_chars_get("juese");
        }
        else if (openid == 7)
        {
            showguide = Z_Tools.ui_chars_get("beibao");

        }
        else if (openid == 6)
        {
            showguide = Z_Tools.ui_chars_get("renwu");

        }
        else if (openid == 5)
        {
            showguide = Z_Tools.ui_chars_get("jineng");

        }
        else if (openid == 4)
        {
            showguide = Z_Tools.ui_chars_get("qianghua");

        }
        else if (openid == 3)
        {
            showguide = Z_Tools.ui_chars_get("shihun");

        }
        else if (openid == 1)
        {
            showguide = Z_Tools.ui_chars_get("jingmai");

        }
        else if (openid == 0)
        {
            showguide = Z_Tools.ui_chars_get("jingjie");

        }
        else if (openid == 15)
        {
            showguide = Z_Tools.ui_chars_get("paihangbang");
            m_showobj.localPosition = new Vector3(-140, 0, -2);
        }
        else
        {

        }
        // An id with no branch leaves showguide empty, so the marker is simply removed; for
        // example, openid 2 shows the template without a name.
        showchar = showchar.Replace("[XX]", showguide);
        m_showlabel.text = showchar;
        // The flag is set here and cleared only in OnDestroy, so the middle tip comes back only
        // once this object is destroyed.
        Z_Hall_MonoManager.isHideMiddleTip = true;
    }
    public void hide()
    {
        Destroy(this.gameObject);
    }

    void OnDestroy()
    {
        Z_Hall_MonoManager.isHideMiddleTip = false;
    }

}
