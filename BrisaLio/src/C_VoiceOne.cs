/*
 * Renders one voice chat bubble. show stores the clip and widens the background according to the
 * duration. OnClick starts or stops playback through C_VoiceManager. While playing, Update
 * animates wave sprites in three stages and stops once the manager names this clip in
 * g_endvoicename.
 */
using UnityEngine;

public class C_VoiceOne : MonoBehaviour {

	public UISprite m_bg;
	public UISprite[] m_donghua;
	public UILabel m_time;

	string m_voice;

	bool m_isstart = false;
	float m_starttime = 0;

	C_VoiceManager m_voicemanager;

	private void Start()
	{

	}

	private void Update()
	{
		// The animation cycles every 0.6 seconds: up to 0.2 only the first sprite shows, up to 0.4
		// the first two, then all. It expects at least three sprites.
		if(m_isstart)
		{
			m_starttime += Time.deltaTime;
			if(m_starttime > 0.6)
			{
				m_starttime = 0;
			}
			else
			{
				if(m_starttime > 0.4)
				{
					for(int i = 0;i < m_donghua.Length;i++)
					{
						m_donghua[i].enabled = true;
					}
				}
				else
				{
					if(m_starttime > 0.2)
					{
						for(int i = 0;i < 2;i++)
						{
							m_donghua[i].enabled = true;
						}
						m_donghua[2].enabled = false;
					}
					else
					{
						m_donghua[0].enabled = true;
						for(int i = 1;i < m_donghua.Length;i++)
						{
							m_donghua[i].enabled = false;
						}
					}
				}
			}
		}
		if(m_isstart)
		{
			if(C_VoiceManager.g_endvoicename.Equals(m_voice))
			{
				// Clears the shared name so a later play of the same clip is not stopped at once.
				C_VoiceManager.g_endvoicename = string.Empty;
				m_isstart = false;
				StopVoice();
			}
		}
	}

	public void show(string voice,string showtime,C_VoiceManager voicemanager)
	{
		m_voice = voice;
		m_time.text = showtime;
		m_voicemanager = voicemanager;
		// showtime must parse as a number. For example, "5" gives width 110 with the label at 100,
		// and "8" gives 130 and 120; below 3 the layout is left unchanged.
		float s = float.Parse(showtime);
		if(s < 3)
		{

		}
		else
		{
			if(s < 7)
			{
				m_bg.transform.localScale = new Vector3(110,m_bg.transform.localScale.y,m_bg.transform.localScale.z);
				m_time.transform.localPosition = new Vector3(100,m_time.transform.localPosition.y,m_time.transform.localPosition.z);
			}
			else
			{
				m_bg.transform.localScale = new Vector3(130,m_bg.transform.localScale.y,m_bg.transform.localScale.z);
				m_time.transform.localPosition = new Vector3(120,m_time.transform.localPosition.y,m_time.transform.localPosition.z);
			}
		}
	}

	void OnClick()
	{
		// Clicks are ignored while g_isauto is set.
		if(C_VoiceManager.g_isauto)
		{
			return;
		}
		if(null == m_voicemanager)
		{
			return;
		}
		if(m_isstart)
		{
			m_voicemanager.StopVoice(m_voice);
			m_isstart = false;
			StopVoice();
		}
		else
		{
			m_voicemanager.StartVoice(m_voice);
			m_isstart = true;
			m_starttime = 0f;
		}
	}

	public void StopVoice()
	{
		for(int i = 0;i < m_donghua.Length;i++)
		{
			m_donghua[i].enabled = true;
		}
	}
}
