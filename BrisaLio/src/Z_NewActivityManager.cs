/*
 * Runs the activity panel. It shows a menu of activities on the left, and the selected one's
 * rules, dates, countdown and reward rows on the right. show asks the server for the list. A
 * server reply then sets the static isUpdateToShow flag, and the next Update picks up the flag and
 * calls SetSelect. SetSelect loads the template for the chosen id and rebuilds both sides if the
 * list has arrived. Menu and reward rows are child objects found by index-based names and reused;
 * new ones are created from the prefabs only when a name is missing. The countdown is decremented
 * once a second inside Update.
 */
using UnityEngine;
using System.Collections;

public class Z_NewActivityManager : MonoBehaviour {
    public static bool isUpdateToShow = false;
    /// <summary>
    /// Id to select when a refresh is flagged. A negative value keeps the current selection
    /// instead.
    /// </summary>
    public static int UpdateToShow_ID = 1; // -1 表示不刷新ID  否则刷新指定ID

    public GameObject activityItemPrefab;
    public Transform activityItemPrefab_parent;

    public GameObject activityAwardPrefab;
    public Transform activityAwardPrefab_parent;

    public GameObject pos_go;
    public UIScrollBar activity_info_scroll_bar;

    public UILabel huodong_time_label;//右边参加活动时间   
    public UILabel des_label;//右边描述文本
    public UILabel daojishi_label;//右边倒计时
    /// <summary>
    /// Remaining seconds of the selected activity, taken from the server data and reduced by one
    /// each elapsed second.
    /// </summary>
    private float daojishi_time_f = 0;
    private float update_wait_time = 0;
    private int int_total_time = 0;
    public int select_act_id = 0;
    private ActivityInfo select_info;
    private ActivityTemplate select_at_data;
    private bool isShowDaoJishi = true;
    /// <summary>
    /// Menu item components from the last rebuild, used to update the highlight once the selection
    /// is known.
    /// </summary>
    private System.Collections.ArrayList menu_item_list = new System.Collections.ArrayList ();
    void Start () {
    }
    public void show() {
        C_CommMainbgManager.SetShow (0, false);
        Z_Hall_MonoManager.Instance.AddHideActionToList (this.hide);
        Const.setGameActorControl (false);
        // Only requests the list. The content is filled in later, when the server reply sets
        // isUpdateToShow.
        ActivityMessageSender.Instance ().activityListPanel ();
        
        isUpdateToShow = false;
        // The content area stays hidden until UpdateShow has filled it.
        pos_go.SetActive (false);
    }

    public void hide() {
        C_CommMainbgManager.SetHide ();
        Z_Hall_MonoManager.Instance.ClearHideActionList (this.hide);

        gameObject.SetActive (false);
        UnityEngine.Object.Destroy (gameObject);
        Const.setGameActorControl (true);

        if(null!=G_LevelManager.instance&&null!=Z_Hall_MonoManager.Instance) {
            Z_Hall_MonoManager.Instance.ClearHideActionList (this.hide);
        }
    }

    void Update () {
        // The flag is static, so it can be set from outside, and it is read here on the main
        // thread before being cleared.
        if (isUpdateToShow) { //接受服务器消息回来刷新
            if (UpdateToShow_ID < 0) {
                SetSelect (select_act_id);
            } else {
                SetSelect (UpdateToShow_ID);
            }
            isUpdateToShow = false;
        }
        UpdateDaoJiShi ();
    }

    public void UpdateDaoJiShi() {
        if (select_at_data!=null&&isShowDaoJishi) {
            // Time is added up per frame, and the label is redrawn when a full second has passed.
            // Time beyond the second is dropped when the counter is reset to 0.
            update_wait_time += Time.deltaTime;
            if (update_wait_time >= 1) {
                update_wait_time = 0;
                daojishi_time_f--;
                // Truncated and clamped at 0. For example, 90061 seconds gives 1 day, then 3661
                // leaves 1 hour, then 61 leaves 1 minute and 1 second. The label then reads the
                // prefix, "1", the day word, and "01:01:01". The day part is left out when it is
                // 0.
                int_total_time = (int)daojishi_time_f;
                if (int_total_time <= 0) {
                    int_total_time = 0;
                }
                int day = int_total_time / (60 * 60 * 24);
                int_total_time = int_total_time - day * (60 * 60 * 24);
                int hour = int_total_time / (60 * 60);
                int_total_time = int_total_time - hour * (60 * 60);
                int min = int_total_time / 60;
                int_total_time = int_total_time - min * 60;
                int sec = int_total_time;
                string six_str = Z_Tools.ui_chars_get ("huodongdaojishi");
                if (day > 0) {
                    six_str += day + Z_Tools.ui_chars_get ("tian") + "  ";
                }
                six_str += hour.ToString ("d2") + ":" + min.ToString ("d2") + ":" + sec.ToString ("d2");
                daojishi_label.text = six_str;
            }
        }
    }

