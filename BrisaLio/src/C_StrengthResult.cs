using System;
using UnityEngine;

public class C_StrengthResult : MonoBehaviour
{
	public GameObject m_zhuangbei;
	public UILabel m_resultlabel;
	private Action m_hideaction;
	
	public void showresult(int result, string showlabel)
	{
		// Result 0 is the only value that shows the item.
		if (result == 0)
		{
			m_zhuangbei.SetActive(true);
		}
		else
		{
			m_zhuangbei.SetActive(false);
		}
		
		m_resultlabel.text = showlabel;
	}
	
	public void setshow(Action hideaction)
	{
		m_hideaction = hideaction;
		gameObject.SetActive(true);
	}
	
	/// <summary>
	/// The callback runs on every hide, letting the owner reset after the result closes.
	/// </summary>
	public void hide()
	{
		gameObject.SetActive(false);
		if (m_hideaction != null)
		{
			m_hideaction();
		}
	}
}
