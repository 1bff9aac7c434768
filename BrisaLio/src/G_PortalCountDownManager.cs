/*
 * Runs a portal countdown in hundredths of a second and draws it into digit sprites. showCountDown
 * activates the object, stores the callback and picks the start value; Update then subtracts
 * elapsed hundredths each frame and redraws. Once the count goes below zero, the object is hidden
 * and the callback runs.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Portal countdown kept in hundredths of a second: 100 (1 second) when the server mode is 0,
/// otherwise 300 (3 seconds).
/// </summary>
public class G_PortalCountDownManager : MonoBehaviour {
    public static G_PortalCountDownManager instance;
    public UISprite[] numIcons;
    private bool isCountDown = false;
    private System.Action finishBackCall = null;//倒计结束后执行的回调

    private int totalTime = 300;
    private int single_total_time = 100;
    private int currentTime = 300;
    /// <summary>
    /// Holds the fraction of a hundredth not yet subtracted; showCountDown resets it so a fraction
    /// left from an earlier run does not carry into a new countdown.
    /// </summary>
    private float pendingTime = 0f;
    void Awake()
    {
        instance = this;
        hideCountDown();
    }

    void OnDestroy()
    {
        if (this == instance)
        {
            instance = null;
        }
    }

    void Update()
    {
        if (isCountDown)
        { 
            // Only whole units are removed each frame; the leftover fraction carries to the next frame.
            pendingTime += Time.deltaTime * 100;
            int elapsed = (int)pendingTime;
            pendingTime -= elapsed;
            currentTime -= elapsed;
            refreshShow(currentTime);
            // currentTime is an int, so this is true once it reaches -1 or lower; a long frame can
            // skip 0, and refreshShow then draws all zeros.
            if (currentTime < -0.1f)
            {
                // Hides before calling back, so Update stops counting before the callback runs.
                hideCountDown();
                // The callback is invoked without a null check, so showCountDown must be given a
                // non-null action.
                finishBackCall();
            }
        }
    }

    public void showCountDown(System.Action finishBackCall)
    {
        this.gameObject.SetActive(true);
        this.finishBackCall = finishBackCall;
        if (BattleZoneManager.getInstants().isServerMode == 0)
        {
            currentTime = single_total_time;
        }
        else
        {
            currentTime = totalTime;
        }
        pendingTime = 0f;
        isCountDown = true;

        Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12","chuansong");
    }

    public void hideCountDown()
    {
        // Deactivating the object also stops Update, so the countdown halts even apart from the
        // flag.
        this.gameObject.SetActive(false);
        isCountDown = false;
    }

    /// <summary>
    /// Ticks one unit every 0.01 seconds through Invoke and ends at exactly -1.
    /// </summary>
    private void countDown()
    {
        if (isCountDown)
        { 
            refreshShow(currentTime);
            currentTime --;
            if (currentTime == -1)
            {
                hideCountDown();
                finishBackCall();
            }
            else
            {
                Invoke("countDown", 0.01f);
            }
        }
    }

    public bool getIsCountDown()
    {
        return isCountDown;
    }

    /// <summary>
    /// 提示时间进行的变化，此后将需要考虑成动画，目前就是显示而已
    /// </summary>
    public void refreshShow(int time)
    {
        System.Collections.ArrayList showArray = new System.Collections.ArrayList();
        if (time >= 0)
        {
            // For 275, second is 2 and secondTail is 75, giving showArray [5, 7, 2, 0]; values of
            // 6000 or more wrap, since only the part within one minute is kept.
            int second = ( time % 6000 )/ 100;//秒
            int secondTail = (time % 6000) % 100;

            showArray.Add(secondTail % 10);
            showArray.Add(secondTail / 10);
            showArray.Add(second % 10);
            showArray.Add(second / 10);


        }
        else
        {
            showArray.Add(0);
            showArray.Add(0);
            showArray.Add(0);
            showArray.Add(0);
            showArray.Add(0);
        }

        // Icon 2 is skipped, so icons 0 and 1 show hundredths (ones, tens) and icons 3 and 4 show
        // seconds (ones, tens); for 275 they become "05", "07", "02", "00".
        numIcons[0].spriteName = "0" + (showArray[0]).ToString();
        numIcons[1].spriteName = "0" + (showArray[1]).ToString();
        numIcons[3].spriteName = "0" + (showArray[2]).ToString();
        numIcons[4].spriteName = "0" + (showArray[3]).ToString();

    }
}
