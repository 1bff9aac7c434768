/*
 * Shows a countdown in a label as HH:MM:SS. SetStart stores the seconds and a callback, then runs
 * a coroutine that lowers the count by elapsed game time about every 0.02 s. When the count
 * reaches zero the coroutine clamps it, ends its loop and runs the callback once. SetStop clears
 * the running flag, which ends the loop, and displays the given value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class C_TimeUpdate : MonoBehaviour
{
    public UILabel m_showtime;
    public bool m_isstart;
    float m_timecount;
    System.Action m_stopaction;

    public void SetStart(float timecount,System.Action stopaction)
    {
        m_timecount=timecount;
        m_stopaction=stopaction;
        // Each part is floored, then turned into an int through its string form. For example,
        // 3725.4 s gives 1, 2 and 5, shown as '01:02:05', and more than 99 hours prints
        // three-digit hours.
        m_showtime.text=int.Parse(Mathf.Floor(m_timecount/3600).ToString()).ToString("00")+":"+int.Parse(Mathf.Floor((m_timecount%3600)/60).ToString()).ToString("00")+":"+int.Parse(Mathf.Floor(m_timecount%60).ToString()).ToString("00");
        m_isstart=true;
        // Any running countdown coroutine is stopped before a new one begins, so only one
        // counts down the shared time.
        StopCoroutine("RefreshTime");
        StartCoroutine("RefreshTime");
    }

    public void SetStart(double timecount,System.Action stopaction)
    {
        // Narrows the double to float, so precision beyond float is dropped.
        SetStart((float)timecount,stopaction);
    }

    public void SetStop(float timecount)
    {
        m_isstart=false;
        m_timecount=timecount;
        m_showtime.text=int.Parse(Mathf.Floor(m_timecount/3600).ToString()).ToString("00")+":"+int.Parse(Mathf.Floor((m_timecount%3600)/60).ToString()).ToString("00")+":"+int.Parse(Mathf.Floor(m_timecount%60).ToString()).ToString("00");
    }

    public void SetStop(double timecount)
    {
        m_isstart=false;
        m_timecount=(float)timecount;
        m_showtime.text=int.Parse(Mathf.Floor(m_timecount/3600).ToString()).ToString("00")+":"+int.Parse(Mathf.Floor((m_timecount%3600)/60).ToString()).ToString("00")+":"+int.Parse(Mathf.Floor(m_timecount%60).ToString()).ToString("00");
    }

    IEnumerator RefreshTime(){
        while(m_isstart){
            // On reaching zero the callback runs first, then the label is redrawn as 00:00:00. The
            // loop then exits because m_isstart is now false.
            if (m_timecount<=0){
                m_timecount=0;
                m_isstart=false;
                if (m_stopaction!=null)
                {
                    m_stopaction();
                }
            }else{
                // Subtracts the time that passed over the 0.02 s wait, so the count follows
                // game time, not the number of frames.
                float waitstart=Time.time;
                yield return new WaitForSeconds(0.02f);
                m_timecount-=Time.time-waitstart;
            }
            m_showtime.text=int.Parse(Mathf.Floor(m_timecount/3600).ToString()).ToString("00")+":"+int.Parse(Mathf.Floor((m_timecount%3600)/60).ToString()).ToString("00")+":"+int.Parse(Mathf.Floor(m_timecount%60).ToString()).ToString("00");
        }
    }
}
