/*
 * Drives a download-progress panel that also offers two rewards, one for opening the panel and one
 * for finishing the asset download. getInstance creates the panel from a prefab on first use, and
 * show fills it and may start the foreground download. While the download runs, setCurrentCount
 * and setProgress update the count label, bar and head marker. The startDownload flag and the
 * reward items' claim states decide both what refreshUI draws and what onClickStartBtn does.
 * acceptServerResponse takes the server's claim result and closes the panel once both rewards are
 * claimed.
 */
using UnityEngine;

public class G_AssetLoadPanelManager : MonoBehaviour
{
    /// <summary>
    /// Static single instance. It is set by getInstance and cleared in OnDestroy, so a destroyed
    /// panel gets recreated on the next getInstance call.
    /// </summary>
    static G_AssetLoadPanelManager instance = null;
    public UILabel label;
    public UISprite load_bar_one;
    public Transform loadTou;


    private int totalCount;
    private int currentCount;
    private float currentProgress;

    /// <summary>
    /// Local x of the head marker at 0%. The marker moves right by up to loadBarTotalSize as the
    /// bar fills.
    /// </summary>
    float loadTouStartPosX = -160;
    float loadBarTotalSize = 317f;

    private float totalProgress = 100;

    public Z_ShouChongItem openAwardItem;
    public Z_ShouChongItem downloadAwardItem;

    public UISprite bgSprite;
    public UISprite startSprite;
    public UISprite getSprite;

    /// <summary>
    /// False until the download has been started here or the count was already complete. While
    /// false, the button starts the download instead of claiming rewards.
    /// </summary>
    private bool startDownload;
	
    public static G_AssetLoadPanelManager getInstance()
    {
        if (null == instance)
        {
            // Lazily instantiates the prefab under the parent of the UI root. The z of -1800
            // places it in front of other panels at z 0.
            GameObject obj = Instantiate(Resources.Load("Prefabs/UI/loading/AssetLoadPanel")) as GameObject;
            obj.transform.parent = G_PanelRoot.instance.uiRoot.parent;
            obj.transform.localPosition = new Vector3(0, 0, -1800);
            instance = obj.GetComponent<G_AssetLoadPanelManager>();
        }
        return instance;
    }

    public static bool isExist()
    {
        return instance != null ? true : false;
    }

    void OnDestroy()
    {
        if (this == instance)
        {
            instance = null;
        }
    }

    public void show(int currentCount, int totalCount, int openAwardNum, int downloadAwardNum, bool openAwardGeted,
        bool downloadAwardGeted)
    {
        // The open reward is always marked claimable. The download reward becomes claimable only
        // when currentCount reaches totalCount.
        Debug.LogError("============dev============ show download ui");
        this.currentCount = currentCount;
        this.totalCount = totalCount;

        openAwardItem.setIsStartAward(true);
        downloadAwardItem.setIsStartAward(false);

        openAwardItem.Init(1, openAwardNum);
        openAwardItem.setGetState(openAwardGeted);
        openAwardItem.setCanGet(true);

        downloadAwardItem.Init(1, downloadAwardNum);
        downloadAwardItem.setGetState(downloadAwardGeted);

        // If everything is already downloaded, the bar is shown full and the download reward can
        // be claimed at once.
        if (currentCount == totalCount)
        {
            startDownload = true;

            downloadAwardItem.setCanGet(true);
            setProgress(100);
        }
        else
        {
			// The download starts without a click only when Const.currentNetState is 1. Otherwise
			// startDownload stays false and the player must press the start button.
			if(Const.currentNetState == 1)
            {
                startDownload = true;

                G_AssetManager.getInstance().startDownloadAtFg();
            }

            downloadAwardItem.setCanGet(false);

            setProgress(0);
        }
        label.text = currentCount + "/" + totalCount;
        refreshUI();
        
        // Hall actions are hidden and actor control is turned off while the panel is open. hide
        // turns actor control back on.
        Z_Hall_MonoManager.Instance.hideAllAction();
        Const.setGameActorControl(false);
    }

