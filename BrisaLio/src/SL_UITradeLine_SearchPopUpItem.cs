/*
 * One option in the search popup list; SL_UITradeLine_SearchManager fills its fields when spawning
 * it. A click highlights only this item, stores its index as the condition for its filter type,
 * shows its text on the header label and collapses the popup.
 */
using UnityEngine;

public class SL_UITradeLine_SearchPopUpItem : MonoBehaviour
{
	[HideInInspector]
	public int m_nGoodsIndex;
	[HideInInspector]
	public SL_UITradeLine_SearchPopUpManager m_cSearchPopUpManager = null;
	[HideInInspector]
	public SL_UITradeLine_SearchManager m_cSearchManager = null;
	
	[HideInInspector]
	public UILabel m_labelShow;
	
	[HideInInspector]
	public string m_strGoodsKey = string.Empty;
	[HideInInspector]
	public string m_strGoodsShowContext = string.Empty;
	[HideInInspector]
	public string m_strSearchFilterType = string.Empty;
	
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
	void OnClick()
	{
		m_cSearchManager.ResetSearchUIItem();
		GameObject selected = transform.FindChild("Sprite_Selected").gameObject;
		selected.SetActive(true);
		
		// m_strSearchFilterType is one of the four fixed condition keys, so this overwrites an
		// existing entry.
		m_cSearchManager.m_dicSearchConditionInfo[m_strSearchFilterType] = m_nGoodsIndex;
		
		// [00ff00] and [-] are NGUI inline colour markup, tinting only this text green.
		m_labelShow.text = "[00ff00]" + m_strGoodsShowContext + "[-]";
		
		// A new kind invalidates part, rank and level, whose options depend on it, so those
		// conditions and labels are reset.
		if(m_strSearchFilterType.Equals("GoodsKind"))
		{
			m_cSearchManager.m_strCurrentSelectGoodsKind = m_strGoodsKey;
			m_cSearchManager.m_labelGoodsPartShow.text = Z_Tools.ui_chars_get("zanwutiaojian");
			m_cSearchManager.m_labelGoodsRankShow.text = Z_Tools.ui_chars_get("zanwutiaojian");
			m_cSearchManager.m_labelGoodsLevelShow.text = Z_Tools.ui_chars_get("zanwutiaojian");
			m_cSearchManager.m_dicSearchConditionInfo["GoodsPart"] = -1;
			m_cSearchManager.m_dicSearchConditionInfo["GoodsRank"] = -1;
			m_cSearchManager.m_dicSearchConditionInfo["GoodsLevel"] = -1;
		}
		m_cSearchPopUpManager.OnClickInpand();
	}
}
