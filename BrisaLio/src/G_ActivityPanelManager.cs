/*
 * Drives the events tab. A server reply enters through showResponse, which filters the activity
 * list and has refresh fill a pooled column of activity rows, then selects the first row.
 * Selecting a row through changeActivity or resetUI stores it as currentActivity and calls
 * refreshActivity. That method fills the info panel and packs the non-empty reward slots into ten
 * pooled award rows. A claim goes out through getActivity after a package-space check, and
 * getResponse applies the reply to whichever activity is current at that moment.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class G_ActivityPanelManager : MonoBehaviour {
	public GameObject activityItemPrefab;
	public GameObject activityAwardPrefab;

	public UIDraggablePanel activityPanel;
	public UIDraggablePanel activityInfoPanel;
	public UILabel activityDescribe;
	public UILabel activityTime;
	public UILabel activityAwardBgLable;
	public UISprite icon_sp;
    public GameObject icon_des_go;
	public UISprite icon_des_sp;

	public UIScrollBar scroll_bar;
	public UISlider slider;
	
	/// <summary>
	/// Activities from the last showResponse, in server order minus the excluded id; row i of
	/// activityItemList shows entry i. It is null until the first showResponse, so refresh and
	/// resetUI need that call to have happened.
	/// </summary>
	private List<ActivityInGame> currentActivityList;
	/// <summary>
	/// Begin and end times, searched by activity id in getActivityTime; an id with no entry here
	/// yields an empty time label.
	/// </summary>
	private List<Activity> activityTimeList;
	
	/// <summary>
	/// The selected row. getResponse, hasEnoughSpace and getAwardRow all read its data, so it is
	/// the activity that a claim and its reply are applied to.
	/// </summary>
	private G_ActivityItemManager currentActivity;
	private Activity_Data currentActivtyData;
	
	/// <summary>
	/// These row pools only grow: rows beyond the current count are hidden, not destroyed, and are
	/// reused on the next refresh.
	/// </summary>
	private List<G_ActivityItemManager> activityItemList = new List<G_ActivityItemManager>();
	private List<G_ActivityAwardManager> activityAwardItemList = new List<G_ActivityAwardManager>();
	
	/// <summary>
	/// Award row i sits at y = -84 + i * -60, so the tenth row (i = 9) lands at -624.
	/// </summary>
	private float activityAwardFirstPosY = -84;
	private float activityAwardIncrement = -60;
	private float activityAwardPosX = 0;
	private float activityAwardPosZ = 0;
	/// <summary>
	/// Activity row i sits at y = 117 + i * -55, so row 2 lands at 7.
	/// </summary>
	private float activityFirstPosY = 117;
	private float activityIncrement = -55;
	private float activityPosX = 0;
	private float activityPosZ = 0;
	
	private int getIndex;
	
	/// <summary>
	/// Copies the scroll bar position to the slider each frame, writing only when they differ.
	/// OnSliderChange does the reverse, so moving either one moves the other.
	/// </summary>
	void Update() {
        if (slider.sliderValue != scroll_bar.scrollValue)
        {
            slider.sliderValue = scroll_bar.scrollValue;
        }
    }

    /// <summary>
    /// Rebuilds the activity column from currentActivityList, reusing pooled rows first and
    /// creating only the shortfall. With 3 pooled rows and 5 activities, rows 0-2 are
    /// re-initialised and rows 3-4 are created; with 5 pooled and 3 activities, rows 3-4 are
    /// hidden. Equal counts take the else branch and create nothing.
    /// </summary>
    private void refresh()
    {
        int itemCount = activityItemList.Count;
        int receiveCount = currentActivityList.Count;
        if (itemCount > receiveCount)
        {
            for (int i = 0; i < receiveCount; i++)
            {
                activityItemList[i].gameObject.SetActive(true);
                Activity_Data data = Activity_Control.getInstants().getActivityDataById(currentActivityList[i].getActivityId());
                activityItemList[i].init(data, activityPanel, this);
            }
            for (int i = receiveCount; i < itemCount; i++)
            {
                activityItemList[i].gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < itemCount; i++)
            {
                activityItemList[i].gameObject.SetActive(true);
                Activity_Data data = Activity_Control.getInstants().getActivityDataById(currentActivityList[i].getActivityId());
                activityItemList[i].init(data, activityPanel, this);
            }
            for (int i = itemCount; i < receiveCount; i++)
            {
                // New rows are parented under the draggable panel and placed by index; pooled rows
                // keep the position they were created at, so slot i always shows at the same
                // height.
                GameObject itemObj = Instantiate(activityItemPrefab) as GameObject;
                itemObj.transform.parent = activityPanel.transform;
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localPosition = new Vector3(activityPosX, activityFirstPosY + i * activityIncrement, activityPosZ);
                activityItemList.Add(itemObj.GetComponent<G_ActivityItemManager>());
                Activity_Data data = Activity_Control.getInstants().getActivityDataById(currentActivityList[i].getActivityId());
                // Indexing by i works here because the Add just above made i the last index of the
                // list.
                activityItemList[i].init(data, activityPanel, this);
            }
        }

        // The slider is shown only when there are at least two activities.
        slider.gameObject.SetActive(receiveCount > 1);

        // 刷新右侧信息栏
        if (receiveCount > 0)
        {
            // changeActivity ignores a row that is already current, so if row 0 was selected
            // before, the info panel is not redrawn here; resetUI forces that redraw.
            changeActivity(activityItemList[0]);
        }
    }
    /// <summary>
    /// Reselects row 0 and redraws the info panel even if row 0 is already current; switchPanel
    /// calls it when the events tab is shown with a refresh. Does nothing when the list is empty.
    /// </summary>
    public void resetUI()
    {
        if (currentActivityList.Count > 0)
        {
            G_ActivityItemManager activity = activityItemList[0];
            if (null != currentActivity)
            {
                currentActivity.changeSelectState(false);
            }
            currentActivity = activity;
            currentActivity.changeSelectState(true);
            currentActivtyData = currentActivity.getData();
            refreshActivity();
        }
    }
    /// <summary>
    /// Passes the badge refresh down to every pooled row, hidden ones included.
    /// </summary>
    public void refreshNumberTips()
    {
        for (int i = 0; i < activityItemList.Count; i++)
        {
            activityItemList[i].refreshNumberTips();
        }
    }
    
    /// <summary>
    /// Redraws the info panel for currentActivity: description, date range, icon and award rows.
    /// </summary>
    private void refreshActivity() {
        activityInfoPanel.ResetPosition();
        Activity_Data data = currentActivity.getData();
        // Every '>' in the description text is shown as ']'.
        activityDescribe.text = currentActivity.getData().getDescribe2().Replace(">", "]");
        activityTime.text = getActivityTime(data.getActivityid());
        // The id is padded to two digits, so activity 5 uses sprite "huodong_icon_05" and activity
        // 12 uses "huodong_icon_12".
        icon_sp.spriteName = "huodong_icon_" + data.getActivityid().ToString("d2");
        //公告图标
        bool isNotice = false;
        // Activity 17 takes the notice layout: the notice image replaces the award background
        // label, and isNotice hides every award row at the end.
        if (data.getActivityid() == 17)
        {
            icon_des_sp.enabled = true;
            icon_des_go.gameObject.SetActive(true);

            activityAwardBgLable.enabled = false;

            isNotice = true;
        }
        else
        {
            icon_des_go.gameObject.SetActive(false);

            icon_des_sp.enabled = false;
            activityAwardBgLable.enabled = true;
        }

        // The ten award rows are created once, on the first redraw, and reused for every activity
        // after that; ten matches the ten reward slots read below.
        if (activityAwardItemList.Count == 0) {
            for (int i = 0; i < 10; i++) {
                GameObject itemObj = Instantiate(activityAwardPrefab) as GameObject;
                itemObj.transform.parent = activityInfoPanel.transform;
                itemObj.transform.localScale = Vector3.one;
                itemObj.transform.localPosition = new Vector3(activityAwardPosX, activityAwardFirstPosY + i * activityAwardIncrement, activityAwardPosZ);
                activityAwardItemList.Add(itemObj.GetComponent<G_ActivityAwardManager>());
            }
        }
        
        // Rewards equal to "0;0" are skipped and the rest are packed into consecutive rows, so row
        // index and reward slot can differ; the slot number, not awardsIndex, is passed on.
        int awardsIndex = 0;
        // Progress record for the same activity; each slot's goal value passed to its award row is
        // read from it.
        ActivityInGame activityInGame = getInGame(data.getActivityid());
        // Entry k of describeList is the text for reward slot k, so it is indexed by slot, never
        // by row.
        ArrayList describeList = Z_Tools.createStringListFromString(data.getDescribe3());
        
        string reward = data.getReward1();
        // A slot gets a row only if its reward, trimmed, is not exactly "0;0".
        if (!"0;0".Equals(reward.Trim())) {
            activityAwardItemList[awardsIndex].gameObject.SetActive(true);
            activityAwardItemList[awardsIndex].refreshInfo(data, (string)describeList[0], 0, activityInGame.getGoal1(), reward, activityInfoPanel);
            awardsIndex++;
        }
        reward = data.getReward2();
        if (!"0;0".Equals(reward.Trim()))
        {
            activityAwardItemList[awardsIndex].gameObject.SetActive(true);
            activityAwardItemList[awardsIndex].refreshInfo(data, (string)describeList[1], 1, activityInGame.getGoal2(), reward, activityInfoPanel);
            awardsIndex++;
        }
        reward = data.getReward3();
        if (!"0;0".Equals(reward.Trim()))
        {
            activityAwardItemList[awardsIndex].gameObject.SetActive(true);
            activityAwardItemList[awardsIndex].refreshInfo(data, (string)describeList[2], 2, activityInGame.getGoal3(), reward, activityInfoPanel);
            awardsIndex++;
        }
        reward = data.getReward4();
        if (!"0;0".Equals(reward.Trim()))
        {
            activityAwardItemList[awardsIndex].gameObject.SetActive(true);
            activityAwardItemList[awardsIndex].refreshInfo(data, (string)describeList[3], 3, activityInGame.getGoal4(), reward, activityInfoPanel);
            awardsIndex++;
        }
        reward = data.getReward5();
        if (!"0;0".Equals(reward.Trim()))
        {
            activityAwardItemList[awardsIndex].gameObject.SetActive(true);
            activityAwardItemList[awardsIndex].refreshInfo(data, (string)describeList[4], 4, activityInGame.getGoal5(), reward, activityInfoPanel);
            awardsIndex++;
        }
        reward = data.getReward6();
        if (!"0;0".Equals(reward.Trim()))
        {
            activityAwardItemList[awardsIndex].gameObject.SetActive(true);
            activityAwardItemList[awardsIndex].refreshInfo(data, (string)describeList[5], 5, activityInGame.getGoal6(), reward, activityInfoPanel);
            awardsIndex++;
        }
        reward = data.getReward7();
        if (!"0;0".Equals(reward.Trim()))
        {
            activityAwardItemList[awardsIndex].gameObject.SetActive(true);
            activityAwardItemList[awardsIndex].refreshInfo(data, (string)describeList[6], 6, activityInGame.getGoal7(), reward, activityInfoPanel);
            awardsIndex++;
        }
        reward = data.getReward8();
        if (!"0;0".Equals(reward.Trim()))
        {
            activityAwardItemList[awardsIndex].gameObject.SetActive(true);
            activityAwardItemList[awardsIndex].refreshInfo(data, (string)describeList[7], 7, activityInGame.getGoal8(), reward, activityInfoPanel);
            awardsIndex++;
        }
        reward = data.getReward9();
        if (!"0;0".Equals(reward.Trim()))
        {
            activityAwardItemList[awardsIndex].gameObject.SetActive(true);
            activityAwardItemList[awardsIndex].refreshInfo(data, (string)describeList[8], 8, activityInGame.getGoal9(), reward, activityInfoPanel);
            awardsIndex++;
        }
        reward = data.getReward10();
        if (!"0;0".Equals(reward.Trim()))
        {
            activityAwardItemList[awardsIndex].gameObject.SetActive(true);
            activityAwardItemList[awardsIndex].refreshInfo(data, (string)describeList[9], 9, activityInGame.getGoal10(), reward, activityInfoPanel);
            awardsIndex++;
        }
        // Rows after the last packed one are hidden; if all ten slots were filled, awardsIndex is
        // already 10 and nothing is hidden.
        for (; awardsIndex < 10; awardsIndex++) {
            activityAwardItemList[awardsIndex].gameObject.SetActive(false);
        }
        
        //判断公告
        if (isNotice)
        {
            // For the notice activity the rows filled above are all hidden again, leaving only the
            // description and the notice image.
            for (int i = 0; i < activityAwardItemList.Count; i++)
            {
                activityAwardItemList[i].gameObject.SetActive(false);
            }
            
        }
    } 
	
    /// <summary>
    /// Builds "begin --- end" as local dates for the activity and appends an expired or not-started
    /// note based on server time. The first matching entry wins; no match returns an empty string.
    /// </summary>
    private string getActivityTime(int activityID)
    {
        string activityTime = string.Empty;
        int beginTime = 0;
        int endTime = 0;
        foreach (Activity activity in activityTimeList)
        {
            if (activity.getActivityid() == activityID)
            {
                beginTime = activity.getBegintime();
                endTime = activity.getEndtime();
                // Begin and end are seconds from the Unix epoch, converted to local time, so a
                // begintime of 86400 gives the local date one day after the epoch.
                System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime
                (1970, 1, 1, 0, 0, 0, 0));
                System.DateTime beginDate = startTime.AddSeconds(beginTime);
                System.DateTime endDate = startTime.AddSeconds(endTime);
                activityTime += beginDate.Year + Z_Tools.ui_chars_get("nian") + beginDate.Month + Z_Tools.ui_chars_get("yue") + beginDate.Day 
					+ Z_Tools.ui_chars_get("ri");
                activityTime += "  ---  ";
                activityTime += endDate.Year + Z_Tools.ui_chars_get("nian") + endDate.Month + Z_Tools.ui_chars_get("yue") + endDate.Day + Z_Tools.ui_chars_get("ri");
				// getServerTime is divided by 1000 to compare it with the second-based bounds; a
				// time exactly equal to endTime or beginTime gets no note.
				if (TimeManager.mainZoneInstance.getServerTime() / 1000d > endTime)
                {
                    activityTime += "  " + Z_Tools.ui_chars_get("huodongyidaoqi");
                }
                else if (TimeManager.mainZoneInstance.getServerTime() / 1000d < beginTime)
                {
                    activityTime += "  " + Z_Tools.ui_chars_get("huodongweikaiqi");
                }
                break;
            }
        }
        return activityTime;
    }
    
    /// <summary>
    /// Maps a reward slot to the award row showing it by counting the non-empty slots before it,
    /// using the same "0;0" rule that refreshActivity packs by. With slot 3 and only reward2 empty,
    /// slots 0 and 2 count, giving row 2.
    /// </summary>
    private int getAwardRow(int slot)
    {
        Activity_Data data = currentActivity.getData();
        string[] rewards = { data.getReward1(), data.getReward2(), data.getReward3(), data.getReward4(), data.getReward5(),
            data.getReward6(), data.getReward7(), data.getReward8(), data.getReward9(), data.getReward10() };
        int row = 0;
        for (int i = 0; i < slot && i < rewards.Length; i++)
        {
            if (!"0;0".Equals(rewards[i].Trim()))
            {
                row++;
            }
        }
        return row;
    }

    /// <summary>
    /// Linear search of currentActivityList by id; returns null when no entry matches.
    /// </summary>
    private ActivityInGame getInGame(int activityID)
    {
        foreach (ActivityInGame activityInGame in currentActivityList)
        {
            if (activityInGame.getActivityId() == activityID)
            {
                return activityInGame;
            }
        }
        return null;
    }
	
	// 收到服务器返回的活动数据
	public void showResponse(List<ActivityInGame> activityInGameList, List<Activity> activityTime) {
        // Hides the wait dialog that was shown when the info request was sent.
        C_WaiteControl.HideDialog();
        // A new list is built on each reply, so entries with activity id 6 never reach the panel.
        currentActivityList = new List<ActivityInGame>();
        for (int index = 0; index < activityInGameList.Count; index++)
        {
            ActivityInGame activityInGame = activityInGameList[index];
            if (activityInGame.getActivityId() != 6)
            {
                currentActivityList.Add(activityInGame);
            }
        }
        activityTimeList = activityTime;
        // refresh runs only after both lists are stored, because through refreshActivity it also
        // redraws the time label from activityTimeList.
        refresh();
    }
	
	// 收到服务器返回的活动奖励数据
	public void getResponse(bool result, int index) {
        // On failure only the wait dialog is hidden; goal state, award row and badge count are
        // left unchanged.
        C_WaiteControl.HideDialog();
        if (!result)
        {
            return;
        }
        // The reply is applied to the activity selected when it arrives, using index as its reward
        // slot.
        int activityID = currentActivity.getData().getActivityid();
        ActivityInGame activityInGame = getInGame(activityID);
        // Sets the claimed slot's goal to 2, with index 0 mapping to goal1 and so on up to index 9
        // for goal10.
        switch (index) {
        case 0:
            activityInGame.setGoal1(2);
            break;
        case 1:
            activityInGame.setGoal2(2);
            break;
        case 2:
            activityInGame.setGoal3(2);
            break;
        case 3:
            activityInGame.setGoal4(2);
            break;
        case 4:
            activityInGame.setGoal5(2);
            break;
        case 5:
            activityInGame.setGoal6(2);
            break;
        case 6:
            activityInGame.setGoal7(2);
            break;
        case 7:
            activityInGame.setGoal8(2);
            break;
        case 8:
            activityInGame.setGoal9(2);
            break;
        case 9:
            activityInGame.setGoal10(2);
            break;
        default:
            break;
        }
        // index is the reward slot; the row showing it is found by skipping earlier "0;0" slots.
        activityAwardItemList[getAwardRow(index)].getHandler(result);
        // Lowers this activity's pending badge count by one for the claim just confirmed.
        G_GameDataCentre.updateActivityNumberTips(activityID, 
            G_GameDataCentre.getAcitityNumberTipsByID(activityID) - 1);
    }
	
	/**
     * 领取活动奖励前先判断背包是否有足够的空间
     */
    private bool hasEnoughSpace(int index)
    {
        // Returns true when the reward of slot index fits in the package, and also when none of
        // its entries needs to be counted.
        bool result = true;
        Z_Player_Manager playerManager = Z_Player_Manager.getInstants();
        ArrayList itemList = new ArrayList();
        Activity_Data data = currentActivity.getData();
        string reward = string.Empty;
        if (index == 0)
        {
            reward = data.getReward1();
        }
        else if (index == 1)
        {
            reward = data.getReward2();
        }
        else if (index == 2)
        {
            reward = data.getReward3();
        }
        else if (index == 3)
        {
            reward = data.getReward4();
        }
        else if (index == 4)
        {
            reward = data.getReward5();
        }
        else if (index == 5)
        {
            reward = data.getReward6();
        }
        else if (index == 6)
        {
            reward = data.getReward7();
        }
        else if (index == 7)
        {
            reward = data.getReward8();
        }
        else if (index == 8)
        {
            reward = data.getReward9();
        }
        else if (index == 9)
        {
            reward = data.getReward10();
        }
        // A reward is a ':'-separated list of "id;count" entries. For "1001;2:5;100" the entries
        // are "1001;2" and "5;100"; the second is skipped since 5 <= 10, so only item 1001 with
        // count 2 goes to the package check.
        string[] s = reward.Split(new char[] { ':' });
        for (int i = 0, n = s.Length; i < n; i++)
        {
            string[] tmp = s[i].Split(new char[] { ';' });
            itemObject item = new itemObject();
            item.basicID = int.Parse(tmp[0]);
            if (item.basicID <= 10)
            {// 小于10是金币
                continue;
            }
            item.num = int.Parse(tmp[1]);
            itemList.Add(item);
        }
        // With no countable items the package is not queried, and result stays true.
        if (itemList.Count > 0)
        {
            result = playerManager.getPlayer_PackageInfo().hasEnoughSpace(itemList, playerManager);
        }
        return result;
    }
	
	public void OnSliderChange() {
        scroll_bar.scrollValue = slider.sliderValue;
    }
    /// <summary>
    /// Ignores null and the row already selected; otherwise it moves the highlight from the old row
    /// to the new one and redraws the info panel.
    /// </summary>
    public void changeActivity(G_ActivityItemManager activity)
    {
        if (null != activity && activity != currentActivity)
        {
            if (null != currentActivity) {
                currentActivity.changeSelectState(false);
            }
            currentActivity = activity;
            currentActivity.changeSelectState(true);
            currentActivtyData = currentActivity.getData();
            refreshActivity();
        }
    }
	
	/// <summary>
	/// Claims reward slot index of the selected activity, sending the request only when
	/// hasEnoughSpace passes; otherwise it shows a package-full tip and sends nothing.
	/// </summary>
	public void getActivity(int index)
    {
        if (hasEnoughSpace(index))
        {
            getIndex = index;
            NetworkManager.getInstants().rewardAcitivity(currentActivtyData.getActivityid(), index);
            // The wait dialog stays up until getResponse hides it.
            C_WaiteControl.ShowDialog();
        }
        else
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0, false);
        }
    }
}
