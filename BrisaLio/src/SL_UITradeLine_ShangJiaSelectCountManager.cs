/*
 * Runs the dialog for choosing how many of a stacked item to sell, and writes the choice straight
 * into the sale panel's m_nShangJiaCount. ShowWindow sets the static bounds g_maxnumber and
 * g_minnumber from the stack size. OnSubmit parses the typed text and clamps it to those bounds,
 * and each step button runs OnSubmit first so it starts from the typed value. OnClickSure shows
 * the count on the sale panel and rebuilds its grid with the remaining stack; OnClickCancel drops
 * the selection instead.
 */
using UnityEngine;

public class SL_UITradeLine_ShangJiaSelectCountManager : MonoBehaviour
{
    public UISprite m_sprItemIcon;      //物品的icon
    public UISprite m_sprItemLvIcon;    //物品的品质
    public UILabel m_labelCount;        //物品的数量
    public UIInput m_numberinput;
    /// <summary>
    /// These bounds are static, so every instance shares them. g_minnumber stays 0 until the first
    /// ShowWindow sets it to 1.
    /// </summary>
    public static int g_maxnumber = 0;
    public static int g_minnumber;

    public UILabel label_name;          //物品的名字

    public Transform m_tranShangJia;    //上架物品
    [HideInInspector]
    public SL_UITradeLine_ShangJiaManager m_cShangJiaManager;   //挂售面板
    [HideInInspector]
    public S_PackMessage m_cTradePackageMessage;    //交易包裹中的物品信息
    public Z_ItemRankEff item_rank_eff;

