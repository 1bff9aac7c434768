/*
 * Forwards NGUI click and drop messages on this object to the two callbacks given to SetAction; an
 * unset callback makes that event do nothing.
 */
using UnityEngine;

public class C_MailDrop : MonoBehaviour {
	System.Action m_mousedrop = null;
	System.Action m_mouseclick = null;

	public void SetAction(System.Action mousedrop, System.Action mouseclick)
	{
		m_mousedrop = mousedrop;
		m_mouseclick = mouseclick;
	}

	void OnClick()
	{
		if(m_mouseclick != null)
		{
			m_mouseclick();
		}
	}

	void OnDrop(GameObject drag)
	{
		if(m_mousedrop != null)
		{
			m_mousedrop();
		}
	}
}
