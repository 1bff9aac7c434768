/// <summary>
/// Drives the pavilion entry widget. show sends an info request, and refreshkaiqi draws a six-digit
/// HHMMSS countdown from digit sprites. While m_starttime is positive it shows m_weikaiqi with the
/// time until the start. Otherwise it shows m_kaiqizhong with the time left from m_endtime.
/// jiangebtn opens the main pavilion panel only when m_starttime is 0.
/// </summary>
public class C_JiangeInfo : UnityEngine.MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

    public void show()
    {
        ChatManager.getInstance().newplayerarena(65538);
    }

    public void refreshkaiqi()
    {
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime > 0)
        {
            // Checking activeSelf first avoids SetActive calls when the state is already right,
            // since refreshkaiqi is meant to run repeatedly.
            if (m_kaiqizhong.activeSelf)
            { m_kaiqizhong.SetActive(false); }
            if (!m_weikaiqi.activeSelf)
            { m_weikaiqi.SetActive(true); }

            // Splits the seconds into parts. For 3725 seconds: hour 1, minute (3725-3600)/60 = 2
            // and second 125%60 = 5, so the digit sprites are 0,1,0,2,0,5. At 100 hours or more,
            // hour0 has two digits and names a sprite such as "10".
            int hour = (int)Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime / 3600;
            int minute = (int)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime - hour * 3600) / 60;
            int second = (int)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime - hour * 3600) % 60;

            int hour0 = hour / 10;
            int hour1 = hour % 10;
            int minute0 = minute / 10;
            int minute1 = minute % 10;
            int second0 = second / 10;
            int second1 = second % 10;

            // Each sprite is named after the single digit it shows, so each array needs six
            // sprites.
            m_kaiqishijian[0].spriteName = hour0 + "";
            m_kaiqishijian[1].spriteName = hour1 + "";
            m_kaiqishijian[2].spriteName = minute0 + "";
            m_kaiqishijian[3].spriteName = minute1 + "";
            m_kaiqishijian[4].spriteName = second0 + "";
            m_kaiqishijian[5].spriteName = second1 + "";
        }
        else
        {
            if (!m_kaiqizhong.activeSelf)
            {
                m_kaiqizhong.SetActive(true);
            }
            if (m_weikaiqi.activeSelf)
            {
                m_weikaiqi.SetActive(false);
            }
            // Same breakdown as above, but from m_endtime and drawn into the countdown sprites.
            int hour = (int)Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_endtime / 3600;
            int minute = (int)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_endtime - hour * 3600) / 60;
            int second = (int)(Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_endtime - hour * 3600) % 60;

            int hour0 = hour / 10;
            int hour1 = hour % 10;
            int minute0 = minute / 10;
            int minute1 = minute % 10;
            int second0 = second / 10;
            int second1 = second % 10;

            m_daojishijian[0].spriteName = hour0 + "";
            m_daojishijian[1].spriteName = hour1 + "";
            m_daojishijian[2].spriteName = minute0 + "";
            m_daojishijian[3].spriteName = minute1 + "";
            m_daojishijian[4].spriteName = second0 + "";
            m_daojishijian[5].spriteName = second1 + "";
        }
    }

    public void jiangebtn()
    {
        // Matches the gate in C_JianGeMonomanager.start: the panel opens only when m_starttime is
        // 0.
        if (Z_Player_Manager.getInstants().getPlayer_JiangeInfo().m_starttime == 0)
        {
            m_jiangemanager.show();
        }
    }

    public C_JianGeMonomanager m_jiangemanager;
    public UnityEngine.GameObject m_kaiqizhong;
    public UnityEngine.GameObject m_weikaiqi;

    public UISprite[] m_kaiqishijian;

    public UISprite[] m_daojishijian;
}
