using UnityEngine;

/// <summary>
/// Trade-market notice and confirm dialog. Callers set the static title and content first, then
/// call ShowTips, or set s_bRefresh so the notice opens on the next Update.
/// </summary>
public class SL_UITradeLine_TipsManager : MonoBehaviour
{
    //交易行的提示信息
    public UILabel m_labelTitle;        //tips的标题
    public UILabel m_labelContent;      //tips的内容
    public GameObject m_objSure;        //确定按钮
    public GameObject m_objCannel;    //取消按钮

    [HideInInspector]
    public static string s_strShowTitle = string.Empty;     //标题
    [HideInInspector]
    public static string s_strShowContent = string.Empty;   //信息内容

    [HideInInspector]
    public static int s_nExcuteType;                        //执行类型1：有执行参数和执行方法 2：只有执行方法

    public static bool s_bRefresh = false ;

    private System.Action<SL_SaleTradeInfo> m_pfExecuteFun1;    //执行的方法
    private System.Action m_pfExecuteFun2;                      //执行的方法
    private SL_SaleTradeInfo m_cSaleTradeInfoParam;             //执行的参数方法
    /// <summary>
    /// 修改刷新状态
    /// </summary>
    /// <param name="s_b"></param>
    public static void SetBRefresh(bool s_b) 
    {
        Debug.LogError("SetBRefresh  true");
        SL_UITradeLine_TipsManager.s_bRefresh = s_b;
    }
    // Use this for initialization
    void Start()
    {
        
    }
	/// <summary>
	/// Static code can request a plain notice by setting the flag, and the instance shows it once
	/// from the main loop.
	/// </summary>
	void Update(){
		//如果需要刷新就刷新一次变量中的值

		if(s_bRefresh == true){
            s_bRefresh = false;
            //刷新功能
            ShowTips();
		}
	}
    /// <summary>
    /// 传入参数后显示哪些按钮
    /// </summary>
    /// <param name="type">按钮类型</param>
    public void ShowSureAndCancelByTyte(int type)
    { 
        //按钮显示规则：0.全部显示
        //              1.只有确定
        //              2.只有取消
        //              3.没有按钮
        switch (type) 
        {
            case 0: { m_objSure.SetActive(true); m_objCannel.SetActive(true); break; }
            case 1: { m_objSure.SetActive(true); m_objCannel.SetActive(false); break; }
            case 2: { m_objSure.SetActive(false); m_objCannel.SetActive(true); break; }
            case 3: { m_objSure.SetActive(false); m_objCannel.SetActive(false); break; }
        }
    }
	/// <summary>
	/// 弹出包含参数的取消确认框
	/// </summary>
	/// <param name="pfFun">Pf fun.</param>
	/// <param name="sti">Sti.</param>
    void ShowWindow(System.Action<SL_SaleTradeInfo> pfFun, SL_SaleTradeInfo sti)
    {
        transform.localPosition = new Vector3(0, 0, -64);
        m_pfExecuteFun1 = pfFun;
        m_cSaleTradeInfoParam = sti;
        gameObject.SetActive(true);
    }
	/// <summary>
	/// 包括无参数
	/// </summary>
	/// <param name="pfFun">Pf fun.</param>
    void ShowWindow(System.Action pfFun)
    {
        transform.localPosition = new Vector3(0, 0, -64);
        m_pfExecuteFun2 = pfFun;
        gameObject.SetActive(true);
    }

	/// <summary>
	/// 关闭
	/// </summary>
	/// <param name="sti">Sti.</param>
    void CloseWindow(SL_SaleTradeInfo sti)
    {
        // Closing only moves the dialog off screen and resets the button layout and execute type.
        // The object stays active, so Update keeps watching s_bRefresh.
        transform.localPosition = new Vector3(100000, 100000, 0);
        s_nExcuteType = 0;
        ShowSureAndCancelByTyte(0);   
    }
	/// <summary>
	/// 真开始赋值显示没有参数方法的
	/// </summary>
    public void ShowTips()
    {
        // A plain notice shows only the Sure button. The execute type is set to 0, so the stored
        // CloseWindow callback is not called through Sure.
        m_labelTitle.text = s_strShowTitle;
        m_labelContent.text = s_strShowContent;
        s_nExcuteType = 0;
        ShowSureAndCancelByTyte(1);              
        ShowWindow(CloseWindow, null);
    }
	/// <summary>
	/// 真开始赋值显示有参数方法的
	/// </summary>
	/// <param name="pfFun">Pf fun.</param>
	/// <param name="sti">Sti.</param>
    public void ShowTips(System.Action<SL_SaleTradeInfo> pfFun, SL_SaleTradeInfo sti)
    {
        m_labelTitle.text = s_strShowTitle;       
        m_labelContent.text = s_strShowContent;  
        s_nExcuteType = 1;
        ShowSureAndCancelByTyte(0);              
        ShowWindow(pfFun, sti);
    }
	/// <summary>
	/// 真开始赋值显示没有参数方法的
	/// </summary>
	/// <param name="pfFun">Pf fun.</param>
    public void ShowTips(System.Action pfFun)
    {
        m_labelTitle.text = s_strShowTitle;
        m_labelContent.text = s_strShowContent;
        s_nExcuteType = 2;
        ShowSureAndCancelByTyte(0);
        ShowWindow(pfFun);
    }
    void OnClickClose()
    {
        CloseWindow(null);
    }
    /// <summary>
    /// The callback runs before the dialog closes, so the callback can still see the current static
    /// state.
    /// </summary>
    void OnClickSure()
    {
        if (s_nExcuteType == 1)
        {
            m_pfExecuteFun1(m_cSaleTradeInfoParam);
        }
        else if (s_nExcuteType == 2)
        {
            m_pfExecuteFun2();
        }
        CloseWindow(null);
    }
    void OnClickCancel()
    {
        CloseWindow(null);
    }

}
