/*
 * Every 5 seconds, reads the average ping from TimeManager.mainZoneInstance, sets a quality sprite
 * on each of m_ping_self_sps and spells the value with digit sprites. The timer starts at 0, so
 * the first update happens on the first frame.
 */
using UnityEngine;

public class C_Ping_Self_MonoManager : MonoBehaviour
{
	public UISprite[] m_ping_self_sps;
	public UISprite[] m_ping_self_num_sps;
	public UnityEngine.Transform m_ping_self_num_tran;
	public bool m_left = true;
	
	private float m_update_ping_time = 0f;
	public double ping;

	private void Start()
	{

	}
	
	private void Update()
	{
		UpdatePing();
	}

	private void UpdatePing()
	{
		m_update_ping_time -= Time.deltaTime;
		if(m_update_ping_time <= 0.0f)
		{
			m_update_ping_time = 5.0f;
			
			ping = TimeManager.mainZoneInstance.AveragePing;
				
			
			string spname = string.Empty;
			// Up to 100 uses the first sprite, up to 300 the second, and anything higher the
			// third.
			if(ping <= 100.0d)
			{
				spname = "hall_ping_qiu_01";
			}else if(ping <= 300.0d)
			{
				spname = "hall_ping_qiu_02";
			}else
			{
				spname = "hall_ping_qiu_03";
			}
			
			for(int i = 0; i < m_ping_self_sps.Length; i++)
			{
				m_ping_self_sps[i].spriteName = spname;
			}
			
			// Below 100, the leading zero digit is hidden and the digits shift 5 units right when
			// m_left is true, left otherwise. A ping of exactly 100 shows all three digits.
			if(ping < 100)
			{
				m_ping_self_num_sps[0].enabled = false;
				if(m_left)
				{
					m_ping_self_num_tran.localPosition = new Vector3(5.0f, 0.0f, 0.0f);
				}else
				{
					m_ping_self_num_tran.localPosition = new Vector3(-5.0f, 0.0f, 0.0f);
				}
			}else
			{
				m_ping_self_num_sps[0].enabled = true;
				m_ping_self_num_tran.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			}
			
			// Example: 45.7 truncates to 45, formats as "045" and sets forge_0, forge_4 and
			// forge_5. The digit array must not be longer than this string.
			string pingstr = ((int)ping).ToString("d3");
			for(int i = 0; i < m_ping_self_num_sps.Length; i++)
			{
				string newstr = pingstr.Substring(i, 1);

				m_ping_self_num_sps[i].spriteName = "forge_"+newstr;
			}
		}
	}
}
