/*
 * Runs a fatigue message and a 10-second countdown that invokes a callback when it ends. The
 * countdown timer is shown through the level manager. The latest instance is exposed through a
 * static field, and Awake starts it with the message and countdown cleared. In district 280100 no
 * countdown runs: showCountDown opens UI 19 instead and hides this panel.
 */
using UnityEngine;

public class G_FututaUIManager : MonoBehaviour {
    public static G_FututaUIManager instance;
    public UILabel tireLabel;
    private bool isCountDown = false;
    private System.Action finishBackCall = null;//倒计结束后执行的回调
    public bool isPause = false;
    public GameObject labelPanel;
    /// <summary>
    /// showFututaTire waits this many seconds before playing a fade and scale effect lasting
    /// tireAnimDurationTime.
    /// </summary>
    private float tireAnimDelayTime = 4.0f;
    private float tireAnimDurationTime = 1.0f;
    /// <summary>
    /// Every countdown restarts from this value.
    /// </summary>
    private float countDownForTire = 10.0f;
    private float currentTime = 10.0f;
    void OnDestroy()
    {
        if (this == instance)
        {
            instance = null;
            finishBackCall = null;
        }
    }
    void Awake () {
        instance = this;
        hideFututaTire();
        cancelCountDown();
	}

    public void hideFututaTire()
    {
        tireLabel.text = string.Empty;
        CancelInvoke("showTireAnim");
    }

    /// <summary>
    /// Setting new text does not cancel an effect that is already scheduled; hideFututaTire does
    /// that.
    /// </summary>
    public void showFututaTire(string tireInfo)
    {
        tireLabel.text = tireInfo;
        Invoke("showTireAnim", tireAnimDelayTime);
    }

    private void showTireAnim()
    {
        Z_Tools.playAlphaAnim(tireLabel.gameObject, tireAnimDurationTime, 1.0f, 0.0f, 0);
        Z_Tools.playScaleAnim(labelPanel, tireAnimDurationTime, Vector3.one, new Vector3(1.2f, 1.2f, 1.2f), 0);
    }
	
	// Update is called once per frame
	void Update () {
        if (isCountDown && G_GameDataCentre.currentDistrictID != 280100)//目前只与倒计时伴随，如果有其他需要可以再用枚举区分
        {
            // While paused the timer is hidden and currentTime is not reduced, so the countdown
            // resumes from where it stopped.
            if (isPause)
            {
                G_LevelManager.instance.hideTimer();
            }
            else
            {
                currentTime -= Time.deltaTime;

                G_GameDataCentre.isPermitShowTimer = true;
                G_LevelManager.instance.showTimer(currentTime);
                if (currentTime <= 0f)
                {
                    isCountDown = false;
                    // The callback is cleared before it is invoked, so a callback that starts a
                    // new countdown keeps its own new callback.
                    System.Action callBack = finishBackCall;
                    finishBackCall = null;
                    callBack();
                    G_LevelManager.instance.setTimerShowZero();
                }
            }
        }
	}

    /// <summary>
    /// In district 280100 the given callback is not stored and will not be invoked by this
    /// countdown.
    /// </summary>
    public void showCountDown(System.Action finishBackCall)
    {
        if (G_GameDataCentre.currentDistrictID != 280100)
        {
            this.gameObject.SetActive(true);
            this.finishBackCall = finishBackCall;
            currentTime = countDownForTire;
            isCountDown = true;
        }
        else
        {
            G_LevelManager.instance.openUI(19, 0.0f, false);
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clearing the callback means a cancelled countdown never invokes it.
    /// </summary>
    public void cancelCountDown()
    {
        isCountDown = false;
        finishBackCall = null;
    }

    public bool getIsCountDown()
    {
        return isCountDown;
    }

}
