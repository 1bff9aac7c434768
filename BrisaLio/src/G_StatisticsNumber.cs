/*
 * Shows a 'statistics/total' counter as sprite glyphs and pulses the panel while the gap between
 * total and statistics is under six. showStatistics activates the object and calls refreshShow.
 * refreshShow fills numIcons with the total's digits, a separator sprite and then the count's
 * digits, and hides the leftover slots. The pulse re-schedules itself every second through Invoke
 * until hide or cancelAnim stops it.
 */
using UnityEngine;
using System.Collections;

public class G_StatisticsNumber : MonoBehaviour
{
    public Transform rightAnchor;
    public Transform numberPanel;
    //显示icon
    public UISprite[] numIcons;

    public float scaleRatio=1;

    #region Private Var
    private bool isShowAnim = false;
    #endregion

    #region unity 方法
    void Start()
    {
        isShowAnim = false;
        rightAnchor.localScale = rightAnchor.localScale * scaleRatio;
    }
    #endregion

    #region public func

    #region 显示
    private void show()
    {
        // Sets the static isHaveLevelInfo flag only when the object goes from inactive to active.
        if (!gameObject.activeSelf)
        {
            Z_FightUI_RWTipInfo.isHaveLevelInfo = true;
        }
        gameObject.SetActive(true);
    }
    #endregion

    #region  隐藏
    public void hide()
    {
        if (isShowAnim)
        {
            isShowAnim = false;
            CancelInvoke("AnimHandler");
        }
        
        gameObject.SetActive(false);
    }
    #endregion

    #region Show statistics

    /// <summary>
    /// 显示统计数量
    /// </summary>
    /// <param name="statistics">当前数量</param>
    /// <param name="total">总数</param>
    public void showStatistics(int statistics, int total)
    {
        show();
        // Negative input still activates the object but leaves the glyphs unchanged.
        if (statistics < 0 || total < 0)
        {
            return;
        }
        refreshShow(statistics, total);
    }

    #region 统计数量刷新
    /// <summary>
    /// 统计数量更新
    /// </summary>
    /// <param name="statistics">当前数量</param>
    /// <param name="total">总数</param>
    public void refreshShow(int statistics, int total)
    {
        ArrayList values = new ArrayList();
        int gewei;
        int shiwei;

        gewei = total % 10;
        shiwei = total / 10;

        values.Add("0" + gewei);
        while (shiwei > 0)
        {
            gewei = shiwei % 10;
            shiwei = shiwei / 10;

            values.Add("0" + gewei);
        }

        values.Add("xiegang");

        gewei = statistics % 10;
        shiwei = statistics / 10;

        values.Add("0" + gewei);
        while (shiwei > 0)
        {
            gewei = shiwei % 10;
            shiwei = shiwei / 10;

            values.Add("0" + gewei);
        }
        int i = 0;
        for (; i < values.Count; i++)
        {
            UISprite numIcon = numIcons[i];
            numIcon.gameObject.SetActive(true);
            numIcon.spriteName = values[i].ToString();
        }
        //除了前几个参数，其他参数都显示不出
        for (; i < numIcons.Length; i++)
        {
            numIcons[i].gameObject.SetActive(false);
        }
        // The pulse starts when total - statistics is below 6, e.g. 7 of 12; isShowAnim blocks a
        // second Invoke chain, and only hide clears it.
        if ((total - statistics) < 6)
        {
            if (!isShowAnim)
            {
                isShowAnim = true;
                AnimHandler();
            }
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// Plays a 1 to 1.3 scale animation on numberPanel and schedules itself one second later while
    /// isShowAnim is true; Invoke finds it by name.
    /// </summary>
    private void AnimHandler()
    {
        if (isShowAnim)
        {
            Z_Tools.playScaleAnim(numberPanel.gameObject, 1, Vector3.one, Vector3.one * 1.3f, 5);
            Invoke("AnimHandler",1);
        }

    }
    /// <summary>
    /// Cancels only the pending Invoke; isShowAnim stays true, so refreshShow won't restart the
    /// pulse until hide resets it.
    /// </summary>
    public void cancelAnim()
    {
        CancelInvoke("AnimHandler");
    }
    #endregion
}
