/*
 * Runs one activity tab button in the left menu. Init stores the owning manager and the activity.
 * It shows the number badge when any of the activity's conditions has bonus status 1, and takes
 * the button text from the activity's template. Select switches the background sprite depending on
 * whether this tab's id is the selected one. A click calls the manager's SetSelect with this tab's
 * id, which rebuilds the whole panel and calls Select on every tab.
 */
using UnityEngine;

public class Z_NewActivityMenuItem : MonoBehaviour {
    public UISprite btn_bg_sp;
    public UILabel btn_label;
    public G_NumberTipsPanelManager numbertips;

    private ActivityInfo a_info;
    private Z_NewActivityManager activity_manager;
    void Start () {
    }

    public void Init(Z_NewActivityManager activity_manager, ActivityInfo a_info) {
        this.activity_manager = activity_manager;
        this.a_info = a_info;

        //显示数字提示
        int reward_num = 0;
        for(int i = 0; i < a_info.getInfoList().Count; i ++) {
			ActivityConditionInfo condition = a_info.getInfoList()[i];
            // Only status 1 is counted. The count decides only whether the badge is shown, not any
            // number on it.
            if(condition.getBonuStutes() == 1) {
                reward_num ++;
            }
        }
        
        if(reward_num > 0) {
            numbertips.gameObject.SetActive(true);
        } else {
			numbertips.gameObject.SetActive(false);
        }

        //显示Label
        ActivityTemplate a_data = ActivityTemplateControl.getInstants ().GetDataByID (a_info.getActivityId());
        btn_label.text = a_data.getName ();
    }

    public void Select(int select_activity_id) {
        if (a_info.getActivityId () == select_activity_id) {
			btn_bg_sp.spriteName = "huodong_btn_01";
        } else {
            btn_bg_sp.spriteName = "huodong_btn_02";
        }
    }

    private void OnClick() { //点击TABS标签
        Debug.Log ("====a_info.getActivityId ()====="+a_info.getActivityId ());
        activity_manager.SetSelect (a_info.getActivityId ());
    }
}
