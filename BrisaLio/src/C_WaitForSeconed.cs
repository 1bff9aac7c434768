/*
 * Runs a countdown: it hides m_showlabel, disables the collider and prints the whole seconds left
 * each frame, then restores both once more than m_waitetime seconds have passed.
 */
using System.Collections;
using UnityEngine;

public class C_WaitForSeconed : MonoBehaviour
{
	public float m_waitetime = 30f;

	public GameObject m_showlabel;

	public BoxCollider m_boxcollider;

	public UILabel m_waitelabel;

	private float m_starttime;

	private bool m_isstart;

	public void WaiteSeconed()
	{
		this.m_showlabel.SetActive(false);
		this.m_boxcollider.enabled = false;
		this.m_starttime = 0f;
		this.m_isstart = true;
		// The coroutine is started by name, so this string must match RefreshTime.
		base.StartCoroutine("RefreshTime");
	}

	private IEnumerator RefreshTime()
	{
		while (this.m_isstart)
		{
			if (this.m_starttime > this.m_waitetime)
			{
				this.m_isstart = false;
				this.m_starttime = 0f;
				this.m_boxcollider.enabled = true;
				this.m_waitelabel.text = string.Empty;
				this.m_showlabel.SetActive(true);
			}
			else
			{
				this.m_starttime += Time.deltaTime;
				// The cast truncates, so 17.6 seconds left shows as 17.
				this.m_waitelabel.text = (int)(this.m_waitetime - this.m_starttime) + string.Empty;
				// Time.deltaTime measures one frame, and the loop advances once per frame.
				yield return null;
			}
		}
		yield break;
	}
}
