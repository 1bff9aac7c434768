/*
 * Shows a countdown given in hundredths of a second as minute, second and hundredth digit sprites,
 * with an extra hundreds-of-minutes glyph when needed, and pulses the panel below 1000 (10 s).
 * Start picks the visible label and the panel position from G_GameDataCentre.isFututa. showTime
 * activates the object and calls refreshShow, which writes fixed slots and hides the object once
 * time reaches 0. The pulse re-schedules itself every second through Invoke until hide cancels it.
 */
using UnityEngine;
using System.Collections;

public class G_TimeNumber : MonoBehaviour
{
    public Transform rightAnchor;
    public Transform numberPanel;
    //显示icon
    public UISprite[] numIcons;
    public GameObject labelNormalLevel;
    public GameObject labelFututa;
    public bool isShowAnim=false;

    public float scaleRatio = 1;

    #region Private Var
    private Vector3 labelNormalPos = new Vector3(70, 3, 0);
    private Vector3 labelFututaPos = new Vector3(85, 3, 0);
    private Vector3 labelCangBao01Pos = new Vector3(100, 3, 0);
    private Vector3 labelCangBao02Pos = new Vector3(100, 3, 0);
    private Vector3 labelCangBao03Pos = new Vector3(100, 3, 0);
    #endregion

    #region unity 方法
    void Start()
    {
        isShowAnim = false;
        rightAnchor.localScale = rightAnchor.localScale * scaleRatio;
        labelNormalLevel.SetActive(false);
        labelFututa.SetActive(false);
        if (G_GameDataCentre.isFututa)
        {
            labelFututa.SetActive(true);
            numberPanel.localPosition = labelFututaPos;
        }
        else
        {
            labelNormalLevel.SetActive(true);
            numberPanel.localPosition = labelNormalPos;
        }
    }
    #endregion

    #region public func

    #region 显示
    private void show()
    {
        // Sets the static isHaveLevelInfo flag only on the inactive-to-active change; slot 8 is
        // hidden on every show, and only refreshShow shows it again.
        if (!gameObject.activeSelf)
        {
            Z_FightUI_RWTipInfo.isHaveLevelInfo = true;
        }
        gameObject.SetActive(true);
        numIcons[8].gameObject.SetActive(false);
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

    #region Show time

    /// <summary>
    /// 显示倒计时时间
    /// </summary>
    /// <param name="time">时间值,单位为百分之一秒：cs</param>
    public void showTime(int time)
    {
        show();
        if (time < 0)
        {
            return;
        }
        refreshShow(time);
    }

    #region 倒计时刷新
    /// <summary>
    /// 倒计时更新
    /// </summary>
    /// <param name="time">更新时间值,单位为百分之一秒：cs</param>
    public void refreshShow(int time)
    {
        ArrayList values = new ArrayList();
        if (time >= 0)
        {
            int ming = time / 6000;
            int shi = (time % 6000) / 100;
            int miao = (time % 6000) % 100;
            int gewei = ming % 10;
            int shiwei = (ming % 100) / 10;
            int baiwei = ming / 100;
            values.Add(miao % 10);
            values.Add(miao / 10);
            values.Add(shi % 10);
            values.Add(shi / 10);
            values.Add(gewei);
            values.Add(shiwei);
            if(baiwei>0)
            {
                values.Add(baiwei);
            }

        }
        else
        {
            //显示的是00:00
            values.Add(0);
            values.Add(0);
            values.Add(0);
            values.Add(0);
            values.Add(0);
            values.Add(0);
        }
        numIcons[0].spriteName = "0" + values[0].ToString();
        numIcons[1].spriteName = "0" + values[1].ToString();
        numIcons[3].spriteName = "0" + values[2].ToString();
        numIcons[4].spriteName = "0" + values[3].ToString();
        numIcons[6].spriteName = "0" + values[4].ToString();
        numIcons[7].spriteName = "0" + values[5].ToString();
        int count = values.Count;
        if (count == 7)
        {
            numIcons[8].spriteName = "0" + values[6].ToString();
            numIcons[8].gameObject.SetActive(true);
        }
        else
        {
            numIcons[8].gameObject.SetActive(false);
        }
        // Below 1000 the pulse starts once; at 0, hide cancels the pulse and deactivates the
        // object.
        if (time<1000)
        {

            if (!isShowAnim)
            {
                isShowAnim = true;
                AnimHandler();
            }
            if (time <= 0)
            {
                hide();
            }
        }
        
    }
    #endregion
    #endregion

    private void AnimHandler()
    {
        if (isShowAnim)
        {
            Z_Tools.playScaleAnim(numberPanel.gameObject, 1, Vector3.one, Vector3.one * 1.3f, 5);
            Invoke("AnimHandler",1);
        }

    }

    /// <summary>
    /// Draws 0 through refreshShow, which also hides the object, then cancels any pending pulse.
    /// </summary>
    public void setShowZero()
    {
        refreshShow(0);
        CancelInvoke("AnimHandler");
    }

    #endregion
}
