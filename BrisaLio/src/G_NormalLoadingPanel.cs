/*
 * Shows one progress bar with a stepped stage caption for normal loading. Progress lives in
 * barOneCurrentProgress on a 0–100 scale. It is set by the manager, by the timed Invoke loop of
 * showLoadingForDuration, or during the manager's hide delay, and each Update redraws the bar
 * width and percentage from it. The stage list and index are static, so the manager can reset them
 * after a hide.
 */
using UnityEngine;
using System.Collections.Generic;

public class G_NormalLoadingPanel : MonoBehaviour
{
	public Z_LoadingNum loading_num;
    public UILabel label;
    public UISprite load_bar;
    public Transform loadTou;
    public Transform barPanel;
    public Transform pos_tran;
    public UIAnchor anchor;
    /// <summary>
    /// Stage captions shared across instances; index 8 is the caption shown while the manager's
    /// hide delay runs.
    /// </summary>
    public static List<string> loadingProgressText = new List<string>();
    public static int currenTextIndex = 0;
    /// <summary>
    /// Seconds spent on the current stage, out of textTotalTime (3 s).
    /// </summary>
    private static float textProgress = 0f;
    private float totalProgress = 100.0f;
    /// <summary>
    /// Cap for incremental and timed progress; the last 5 points fill only during the hide delay.
    /// </summary>
    private float waitProgress = 95.0f;

    private float refreshTime = 0.1f;

    private float loadTouStartPosX = -221.0f;
    private float loadBarTotalSize = 450.0f;

    private float barOneCurrentProgress = 0.0f;
    private int labelProgress = 0;

    private float duration = 0.0f;
    private float currentDuration = 0.0f;

    private float incrementPerTime = 0.0f;

    System.Action<System.Action> loadFinish;

	private float textTotalTime = 3.0f;
    private float bar_max_x = 450.0f;

    /// <summary>
    /// Picks the layout offset from the screen's height-to-width ratio times 100 in integer math:
    /// 768x1024 gives 75 (-50), 1200x1920 gives 62 (-37), and 1080x1920 gives 56 (default -25).
    /// </summary>
    void Start()
    {
		int dawm_value = Screen.height * 100 / Screen.width;
		if( 70 < dawm_value && 75 >= dawm_value)
		{
			pos_tran.localPosition = new Vector3(pos_tran.localPosition.x, -50.0f, 0f);
		}
		else if( 58 < dawm_value && 66 >= dawm_value )
		{
			pos_tran.localPosition = new Vector3(pos_tran.localPosition.x, -37.0f, 0f);
		}
		else
		{
			pos_tran.localPosition = new Vector3(pos_tran.localPosition.x, -25.0f, 0f);
		}
    }

    /// <summary>
    /// Calling showAnimFinishHandler first makes the manager's wait-anim callback fire as soon as
    /// the normal panel is built; the caption then starts at the first stage with 0%.
    /// </summary>
    public void init()
    {
        G_LevelLoadingManager.getInstance().showAnimFinishHandler();
        if(G_GameDataCentre.isLoadBaseData)
            loadingProgressText = Z_Tools.getLoadingBaseDataProgressText();
        else
            loadingProgressText = Z_Tools.getLoadingProgressText();
        currenTextIndex = 0;
        textProgress = 0f;
        label.text = loadingProgressText[currenTextIndex] + " 0%";
    }

    void Update()
    {
        barOneHandler();
        loadingLabelHandler();
    }

    /// <summary>
    /// Clamps progress to 100, then sets the bar's x scale to 450 × progress / 100 and shows the
    /// same value as a whole percent; for example 47.5 gives 213.75 and 47.
    /// </summary>
    private void barOneHandler()
    {
        if (barOneCurrentProgress > totalProgress)
        {
            barOneCurrentProgress = totalProgress;
        }

        float barScale1 = progressHandler(barOneCurrentProgress);
		int percent = (int) (barScale1 * 100);
		loading_num.UpdateNum( percent );
        load_bar.transform.localScale = new Vector3(bar_max_x * barScale1, load_bar.transform.localScale.y, load_bar.transform.localScale.z);
    }

	public void setCurrentTextIndex(int textIndex)
	{
		currenTextIndex = textIndex;
		textProgress = 0;
	}

