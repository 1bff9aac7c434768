/*
 * Confirmation dialog: show sets the text and stores the OK callback; OK runs it and then hides,
 * while Cancel hides without running it.
 */
using UnityEngine;
using System;

public class C_QueRenManager : MonoBehaviour
{
	public UILabel m_showlabel;
	
	/// <summary>
	/// Replaced on every show, so only the latest callback runs.
	/// </summary>
	private Action m_okbtn;
	
	public void show(string text,Action okdown)
	{
		gameObject.SetActive(true);
		
		m_okbtn = okdown;
	
		m_showlabel.text = text;
	}
	
	public void OkButton()
	{
		if(null != m_okbtn)
		{
			m_okbtn();
		}
		gameObject.SetActive(false);
	}
	
	public void CancelButton()
	{
		gameObject.SetActive(false);
	}
}
