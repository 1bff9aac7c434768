/*
 * Hosts the award panel and switches between its category view and its final-reward view. show
 * only sends an info request to the server. The panel opens when the static isUpdateShow flag is
 * set and Update runs UpdateShow. Init picks the starting view from the award manager's isZuiZhong
 * result. A countdown derived from the server's remaining time ticks down each second, updating
 * the day sprites, the clock label and the final view's time label.
 */
using UnityEngine;

public class Z_JiaNianHua_UIManager : MonoBehaviour {
    public static bool isUpdateShow = false;
    public Z_JiaNianHua_UIFenLei feilei;
    public Z_JiaNianHua_UIZhuiZhong zhuizhong;

    public Transform tian_tran;
    public UISprite tian_num01_sp;
    public UISprite tian_num02_sp;
    public UILabel time_label;

    public GameObject UI_go;
    public bool isZhuiZhong;
	// Use this for initialization
	void Start () {
        
    }
	
	public void show () {

        // Nothing becomes visible here. UpdateShow runs later from Update once isUpdateShow is
        // set.
        ServerOpenAwardHandler.getInfo();
	}

    public void UpdateShow () {
        Const.setGameActorControl(false);
        UI_go.SetActive(true);
        transform.localPosition = new Vector3(0, 0, transform.localPosition.z);
        Init();

    }

    public void ShowFenLei () {

        feilei.show(this);
        zhuizhong.hide();

    }

    public void ShowZhuiZhong () {

        zhuizhong.show(this);

        feilei.hide();

    }


    public void Init () {

        InitTime();

        // Also read by the final-reward view to choose its button sprite and what its back button
        // does.
        isZhuiZhong = Z_Player_Manager.getInstants().GetOpenAwardManager().isZuiZhong();

        if (isZhuiZhong) {
            ShowZhuiZhong();
        }
        else {
            ShowFenLei ();
        }

    }

    public void InitTime () {
        long serverTimeLeft = Z_Player_Manager.getInstants().GetOpenAwardManager().getTimeLeft();
        // Server milliseconds become seconds: 90061000 gives 90061.
        total_last_time = (serverTimeLeft / 1000.0f);

        // Starting at 1 makes the UpdateTime call below tick immediately, so the labels are filled
        // at once. That first tick also subtracts one second.
        wait_time = 1.0f;

        UpdateTime();
    }

    float total_last_time;
    float wait_time;

    public void hide () {
        Const.setGameActorControl(true);
        UI_go.SetActive(false);

        if (transform != null) {
            // The panel is moved far off screen as well as deactivated.
            transform.localPosition = new Vector3(10000, 10000, transform.localPosition.z);
        }

        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance) {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
    }

    // Update is called once per frame
	void Update () {
	    if (isUpdateShow) {
            UpdateShow();
            isUpdateShow = false;
        }
        UpdateTime();
	}

    public void UpdateTime () {
        wait_time += Time.deltaTime;
        if (total_last_time <= 0.0f) {
            total_last_time = 0.0f;
        }
        if (wait_time > 1.0f) {
            wait_time = 0;
            // One second is taken off per tick. Resetting wait_time to 0 drops any fraction beyond
            // one second.
            total_last_time --;

            int leftTime = (int)total_last_time;

			if (leftTime <= 0) {
				leftTime = 0;
			}

            // For example, 90061 seconds gives 1 day, then 3661 leaves 1 hour, then 61 leaves 1
            // minute and 1 second, shown as "01:01:01".
            int days = leftTime / 86400;

            leftTime = leftTime - days * 86400;
            int hours = leftTime / 3600;
            leftTime = leftTime - hours * 3600;
            int mins = leftTime / 60;
            leftTime = leftTime - mins * 60;
            int seconds = leftTime;

            string timerStr = hours.ToString("d2") + ":" + mins.ToString("d2") + ":" + seconds.ToString("d2");
            string dayStr = days.ToString();

            // Two-digit day counts use both digit sprites. A single digit hides the second sprite
            // and shifts the group right by 20 to keep it centred.
            if (days >= 10) {
                tian_num01_sp.spriteName = "jianianhua_day_num" + dayStr.Substring(0,1);
                tian_num02_sp.spriteName = "jianianhua_day_num" + dayStr.Substring(1,1);
                tian_tran.localPosition = new Vector3(0,0,0);
                tian_num02_sp.enabled = true;
            }
            else {
                 tian_num01_sp.spriteName = "jianianhua_day_num" + dayStr.Substring(0,1);
                tian_num02_sp.enabled = false;
                tian_tran.localPosition = new Vector3(20,0,0);
            }



            time_label.text = timerStr;

            // The final view's time text is hidden once the countdown reaches zero.
            if (total_last_time <= 0) {
                zhuizhong.time_label.enabled = false;
            }
            else {
                zhuizhong.time_label.enabled = true;
                zhuizhong.time_label.text = Z_Tools.ui_chars_get("jianianhuazuizhongtimetip").Replace("XX",days + Z_Tools.ui_chars_get("tian") +timerStr);
            }
        }
    }
}