    /// <summary>
    /// In base-data mode the caption only counts the current stage up to 100%, and only
    /// setCurrentTextIndex changes the stage. Otherwise stages advance every 3 s up to index 7, and
    /// during the hide delay caption 8 shows a quarter-step percentage while the bar moves from 95
    /// toward 100.
    /// </summary>
    private void loadingLabelHandler()
    {
        if(G_GameDataCentre.isLoadBaseData)
        {
            if (currenTextIndex < loadingProgressText.Count)
            {
                textProgress += Time.deltaTime;
                if (textProgress <= textTotalTime)
                {
                    string currentText = loadingProgressText[currenTextIndex] + " " + (int)(100.0f * (textProgress) / (textTotalTime)) + "%";


                    if (!currentText.Equals(label.text))
                    {
                        label.text = currentText;
                    }
                }
            }
        }
        else
        {
            if (G_LevelLoadingManager.getInstance().isHideLoading)
            {
                // Example with a 2 s delay: after 1 s, (int)(4 × 1 / 2 + 1) × 25 = 75, and the bar
                // is set to 95 + 75 / (100 / 5) = 98.75.
                int current_bar = (int)(4 * G_LevelLoadingManager.getInstance().wait_time_to_hide / G_LevelLoadingManager.getInstance().max_wait_time_to_hide + 1) * 25;

                string currentText = loadingProgressText[8]+ " "+ current_bar+"%";

                setProgressForUID(string.Empty, waitProgress + current_bar /( 100/(100-waitProgress)));
                if (!currentText.Equals(label.text))
                {
                    label.text = currentText;
                }
            }
            else if (currenTextIndex < 8 && currenTextIndex < loadingProgressText.Count)
            {
                textProgress += Time.deltaTime;

                if (textProgress > textTotalTime)
                {
                    currenTextIndex++;
                    textProgress = 0;
                }

                if (currenTextIndex < 8)
                {
                    string currentText = loadingProgressText[currenTextIndex] + " " + (int)(100.0f * (textProgress) / (textTotalTime)) + "%";
                   
                    if (!currentText.Equals(label.text))
                    {
                        label.text = currentText;
                    }
                }
            }
        }
    }

    private float progressHandler(float progress)
    {
        return progress / totalProgress;
    }

    /// <summary>
    /// The uid is ignored because there is only one bar.
    /// </summary>
    public void setProgressForUID(string uid, float progress)
    {
        barOneCurrentProgress = progress;
    }

    /// <summary>
    /// Never raises progress past 95; values set directly are not capped here.
    /// </summary>
    public void addProgressForUID(string uid, float progress)
    {
        barOneCurrentProgress += progress;
		if( barOneCurrentProgress > waitProgress )
		{
			barOneCurrentProgress = waitProgress;
		}
    }

    /// <summary>
    /// Starts the bar at 10 and spreads the remaining 90 over duration seconds in 0.1 s steps; a 3
    /// s duration gives 3 per step over 30 steps.
    /// </summary>
    public void showLoadingForDuration(float duration, System.Action<System.Action> loadFinish)
    {
		string uid = Z_Player_Manager.getInstants().getU_id() ;
        this.loadFinish = loadFinish;

        currentDuration = 0;
        this.duration = duration;

        barOneCurrentProgress = 0;
        labelProgress = 0;

        setProgressForUID(uid, 10);

        incrementPerTime = 90 * refreshTime / duration;

        Invoke("durationHandler", refreshTime);
    }

    /// <summary>
    /// Each step adds the increment (capped at 95) and schedules itself again. Once the elapsed
    /// time reaches duration, the bar is pinned at 95 and loadFinish is called once with the empty
    /// loadFinishHandler.
    /// </summary>
    public void durationHandler()
    {
        //漂移到90%

		string uid = Z_Player_Manager.getInstants().getU_id() ;
        addProgressForUID(uid, incrementPerTime);

        currentDuration += refreshTime;
        if (currentDuration >= duration)
        {
			setProgressForUID(uid, waitProgress);

            if (null != loadFinish)
            {
                loadFinish(new System.Action(loadFinishHandler));
            }
            return;
        }
        Invoke("durationHandler", refreshTime);
    }

    public void loadFinishHandler()
    {
    }
}
