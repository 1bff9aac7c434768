/*
 * Controls a loading panel that exists in the scene at startup and registers itself as the static
 * instance in Awake. The InitThisPanel coroutine hides it, then checks the panel root and prompt
 * root one frame at a time. It reparents the panel under the prompt root and records progress in
 * the static initState. setProgress clamps the value, scales the bar, moves the head marker and
 * writes a percentage after the current prompt prefix.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 用于点击游戏图标启动应用，立马显示的加载图片
/// 而不是通过Instantiate克隆对象出来
/// </summary>
public class G_InitLoadingPanel : MonoBehaviour
{
    private static G_InitLoadingPanel instance;

    public UILabel all_loading_text;
    public UILabel label_prompt;
    public UILabel label;

    public Transform load_bar_tran;
    public UISprite load_bar_one;
    public Transform loadTou;

    private float currentProgress;
    float loadTouStartPosX = -212;
    float loadBarTotalSize = 418f;
    private float totalProgress = 100;
    float bar_max_x = 418;
    private string promptInfo = string.Empty;

    public enum InitState
    {
        startInit,
        finishInit,
        notInited
    }

    public static InitState initState = InitState.notInited;

    public static IEnumerator InitThisPanel()
    {
        // If a check fails, the panel is destroyed and initState stays startInit. It reaches
        // finishInit only after reparenting and positioning succeed.
        initState = InitState.startInit;

        var alp = getInstance().gameObject;
        if (alp)
        {
            alp.SetActive(false);
        }

        yield return new WaitForEndOfFrame();
        if (alp == null)
        {
            Debug.LogError("创建失败" + StackTraceUtility.ExtractStackTrace());
            yield break;
        }
        
        yield return new WaitForEndOfFrame();
        if (null == G_PanelRoot.instance)
        {
            Debug.LogError("空指针G_PanelRoot.instance == null");
            Destroy(alp);
            yield break;
        }

        yield return new WaitForEndOfFrame();
        if (G_PanelRoot.instance.promptRoot == null)
        {
            Debug.LogError("空指针G_PanelRoot.instance.promptRoot == null");
            Destroy(alp);
            yield break;
        }
        
        yield return new WaitForEndOfFrame();
        alp.transform.parent = G_PanelRoot.instance.promptRoot;

        yield return new WaitForEndOfFrame();
        alp.transform.localPosition = new Vector3(0, -150, -2000);

        yield return new WaitForEndOfFrame();

        initState = InitState.finishInit;
    }

    public static G_InitLoadingPanel getInstance()
    {
        return instance;
    }

    public static bool isExist()
    {
        return instance != null ? true : false;
    }

    void Awake()
    {
        // Only the first panel to wake becomes the instance. Later copies do not replace it.
        if (null == instance)
        {
            instance = this;
        }
    }

    void OnDestroy()
    {
        if (this == instance)
        {
            instance = null;
        }
    }

    public void show()
    {
        label.text = string.Empty;
        // The prompt label text is appended each time, so repeated show calls keep extending
        // all_loading_text.
        all_loading_text.text += label_prompt.text;
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }

    public void SetAllLoadingText(string s)
    {
        all_loading_text.text = s;
    }

    public void hide()
    {
        // During the first stage the panel is kept, and hide does nothing.
        if (!PlayerDevID.getInstants().fristStage)
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
        }
    }

    public void setPromptInfo(string promptInfo)
    {
        // Two spaces separate the prompt from the percentage that setProgress appends.
        this.promptInfo = promptInfo + "  ";
    }

    public void setProgress(float progress)
    {
        // Values above totalProgress are clamped to it.
        if (progress > totalProgress)
        {
			if(totalProgress != float.NaN)
            currentProgress = totalProgress;
        }
        else
        {
			if(progress != float.NaN)
            currentProgress = progress;
        }
        
		// A total of 0 is replaced by 1 to avoid dividing by zero. A NaN current value becomes
		// 0.01.
		if(totalProgress==0.0f)
			totalProgress = 1f;
		
		if(currentProgress.Equals(float.NaN))
			currentProgress = 0.01f;
		
        // For example, progress 25 gives rate 0.25, a bar x scale of 418 * 0.25 = 104.5, a head x
        // of -212 + 104.5 = -107.5 and the text prompt + "25%".
        float rate = currentProgress / totalProgress;

        load_bar_one.transform.localScale = new Vector3(bar_max_x * rate, load_bar_one.transform.localScale.y, load_bar_one.transform.localScale.z);

        Vector3 v = loadTou.localPosition;

        loadTou.localPosition = new Vector3(loadTouStartPosX + loadBarTotalSize * rate, v.y, v.z);

        label.text = promptInfo + ((int)(rate * 100)) + "%";
    }
}
