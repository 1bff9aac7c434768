/*
 * Drives a hold-to-talk voice button. A press must pass the channel level, mute, private-target,
 * team, guild and frequency checks; it then mutes music and starts recording half a second later.
 * Releasing the button or dragging upward stops the recording. Update runs a 30-second countdown
 * that shows the last seconds and schedules a stop just before zero. Other code can raise the
 * static g_closevoice flag to shut the button down: that sets m_isend, after which presses and
 * pending StartRecording or StopRecording calls do nothing.
 */
using UnityEngine;

public class C_VoiceBtn : MonoBehaviour {

	public GameObject m_maikefeng;
	public UILabel m_showendtime;
	public bool m_isteam;
	public C_SendMessageManager m_sendmanager;

	/// <summary>
	/// Raised by other code and consumed by the next Update, which clears it and closes this
	/// button.
	/// </summary>
	public static bool g_closevoice = false;
	/// <summary>
	/// True only between LocalApi.StartRecording and the stop; it decides whether stopping ends a
	/// recording or only restores music volume.
	/// </summary>
	bool m_recoring = false;
	bool m_isend = false;
	bool m_canpress = true;

	/// <summary>
	/// 是否开始
	/// </summary>
	bool m_isstart = false;
	/// <summary>
	/// 计时
	/// </summary>
	float m_time = 30;
	/// <summary>
	/// Makes sure the automatic stop near the end of the countdown is scheduled only once per
	/// recording.
	/// </summary>
	bool m_isendset = false;

	private void Start()
	{
		if(G_GameDataCentre.IsTeachLevel())
		{
			this.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// While this is non-null, every press is refused with a tip.
	/// </summary>
	private System.Action m_setuser;
	public void setaction(System.Action setuser)
	{
		m_setuser = setuser;
	}

	private void Update()
	{
		if(g_closevoice)
		{
			// m_isend is never reset here, so the button stays inert for the rest of its life.
			C_ChatManager.g_endlevel = true;
			g_closevoice = false;
			m_isend = true;
			if(m_maikefeng.activeSelf)
			{
				m_maikefeng.SetActive(false);
				if(m_recoring)
				{
					LocalApi.StopRecording();
				}
				else
				{
					G_MusicManager.setMusicVolume(1.0f);
				}
				m_recoring = false;
			}
		}
		if(m_isstart)
		{
			m_time -= Time.deltaTime;
			// Shows whole seconds in the last six: m_time 4.7 displays 4.
			if(m_time < 6f && m_time >= 0)
			{
				if(!m_showendtime.transform.parent.gameObject.activeSelf)
				{
					m_showendtime.transform.parent.gameObject.SetActive(true);
				}
				int a = (int)m_time;
				m_showendtime.text = "[ff0000]"+a+"[-]" + Z_Tools.ui_chars_get("miao");
				if(!m_isendset)
				{
					// Once m_time falls into (0, 1], the code clears m_ispress and stops one
					// second later; m_isendset keeps this from being scheduled again on every
					// frame.
					if(m_time > 0 && m_time <= 1)
					{
						m_isendset = true;
						m_ispress = false;
						Invoke("StopRecording",1f);
					}
				}
			}
			else if(m_time < 0)
			{
				// After the countdown drops below zero, it resets to 30 so the next recording
				// starts fresh.
				m_showendtime.text = "[ff0000]0[-]" + Z_Tools.ui_chars_get("miao");
				m_isstart = false;
				m_time = 30;
				m_isendset = false;
			}
		}
	}
	
	bool m_ispress = false;

	void OnPress(bool isPressed)
	{
		if(m_isend)
		{
			return;
		}
		// When g_selectqieye is 1, players whose actor type is not 1 need level 10 or higher.
		if(C_ChatManager.g_selectqieye == 1)
		{
			if(Z_Player_Manager.getInstants().getPlayeInfo().getActor_type() != 1)
			{
				if(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < 10)
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("shijicainengshijieliaotian"));
					return;
				}
			}
		}
		if(isPressed && GmManager.getInstance().CheckJinYan())
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("niyibeijinyan"));
			return;
		}
		
		if(isPressed && m_setuser != null)
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wusiliaoduixiang"));
			return;
		}
		if(isPressed)
		{
			if(C_ChatManager.g_selectqieye == 2)
			{
				if(!ChatManager.getInstance().isInTeam())
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqianwuduiwuqingxianyuqitawanjianzuduizaikaishiliaotian"));
					return;
				}
			}
		}
		if(isPressed)
		{
			if(C_ChatManager.g_selectqieye == 5)
			{
				if(!Z_Player_Manager.getInstants().getplayerguild().GetIsHaveGuild())
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqianwugonghuiqingxianjiaru"));
					return;
				}
			}
		}
		// CheckTime returning true means the player is acting too often, so the press is refused.
		if(isPressed && m_sendmanager.CheckTime())
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("nincaozuoguoyupinfanqingshaohouzaishi"));
			return;
		}
		// m_canpress comes back after one second, which ignores rapid repeat presses. Music is
		// muted at once, but recording starts only if the button is still held after 0.5 seconds,
		// because StartRecording checks m_ispress.
		if(isPressed && m_canpress)
		{
			m_canpress = false;
			Invoke("SetCanPress",1.0f);
			m_ispress = true;
			G_MusicManager.setMusicVolume(0);
			Invoke("StartRecording",0.5f);
		}
		else
		{
			// Covers a release and also a press during the one-second lockout; either way any
			// recording stops one second later.
			m_ispress = false;
			Invoke("StopRecording",1f);

		}
	}

	public void SetCanPress()
	{
		m_canpress = true;
	}

	void OnDrag(Vector2 delta)
	{
		// Only an upward drag of more than 50 in one event counts, and only while recording. It
		// raises C_VoiceManager.g_quxiao and stops at once, without the one-second delay.
		if(delta.y > 50 && m_ispress && m_recoring)
		{
			C_VoiceManager.g_quxiao = true;
			StopRecording();
		}
	}

	public void StartRecording()
	{
		if(m_isend)
		{
			return;
		}
		if(m_ispress)
		{
			if(m_showendtime.transform.parent.gameObject.activeSelf)
			{
				m_showendtime.transform.parent.gameObject.SetActive(false);
			}
			m_recoring = true;
			m_maikefeng.SetActive(true);
			LocalApi.StartRecording();
			if(m_isteam)
			{
				// This only ever sets the shared team flag; it is never cleared here.
				C_SendMessageManager.g_isteam = true;
			}
			//显示红色30倒计时
			m_time = 30;
			m_isstart = true;
			m_isendset = false;
		}
	}

	public void StopRecording()
	{
		if(m_isend)
		{
			return;
		}
		//隐藏红色30倒计时
		m_isstart = false;
		m_showendtime.text = "[ff0000]0[-]" + Z_Tools.ui_chars_get("miao");
		m_maikefeng.SetActive(false);
		// A tap released before recording began never called LocalApi.StartRecording, so only the
		// muted music needs restoring.
		if(m_recoring)
		{
			LocalApi.StopRecording();
		}
		else
		{
			G_MusicManager.setMusicVolume(1.0f);
		}
		m_recoring = false;
		if(m_showendtime.transform.parent.gameObject.activeSelf)
		{
			m_showendtime.transform.parent.gameObject.SetActive(false);
		}
	}

	private void OnDestroy()
	{
		// Blocks every handler from acting after destruction and ends any recording that is still
		// open.
		m_isend = true;
		if(m_recoring)
		{
			LocalApi.StopRecording();
		}
		else
		{
			G_MusicManager.setMusicVolume(1.0f);
		}
	}
}
