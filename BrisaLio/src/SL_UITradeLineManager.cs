/*
 * Runs a trade window with two tabs, a goods list and the player's own trades, which the click
 * handlers switch between and setbg highlights. ShowWindow must run first: Init caches both tab
 * managers and registers trade info with the player trade-info manager once per instance, and the
 * handlers depend on those managers. The static s_strTipInfo and s_colorTipInfo act as a mailbox
 * that any code can fill and that Update shows once. CloseWindow destroys the object, so each
 * opening needs a fresh instance.
 */
using UnityEngine;
using System;
public class SL_UITradeLineManager : MonoBehaviour {
	public GameObject m_objGoodsList;
	[HideInInspector]
	public SL_UITradeLine_GoodsListManager m_cGoodsListManager;
	public GameObject m_objMyTrade;
	[HideInInspector]
	public SL_UITradeLine_MyTradeManager m_cMyTradeManager;

	/// <summary>
	/// A non-null string means a tip is waiting to be shown. Set the colour together with it,
	/// because Update reads both on the next frame.
	/// </summary>
	[HideInInspector]
	public static string s_strTipInfo;
	[HideInInspector]
	public static Color s_colorTipInfo;

	public UISprite[] m_menuebgs;
	public UISprite[] m_menuetitles;
	public Vector3[] m_titlesize;
	public BoxCollider[] m_titlecoliders;
	public G_NumberTipsPanelManager myTrade_numTip;


	void Start()
	{
	}

	void Init()
	{
		if(m_cGoodsListManager == null)
		{
			m_cGoodsListManager = m_objGoodsList.GetComponent<SL_UITradeLine_GoodsListManager>();
			m_cMyTradeManager = m_objMyTrade.GetComponent<SL_UITradeLine_MyTradeManager>();

			Z_Player_Manager.getInstants().getPlayerTradeInfoManager().RegisterPlayerTradeInfo();
		}
	}

	void Update()
	{
		if(s_strTipInfo != null)
		{
			Z_Tip_Manager.getInstants().StartTipLabel(s_strTipInfo, s_colorTipInfo, 0f);
			s_strTipInfo = null;
		}
		
		// This is read again every frame, so the completed-trade badge follows changes made
		// elsewhere.
		int num =Const.Trade_Complete_TotalNum();
		myTrade_numTip.refreshNumber(num,false);
	}

	public void ShowWindow()
	{
		C_CommMainbgManager.SetShow(0, true);
		gameObject.SetActive(true);
		Init();
		OnClickGoodsList();
		// 调整此窗口显示的位置
		transform.localPosition = new Vector3(0f, 0f, -200f);
	}

	public void CloseWindow()
	{
		C_CommMainbgManager.SetHide();
		Const.setGameActorControl(true);
		transform.localPosition = new Vector3(100000f, 100000f, 0f);
		gameObject.SetActive(false);
		if(null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(CloseWindow);
			
		}
		
		
		Destroy(gameObject);
	}

	void OnClickClose()
	{
		CloseWindow();
	}

	void OnClickGoodsList()
	{
		setbg(0);
		m_cMyTradeManager.CloseWindow();
		m_cGoodsListManager.ShowWindow();
		// This works only because the ShowWindow call just above ran Init, which fills
		// m_cGoodsTradeInfoManager.
		m_cGoodsListManager.m_cGoodsTradeInfoManager.ClearTradeInfoUI();
		SL_UITradeLine_SearchManager.s_bRefresh = true;
	}

	void OnClickMyTrade()
	{
		setbg(1);
		m_cGoodsListManager.CloseWindow();
		m_cMyTradeManager.ShowWindow();
		Z_Player_Manager.getInstants().getPlayerTradeInfoManager().FindOwnTradeInfo();
	}

	/// <summary>
	/// Every tab is first reset to unselected: "1" in its sprite name becomes "2", its title moves
	/// down to y -2 and is scaled by the unselected factor, and its collider is turned on. The
	/// chosen index then gets the reverse, with its collider off, so the active tab ignores clicks.
	/// The index must be valid in all four arrays. For example, a sprite named "tab_1" becomes
	/// "tab_2".
	/// </summary>
	public void setbg(int index)
	{
		for(int i=0;i<m_menuebgs.Length;i++)
		{
			m_menuebgs[i].spriteName = m_menuebgs[i].spriteName.Replace("1", "2"); 
			m_menuetitles[i].transform.localPosition = new Vector3(0,-2,-4);
			m_menuetitles[i].transform.localScale = new Vector3(m_titlesize[i].x * Const.btn_noselect_suo,m_titlesize[i].y * Const.btn_noselect_suo, m_titlesize[i].z);
			m_titlecoliders[i].enabled = true;
		}
		m_menuebgs[index].spriteName = m_menuebgs[index].spriteName.Replace("2", "1"); 
		m_menuetitles[index].transform.localPosition = new Vector3(0,0,-4);
		m_menuetitles[index].transform.localScale = new Vector3(m_titlesize[index].x * Const.btn_select_suo, m_titlesize[index].y * Const.btn_select_suo, m_titlesize[index].z);
		m_titlecoliders[index].enabled = false;

	}
}
