/*
 * Goods-list tab panel: the first ShowWindow looks up its search, search pop-up and trade-info
 * managers, because Init runs only while m_cSearchManager is null. It then activates the panel at
 * its parent's origin. CloseWindow moves it far off-screen and deactivates it.
 */
using UnityEngine;

public class SL_UITradeLine_GoodsListManager : MonoBehaviour {
	
	public GameObject m_objSearch;
	[HideInInspector]
	public SL_UITradeLine_SearchManager m_cSearchManager;
	public GameObject m_objSearchPopUp;
	[HideInInspector]
	public SL_UITradeLine_SearchPopUpManager m_cSearchPopUpManager;
	
	public GameObject m_objTradeInfo;
	[HideInInspector]
	public SL_UITradeLine_GoodsTradeInfoManager m_cGoodsTradeInfoManager;
	
	void Start()
	{
	}
	
	public void Init()
	{
		m_cSearchManager = m_objSearch.GetComponent<SL_UITradeLine_SearchManager>();
		m_cSearchPopUpManager = m_objSearchPopUp.GetComponent<SL_UITradeLine_SearchPopUpManager>();
		
		m_cGoodsTradeInfoManager = m_objTradeInfo.GetComponent<SL_UITradeLine_GoodsTradeInfoManager>();
	}
	
	public void ShowWindow()
	{
		if(m_cSearchManager == null)
		{
			Init();
		}
		gameObject.SetActive(true);
		transform.localPosition = Vector3.zero;
	}
	
	public void CloseWindow()
	{
		transform.localPosition = new Vector3(100000f, 100000f, 0f);
		gameObject.SetActive(false);
	}
}
