/*
 * Animates a looping dot indicator and a fill bar while an enhance attempt is pending; show starts
 * it from zero and hide stops it.
 */
using UnityEngine;

public class C_Strengthing : MonoBehaviour
{
	public UISprite[] m_dians = null;
	public UISprite m_waite_sprite = null;
	
	private bool m_ising = false;
	private float m_count = 0;
	private float m_waitetime = 0;
	
	// Update is called once per frame
	void Update () 
	{
		if (m_ising) 
		{
			// m_count grows 15 per second and cycles through four phases of 1/15 s each: first dot
			// only, all but index 2, all dots, then none. At least three dots are needed.
			m_count += Time.deltaTime * 15;
			if (m_count < 1) 
			{
				// The enabled check keeps each phase from rewriting the dots every frame.
				if(!m_dians[0].enabled)
				{
					for(int i=1;i<m_dians.Length;i++)
					{
						m_dians[i].enabled = false;
					}
					m_dians [0].enabled = true;
				}
			} 
			else if (m_count < 2) 
			{
				if(!m_dians[1].enabled)
				{
					for(int i=0;i<m_dians.Length-1;i++)
					{
						m_dians[i].enabled = true;
					}
					m_dians[2].enabled = false;
				}
			}
			else if (m_count < 3) 
			{
				if(!m_dians[2].enabled)
				{
					for(int i=0;i<m_dians.Length;i++)
					{
						m_dians[i].enabled = true;
					}
				}
			}
			else if (m_count < 4) 
			{
				if(m_dians[0].enabled)
				{
					for(int i=0;i<m_dians.Length;i++)
					{
						m_dians[i].enabled = false;
					}
				}
			}
			else if (m_count > 4)
			{
				m_count = 0;
			}

			m_waitetime += Time.deltaTime;
			// The fill reaches 1 after 3 seconds, the same delay C_StrengthenManager waits before
			// showresult.
			m_waite_sprite.fillAmount = m_waitetime/3;
		}
	}

	public void show()
	{
		gameObject.SetActive (true);
		m_waite_sprite.fillAmount = 0;
		m_count = 0;
		m_waitetime = 0;
		m_ising = true;
	}

	public void hide()
	{
		gameObject.SetActive (false);
		m_count = 0;
		m_waitetime = 0;
		m_ising = false;
	}
}
