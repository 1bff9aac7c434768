/*
 * Lazily creates one persistent timer manager that is kept across scene loads and holds G_Timer
 * objects by ID. On each frame with timers present, destroyed timers are removed first and the
 * rest are refreshed. addTimer resets an existing timer with the same ID rather than adding a
 * second one. pickUpTimerItem lets an hourglass item shift the time of type-1 timers. pauseAll and
 * continueAll act only in fight levels when server mode is 0.
 */
using System.Collections;
using UnityEngine;

public class G_TimerControl : MonoBehaviour
{
    private static G_TimerControl instance;

    private ArrayList timerList = new ArrayList();


    public static G_TimerControl getInstance()
    {
        if (null == instance)
        {
            GameObject gameObj = new GameObject("timerControl");
            instance = gameObj.AddComponent<G_TimerControl>();
            DontDestroyOnLoad(gameObj);
        }

        return instance;
    }

    public void pickUpTimerItem(Z_Item_data data)
    {
        if (data.getItem_type() == Const.ITEM_TYPE_SHALOU)
        {
            // The first value is the effect code and the second the seconds; at least two entries
            // are needed when any type-1 timer exists.
            int[] effect = Z_Tools.SplitStringToIntArray(data.getEffect());

            int i;
            int count;
            G_Timer timer;

            count = timerList.Count;
            for (i = 0; i < count; i++)
            {
                timer = timerList[i] as G_Timer;
                if (timer.type == 1)
                {
                    if (effect[0] == 14)
                    { //减时间
                        // Lowers elapsed time, e.g. 12 minus 5 gives 7, floored at 0. Effect codes
                        // other than 14 and 15 change nothing.
                        timer.time -= effect[1];
                        if (timer.time < 0)
                        {
                            timer.time = 0;
                        }
                    }
                    else if (effect[0] == 15)
                    {//加时间
                        timer.time += effect[1];

                        // Capped at the timer's length, so a zero-length timer is set back to 0.
                        if (timer.time > timer.timerLength)
                        {
                            timer.time = timer.timerLength;
                        }
                    }
                }
            }
        }
    }


    /**
     * 更新计时器状态
     **/
    private void Update()
    {
        if (timerList.Count == 0)
        {
            return;
        }


        // Destroyed timers are removed before refreshing, so none of them is refreshed this frame.
        cleanTimer();

        int i;
        int count;
        G_Timer timer;


        count = timerList.Count;
        for (i = 0; i < count; i++)
        {
            timer = timerList[i] as G_Timer;

            timer.refresh();
        }
    }


    /**
	 * 增加计时器
	 **/
    public void addTimer(int timerID, float timerLength, bool visible, bool isCountDown, int iKind = 0)
    {
        // For a reused ID, kind and the destroyed flag keep their previous values.
        G_Timer timer = getTimerForID(timerID);
        if (null == timer)
        {
            timer = new G_Timer(timerID, timerLength, visible, isCountDown, iKind);
            timerList.Add(timer);
        }
        else
        {
            timer.clear();
            timer.timerLength = timerLength;
            timer.visible = visible;
            timer.isCountDown = isCountDown;
        }
    }


    public G_Timer getTimerForID(int timerID)
    {
        G_Timer timer = null;

        int i;
        int count;

        count = timerList.Count;
        for (i = 0; i < count; i++)
        {
            timer = timerList[i] as G_Timer;
            if (timerID == timer.ID)
            {
                break;
            }

            // Cleared so that a search with no match returns null.
            timer = null;
        }

        return timer;
    }


    /**
	 * 清空已经销毁的计时器
	 **/
    public void cleanTimer()
    {
        int i;
        int count;

        G_Timer timer;

        count = timerList.Count;
        // Backwards iteration keeps removals from skipping entries.
        for (i = count - 1; i >= 0; i--)
        {
            timer = timerList[i] as G_Timer;
            if (timer.destroyed)
            {
                timerList.RemoveAt(i);
            }
        }
    }


    /**
     * 切换场景时清除所有计时器
     **/
    public void clearAll()
    {
        timerList.Clear();
    }


    /// <summary>
    /// 暂停所有计时器
    /// </summary>
    public void pauseAll()
    {
        // Pausing only stops time advancing; refresh still pushes the shown value to the UI.
        if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT && BattleZoneManager.getInstants().isServerMode == 0)
        {
            int i;
            int count;

            G_Timer timer;

            count = timerList.Count;
            for (i = 0; i < count; i++)
            {
                timer = timerList[i] as G_Timer;
                timer.pause();
            }
        }
    }


    /// <summary>
    /// 继续所有计时器
    /// </summary>
    public void continueAll()
    {
        if (G_GameDataCentre.currentLevelType == Const.LEVEL_TYPE_FIGHT && BattleZoneManager.getInstants().isServerMode == 0)
        {
            int i;
            int count;

            G_Timer timer;

            count = timerList.Count;
            for (i = 0; i < count; i++)
            {
                timer = timerList[i] as G_Timer;
                timer.continueTimer();
            }
        }
    }
}
