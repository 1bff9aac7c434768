/*
 * Draws a non-negative integer with one sprite per digit from numIcons and can animate it counting
 * up. init picks the sprite prefix and spacing from iconType, lays out the slots from anchor and
 * sets the color. showNum and numAddTo build a list of intermediate values in showNums. Update
 * then steps through that list every refreshTime seconds, calls refreshShow for each value and
 * calls the finish callback after the last one. refreshShow splits a value into digits, least
 * significant first, and places them, with an optional sign sprite, according to anchor;
 * skipRefreshAnim jumps straight to the final value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class G_Number : MonoBehaviour
{
    public SymbolType symbolType;
    public ColorType colorType;
    public IconType iconType;
    //显示icon
    public UISprite[] numIcons;

    #region Private Var
    /// <summary>
    /// Last value drawn by refreshShow; numAddTo counts up from it when no count is running.
    /// </summary>
    private int currentShowNum;
    /// <summary>
    /// totalNums mirrors showNums.Count; currentIndex is the next entry Update draws, and a count
    /// is finished once currentIndex reaches totalNums.
    /// </summary>
    private int totalNums;
    private int currentIndex;
    /// <summary>
    /// Slot count cached by init from numIcons.Length; resetState and refreshShow loop up to it.
    /// </summary>
    private int countIcon;
    private bool isInit;
    private bool showMusicEffect;
    private bool isShowNum;
    /// <summary>
    /// Time collected toward the next step; a new count presets it to refreshTime so the first
    /// value is drawn on the next Update.
    /// </summary>
    private float startRefreshTime;
    /// <summary>
    /// Spacing between slots: 15 for icon1 and icon2, 20 for the other icon types.
    /// </summary>
    private float currentGain;
    private System.Action changeNumFinish;
    #endregion

    /// <summary>
    /// Seconds between steps; maxTime / refreshTime, 20 with these defaults, caps the number of
    /// steps in a count.
    /// </summary>
    public float refreshTime = 0.1f;
    public float maxTime = 2f;
    public AnchorType anchor = AnchorType.right;

    #region Private Var
    /// <summary>
    /// Slot origins: the left and right anchors start 9.5 units in from the edge. The center anchor
    /// uses 67.5 for an even glyph count and 60 for an odd one, which differ by half of the 15
    /// spacing.
    /// </summary>
    private float leftStartPos = 9.5f;
    private float rightStartPos = -9.5f;
    private float centerOddStartPos = 60f;
    private float centerEvenStartPos = 67.5f;
    private float gainForCommon = 15f;
    private float gainForIcon4 = 20f;
    /// <summary>
    /// A digit d is drawn with the sprite prefix + d, e.g. 'forge_7' for icon3 or '07' for icon2.
    /// </summary>
    private string prefixIcon1 = string.Empty;
    private string prefixIcon2 = "0";
    private string prefixIcon3 = "forge_";
    private string prefixIcon4 = "zhandouli_";
    private string plusSpriteName = "plus";
    private string reduceSpriteName = "reduce";
    /// <summary>
    /// Values that Update draws in order; the last entry is the target of the current count.
    /// </summary>
    private List<int> showNums = new List<int>();
    private string prefix = string.Empty;
    #endregion

    #region unity 方法
    void Awake()
    {
        // init runs once, from Awake or from the first refreshShow, whichever comes first; isInit
        // stops a second run.
        if (!isInit)
        {
            init();
        }
    }

    void Update()
    {
        // Draws at most one value per frame. Subtracting refreshTime instead of zeroing carries
        // the surplus: with the preset 0.1 and a 0.25 s frame, the total is 0.35, one value is
        // drawn and 0.25 remains, so the next frame draws again.
        if (isShowNum)
        {
            startRefreshTime += Time.deltaTime;
            if (startRefreshTime >= refreshTime)
            {
                refreshShow(showNums[currentIndex]);
                currentIndex++;
                if (currentIndex >= totalNums)
                {
                    // The finish callback fires once, right after the last value is drawn.
                    isShowNum = false;
                    if (changeNumFinish != null)
                    {
                        changeNumFinish();
                    }
                }
                startRefreshTime -= refreshTime;
            }
        }
    }
    #endregion

    #region 初始化
    /// <summary>
    /// icon3 and any type past icon2 use the 20 spacing. Every slot gets the digit-9 sprite in the
    /// chosen color, and colors other than black, red, green or yellow stay white. resetState has
    /// already hidden all slots, so nothing shows until refreshShow.
    /// </summary>
    private void init()
    {
        isInit = true;
        currentGain = gainForCommon;
        if (iconType == IconType.icon1)
        {
            prefix = prefixIcon1;
        }
        else if (iconType == IconType.icon2)
        {
            prefix = prefixIcon2;
        }
        else if (iconType == IconType.icon3)
        {
            prefix = prefixIcon3;
            currentGain = gainForIcon4;
        }
        else
        {
            prefix = prefixIcon4;
            currentGain = gainForIcon4;
        }
        countIcon = numIcons.Length;
        float startPos = rightStartPos;
        // Right and center anchors lay slots out toward negative x from startPos; the left anchor
        // lays them toward positive x. The center anchor starts at the even origin here, and
        // refreshShow lays it out again for each value.
        float gain = -1f * currentGain;
        switch (anchor)
        {
            case AnchorType.left:
                startPos = leftStartPos;
                gain = currentGain;
                break;
            case AnchorType.center:
                startPos = centerEvenStartPos;
                gain = -1f * currentGain;
                break;
            case AnchorType.right:
                startPos = rightStartPos;
                gain = -1f * currentGain;
                break;
        }
        resetState(startPos, gain);
        isShowNum = false;
        Color numColor = Color.white;
        if (colorType == ColorType.black)
        {
            numColor = Color.black;
        }
        else if (colorType == ColorType.red)
        {
            numColor = Color.red;
        }
        else if (colorType == ColorType.green)
        {
            numColor = Color.green;
        }
        else if (colorType == ColorType.yellow)
        {
            numColor = Color.yellow;
        }
        for (int i = 0; i < numIcons.Length; i++)
        {
            numIcons[i].spriteName = prefix + 9;
            numIcons[i].color = numColor;
        }
    }

    /// <summary>
    /// Slot i goes to x = startPos + gain * i and is hidden; with the right anchor and gain -15,
    /// slot 2 lands at -39.5.
    /// </summary>
    private void resetState(float startPos, float gain)
    {
        for (int i = 0; i < countIcon; i++)
        {
            UISprite numIcon = numIcons[i];
            numIcon.transform.localPosition = new Vector3(gain * i + startPos, 0f, 0f);
            numIcon.gameObject.SetActive(false);
        }
    }
    #endregion

    #region public func
    /// <summary>
    /// The sound flag stays set for later calls of showNum(int) until something changes it.
    /// </summary>
    public void showNum(int num, bool showMusicEffect)
    {
        this.showMusicEffect = showMusicEffect;
        showNum(num);
    }

    /// <summary>
    /// Restarts a count from 0 up to num and drops any earlier finish callback; a negative num
    /// counts as 0.
    /// </summary>
    public void showNum(int num)
    {
        changeNumFinish = null;
        if (num < 0)
        {
            num = 0;
        }
        showNums.Clear();
        int maxCount = Mathf.RoundToInt(maxTime / refreshTime);
        // With default times maxCount is 20. Below that, every value 0..num is listed, so num 5
        // gives 6 steps. Otherwise the step is num / 19, at least 1 because num is 20 or more; num
        // 100 gives step 5, values 0 to 95 and then 100, 21 entries in all.
        if (num < maxCount)
        {
            for (int i = 0; i <= num; i++)
            {
                showNums.Add(i);
            }
        }
        else
        {
            maxCount--;
            int step = num / maxCount;
            int value = 0;
            while (value < num)
            {
                showNums.Add(value);
                value += step;
            }
            showNums.Add(num);
        }
        totalNums = showNums.Count;
        currentIndex = 0;
        isShowNum = true;
        startRefreshTime = refreshTime;
    }

    /// <summary>
    /// Counts from the shown value up to newNum, always with sound, and keeps changeFinish for when
    /// the count ends. During a running count, new steps are appended after the last target, and
    /// newNum is raised to at least that target, so the display does not count down. Otherwise the
    /// list restarts, and a newNum below the shown value becomes a single step that jumps straight
    /// to it.
    /// </summary>
    public void numAddTo(int newNum, System.Action changeFinish = null)
    {
        showMusicEffect = true;
        changeNumFinish = changeFinish;
        int startNum = currentShowNum;
        if (isShowNum)
        {
            startNum = showNums[totalNums - 1];
            if (startNum > newNum)
            {
                newNum = startNum;
            }
        }
        else
        {
            showNums.Clear();
            currentIndex = 0;
            if (newNum < 0)
            {
                newNum = 0;
            }
            if (newNum < startNum)
            {
                startNum = newNum;
            }
        }
        int maxCount = Mathf.RoundToInt(maxTime / refreshTime);
        int addNum = newNum - startNum;
        // Uses the same spacing as showNum, offset by startNum: counting from 40 to 140 lists 40,
        // 45, …, 135, then 140.
        if (addNum < maxCount)
        {
            for (int i = 0; i <= addNum; i++)
            {
                showNums.Add(startNum + i);
            }
        }
        else
        {
            maxCount--;
            int step = addNum / maxCount;
            int value = 0;
            while (value < addNum)
            {
                showNums.Add(startNum + value);
                value += step;
            }
            showNums.Add(addNum + startNum);
        }
        totalNums = showNums.Count;
        // The timer is preset only for a fresh count, so appending during a count keeps its
        // current pace.
        if (!isShowNum)
        {
            startRefreshTime = refreshTime;
        }
        isShowNum = true;
    }

    #region 数字刷新
    /// <summary>
    /// Draws num at once. Digits are collected least significant first, so 305 gives [5, 0, 3]; a
    /// negative num draws a single 0 and records 0 as currentShowNum.
    /// </summary>
    public void refreshShow(int num)
    {
        if (!isInit)
        {
            init();
        }
        ArrayList values = new ArrayList();
        if (num >= 0)
        {
            int gewei = num % 10;
            int shiwei = num / 10;
            values.Add(gewei);
            while (shiwei > 0)
            {
                gewei = shiwei % 10;
                shiwei = shiwei / 10;
                values.Add(gewei);
            }
            currentShowNum = num;
        }
        else
        {
            values.Add(0);
            currentShowNum = 0;
        }
        int count = values.Count;
        // A sound plays only for positive values while showMusicEffect is set.
        if (showMusicEffect && num > 0)
        {
            G_MusicManager.playEffectMusic("sys06", true, false, 0, 0);
        }
        switch (anchor)
        {
            case AnchorType.left:
                // The left anchor reads digits from the end, so the most significant digit sits in
                // slot 0. With a sign, slot 0 holds the sign and the digits move one slot along.
                if (symbolType == SymbolType.none)
                {
                    for (int i = 0; i < countIcon; i++)
                    {
                        if (i < count)
                        {
                            numIcons[i].gameObject.SetActive(true);
                            numIcons[i].spriteName = prefix + values[count - 1 - i].ToString();
                        }
                        else
                        {
                            numIcons[i].gameObject.SetActive(false);
                        }
                    }
                }
                else
                {
                    string symbolName = string.Empty;
                    if (symbolType == SymbolType.plus)
                    {
                        symbolName = plusSpriteName;
                    }
                    else
                    {
                        symbolName = reduceSpriteName;
                    }
                    for (int i = 0; i < countIcon; i++)
                    {
                        if (i == 0)
                        {
                            numIcons[i].gameObject.SetActive(true);
                            numIcons[i].spriteName = symbolName;
                        }
                        else if (i <= count)
                        {
                            numIcons[i].gameObject.SetActive(true);
                            numIcons[i].spriteName = prefix + values[count - i].ToString();
                        }
                        else
                        {
                            numIcons[i].gameObject.SetActive(false);
                        }
                    }
                }
                break;
            case AnchorType.center:
                // Each value lays out all slots again and hides them, choosing the even or odd
                // origin by glyph count; glyphs then start offset slots in. With 7 slots and 3
                // digits: odd origin 60, offset 2, digits in slots 2 to 4 and the least
                // significant digit in slot 2.
                int offset = 0;
                int showCount = count;
                if (symbolType != SymbolType.none)
                {
                    showCount++;
                }
                if (showCount % 2 == 0)
                {
                    resetState(centerEvenStartPos, -1f * currentGain);
                }
                else
                {
                    resetState(centerOddStartPos, -1f * currentGain);
                }
                offset = (countIcon - showCount) / 2;
                if (symbolType == SymbolType.none)
                {
                    for (int i = 0; i < count; i++)
                    {
                        numIcons[i + offset].gameObject.SetActive(true);
                        numIcons[i + offset].spriteName = prefix + values[i].ToString();
                    }
                }
                else
                {
                    string symbolName = string.Empty;
                    if (symbolType == SymbolType.plus)
                    {
                        symbolName = plusSpriteName;
                    }
                    else
                    {
                        symbolName = reduceSpriteName;
                    }
                    // With a sign, this loop covers showCount slots, so the sign takes one and all
                    // count digits are drawn.
                    for (int i = 0; i < showCount; i++)
                    {
                        if (i == 0)
                        {
                            numIcons[i + offset].gameObject.SetActive(true);
                            numIcons[i + offset].spriteName = symbolName;
                        }
                        else
                        {
                            numIcons[i + offset].gameObject.SetActive(true);
                            numIcons[i + offset].spriteName = prefix + values[i - 1].ToString();
                        }
                    }
                }
                break;
            case AnchorType.right:
                // The right anchor fills slots from 0 in list order. Because slots run toward
                // negative x, the least significant digit is rightmost, and the sign goes in the
                // slot just after the last digit.
                for (int i = 0; i < countIcon; i++)
                {
                    if (i < count)
                    {
                        numIcons[i].gameObject.SetActive(true);
                        numIcons[i].spriteName = prefix + values[i].ToString();
                    }
                    else if (i == count && symbolType != SymbolType.none)
                    {
                        string symbolName = string.Empty;
                        if (symbolType == SymbolType.plus)
                        {
                            symbolName = plusSpriteName;
                        }
                        else
                        {
                            symbolName = reduceSpriteName;
                        }
                        numIcons[i].gameObject.SetActive(true);
                        numIcons[i].spriteName = symbolName;
                    }
                    else
                    {
                        numIcons[i].gameObject.SetActive(false);
                    }
                }
                break;
        }
    }
    #endregion

    public void showReduceAnim()
    {
    }

    /// <summary>
    /// While a count is running or pending, draws its final value at once, stops Update stepping
    /// and fires the finish callback. The callback is cleared afterwards even when there was
    /// nothing to skip.
    /// </summary>
    public void skipRefreshAnim()
    {
        if (currentIndex < totalNums)
        {
            currentIndex = totalNums - 1;
            isShowNum = false;
            startRefreshTime = 0f;
            refreshShow(showNums[currentIndex]);
            if (changeNumFinish != null)
            {
                changeNumFinish();
            }
        }
        changeNumFinish = null;
    }

    /// <summary>
    /// Finishes any count first, so the faded glyphs show the final value; only slots active in the
    /// hierarchy are animated.
    /// </summary>
    public void showAlphaAnim(float duration, float fromAlpha, float toAlpha)
    {
        skipRefreshAnim();
        int length = numIcons.Length;
        for (int i = 0; i < length; i++)
        {
            GameObject iconObj = numIcons[i].gameObject;
            if (iconObj.activeInHierarchy)
            {
                Z_Tools.playAlphaAnim(iconObj, duration, fromAlpha, toAlpha, 1);
            }
        }
    }

    /// <summary>
    /// Recolors every slot, hidden ones included, replacing the color that init chose from
    /// colorType.
    /// </summary>
    public void setColor(Color32 numColor)
    {
        int length = numIcons.Length;
        for (int i = 0; i < length; i++)
        {
            numIcons[i].color = numColor;
        }
    }
    #endregion

    public enum AnchorType
    {
        left = 0,
        center = 1,
        right = 2,
    }

    public enum ColorType
    {
        white = 0,
        black = 1,
        red = 2,
        green = 3,
        yellow = 4,
    }

    public enum IconType
    {
        icon1 = 0,
        icon2 = 1,
        icon3 = 2,
        icon4 = 3,
    }

    /// <summary>
    /// Any value other than none draws a sign sprite: plus uses 'plus' and every other value uses
    /// 'reduce'.
    /// </summary>
    public enum SymbolType
    {
        none = 0,
        plus = 1,
        reduce = 2,
    }
}
