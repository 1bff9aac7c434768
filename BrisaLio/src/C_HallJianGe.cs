/*
 * Keeps the hall's jiange indicator in step with static flags that nothing here sets. Update
 * consumes each flag once. The end and arena flags show the countdown labels and toggle the
 * highlight effect by award state. The start flag shows the in-progress label. A broken line
 * restarts GetJianGe after 5 s. Every frame, UpdateJianGe also counts down the player's jiange
 * start and end times and writes the start time as hh:mm:ss.
 */
using UnityEngine;

public class C_HallJianGe : MonoBehaviour {
    public static bool g_breakline = false;
    /// <summary>
    /// g_ischushi stays true until the first arena flag is handled. While it is true, Start waits 5
    /// s before the first poll instead of polling at once.
    /// </summary>
    public static bool g_ischushi = true;
    public static bool g_recivearena = false;
    public static bool g_recivestart = false;
    public static bool g_reciveend = false;
    public UILabel m_rangetime;
    public UILabel m_houkaiqi;
    public UILabel m_jinxingzhong;
    public GameObject m_jiangetexiao;
    public G_NumberTipsPanelManager m_tipnum;
    bool m_isstartjiange = false;
	void Start () {
        g_breakline = false;
        m_isstartjiange = true;
        RefreshNum();
        if (!g_ischushi)
        {
            GetJianGe();
        }
        else
        {
            Invoke("GetJianGe", 5);
        }
	}
	public void GetJianGe()
    {
        // This is a polling loop: once the chat state equals 1 it stops, otherwise it reschedules
        // itself every 2 seconds.
        if (ChatManager.getInstance().state == 1) { return; }
        Invoke("GetJianGe", 2);
    }
	// Update is called once per frame
	void Update () {
        if (g_breakline)
        {
            g_breakline = false;
            Invoke("GetJianGe", 5);
        }
        if (g_reciveend)
        {
            g_reciveend = false;
            // The effect is hidden only while a start countdown remains and no award can be
            // claimed. In every other case it is shown.
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime > 0 && !Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_iscanaward)
            {
                m_jiangetexiao.SetActive(false);
            }
            else
            {
                m_jiangetexiao.SetActive(true);
            }
            m_rangetime.enabled = true;
            m_houkaiqi.enabled = true;
            m_jinxingzhong.enabled = false;
            RefreshNum();
        }
        if (g_recivestart)
        {
            g_recivestart = false;
            m_rangetime.enabled = false;
            m_jiangetexiao.SetActive(true);
            m_houkaiqi.enabled = false;
            m_jinxingzhong.enabled = true;
            RefreshNum();
        }
        if (g_recivearena)
        {
            g_recivearena = false;
            g_ischushi = false;
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime > 0 && !Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_iscanaward)
            {
                m_jiangetexiao.SetActive(false);
            }
            else
            {
                m_jiangetexiao.SetActive(true);
            }
            // A positive start time means a countdown remains, so m_rangetime and m_houkaiqi are
            // shown. Otherwise only m_jinxingzhong is shown.
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime > 0)
            {
                m_rangetime.enabled = true;
                m_houkaiqi.enabled = true;
                m_jinxingzhong.enabled = false;
            }
            else
            {
                m_rangetime.enabled = false;
                m_houkaiqi.enabled = false;
                m_jinxingzhong.enabled = true;
            }
            RefreshNum();
            
        }
        UpdateJianGe();        
	}
    public void RefreshNum()
    {
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_iscanaward)
        {
           // The tip badge shows 1 when an award is claimable and 0 otherwise.
           m_tipnum.refreshNumber(1,false);
        }
        else
        {
            m_tipnum.refreshNumber(0, false);
        }
    }
    public void UpdateJianGe()
    {
        if (m_isstartjiange)
        {
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime > 0)
            {
                // Seconds are split into hours, minutes and seconds. For example, 3725.4 gives
                // hour 1, minute 2, second 5, displayed as 01:02:05.
                int hour = (int)Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime / 3600;
                int minute = (int)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime - hour * 3600) / 60;
                int second = (int)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime - hour * 3600) %60;
                m_rangetime.text = hour.ToString("d2") + ":" + minute.ToString("d2") + ":" + second.ToString("d2");
                // The countdown is stored on the player's shared jiange info and decremented here
                // by frame time, so the displayed value and the stored value fall together.
                Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime -= Time.deltaTime;
            }
            if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_endtime > 0)
            {
                Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_endtime -= Time.deltaTime;
            }
        }
    }
}
