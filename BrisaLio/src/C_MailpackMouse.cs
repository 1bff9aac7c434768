/*
 * Per-row click handler: when an action was given, a click makes its mail
 * C_ShowMailManager.g_clickdata, sets g_isclick and runs the action.
 */
using UnityEngine;

public class C_MailpackMouse : MonoBehaviour {

	System.Action m_mousedown;
	PlayerMail m_packdata;

	public void init(PlayerMail packdata,System.Action mousedown){
		m_mousedown = mousedown;
		m_packdata = packdata;
	}

	void OnClick(){
        if (m_mousedown != null)
        {
            C_ShowMailManager.g_clickdata = m_packdata;
            C_ShowMailManager.g_isclick = true;
            m_mousedown();
        }
	}
}
