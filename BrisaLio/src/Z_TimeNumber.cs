/*
 * Countdown display that takes hundredths of a second and formats each digit with two-digit sprite
 * names. showTime activates the object, plays the Animator state TimeNumber once when the time
 * drops under 30 seconds, and fills the minute, second and hundredth slots through refreshShow.
 * showPaoKuTime writes only slots 0, 1 and 3; on its first call it hides daojishiSprite and
 * switches the visible slots.
 */
using UnityEngine;
using System.Collections;
public class Z_TimeNumber : MonoBehaviour {

    //显示icon
    public UISprite[] numIcons;

    public Animator animator;

    public UISprite daojishiSprite;

    #region unity 方法
    void Start()
    {

    }
    #endregion

    #region public func

    #region 显示
    private void show()
    {
        if (!gameObject.activeSelf)
        {
        }

        // Activates only when inactive; hide likewise deactivates only when active.
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }
    #endregion

    #region  隐藏
    public void hide()
    {

        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }
    #endregion

    #region Show time

    /// <summary>
    /// Latch so that TimeNumber starts once per drop under 30 s; any time of 30 s or more re-arms
    /// it.
    /// </summary>
    private bool isPlayAnim = false;

    /// <summary>
    /// 显示倒计时时间
    /// </summary>
    /// <param name="time">时间值,单位为百分之一秒：cs</param>
    public void showTime(int time)
    {
        show();
        if (time < 0)
        {
            time = 0;
        }
        // time / 100 is whole seconds: 2999 gives 29 and triggers the animation, while 3000 gives
        // 30 and re-arms the latch.
        if (time / 100 < 30)
        {
            if (!isPlayAnim)
            {
                isPlayAnim = true;
                //显示倒计时变化
                animator.Play("TimeNumber");
            }
        }
        else
        {
            isPlayAnim = false;
        }
        refreshShow(time);
    }

    public void showPaoKuTime(int time)
    {
        // Runs only while daojishiSprite is active, which in practice means the first call: it
        // hides that sprite, shows slots 0–3 and hides slots 4–8.
        if(daojishiSprite.gameObject.activeSelf)
        {
            daojishiSprite.gameObject.SetActive(false);
            numIcons[0].gameObject.SetActive(true);
            numIcons[1].gameObject.SetActive(true);
            numIcons[2].gameObject.SetActive(true);
            numIcons[3].gameObject.SetActive(true);

            numIcons[4].gameObject.SetActive(false);
            numIcons[5].gameObject.SetActive(false);
            numIcons[6].gameObject.SetActive(false);
            numIcons[7].gameObject.SetActive(false);
            numIcons[8].gameObject.SetActive(false);
        }
        show();
        if (time < 0)
        {
            time = 0;
        }
        if (time / 100 < 30)
        {
            if (!isPlayAnim)
            {
                isPlayAnim = true;
                //显示倒计时变化
                animator.Play("TimeNumber");
            }
        }
        else
        {
            isPlayAnim = false;
        }

        // 123 puts '03' in slot 0, '02' in slot 1 and '01' (time / 100) in slot 3. Slot 2 is shown
        // but never written here.
        int miao = time % 10;
        int shi = (time % 100 - miao)/10;
        int ming = time / 100;

        numIcons[0].spriteName = miao.ToString("d2");
        numIcons[1].spriteName = shi.ToString("d2");
        numIcons[3].spriteName = ming.ToString("d2");
        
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
            if (baiwei > 0)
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
        numIcons[0].spriteName = ((int)values[0]).ToString("d2");
        numIcons[1].spriteName = ((int)values[1]).ToString("d2");
        numIcons[3].spriteName = ((int)values[2]).ToString("d2");
        numIcons[4].spriteName = ((int)values[3]).ToString("d2");
        numIcons[6].spriteName = ((int)values[4]).ToString("d2");
        numIcons[7].spriteName = ((int)values[5]).ToString("d2");
        int count = values.Count;
        if (count == 7)
        {
            numIcons[8].spriteName = values[6].ToString();
            numIcons[8].gameObject.SetActive(true);
        }
        else
        {
            numIcons[8].gameObject.SetActive(false);
        }

    }
    #endregion
    #endregion

    #endregion
}