    public void SetSelect(int select_act_id) {
        this.select_act_id = select_act_id;
        select_at_data = ActivityTemplateControl.getInstants ().GetDataByID (select_act_id);
        
        // Until the server list has arrived, only the id and template are stored, and nothing is
        // redrawn.
        if (ActivityMessageHandler.INSTANCE.activitys!=null) {
            UpdateShow ();
        }
    }
    public void UpdateShow() {
        UpdateLeftMenuBtn ();
        UpdateRightBaseInfo ();
        pos_go.SetActive (true);
    }
    public void UpdateLeftMenuBtn() {
        // When the number of children differs from the number of activities, all children are
        // hidden first. Extra rows left from a longer list then stay hidden, and the loop below
        // shows only the ones it uses.
        if (activityItemPrefab_parent.transform.childCount != ActivityMessageHandler.INSTANCE.activitys.Count) {
            for (int k = 0; k < activityItemPrefab_parent.transform.childCount; k++) {
                activityItemPrefab_parent.transform.GetChild (k).gameObject.SetActive (false);
            }
        }
        menu_item_list.Clear ();
        ActivityInfo first_act_info = null;
        //往左侧填充数据
        for (int i = 0; i < ActivityMessageHandler.INSTANCE.activitys.Count; i++) {
            // Rows are reused by the name "new_activityMenuItem" plus the index and stacked 50
            // units apart from y = 119. For example, row 2 sits at y = 19.
            Transform item_go = activityItemPrefab_parent.transform.FindChild ("new_activityMenuItem" + i);
            if (item_go == null) {
                GameObject go = (GameObject)UnityEngine.Object.Instantiate (activityItemPrefab);
                item_go = go.transform;
            }
            item_go.gameObject.SetActive (true);
            item_go.parent = activityItemPrefab_parent;
            item_go.name = "new_activityMenuItem" + i;
            item_go.localPosition = new Vector3 (0, 119 - i * 50, 0);
            item_go.localScale = Vector3.one;

            ActivityInfo a_info = ActivityMessageHandler.INSTANCE.activitys [i];
            Z_NewActivityMenuItem cs = item_go.GetComponent<Z_NewActivityMenuItem> ();
            cs.Init (this, a_info);

            if (a_info.getActivityId () == select_act_id) {
                select_info = a_info;
            }
            if (i == 0) {
                first_act_info = a_info;
            }
            menu_item_list.Add (cs);
        }
        // Falls back to the first activity when no id matched. The field is not cleared between
        // calls, so this applies only while no match has ever been found.
        if (select_info == null) {
            select_info = first_act_info;
        }
        for (int i = 0; i<menu_item_list.Count; i++) {
            Z_NewActivityMenuItem item = (Z_NewActivityMenuItem)menu_item_list [i];
            item.Select(select_info.getActivityId ());
        }
    }

    public void UpdateRightBaseInfo() {
        if (select_info!=null) {
            des_label.text = Z_Tools.ui_chars_get ("huodongguize") + select_at_data.getDesc ();
            // Type 1 shows a calendar date range built from the begin and end strings. Type 2
            // treats begin and end as day numbers and shows how many days the activity spans.
            if (select_at_data.getTimeType () == 1) {//具体东八区时间 
                System.DateTime startTime = TimeManager.getDataTimeByStr (select_at_data.getTimeBegin ());
                System.DateTime endTime = TimeManager.getDataTimeByStr (select_at_data.getTimeEnd ());

                string start_str = startTime.Year + Z_Tools.ui_chars_get ("nian") + startTime.Month + Z_Tools.ui_chars_get ("yue") + startTime.Day + Z_Tools.ui_chars_get ("ri");
                string end_str = endTime.Year + Z_Tools.ui_chars_get ("nian") + endTime.Month + Z_Tools.ui_chars_get ("yue") + endTime.Day + Z_Tools.ui_chars_get ("ri");
                this.huodong_time_label.text = Z_Tools.ui_chars_get ("huodongshijian") + start_str + "~" + end_str;
            } else if (select_at_data.getTimeType () == 2) { //开服时间
                int start_time = int.Parse (select_at_data.getTimeBegin ());
                int end_time = int.Parse (select_at_data.getTimeEnd ());
                // The span counts inclusively unless begin is 0. For example, begin 3 and end 7
                // give 5, while begin 0 and end 7 give 7.
                int delt_time = end_time - start_time;
                if (start_time != 0) {
                    delt_time++;
                }
                this.huodong_time_label.text = Z_Tools.ui_chars_get ("huodongshijian") + Z_Tools.ui_chars_get ("huodongsbshijian").Replace ("XX", delt_time.ToString ());
            }
            //显示几日几时 
            if (select_at_data.getIsCDTime () == 0) {
                //该活动不显示倒计时
                daojishi_label.enabled = false;
                isShowDaoJishi = false;
            } else {
                daojishi_label.enabled = true;
                isShowDaoJishi = true;
            }

            daojishi_time_f = select_info.getToActivityEndTimeSec ();
            // Setting the counter to 1 makes the next Update redraw the countdown at once. That
            // first redraw already takes one second off the server value.
            update_wait_time = 1;

            if (activityAwardPrefab_parent.transform.childCount != select_info.getInfoList ().Count) {
                for (int k = 0; k < activityAwardPrefab_parent.transform.childCount; k++) {
                    activityAwardPrefab_parent.transform.GetChild (k).gameObject.SetActive (false);
                }
            }

            for (int i = 0; i < select_info.getInfoList().Count; i++) {
                // Reward rows reuse the same name pattern as the menu, but under their own parent.
                // They are spaced 63 units apart downward from y = 0.
                Transform item_go = activityAwardPrefab_parent.transform.FindChild ("new_activityMenuItem" + i);
                if (item_go == null) {
                    GameObject go = (GameObject)UnityEngine.Object.Instantiate (activityAwardPrefab);
                    item_go = go.transform;
                }
                item_go.gameObject.SetActive (true);
                item_go.parent = activityAwardPrefab_parent;
                item_go.name = "new_activityMenuItem" + i;
                item_go.localPosition = new Vector3 (0, 0 - i * 63, 0);
                item_go.localScale = Vector3.one;

                ActivityConditionInfo a_info = select_info.getInfoList () [i];
                Z_NewActivityAwardItem cs = item_go.GetComponent<Z_NewActivityAwardItem> ();
                cs.Init (a_info);
            }
        }
        // Each rebuild resets the scroll bar to its 0 position.
        activity_info_scroll_bar.scrollValue = 0;
    }
}