    // Use this for initialization
    void Start()
    {
        m_cShangJiaManager = m_tranShangJia.GetComponent<SL_UITradeLine_ShangJiaManager>();
        m_cShangJiaManager.m_nShangJiaCount = g_maxnumber;
    }
    public void OnSubmit(string inputtext)
    {
        m_cShangJiaManager.m_nShangJiaCount = 0;
        // TryParse writes 0 when the text is not a number, and the clamp below then raises it to
        // g_minnumber. For example, with bounds 1..20, "abc" becomes 1 and "99" becomes 20.
        if (int.TryParse(m_numberinput.text, out m_cShangJiaManager.m_nShangJiaCount))
        {
        }

        if (m_cShangJiaManager.m_nShangJiaCount > g_maxnumber)
        {
            m_cShangJiaManager.m_nShangJiaCount = g_maxnumber;
        }
        else if (m_cShangJiaManager.m_nShangJiaCount < g_minnumber)
        {
            m_cShangJiaManager.m_nShangJiaCount = g_minnumber;
        }
        m_numberinput.text = m_cShangJiaManager.m_nShangJiaCount.ToString();
    }
    public void ShowWindow(S_PackMessage packmessage)
    {
        if (m_cShangJiaManager == null)
        {
            m_cShangJiaManager = m_tranShangJia.GetComponent<SL_UITradeLine_ShangJiaManager>();
        }
        gameObject.SetActive(true);
        transform.localPosition = new Vector3(0, 0, -100);
        m_cTradePackageMessage = packmessage;

        // The upper bound is the size of the chosen stack.
        g_maxnumber = m_cTradePackageMessage.m_Number;
        m_cShangJiaManager.m_nShangJiaCount = g_maxnumber;
        g_minnumber = 1;
        // OnSubmit clamps the old input text against the new bounds. The text and the count are
        // then set back to the maximum, so the full stack is selected.
        OnSubmit(m_numberinput.text);
        m_numberinput.text = g_maxnumber.ToString();
        m_cShangJiaManager.m_nShangJiaCount = g_maxnumber;

        // The icon is copied from the sale panel's trade icon, so that icon must be set before
        // this window opens.
        m_sprItemIcon.atlas = m_cShangJiaManager.m_sprTradeIcon.atlas;
        m_sprItemIcon.spriteName = m_cShangJiaManager.m_sprTradeIcon.spriteName;
        m_sprItemLvIcon.spriteName = "itemstate_" + m_cTradePackageMessage.m_itemobj.Rank;
        label_name.text = packmessage.m_itemobj.item_name;
        if (item_rank_eff != null)
        {
            item_rank_eff.Init(m_cTradePackageMessage.m_itemobj.basicID, 0);
        }
    }
    public void CloseWindow()
    {
        transform.localPosition = new Vector3(100000, 100000, 0);
        gameObject.SetActive(false);
    }
    //点击物品图片查看物品详细属性
    void OnClickLookItem()
    {
        if (m_cTradePackageMessage != null)
        {
            if (m_cTradePackageMessage.m_Type == 1)     //装备
            {
                Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, m_cTradePackageMessage.m_PID, null, false, true);
            }
            else
            {
                if (m_cTradePackageMessage.m_itemobj != null)
                {
                    Z_Tip_Manager.getInstants().StartTipUsePopItemInfo(m_cTradePackageMessage.m_itemobj.basicID.ToString(), null, null, m_cTradePackageMessage.m_itemobj, m_cTradePackageMessage.m_PID);
					Z_Tip_Manager.getInstants().tippop_item_type = 99;
                }
            }
        }
    }
    //点击数量减一档
    void OnClickPreMin()
    {
        OnSubmit(m_numberinput.text);
        // Steps down by one, but not below 1.
        m_cShangJiaManager.m_nShangJiaCount--;
        if (m_cShangJiaManager.m_nShangJiaCount < 1)
        {
            m_cShangJiaManager.m_nShangJiaCount = 1;
        }
        m_numberinput.text = m_cShangJiaManager.m_nShangJiaCount.ToString();
    }
    //点击数量减最大
    void OnClickPreMax()
    {
        OnSubmit(m_numberinput.text);
        // Jumps to the minimum of 1.
        m_cShangJiaManager.m_nShangJiaCount = 1;
        m_numberinput.text = m_cShangJiaManager.m_nShangJiaCount.ToString();
    }
    //点击数量加一档
    void OnClickNextMin()
    {
        OnSubmit(m_numberinput.text);
        m_cShangJiaManager.m_nShangJiaCount++;
        // Steps up by one, capped at the stack size.
        if (m_cShangJiaManager.m_nShangJiaCount > m_cTradePackageMessage.m_Number)
        {
            m_cShangJiaManager.m_nShangJiaCount = m_cTradePackageMessage.m_Number;
        }
        m_numberinput.text = m_cShangJiaManager.m_nShangJiaCount.ToString();
    }
    //点击数量加最大
    void OnClickNextMax()
    {
        OnSubmit(m_numberinput.text);
        m_cShangJiaManager.m_nShangJiaCount = m_cTradePackageMessage.m_Number;
        m_numberinput.text = m_cShangJiaManager.m_nShangJiaCount.ToString();
    }
    void OnClickSure()
    {
        #region 可能输入错误
        // The count is clamped to 1..stack size again before it is used.
        if (m_cShangJiaManager.m_nShangJiaCount > m_cTradePackageMessage.m_Number)//可能输入错误
        {
            m_cShangJiaManager.m_nShangJiaCount = m_cTradePackageMessage.m_Number;
        }
        if (m_cShangJiaManager.m_nShangJiaCount < 1)
        {
            m_cShangJiaManager.m_nShangJiaCount = 1;
        }
        #endregion

        m_cShangJiaManager.m_labelCount.text = "x" + m_cShangJiaManager.m_nShangJiaCount.ToString();
        // Passing the PID and count makes that item's tile show what is left, for example 15 of 20
        // when 5 are listed.
        m_cShangJiaManager.InitPackgeItemUI(m_cTradePackageMessage.m_PID, m_cShangJiaManager.m_nShangJiaCount);
        CloseWindow();
    }
    void OnClickCancel()
    {
        // Cancel clears the chosen item and rebuilds the grid with full counts.
        m_cShangJiaManager.ClearSelect();
        m_cShangJiaManager.InitPackgeItemUI();
        CloseWindow();
    }
}
