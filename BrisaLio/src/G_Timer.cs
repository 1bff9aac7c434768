/*
 * Holds one timer's elapsed time, which refresh advances by the frame delta while timing and while
 * no trailer is being controlled. A non-zero timerLength caps the time and marks the timer
 * finished; a zero length runs without end. getTime returns elapsed time, or remaining time for
 * count-down timers. When visible in a fight level with the level and fight UI present, refresh
 * pushes the value to the fight UI and reports the finish to the level manager once.
 */
using UnityEngine;

public class G_Timer
{
    /**
     * 编号
     **/
    public int ID;

    /**
     * 已经时间
     **/
    public float time;
    public float timerLength;
    public bool visible = false;
    public bool isCountDown = false;
    public bool isFinish = false;//计时器是否完成
    public bool destroyed = false;//是否被销毁
    private bool isShowZero = false;
    public int type; //倒计时的类型: 1 markZersea timer; 0 pick up shalou
    public int kind = 0; //倒计时的类别 : 0 timer  1  task timer

    /**
    * 是否开始计时
    **/
    private bool isTiming = true;



    public G_Timer(int id)
    {
        ID = id;
        // Integer division, e.g. ID 105 gives type 1, the type that hourglass pickups adjust.
        type = id / 100;
    }


    public G_Timer(int id, float timerLength, bool visible, bool isCountDown, int iKind)
    {
        ID = id;
        this.timerLength = timerLength;
        this.visible = visible;
        this.isCountDown = isCountDown;
        type = id / 100;
        kind = iKind;
    }


    /// <summary>
    /// Restarts from zero and re-allows the finish report. Length, visibility, direction and kind
    /// are kept.
    /// </summary>
    public void clear()
    {
        time = 0;
        isTiming = true;
        isShowZero = false;
        isFinish = false;
    }


    public float getTime()
    {
        if (isCountDown)
        {
            return (timerLength - time);
        }

        return time;
    }



    /**
     * 继续计时
     **/
    public void continueTimer(bool visible)
    {
        isTiming = true;
        this.visible = visible;
    }


    public void continueTimer()
    {
        isTiming = true;
    }


    /**
	 * 暂停计时
	 **/
    public void pause()
    {
        isTiming = false;
    }


    public void pause(bool visible)
    {
        isTiming = false;
        this.visible = visible;
    }


    /**
	 * 计时器销毁
	 **/
    public void destroy()
    {
        // Only flags the timer; G_TimerControl drops it on its next Update.
        destroyed = true;
    }



    /**
	 * 刷新计时器
	 **/
    public void refresh()
    {
        if (isFinish)
        {
            return;
        }


        if (G_GameDataCentre.Trailer_Data.IsControlingTrailer)
        {
            return;
        }


        if (isTiming)
        {
            time += Time.deltaTime;

            // E.g. length 30 with time 29.98 plus a 0.05 s delta clamps to 30 and finishes.
            if (0 != timerLength && time >= timerLength)
            {
                time = timerLength;
                isFinish = true;
                isTiming = false;
            }
        }


        if (!isShowZero && visible && (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT) && (null != G_LevelManager.instance) && (Z_FightUI_Manager.instance != null))
        {
            if (isCountDown)
            {
                //设置剩余时间
                Z_FightUI_Manager.instance.SetJiShiGuanQiaTime(timerLength - time);
            }
            else
            {
                //设置剩余时间
                Z_FightUI_Manager.instance.SetJiShiGuanQiaTime(time);
            }


            if (isFinish)
            {
                G_LevelManager.instance.setTimerShowZero();
                // Stops further UI pushes once the finish has been reported.
                isShowZero = true;
            }
        }
    }
}
