/*
 * Fills one row of the guard-record list from a GuardRecord and keeps the row's elapsed-time label
 * ticking each frame. show writes the labels and chooses which button or value to reveal from the
 * record's result code and grab-back time. It also seeds m_runtime with the seconds between the
 * attack time and the server time. Update then adds frame time and reformats the label until the
 * span passes 23 hours, when it writes the attack date once and stops. setling hides the fangwei
 * button when this row's record id matches.
 */
using UnityEngine;
using System;

public class C_FangWeiPack : MonoBehaviour
{
    #region ui
    public UISprite m_result;
    public UILabel m_name;
    public UILabel m_lv;
    public UILabel m_score;
    public UILabel m_time;
    public UILabel m_lue_value;

    public GameObject m_duohuibtn;
    public GameObject m_duohuivalue;
    public UILabel m_duohui_value;

    public GameObject m_fangweibtn;
    public UILabel m_fangwei_value;
    #endregion
    #region var
    private GuardRecord m_guardrecord;

    private bool m_isupdate;
    private float m_runtime;
    private int m_shonum;
    #endregion
    #region 引擎方法
    void Start()
    {
        
    }

    void Update()
    {
        if (m_isupdate)
        {
            m_runtime += Time.deltaTime;
            int minute = 0;
            int hour = 0;
            // Example: m_runtime 3725 gives minute 62, secend 5, then hour 1, minute 2, so the
            // hour branch is used.
            int secend = (int)m_runtime;
            if (m_runtime > 60)
            {
                minute = (int)m_runtime / 60;
                secend = (int)m_runtime % 60;
            }
            if (minute > 60)
            {
                hour = minute / 60;
                minute = minute % 60;
            }
            // Past 23 whole hours the label switches to the attack date and m_isupdate is cleared,
            // so Update stops rewriting it until show runs again.
            if (hour > 23)
            {
                m_time.text = Z_Tools.ChinaDate(m_guardrecord.getAttackTime())+Z_Tools.ui_chars_get("lueduo");
                m_isupdate = false;
            }
            else if (hour == 0 && minute == 0)
            {
                m_time.text = secend + Z_Tools.ui_chars_get("miao") + Z_Tools.ui_chars_get("qian") + Z_Tools.ui_chars_get("lueduo") + m_shonum;
            }
            else if (hour == 0)
            {
                m_time.text = minute + Z_Tools.ui_chars_get("fen") + Z_Tools.ui_chars_get("qian") + Z_Tools.ui_chars_get("lueduo") + m_shonum;
            }
            else
            {
                m_time.text = hour + Z_Tools.ui_chars_get("xiaoshi") + Z_Tools.ui_chars_get("qian") + Z_Tools.ui_chars_get("lueduo") + m_shonum;
            }
        }
    }
    #endregion
    #region 方法

    #endregion
    #region public

    public void show(GuardRecord guardrecord)
    {
        gameObject.SetActive(true);
        m_guardrecord = guardrecord;

        m_name.text = m_guardrecord.getName();
        m_lv.text = "LV." + m_guardrecord.getLevel();
        m_score.text = m_guardrecord.getTotalScore().ToString();
        m_lue_value.text = m_guardrecord.getGrabNum().ToString();

        // m_shonum is appended to the live time label. It keeps the grab count only for result
        // code 2 and is zeroed for any other code.
        m_shonum = m_guardrecord.getGrabNum();

        m_duohuibtn.SetActive(false);
        m_duohuivalue.SetActive(false);
        m_fangweibtn.SetActive(false);

        if (m_guardrecord.getGuardReult() == 2)
        {
            m_result.spriteName = "wz_bai";
            // A zero grab-back time reveals the duohui button. Otherwise the value label shows
            // half the grab count by integer division, so 7 gives 3.
            if (m_guardrecord.getGrabBackTime() == 0)
            {
                m_duohuibtn.SetActive(true);
            }
            else
            {
                m_duohuivalue.SetActive(true);
                m_duohui_value.text = Z_Tools.ui_chars_get("yiduohui")+ m_guardrecord.getGrabNum()/ 2;
            }
        }
        else
        {
            m_shonum = 0;
            m_result.spriteName = "wz_sheng";
            m_lue_value.text = "0";
            // Result code 3 leaves the fangwei button hidden. Every other non-2 code shows it.
            if (m_guardrecord.getGuardReult() != 3)
            {
                m_fangweibtn.SetActive(true);
            }
        }

        // The attack time is scaled by 1000 before conversion while the server time is passed as
        // is, and the difference in seconds seeds m_runtime for Update.
        DateTime datetime1 = Z_Tools.secondToDataTime(true, m_guardrecord.getAttackTime()*1000.0);
        DateTime datetime2 = Z_Tools.secondToDataTime(true, TimeManager.mainZoneInstance.getServerTime());
        TimeSpan span = datetime2 - datetime1;
        m_runtime = (float)span.TotalSeconds;

        m_isupdate = true;
    }

    public void hide()
    {
        // With the record cleared, setling ignores this row while it sits hidden in the pool.
        m_guardrecord = null;
        gameObject.SetActive(false);
    }

    public void duohui()
    {
        C_LianQiGeManager.getInstance().duohui(m_guardrecord);
    }

    public void fangling()
    {
        NetworkManager.getInstants().RewardBonus(m_guardrecord.getId());
        C_WaiteControl.ShowDialog();
    }

    public void setling(string lingid)
    {
        if (m_guardrecord != null && m_guardrecord.getId().Equals(lingid))
        {
            m_fangweibtn.SetActive(false);
        }
    }
    #endregion
}