    public void hide()
    {
        Const.setGameActorControl(true);
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    public void setCurrentCount(int currentCount)
    {
        this.currentCount = currentCount;

        // Reaching the total makes the download reward claimable. If both rewards were already
        // claimed, the panel closes itself.
        if (currentCount == totalCount)
        {
            downloadAwardItem.setCanGet(true);
            refreshUI();

            if (openAwardItem.getAlreadyGet() && downloadAwardItem.getAlreadyGet())
            {
                hide();
            }
        }

        // For example, 3 of 10 files shows "3/10".
        label.text = currentCount + "/" + totalCount;
    }

    public void setProgress(float progress)
    {
        currentProgress = progress;

        // The rate is progress over 100. For example, progress 50 gives rate 0.5, a half-filled
        // bar and a head x of -160 + 317 * 0.5 = -1.5.
        float rate = currentProgress / totalProgress;

        load_bar_one.fillAmount = rate;

        Vector3 v = loadTou.localPosition;

        loadTou.localPosition = new Vector3(loadTouStartPosX + loadBarTotalSize * rate, v.y, v.z);
    }

	

    public void refreshUI()
    {
        // There are four visual states. Before the download starts, only the start sprite is shown
        // in white. After it starts, the get sprite is grey while the download reward is not yet
        // claimable, white while a reward is still claimable, and grey again once both rewards are
        // claimed.
        if (startDownload)
        {
            if (downloadAwardItem.getCanGet())
            {
                if (openAwardItem.getAlreadyGet() && downloadAwardItem.getAlreadyGet())
                {
                    bgSprite.color = Color.grey;
                    startSprite.gameObject.SetActive(false);
                    getSprite.gameObject.SetActive(true);
                    getSprite.color = Color.grey;
                }
                else
                {
                    bgSprite.color = Color.white;
                    startSprite.gameObject.SetActive(false);
                    getSprite.gameObject.SetActive(true);
                    getSprite.color = Color.white;
                }
            }
            else
            {
                bgSprite.color = Color.grey;
                startSprite.gameObject.SetActive(false);
                getSprite.gameObject.SetActive(true);
                getSprite.color = Color.grey;
            }

        }
        else
        {
            bgSprite.color = Color.white;
            startSprite.gameObject.SetActive(true);
            startSprite.color = Color.white;
            getSprite.gameObject.SetActive(false);
		}
			
    }
	
	 public void setPromptInfo(string promptInfo)
    {
    }
	
    public void  onClickStartBtn()
	{
        // The first press starts the download. Later presses try to claim rewards.
        if (!startDownload)
        {
            startDownload = true;

            G_AssetManager.getInstance().startDownloadAtFg();
        }
        else
        {
            // The reward request code is 3 when both rewards are unclaimed, 1 when only the open
            // reward is unclaimed, and 2 when only the download reward is unclaimed.
            if(downloadAwardItem.getCanGet())
            {
                if (!openAwardItem.getAlreadyGet() && !downloadAwardItem.getAlreadyGet())
                {
                    NetworkManager.getInstants().setDownLoadReward(3);
                }
                else if(!openAwardItem.getAlreadyGet())
                {
                    NetworkManager.getInstants().setDownLoadReward(1);
                }
                else if(!downloadAwardItem.getAlreadyGet())
                {
                    NetworkManager.getInstants().setDownLoadReward(2);
                }
            }
            else
            {
                // The download reward is not claimable yet. A tip is shown, and which tip depends
                // on whether both rewards are already claimed.
                if(openAwardItem.getAlreadyGet() && downloadAwardItem.getAlreadyGet())
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jiangliyiquanbulingwan"), 0f, false);
                }
                else
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("renwuweiwanchengbunenglingqu"), 0f, false);
                }
            }


        }
    }

    /// <summary>
    /// Stores the claim states from the server reply and redraws the panel. It closes the panel
    /// when both rewards are claimed.
    /// </summary>
    public void acceptServerResponse(bool openAwardGeted, bool downloadAwardGeted)
    {
        openAwardItem.setGetState(openAwardGeted);
        downloadAwardItem.setGetState(downloadAwardGeted);

        refreshUI();

        if (openAwardGeted && downloadAwardGeted)
        {
            hide();
        }
    }
}
