/*
 * Shows and hides the cutscene letterbox bars and skip button, runs a scrolling text crawl, and
 * handles skip clicks, all through one static instance. showTrailerBounder builds that instance
 * from a prefab. showScrollAnim creates the instance on demand, then fills up to twenty pre-made
 * labels; Update moves the panel upward until it passes a computed height and then fires the
 * callback once. A skip click only raises a flag, and Update then runs SkipTrailer. SkipTrailer
 * enforces a five-second cooldown through LastSkipTime, closes the dialogue panel and scroll, and
 * can hand off to a GalvaTraManager that finishes the skip after a fade. OnDestroy clears the
 * static reference so the next show call builds a fresh object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 过场动画的黑边、GO、跳过按钮
/// </summary>
public class G_TrailerBoundAnim : MonoBehaviour
{
    public GameObject speedUpTip;
    public GameObject upBound;
    public GameObject downBound;
    public GameObject skipBtn;
    public Transform scrollPanel;
    public GameObject scrollTextPrefab;

    private const float skipTimeSpace = 5f;

    /// <summary>
    /// Show and hide positions for the top and bottom bars; hiding moves each bar 97 units further
    /// from the centre.
    /// </summary>
    private static Vector3 upShowPos = new Vector3(0, 245f, 0);
    private static Vector3 upHidePos = new Vector3(0, 342f, 0);

    private static Vector3 downShowPos = new Vector3(0, -245f, 0);
    private static Vector3 downHidePos = new Vector3(0, -342f, 0);

    [SerializeField]
    private GameObject bg;
    private string trailerName;
    private bool canSkip;

    /// <summary>
    /// Layout of the pooled labels inside scrollPanel: label i sits at y = -40 * i, so the
    /// twentieth is at -760, while the panel itself restarts at y -190 for each crawl.
    /// </summary>
    private static float firstLabelPosX = 0f;
    private static float firstLabelPosY = 0;
    private static float firstLabelPosZ = 0;
    private static float labelIncrementY = 40f;
    private static Vector3 defaultPanelPos = new Vector3(0f,-190f,0f);
    private static int labelCount = 20;
    private static float baseScrollLeght = 190f;

    /// <summary>
    /// Callback for the scroll crawl; it runs once when the crawl reaches scrollMaxY and is then
    /// cleared.
    /// </summary>
    private Action backCall;
    private List<UILabel> scrollLabels = new List<UILabel>();
    private bool isExecuteScroll;
    private float labelScrollSpeed = 60f;
    private float scrollMaxY;

    private static G_TrailerBoundAnim instance = null;
    public static G_TrailerBoundAnim Instance { get { return instance; } }

    private bool clearBlackScreen = true;

    private bool isSkiped;

    /// <summary>
    /// Time of the last accepted skip; SkipTrailer and SkipAll refuse another skip until five
    /// seconds have passed, and Update resets it to zero to lift the cooldown.
    /// </summary>
    private float lastSkipTime;
    public float LastSkipTime {
        get {
            return lastSkipTime;
        }
        set {
            lastSkipTime = value;
            if (value == 0)
            {
                Debug.Log(0);
            }
        }
    }

    private void Awake()
    {
        // Builds a fixed pool of labelCount labels once, so a longer text shows only its first
        // twenty lines.
        for (int i = 0; i < labelCount; i++)
        {
            GameObject go = Instantiate(scrollTextPrefab) as GameObject;
            go.name = "Label_" + i;
            go.transform.parent = scrollPanel;
            go.transform.localPosition = new Vector3(firstLabelPosX, firstLabelPosY - i * labelIncrementY, firstLabelPosZ);
            scrollLabels.Add(go.GetComponent<UILabel>());
        }
    }

    private void OnDestroy()
    {
        if (this == instance)
            instance = null;
    }

    void Update()
    {
        // When no trailer is playing or under control, a skip made less than two seconds ago is
        // forgotten, so its cooldown does not block the next skip.
        if (!G_GameDataCentre.Trailer_Data.IsPlaying && !G_GameDataCentre.Trailer_Data.IsControlingTrailer)
        {
            if (LastSkipTime > 0 && LastSkipTime + 2f > Time.time)
            {
                LastSkipTime = 0;
            }
        }

        if (isExecuteScroll)
        {
            // The panel rises 60 units per second, independent of frame rate through
            // Time.deltaTime.
            Vector3 tempPos = scrollPanel.localPosition;
            scrollPanel.localPosition = new Vector3(tempPos.x, tempPos.y + Time.deltaTime * labelScrollSpeed, tempPos.z);
            if (scrollPanel.localPosition.y > scrollMaxY)
            {
                isExecuteScroll = false;
                // The background is hidden here only when a callback existed; otherwise the else
                // branch below hides it on the next frame.
                if (backCall != null)
                {
                    backCall();
                    backCall = null;
                    bg.SetActive(false);
                }
            }
        }
        else
        {
            if (bg.activeSelf)
                bg.SetActive(false);
        }


        // Skip clicks are handled here rather than in the click handler, so SkipTrailer runs
        // inside Update at most once per frame.
        if (isSkiped)
        {
            isSkiped = false;
            SkipTrailer();
        }
    }

    /// <summary>
    /// Resolves the dialog ID to text first, then creates the bars with an empty trailer name if
    /// none exist; the second null check covers the case where creation yields no instance.
    /// </summary>
    public static void showScrollAnim(string dialogID, Action backCall)
    {
        string toShow = Z_Tools.dialog_text_get(dialogID);
        if (null == instance)
        {
            G_TrailerBoundAnim.showTrailerBounder(string.Empty, true);
        }
        if (null != instance)
            instance.showScroll(toShow, backCall);
    }

    void showScroll(string showString, Action backCall)
    {
        this.backCall = backCall;

        // Literal backslash-n sequences become line breaks and any other backslashes are dropped
        // before splitting, so an escaped \n in the text starts a new label.
        string[] arr = showString.Replace("\\n", "\n").Replace("\\", string.Empty).Split('\n');

        scrollPanel.localPosition = defaultPanelPos;
        // All labels are blanked first so lines from a longer earlier crawl do not remain.
        for (int j = 0; j < scrollLabels.Count; j++)
        {
            scrollLabels[j].text = string.Empty;
        }
        for (int i = 0; i < arr.Length && i < labelCount; i++)
        {
            scrollLabels[i].text = arr[i];
        }

        // The target height grows by 40 per line: for three lines it is 190 + 2 * 40 = 270, so
        // starting at -190 the panel travels 460 units, about 7.7 seconds at 60 units per second.
        scrollMaxY = baseScrollLeght + (arr.Length - 1) * labelIncrementY;

        isExecuteScroll = true;
        if (bg != null)
            bg.SetActive(true);
        scrollPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Resets the bars to their hidden positions, then destroys the whole object; OnDestroy then
    /// releases the static instance.
    /// </summary>
    void hide()
    {
        upBound.transform.localPosition = upHidePos;
        downBound.transform.localPosition = downHidePos;
        upBound.SetActive(false);
        downBound.SetActive(false);
        skipBtn.SetActive(false);
        canSkip = true;
        Destroy(gameObject);
    }

    /// <summary>
    /// The passed flag is stored in clearBlackScreen while canSkip is forced true, so the skip
    /// button stays visible until hideSkipBtn turns it off.
    /// </summary>
    public void showBounder(string trailerName, bool canSkip)
    {
        this.canSkip = true;
        this.clearBlackScreen = canSkip;
        this.trailerName = trailerName;
        upBound.transform.localPosition = upShowPos;
        downBound.transform.localPosition = downShowPos;
        upBound.SetActive(true);
        downBound.SetActive(true);

        skipBtn.SetActive(this.canSkip);
    }

    public void hideBounder()
    {
        hide();
    }

    public void hideSkipBtnHandler()
    {
        canSkip = false;
        skipBtn.SetActive(canSkip);

    }

    /// <summary>
    /// 在某些不能跳过剧情的情况下，隐藏跳过按钮
    /// </summary>
    public static void hideSkipBtn()
    {
        if (null != instance)
        {
            instance.hideSkipBtnHandler();
        }
    }

    /// <summary>
    /// 在过场剧情游戏中生成黑边对象
    /// </summary>
    /// <param name="trailerName"></param>
    /// <param name="canSkip"></param>
    public static void showTrailerBounder(string trailerName, bool canSkip)
    {
        // Only the first call creates the object; later calls made while an instance exists leave
        // the current bars and skip state untouched.
        if (null == instance)
        {
            GameObject fabState = Z_Tools.LoadResourcesPrefab("UI/Trailer/trailerBound");
            GameObject go = Instantiate(fabState) as GameObject;
            go.transform.parent = G_PanelRoot.instance.uiRoot.parent;
            go.transform.localPosition = new Vector3(0, 0, -200);
            go.transform.localScale = Vector3.one;
            instance = go.GetComponent<G_TrailerBoundAnim>();
            instance.showBounder(trailerName, canSkip);
        }
    }

    /// <summary>
    /// 隐藏黑边
    /// </summary>
    public static void hideTrailerBounder()
    {
        if (null != instance)
        {
            instance.hideBounder();
            Destroy(instance.gameObject);
        }
    }

    private void SkipTrailer()
    {
        // Within five seconds of the last accepted skip the click is ignored, before any logging
        // or state change.
        if (LastSkipTime + 5f > Time.time)
        {
            return;
        }

        string tName = string.Empty;
        if (G_GameDataCentre.Trailer_Data.go_trailer != null)
        {
            tName = G_GameDataCentre.Trailer_Data.go_trailer.name;
        }
        LogSender.getInstants().sendLog("click;skipTrailer;" + tName + ";" + G_GameDataCentre.currentLevelID);

        LastSkipTime = Time.time;
        // The trailer animation sprite is made transparent at once; when a GalvaTraManager is
        // found, it is faded back to full alpha over 0.3 seconds.
        G_LevelManager.instance.SetTrailerAnimSpriteAlpha(0);

        // With canSkip false, only the log and the transparency above take effect.
        if (canSkip)
        {
            bool trailerCanSkip = false;

            if (G_TrailerDialogManager.getInstance().isTalking())
            {
                trailerCanSkip = true;
            }

            if (scrollPanel != null && scrollPanel.gameObject.activeSelf)
            {
                trailerCanSkip = true;
            }

            //hide dialog and button to skip
            G_LevelManager.instance.trailerDialogAnimSprite.SetActive(false);
            G_TrailerDialogManager.getInstance().trailerSkip();
            if (G_GameDataCentre.Trailer_Data.t2 != null)
            {
                G_GameDataCentre.Trailer_Data.t2.Hide();
            }


            // Stops the crawl without running its callback, so backCall stays stored until the
            // next showScroll replaces it.
            isExecuteScroll = false;
            scrollPanel.gameObject.SetActive(false);


            GalvaTraManager dtm = GameObject.FindObjectOfType<GalvaTraManager>();
            if (dtm != null)
            {
                // Clearing the dialogue callback keeps dialogEnd from running it during the skip;
                // the manager's OnEnd runs only after the fade finishes.
                G_TrailerDialogManager.getInstance().backCall = null;
                G_LevelManager.instance.trailerDialogAnimSprite.SetActive(true);
                TweenAlpha ta = TweenAlpha.Begin(G_LevelManager.instance.trailerAnimSprite, 0.3f, 1);
                dtm.SendMessage("StartSkip");
                ta.onFinished += (UITweener a) =>
                {
                    dtm.OnEnd();
                };
            }
        }
    }

    public void onSkipBtnClick()
    {
        isSkiped = true;

    }

    void CancelSkip()
    {
    }

    /// <summary>
    /// Only starts the cooldown, under the same five-second rule as SkipTrailer.
    /// </summary>
    void SkipAll()
    {
        if (LastSkipTime + 5f > Time.time)
        {
            return;
        }

        LastSkipTime = Time.time;
    }
}
