/*
 * Drives a sweep panel where the player picks how many times to auto-clear a level, starts the
 * sweep, waits through a timed countdown per run and sees a scrolling list of result entries.
 * showPanel sets up the level and the VIP time reduction, then refreshPanelInfo caps the
 * selectable count by power, daily sweep allowance and level entries. When each run takes zero
 * seconds, starting asks the server to finish all runs at once. Otherwise it starts one server
 * event per run, and acceptStartSweep begins the one-second sweepForOne loop, which ends each run
 * through the server until the chosen count is done. The cancel and close handlers stop the loop
 * and clear the result list.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using UnityEngine;

public class G_SweepPanelManager : MonoBehaviour
{
    /// <summary>
    /// Layout for result entries inside panelBody: entry n sits at y = itemFirstY + increment * n,
    /// so entries 0, 1 and 2 are at 130, 20 and -90.
    /// </summary>
    private float itemPosX = -17.5f;

    private float itemPosZ;

    private float itemFirstY = 130f;

    private float increment = -110f;

    /// <summary>
    /// startIncrement moves panelBody up once the in-progress marker passes the third slot.
    /// endIncrement moves it up each time a third or later result entry is added.
    /// </summary>
    private float startIncrement = 50f;

    private float endIncrement = 60f;

    private Color32 showColor = new Color32(255, 255, 255, 255);

    private Color32 hideColor = new Color32(128, 128, 128, 255);

    /// <summary>
    /// Sprite names swapped onto the start button's foreground to show start versus cancel.
    /// </summary>
    private string labelStart = "label_btn_sweep";

    private string labelCancel = "label_btn_cancle_sweep";

    public UILabel labelLevelName;

    public UILabel labelHasEnterCount;

    public UILabel labelExpendPowerForOne;

    public UILabel labelExpendPowerForTotal;

    public UILabel labelSweepTimeTile;

    public UILabel labelSweepTime;

    public UILabel labelVipReduceTime;

    public UILabel labelSweepGold;

    public UILabel labelSelectSweepNumTitle;

    public UILabel labelSelectSweepNum;

    public UIInput labelInput;

    public UILabel labelInputSweep;

    public UILabel labelHasSweepNum;

    private C_Level_Status levelStatus;

    private int difficulty;

    private int maxEnterCount;

    /// <summary>
    /// How many runs the player's current power pays for, from integer division of power by the
    /// per-run power cost.
    /// </summary>
    private int canSweepTotalCount;

    /// <summary>
    /// The chosen run count, always written through refreshBySelectNum.
    /// </summary>
    private int selectSweepNum;

    /// <summary>
    /// 1-based number of the run in progress.
    /// </summary>
    private int currentSweepCount;

    /// <summary>
    /// Seconds per run after the VIP reduction. A value of 0 switches to the instant server path.
    /// </summary>
    private int sweepTimeForOne;

    public UIDraggablePanel draggablePanel;

    public GameObject sweepResultPrefab;

    public GameObject sweepState;

    public UISprite startBtnBg;

    public UISprite startBtnFg;

    public Transform panelBody;

    public Transform currentItemInfo;

    public UILabel currentItemIndex;

    /// <summary>
    /// Instantiated result entry GameObjects in order. Its count gives both the next entry's index
    /// and its position.
    /// </summary>
    private ArrayList resultItemList = new ArrayList();

    /// <summary>
    /// Seconds elapsed in the current run, advanced once per second by sweepForOne.
    /// </summary>
    private int currentTime;

    /// <summary>
    /// Scratch fields reused by every hh:mm:ss formatting step.
    /// </summary>
    private int hour;

    private int minute;

    private int second;

    private bool isSweeping;

    /// <summary>
    /// Seconds cut from each run by the VIP manager, computed in showPanel from the level's base
    /// sweep time.
    /// </summary>
    private int vipResidueNumForOne;

    public bool getIsSweeping()
    {
        return this.isSweeping;
    }

    /// <summary>
    /// Entry point for the panel. The VIP reduction is computed before refreshBaseInfoByDifficulty
    /// because that method subtracts it to get sweepTimeForOne, and refreshPanelInfo relies on the
    /// levelStatus stored there.
    /// </summary>
    public void showPanel(C_Level_Status levelStatus, int difficulty)
    {
        this.isSweeping = false;
        this.labelLevelName.text = levelStatus.getLevelName();
        this.vipResidueNumForOne = Z_Player_Manager.getInstants().GetVIPManager().getCutSaoDang_Time(levelStatus.getSdexpendtime());
        this.startBtnFg.spriteName = this.labelStart;
        this.sweepState.SetActive(true);
        this.refreshBaseInfoByDifficulty(levelStatus, difficulty);
        this.refreshPanelInfo();
    }

    /// <summary>
    /// Works out the default selected count as the smallest of three limits. Example: 100 power at
    /// 6 per run gives 16, and a daily allowance of 10 with 7 used leaves 3, so 3 is selected
    /// unless the level has an entry cap with fewer entries left.
    /// </summary>
    public void refreshPanelInfo()
    {
        int power = (int)Z_Player_Manager.getInstants().getPlayeInfo().getPower();
        this.canSweepTotalCount = power / this.levelStatus.getExpendPower();
        int sweepCount = this.canSweepTotalCount;
        this.maxEnterCount = this.levelStatus.getLevelEntries();
        int enterCountByLevelID = ZhenHunManager.getInstance().getEnterCountByLevelID(this.levelStatus.getLevelID());
        // The daily allowance is the client base plus the VIP bonus. The remainder is shown as
        // left/total, in red when nothing is left.
        int everyDayCanHangUpTimes = ClientConst.getInstants().getEveryDayCanHangUpTimes() + Z_Player_Manager.getInstants().GetVIPManager().Getsaodang_sao_num();
        int leftHangUpTimes = everyDayCanHangUpTimes - Z_Player_Manager.getInstants().getPlayeInfo().getEveryDayHangUpTimes();
        if (leftHangUpTimes == 0)
        {
            this.labelHasSweepNum.text = "[ff0000]" + leftHangUpTimes + "/" + everyDayCanHangUpTimes;
        }
        else
        {
            this.labelHasSweepNum.text = leftHangUpTimes + "/" + everyDayCanHangUpTimes;
        }
        if (sweepCount > leftHangUpTimes)
        {
            sweepCount = leftHangUpTimes;
        }
        // An entry cap of 0 means unlimited: the label shows the unlimited text and entries do not
        // cap the count.
        if (this.maxEnterCount == 0)
        {
            this.labelHasEnterCount.text = Z_Tools.ui_chars_get("buxian");
        }
        else
        {
            string text = string.Empty;
            // Used entries turn red once they reach the cap, and the count is also capped by the
            // entries that remain.
            if (enterCountByLevelID == this.maxEnterCount)
            {
                text = string.Concat(new object[]
                    {
                        "[ff0000]",
                        this.maxEnterCount,
                        "/",
                        this.maxEnterCount
                    });
            }
            else
            {
                text = string.Concat(new object[]
                    {
                        enterCountByLevelID,
                        "/",
                        this.maxEnterCount
                    });
            }
            this.labelHasEnterCount.text = text;
            if (sweepCount > this.maxEnterCount - enterCountByLevelID)
            {
                sweepCount = this.maxEnterCount - enterCountByLevelID;
            }
        }
        // Also refreshes the level info panel's entry count so that both panels agree.
        this.refreshBySelectNum(sweepCount);
        this.changeLableInfo();
        this.currentItemInfo.gameObject.SetActive(false);
        G_LevelInfoPanelManager.getInstance().refreshEnterCount();
    }

    /// <summary>
    /// Stores the level and difficulty. For a non-null level it also shows the per-run power and
    /// gold cost and derives sweepTimeForOne as the base sweep time minus the VIP reduction.
    /// </summary>
    public void refreshBaseInfoByDifficulty(C_Level_Status levelStatus, int difficulty)
    {
        this.levelStatus = levelStatus;
        this.difficulty = difficulty;
        if (levelStatus != null)
        {
            this.labelExpendPowerForOne.text = levelStatus.getExpendPower().ToString();
            this.sweepTimeForOne = levelStatus.getSdexpendtime() - this.vipResidueNumForOne;
            this.labelSweepGold.text = levelStatus.getSdconsumegold().ToString();
        }
    }

    /// <summary>
    /// Applies a count without validating it: greys the start button at 0 and fills in total time,
    /// total power, the VIP saving and the three count labels. Example: 3 runs at 1250 seconds
    /// gives 3750 seconds, shown as 01:02:30.
    /// </summary>
    private void refreshBySelectNum(int selectNum)
    {
        this.selectSweepNum = selectNum;
        if (this.selectSweepNum == 0)
        {
            this.startBtnBg.color = this.hideColor;
            this.startBtnFg.color = this.hideColor;
        }
        else
        {
            this.startBtnBg.color = this.showColor;
            this.startBtnFg.color = this.showColor;
        }
        int totalSeconds = this.selectSweepNum * this.sweepTimeForOne;
        this.hour = totalSeconds / 3600;
        this.minute = totalSeconds % 3600 / 60;
        this.second = totalSeconds % 60;
        // Each part is zero-padded to two digits; hours above 99 are shown in full.
        this.labelSweepTime.text = string.Concat(new string[]
            {
                (this.hour <= 9) ? ("0" + this.hour) : (string.Empty + this.hour),
                ":",
                (this.minute <= 9) ? ("0" + this.minute) : (string.Empty + this.minute),
                ":",
                (this.second <= 9) ? ("0" + this.second) : (string.Empty + this.second)
            });
        this.labelExpendPowerForTotal.text = this.selectSweepNum * this.levelStatus.getExpendPower() + string.Empty;
        // The VIP saving uses the same formatting on selectSweepNum times the per-run reduction,
        // with a leading minus sign.
        int reduceSeconds = this.selectSweepNum * this.vipResidueNumForOne;
        this.hour = reduceSeconds / 3600;
        this.minute = reduceSeconds % 3600 / 60;
        this.second = reduceSeconds % 60;
        this.labelVipReduceTime.text = "-" + ((this.hour <= 9) ? ("0" + this.hour) : (string.Empty + this.hour)) + ":" + ((this.minute <= 9) ? ("0" + this.minute) : (string.Empty + this.minute)) + ":" + ((this.second <= 9) ? ("0" + this.second) : (string.Empty + this.second));
        this.labelSelectSweepNum.text = this.selectSweepNum.ToString();
        this.labelInput.text = this.selectSweepNum.ToString();
        this.labelInputSweep.text = this.selectSweepNum.ToString();
    }

    private void changeLableInfo()
    {
        if (this.isSweeping)
        {
            this.labelSweepTimeTile.text = Z_Tools.ui_chars_get("saodangshengyushijian");
            this.labelSelectSweepNumTitle.text = Z_Tools.ui_chars_get("shengyucishu");
        }
        else
        {
            this.labelSweepTimeTile.text = Z_Tools.ui_chars_get("saodangxiaohaoshijian");
            this.labelSelectSweepNumTitle.text = Z_Tools.ui_chars_get("saodangcishu");
        }
    }

    /// <summary>
    /// Puts the list back at its start and restores the scroll panel's position and clip area. It
    /// is called whenever the result list is cleared.
    /// </summary>
    private void resetDragPanel()
    {
        this.panelBody.transform.localPosition = Vector3.zero;
        this.draggablePanel.transform.localPosition = new Vector3(-155f, -70f, -20f);
        this.draggablePanel.panel.clipRange = new Vector4(0f, 0f, 285f, 272f);
    }

    /// <summary>
    /// Appends one result entry below the previous ones and passes its 0-based index so the entry
    /// can label itself. From the third entry on, panelBody scrolls up by endIncrement.
    /// </summary>
    public void showResultItem(int exp, int gold)
    {
        int count = this.resultItemList.Count;
        GameObject gameObject = UnityEngine.Object.Instantiate(this.sweepResultPrefab) as GameObject;
        gameObject.transform.parent = this.panelBody;
        gameObject.transform.localScale = Vector3.one;
        gameObject.transform.localPosition = new Vector3(this.itemPosX, this.itemFirstY + this.increment * (float)count, this.itemPosZ);
        G_SweepResultManager component = gameObject.GetComponent<G_SweepResultManager>();
        component.init(count, exp, gold, this.draggablePanel);
        this.resultItemList.Add(gameObject);
        Vector3 localPosition = this.panelBody.transform.localPosition;
        if (this.resultItemList.Count > 2)
        {
            this.panelBody.transform.localPosition = new Vector3(localPosition.x, localPosition.y + this.endIncrement, localPosition.z);
        }
    }

    /// <summary>
    /// Clears old results, then branches on run time. With zero seconds per run it asks the server
    /// to complete every selected run at once and hides the state area. Otherwise it starts the
    /// first run's server event and shows the wait dialog until acceptStartSweep answers.
    /// </summary>
    public void startSweep()
    {
        int count = this.resultItemList.Count;
        for (int i = 0; i < count; i++)
        {
            GameObject gameObject = (GameObject)this.resultItemList[i];
            this.resultItemList[i] = null;
            gameObject.SetActive(false);
            UnityEngine.Object.Destroy(gameObject);
        }
        this.resultItemList.Clear();
        this.resetDragPanel();
        if (this.sweepTimeForOne == 0)
        {
            this.currentSweepCount = 1;
            NetworkManager.getInstants().hangUpMutipleImmediatelyEnd(this.selectSweepNum, this.levelStatus.getLevelID(), this.levelStatus.getLevelDifficulty());
            this.sweepState.SetActive(false);
        }
        else
        {
            NetworkManager.getInstants().startHangUpEvent(this.levelStatus.getLevelID(), this.levelStatus.getLevelDifficulty());
            this.currentSweepCount = 1;
            C_WaiteControl.ShowDialog();
        }
    }

    /// <summary>
    /// Called once directly from acceptStartSweep, then re-scheduled with Invoke every second while
    /// sweeping. It shows the time left for all remaining runs. Once currentTime reaches
    /// sweepTimeForOne it ends the run on the server, asking for another run if more remain or
    /// finishing after the last one.
    /// </summary>
    public void sweepForOne()
    {
        if (this.isSweeping)
        {
            // Remaining seconds are the runs left, including this one, times the per-run time,
            // minus the elapsed time. Example: 3 runs of 60 s, on run 2 after 15 s, gives (3 - 2 +
            // 1) * 60 - 15 = 105, shown as 00:01:45.
            int num = (this.selectSweepNum - this.currentSweepCount + 1) * this.sweepTimeForOne - this.currentTime;
            if (num > -1)
            {
                this.hour = num / 3600;
                this.minute = num % 3600 / 60;
                this.second = num % 60;
                this.labelSweepTime.text = string.Concat(new string[]
                    {
                        (this.hour <= 9) ? ("0" + this.hour) : (string.Empty + this.hour),
                        ":",
                        (this.minute <= 9) ? ("0" + this.minute) : (string.Empty + this.minute),
                        ":",
                        (this.second <= 9) ? ("0" + this.second) : (string.Empty + this.second)
                    });
            }
            // No further Invoke is scheduled in this branch, so the countdown resumes only when
            // acceptStartSweep is called again.
            if (this.currentTime >= this.sweepTimeForOne)
            {
                if (this.currentSweepCount < this.selectSweepNum)
                {
                    NetworkManager.getInstants().endHangUpEvent(true, this.levelStatus.getLevelID(), this.levelStatus.getLevelDifficulty());
                    // The run counter advances before the server replies, so refreshStartInfo
                    // later shows the new run's number.
                    this.currentSweepCount++;
                    C_WaiteControl.ShowDialog();
                }
                else
                {
                    // On the last run the flag passed is false, and the sweep is marked finished
                    // here, before its result arrives.
                    NetworkManager.getInstants().endHangUpEvent(false, this.levelStatus.getLevelID(), this.levelStatus.getLevelDifficulty());
                    this.isSweeping = false;
                    this.startBtnFg.spriteName = this.labelStart;
                }
            }
            else
            {
                this.currentTime++;
                base.Invoke("sweepForOne", 1f);
            }
        }
    }

    /// <summary>
    /// Shows the in-progress marker at the current run's slot, using the same y formula as result
    /// entries. From the fourth run on it moves panelBody up by startIncrement and resets the
    /// scroll panel.
    /// </summary>
    private void refreshStartInfo()
    {
        this.sweepState.SetActive(false);
        this.currentItemInfo.gameObject.SetActive(true);
        this.currentItemIndex.text = string.Concat(new object[]
            {
                Z_Tools.ui_chars_get("di"),
                this.currentSweepCount,
                Z_Tools.ui_chars_get("ci"),
                Z_Tools.ui_chars_get("saodang"),
                Z_Tools.ui_chars_get("jinxingzhong")
            });
        this.currentItemInfo.localPosition = new Vector3(this.itemPosX, this.itemFirstY + this.increment * (float)(this.currentSweepCount - 1), this.itemPosZ);
        Vector3 localPosition = this.panelBody.transform.localPosition;
        if (this.currentSweepCount > 3)
        {
            this.panelBody.transform.localPosition = new Vector3(localPosition.x, localPosition.y + this.startIncrement, localPosition.z);
            this.draggablePanel.transform.localPosition = new Vector3(-155f, -70f, -20f);
            this.draggablePanel.panel.clipRange = new Vector4(0f, 0f, 285f, 272f);
        }
    }

    /// <summary>
    /// Reads the typed count. Anything that is not all digits, including an empty field, counts as
    /// 0 before clamping.
    /// </summary>
    private void OnSubmit()
    {
        string text = this.labelInputSweep.text;
        int newValue = 0;
        if (!string.IsNullOrEmpty(text) && Regex.IsMatch(text, "^\\d+$"))
        {
            newValue = int.Parse(text);
        }
        this.refreshNumHandler(newValue);
    }

    /// <summary>
    /// Clamps a requested count to 0..canSweepTotalCount, then to the tighter of the remaining
    /// daily sweeps and the remaining level entries. It shows a tip naming whichever limit was
    /// applied.
    /// </summary>
    private void refreshNumHandler(int selectNum)
    {
        if (selectNum < 0)
        {
            selectNum = 0;
        }
        else if (selectNum > this.canSweepTotalCount)
        {
            selectNum = this.canSweepTotalCount;
        }
        int enterCountByLevelID = ZhenHunManager.getInstance().getEnterCountByLevelID(this.levelStatus.getLevelID());
        int everyDayCanHangUpTimes = ClientConst.getInstants().getEveryDayCanHangUpTimes() + Z_Player_Manager.getInstants().GetVIPManager().Getsaodang_sao_num();
        int num = everyDayCanHangUpTimes - Z_Player_Manager.getInstants().getPlayeInfo().getEveryDayHangUpTimes();
        if (this.maxEnterCount == 0)
        {
            if (selectNum > num)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("saodangcishubuzutiaozhengweishangxian"), 0f, false);
                selectNum = num;
            }
        }
        else if (this.maxEnterCount - enterCountByLevelID < num)
        {
            if (selectNum > this.maxEnterCount - enterCountByLevelID)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tiaozhancishubuzutiaozhengweishangxian"), 0f, false);
                selectNum = this.maxEnterCount - enterCountByLevelID;
            }
        }
        else if (selectNum > num)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("saodangcishubuzutiaozhengweishangxian"), 0f, false);
            selectNum = num;
        }
        this.refreshBySelectNum(selectNum);
    }

    /// <summary>
    /// While sweeping, the count buttons only show a tip. Otherwise they step the count by one and
    /// let refreshNumHandler clamp it, so reducing from 0 stays at 0.
    /// </summary>
    public void onClickReduceBtnHandler()
    {
        if (this.isSweeping)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("juesesaodangjinxingzhongqingnaixindengdairuyouteshuqingkuangkedianjiquxiaosaodanganniu"), 0f, false);
            return;
        }
        int newValue = this.selectSweepNum - 1;
        this.refreshNumHandler(newValue);
    }

    public void onClickAddBtnHandler()
    {
        if (this.isSweeping)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("juesesaodangjinxingzhongqingnaixindengdairuyouteshuqingkuangkedianjiquxiaosaodanganniu"), 0f, false);
            return;
        }
        int newValue = this.selectSweepNum + 1;
        this.refreshNumHandler(newValue);
    }

    /// <summary>
    /// Only shows the in-progress tip while sweeping, and otherwise has no effect.
    /// </summary>
    public void onClickBuySweepNumBtnHandler()
    {
        if (this.isSweeping)
        {
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("juesesaodangjinxingzhongqingnaixindengdairuyouteshuqingkuangkedianjiquxiaosaodanganniu"), 0f, false);
            return;
        }
    }

    /// <summary>
    /// Works as a toggle. While sweeping, it asks for confirmation before calling cancelSweep.
    /// Otherwise, with a non-zero count and enough gold, it marks the sweep as running, swaps the
    /// button to cancel and starts.
    /// </summary>
    public void startSweepBtnHandler()
    {
        if (this.isSweeping)
        {
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("shifouquxiaodangqiansaodang"), new Action(this.cancelSweep), null, string.Empty, string.Empty, true);
        }
        else if (this.selectSweepNum > 0)
        {
            // Gold is compared against the level's single getSdconsumegold value.
            if (this.levelStatus.getSdconsumegold() > Z_Player_Manager.getInstants().getPlayeInfo().getActorgold())
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("saodangsuoxujinbibuzu"), 0f, false);
                return;
            }
            this.isSweeping = true;
            this.startBtnFg.spriteName = this.labelCancel;
            this.changeLableInfo();
            this.startSweep();
        }
    }

    /// <summary>
    /// Stops the pending countdown, tells the server to cancel, recomputes the selectable count and
    /// clears the result list. It has no effect when no sweep is running.
    /// </summary>
    public void cancelSweep()
    {
        if (this.isSweeping)
        {
            base.CancelInvoke("sweepForOne");
            NetworkManager.getInstants().cancelHangUpEvent(this.levelStatus.getLevelID(), this.levelStatus.getLevelDifficulty());
            this.isSweeping = false;
            this.startBtnFg.spriteName = this.labelStart;
            this.refreshPanelInfo();
            int count = this.resultItemList.Count;
            for (int i = 0; i < count; i++)
            {
                GameObject gameObject = (GameObject)this.resultItemList[i];
                this.resultItemList[i] = null;
                gameObject.SetActive(false);
                UnityEngine.Object.Destroy(gameObject);
            }
            this.resultItemList.Clear();
            this.resetDragPanel();
        }
    }

    public void enterStoreBtnHandler()
    {
        if (this.isSweeping)
        {
            return;
        }
    }

    /// <summary>
    /// Closing during a sweep needs confirmation through affirmCancel. Otherwise it clears the
    /// results and switches back to the level panel.
    /// </summary>
    public void cancelBtnHandler()
    {
        if (this.isSweeping)
        {
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("guanbijiemianhuiquxiaodangqianjinxingzhongdesaodangshifouquerenguanji"), new Action(this.affirmCancel), null, string.Empty, string.Empty, true);
        }
        else
        {
            int count = this.resultItemList.Count;
            for (int i = 0; i < count; i++)
            {
                GameObject gameObject = (GameObject)this.resultItemList[i];
                this.resultItemList[i] = null;
                gameObject.SetActive(false);
                UnityEngine.Object.Destroy(gameObject);
            }
            this.resultItemList.Clear();
            this.resetDragPanel();
            G_LevelInfoPanelManager.getInstance().sweepToLevelPanel();
        }
    }

    /// <summary>
    /// Confirmed close: stops the countdown, cancels the server event and returns to the level
    /// panel.
    /// </summary>
    public void affirmCancel()
    {
        base.CancelInvoke("sweepForOne");
        NetworkManager.getInstants().cancelHangUpEvent(this.levelStatus.getLevelID(), this.levelStatus.getLevelDifficulty());
        G_LevelInfoPanelManager.getInstance().sweepToLevelPanel();
    }

    /// <summary>
    /// Server reply for a single run: adds its result entry and, if the sweep has already finished,
    /// recomputes the limits.
    /// </summary>
    public void acceptSweepResultForOne(int exp, int gold)
    {
        this.showResultItem(exp, gold);
        if (!this.isSweeping)
        {
            this.refreshPanelInfo();
        }
    }

    /// <summary>
    /// Server reply for the instant path. When each run takes zero seconds, it adds selectSweepNum
    /// entries that all show the same exp and gold, then ends the sweep and refreshes the limits.
    /// </summary>
    public void acceptSweepResultForMutiple(int exp, int gold, int num)
    {
        if (this.sweepTimeForOne == 0)
        {
            for (int i = 0; i < this.selectSweepNum; i++)
            {
                if (this.currentSweepCount > 3)
                {
                    Vector3 localPosition = this.panelBody.transform.localPosition;
                    this.panelBody.transform.localPosition = new Vector3(localPosition.x, localPosition.y + this.startIncrement, localPosition.z);
                }
                this.showResultItem(exp, gold);
                this.currentSweepCount++;
            }
            this.isSweeping = false;
            this.startBtnFg.spriteName = this.labelStart;
        }
        if (!this.isSweeping)
        {
            this.refreshPanelInfo();
        }
    }

    /// <summary>
    /// Server reply to a start or next-run request. On success it resets the elapsed time, starts
    /// the countdown and shows the in-progress marker. On refusal it ends the sweep and restores
    /// the start sprite.
    /// </summary>
    public void acceptStartSweep(bool needStart, long time)
    {
        C_WaiteControl.HideDialog();
        if (needStart)
        {
            this.currentTime = 0;
            this.sweepForOne();
            this.refreshStartInfo();
            // Shows the runs left after the current one, so 5 selected on run 2 shows 3.
            this.labelSelectSweepNum.text = (this.selectSweepNum - this.currentSweepCount).ToString();
        }
        else
        {
            this.isSweeping = false;
            this.startBtnFg.spriteName = this.labelStart;
        }
    }
}
