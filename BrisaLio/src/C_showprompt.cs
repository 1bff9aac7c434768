/*
 * Shows the given text on this object and deactivates the object three seconds later through a
 * coroutine started by name.
 */
using System.Collections;
using UnityEngine;

public class C_showprompt : MonoBehaviour
{
	public UILabel m_showlabel;

	public void SetShow(string showtxt)
	{
		this.m_showlabel.text = showtxt;
		base.gameObject.SetActive(true);
		base.StartCoroutine("waitsecond");
	}

	private IEnumerator waitsecond()
	{
		yield return new WaitForSeconds(3f);
		base.gameObject.SetActive(false);
	}
}
