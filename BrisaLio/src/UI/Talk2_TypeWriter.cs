/*
 * Reveals a dialogue line on a label one character at a time, then waits and reports completion.
 * Play resets the state and enables the component, which lets Update run. Update adds at most one
 * character per frame once curPerCharTime has passed. After the full text it waits
 * time_finishWriteThenWait, then disables itself and calls onFinish. SkipTypeEffect shows the full
 * text at once on its first call and finishes on its second.
 */
using UnityEngine;
using System;
using UI;

namespace UI {
public class Talk2_TypeWriter : MonoBehaviour {
	/// <summary>
	/// Upper bound on seconds per character; long lines use a shorter per-character time.
	/// </summary>
	public float speed_PerChar;
	/// <summary>
	/// Cap on the total reveal time, used to shorten the per-character time.
	/// </summary>
	public float time_maxFinishWriteTime;
    private float curPerCharTime;
	/// <summary>
	/// Pause after the full text is shown and before onFinish fires.
	/// </summary>
	public float time_finishWriteThenWait;
	private float startTime;
	private float lastWriteTime;

	/// <summary>
	/// Count of characters of info shown so far.
	/// </summary>
	private int infoOffsetIndex;
	private string info;

	[SerializeField]
	private UILabel label_dialogerName; 
	[SerializeField]
	private UILabel  label_dialogInfo;
	/// <summary>
	/// 播放完成
	/// </summary>
	public Action onFinish;
    
    void FinishThisDialog() { 
        // Disabling first stops Update from finishing again; a callback that calls Play turns the
        // component back on.
        this.enabled = false;
        //如果有回调就回调
        if (this.onFinish != null) this.onFinish();
    }
    
    /// <summary>
    /// 跳过文字演出
    /// </summary>
    void SkipTypeEffect()
    {
        // Nothing to skip before the first Play.
        if (dialogInfo == null) return;
        // The first skip reveals everything and restarts the wait from now; a skip after that
        // finishes immediately.
        if (infoOffsetIndex != info.Length)
        {
            label_dialogInfo.text = info;
            infoOffsetIndex = info.Length;
            lastWriteTime = Time.time;
        }
        else {
            FinishThisDialog();
        }
    }


    /// <summary>
    /// 播放对话！
    /// </summary>
    /// <param name="_dialogInfo"></param>
    public void Play(Talk2.Data_DialogInfo _dialogInfo)
    {
        if (_dialogInfo == null) return;
        // Enabling lets Update run the reveal.
        this.enabled = true;
        dialogInfo = _dialogInfo;
        label_dialogerName.text = dialogInfo.ManName;

        info = dialogInfo.Info;
        startTime = Time.time;
        lastWriteTime = Time.time;
        infoOffsetIndex = 0;
        // 保证最后演出时间看起来是一样的
        curPerCharTime = Mathf.Min(speed_PerChar, time_maxFinishWriteTime / (float)info.Length);
    }
    Talk2.Data_DialogInfo dialogInfo = null;
	// Update is called once per frame
	public void Update () {
		//打字机效果
		if (infoOffsetIndex < info.Length)
		{

			// Only one character per frame, so a low frame rate can stretch the reveal beyond the
			// computed time.
			if (lastWriteTime + curPerCharTime < Time.time)
			{
				infoOffsetIndex++;
				lastWriteTime = Time.time;
				label_dialogInfo.text = info.Substring(0, infoOffsetIndex);
			}
		}else if(lastWriteTime + time_finishWriteThenWait < Time.time)
		{
            // The wait counts from the last character written or from the last skip.
            FinishThisDialog();
		}
	}
    /// <summary>
    /// 如果手动测试就调用这里
    /// </summary>
    [ContextMenu("测试这个")]
    void Test() {
        // Plays the fixed test line from the context menu.
        Talk2.Data_DialogInfo i = new Talk2.Data_DialogInfo();
        i.TestInit();
        this.Play(i); 
    }
}
}
