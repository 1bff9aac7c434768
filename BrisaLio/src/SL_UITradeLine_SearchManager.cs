/*
 * Drives the trade-line search panel. It has a name search box and four dependent filters (kind,
 * part, rank, level), whose choices are kept as indices in m_dicSearchConditionInfo and sent to
 * the player's trade-info manager as query conditions. Clicking a filter header queues a collapse
 * on SL_UITradeLine_SearchPopUpManager that carries the header's type. When the slide-in finishes,
 * that manager calls LoadSearchPopUpInfo, which rebuilds the option list from the tables filled in
 * InitSearchPopUpInfo and queues the slide-out. Each spawned SL_UITradeLine_SearchPopUpItem writes
 * its index back into the condition table when clicked. Part, rank and level lists are keyed by
 * the selected kind, so a kind must be chosen first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class SL_UITradeLine_SearchManager : MonoBehaviour
{
	/// <summary>
	/// Public and static, so any code can raise it; Update consumes it once, replays the last
	/// search type and then clears it.
	/// </summary>
	[HideInInspector]
	public static bool s_bRefresh = false;

	public GameObject m_objSearchPopUp;
	[HideInInspector]
	public SL_UITradeLine_SearchPopUpManager m_cSearchPopUpManager = null;

	public UILabel m_labelGoodsKindShow;//物品种类

	public UISprite m_sprGoodsKindJianTou;

	public UILabel m_labelGoodsPartShow;//物品部位

	public UISprite m_sprGoodsPartJianTou;

	public UILabel m_labelGoodsRankShow;//物品品质


	public UISprite m_sprGoodsRankJianTou;

	public UILabel m_labelGoodsLevelShow;//物品等级


	public UISprite m_sprGoodsLevelJianTou;

	public UIInput m_inputSearch;
	public GameObject m_objSearchPopUpDragPanel;

	[HideInInspector]
	public UIDraggablePanel m_panelSearchPopUpDrag = null;
	public UIPanel m_panelSearchPopUp;
	/// <summary>
	/// Captured in Start before any item is loaded; ClearSearchFilterObject restores it so each new
	/// option list starts from the original visible area.
	/// </summary>
	[HideInInspector]
	public Vector4 m_v4SearchPopUpDragClipZone;//拖住面板的初始挤压区域
	public GameObject m_objSearchPopUpTable;
	[HideInInspector]
	public UITable m_tableSearchPopUp;
	public GameObject m_objSearchPopUpItem;
	/// <summary>
	/// Filter type last requested by ShowHighLightJianTou; OnClickInpand empties it, so clicking
	/// the same header again after a collapse reloads the list.
	/// </summary>
	[HideInInspector]
	public string m_strCurrentSearchPage = string.Empty;
	/// <summary>
	/// Key of the chosen kind, set by SL_UITradeLine_SearchPopUpItem; it is the lookup key into the
	/// part, rank and level tables, so it must be non-empty before those lists load.
	/// </summary>
	[HideInInspector]
	public string m_strCurrentSelectGoodsKind = string.Empty;
	/// <summary>
	/// Either GaoJiSearch or Search; it records which search ran last so Update can repeat it.
	/// </summary>
	[HideInInspector]
	public string m_strLastSearchType = "GaoJiSearch";
	private string m_strLastSearchText = string.Empty;

	/// <summary>
	/// Kind key to the index sent as ItemType; the key also names the spawned item and is the
	/// localization key for its label.
	/// </summary>
	Dictionary<string, int> m_dicSearchPopUpGoodsKind; 
	/// <summary>
	/// Per-kind tables keyed by kind key: option key to index for parts and ranks, and the level
	/// values offered for that kind.
	/// </summary>
	Dictionary<string, Dictionary<string, int>> m_dicSearchPopUpGoodsPart;
	Dictionary<string, Dictionary<string, int>> m_dicSearchPopUpRank;
	Dictionary<string, List<int>> m_dicSearchPopUpLevel;

	List<GameObject> m_listSearchPopUpFilterObject;//此处存放面板的内容，以便重新load空间的时候可以删除

	/// <summary>
	/// Keys are fixed to GoodsKind, GoodsPart, GoodsRank and GoodsLevel, the same strings items use
	/// as their filter type when they write here.
	/// </summary>
	[HideInInspector]
	public Dictionary<string, int> m_dicSearchConditionInfo;//此处用来存放各搜索条件的索引 -1表示无条件
	// Use this for initialization
	void Start()
	{
		//此处初始化各个UI控件

		m_cSearchPopUpManager = m_objSearchPopUp.GetComponent<SL_UITradeLine_SearchPopUpManager>();
		m_panelSearchPopUp = m_objSearchPopUpDragPanel.GetComponent<UIPanel>();
		m_v4SearchPopUpDragClipZone = m_panelSearchPopUp.clipRange;
		m_tableSearchPopUp = m_objSearchPopUpTable.GetComponent<UITable>();
		m_panelSearchPopUpDrag = m_objSearchPopUpDragPanel.GetComponent<UIDraggablePanel>();

		m_listSearchPopUpFilterObject = new List<GameObject>();

		InitSearchPopUpInfo();
	}
	/// <summary>
	/// Set to the header type by ShowHighLightJianTou and cleared when a header click collapses an
	/// open popup.
	/// </summary>
	public string str_type = string.Empty;//选择的筛选种类，如果点击的是同一种类型则保持展开状态

	// Update is called once per frame
	void Update()
	{
		// Replays the previous query once per raised flag. Advanced search resends the stored
		// filter conditions. A name search puts the saved text back into the input, because
		// OnClickSearch reads it and then clears it. An empty saved text falls back to advanced
		// search.
		if(s_bRefresh)
		{
			if(m_strLastSearchType.Equals("GaoJiSearch"))
			{
				OnClickGaoJiSearch();
			}
			else if(m_strLastSearchType.Equals("Search"))
			{
				if(m_strLastSearchText.Length == 0)
				{
					m_strLastSearchType = "GaoJiSearch";
					OnClickGaoJiSearch();
				}
				else
				{
					m_inputSearch.text = m_strLastSearchText;
					OnClickSearch();
				}
			}
			s_bRefresh = false;
		}

	}

	//初始化搜索界面中的数据
	public void InitSearchPopUpInfo()
	{
		// Every table is rebuilt from scratch and all four conditions go back to -1, so calling
		// this again discards any selection.
		m_dicSearchPopUpGoodsKind = new Dictionary<string, int>();
		m_dicSearchPopUpGoodsPart = new Dictionary<string, Dictionary<string, int>>();
		m_dicSearchPopUpRank = new Dictionary<string, Dictionary<string, int>>();
		m_dicSearchPopUpLevel = new Dictionary<string, List<int>>();
		m_dicSearchConditionInfo = new Dictionary<string, int>();

		m_dicSearchConditionInfo.Add("GoodsKind", -1);
		m_dicSearchConditionInfo.Add("GoodsPart", -1);
		m_dicSearchConditionInfo.Add("GoodsRank", -1);
		m_dicSearchConditionInfo.Add("GoodsLevel", -1);

		m_dicSearchPopUpGoodsKind.Add("daoju", 0);
		m_dicSearchPopUpGoodsKind.Add("cailiao", 1);
		m_dicSearchPopUpGoodsKind.Add("zhuangbei", 2);
		m_dicSearchPopUpGoodsKind.Add("hun", 4);

		// Gives every kind its own empty part, rank and level containers, so the lookups in
		// LoadSearchPopUpInfo find an entry for any selectable kind.
		foreach(KeyValuePair<string, int> kvp in m_dicSearchPopUpGoodsKind)
		{
			if(m_dicSearchPopUpGoodsPart.ContainsKey(kvp.Key) == false)
			{
				Dictionary<string, int> dic = new Dictionary<string, int>();
				Dictionary<string, int> dicRank = new Dictionary<string, int>();
				List<int> listlevel = new List<int>();

				m_dicSearchPopUpGoodsPart.Add(kvp.Key, dic);
				m_dicSearchPopUpRank.Add(kvp.Key, dicRank);
				m_dicSearchPopUpLevel.Add(kvp.Key, listlevel);
			}
		}
		foreach(KeyValuePair<string, Dictionary<string, int>> kvp in m_dicSearchPopUpGoodsPart)
		{
			Dictionary<string, int> dic = kvp.Value;

			if(kvp.Key.Equals("daoju"))
			{
				dic.Add("zengqianglei", 1);
				dic.Add("huifulei", 2);
				dic.Add("baoxianglei", 3);
			}
			else if(kvp.Key.Equals("cailiao"))
			{
				dic.Add("cailiao", 1);
				dic.Add("tuzhi", 2);
				dic.Add("suipian", 3);
				dic.Add("qianghuaji", 4);
				dic.Add("duanzaoxiaohaocailiao", 5);
				dic.Add("duanzaoxiyoucailiao", 6);
				dic.Add("putongchongwusiliao", 7);
				dic.Add("gaojichongwusiliao", 8);
			}
			else if(kvp.Key.Equals("zhuangbei"))
			{
				// Equipment parts start at 0 while the other kinds start at 1; the value is sent
				// unchanged as ItemPart.
				dic.Add("wuqi", 0);
				dic.Add("shangzhuang", 1);
				dic.Add("shiwu", 2);
				dic.Add("bibu", 3);
				dic.Add("xiazhuang", 4);
				dic.Add("xiezi", 5);
				dic.Add("xiangliang", 6);
				dic.Add("jiezhi", 7);
			}
			else if(kvp.Key.Equals("hun"))
			{
				dic.Add("putonghun", 1);
				dic.Add("jingyinghun", 2);
				dic.Add("bosshun", 3);
				dic.Add("juebanhun", 4);
			}
		}
		foreach(KeyValuePair<string, Dictionary<string, int>> kvp in m_dicSearchPopUpRank)
		{
			Dictionary<string, int> dic = kvp.Value;

			// Every kind gets the same five ranks, 0 through 4, sent as ItemRank.
			dic.Add("putongpinzhi", 0);
			dic.Add("jingliangpinzhi", 1);
			dic.Add("xiyoupinzhi", 2);
			dic.Add("chuanshuopinzhi", 3);
			dic.Add("honghuangpinzhi", 4);
		}
		foreach(KeyValuePair<string, List<int>> kvp in m_dicSearchPopUpLevel)
		{
			List<int> listlevel = kvp.Value;

			// Equipment offers thirteen levels from 0 to 60 in steps of 5; every other kind offers
			// only 1, so its level list has a single entry.
			if(kvp.Key.Equals("zhuangbei"))
			{
				listlevel.Add(0);
				listlevel.Add(5);
				listlevel.Add(10);
				listlevel.Add(15);
				listlevel.Add(20);
				listlevel.Add(25);
				listlevel.Add(30);
				listlevel.Add(35);
				listlevel.Add(40);
				listlevel.Add(45);
				listlevel.Add(50);
				listlevel.Add(55);
				listlevel.Add(60);
			}
			else
			{
				listlevel.Add(1);
			}
		}
	}

	public void ClearSearchFilterObject()
	{
		// i never advances: each pass removes element 0 and destroys it, so the loop ends when the
		// list is empty.
		for(int i = 0; i < m_listSearchPopUpFilterObject.Count; )
		{
			GameObject obj = m_listSearchPopUpFilterObject[i];
			m_listSearchPopUpFilterObject.Remove(obj);
			GameObject.Destroy(obj);
			obj = null;
		}
		// After the items go, the drag panel is reset and any SpringPanel still animating it is
		// removed. Its position and clip range then return to the values saved in Start, so the
		// next list opens at the top.
		m_panelSearchPopUpDrag.ResetPosition();
		SpringPanel sp = m_objSearchPopUpDragPanel.GetComponent<SpringPanel>();
		if(null != sp)
		{
			GameObject.Destroy(sp);
			sp = null;		
		}
		m_objSearchPopUpDragPanel.transform.localPosition = Vector3.zero;
		m_panelSearchPopUp.clipRange = m_v4SearchPopUpDragClipZone;
	}

	/// <summary>
	/// Puts all four header arrows back to zero rotation; ShowHighLightJianTou calls it first, so
	/// only one arrow is flipped at a time.
	/// </summary>
	public void ShowNormalJianTou()
	{
		m_sprGoodsKindJianTou.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		m_sprGoodsPartJianTou.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		m_sprGoodsRankJianTou.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		m_sprGoodsLevelJianTou.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
	}
	public void ShowHighLightJianTou(string strType)
	{
		ShowNormalJianTou();
		str_type = strType;
		// The chosen header's arrow is turned 180 degrees about Y, mirroring it.
		if(strType.Equals("GoodsKind"))
		{
			m_sprGoodsKindJianTou.transform.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
		}
		else if(strType.Equals("GoodsPart"))
		{
			m_sprGoodsPartJianTou.transform.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
		}
		else if(strType.Equals("GoodsRank"))
		{
			m_sprGoodsRankJianTou.transform.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
		}
		else if(strType.Equals("GoodsLevel"))
		{
			m_sprGoodsLevelJianTou.transform.localEulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
		}
		// Only a new filter type queues the collapse that carries strType; when it finishes, the
		// popup manager passes strType to LoadSearchPopUpInfo. An unchanged type queues nothing.
		if(m_strCurrentSearchPage.Equals(strType) == false)
		{
			m_cSearchPopUpManager.AddMoveState(SL_UITradeLine_SearchPopUpManager.UIMOVESTATE.INPAND, strType);
		}
		m_strCurrentSearchPage = strType;
	}

	/// <summary>
	/// Hides the selection highlight of every item in the current list, so a clicked item can then
	/// show only its own.
	/// </summary>
	public void ResetSearchUIItem()
	{
		foreach(GameObject child in m_listSearchPopUpFilterObject)
		{
			GameObject child1 = child.transform.FindChild("Sprite_Selected").gameObject;
			child1.SetActive(false);
		}
	}

	/// <summary>
	/// Spawns one option per dictionary entry under the table. The entry key becomes the object
	/// name, the localization key for the label and m_strGoodsKey. The value is the index the item
	/// writes under strkey, e.g. GoodsRank with xiyoupinzhi stores 2.
	/// </summary>
	public void LoadSearchPopUpItem(string strkey, Dictionary<string, int> dicInfo)
	{
		foreach(KeyValuePair<string, int> kvp in dicInfo)
		{
			GameObject obj = Instantiate(m_objSearchPopUpItem) as GameObject;
			SL_UITradeLine_SearchPopUpItem script = obj.GetComponent<SL_UITradeLine_SearchPopUpItem>();
			UILabel label = obj.transform.FindChild("Label").GetComponent<UILabel>();
			obj.transform.parent = m_objSearchPopUpTable.transform;
			obj.name = kvp.Key;
			obj.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
			obj.transform.localScale = Vector3.one;
			//此处隐藏高亮图标
			GameObject child = obj.transform.FindChild("Sprite_Selected").gameObject;
			child.SetActive(false);
			label.text = Z_Tools.ui_chars_get(kvp.Key);
			script.m_strGoodsKey = kvp.Key;
			script.m_strGoodsShowContext = label.text;
			script.m_nGoodsIndex = kvp.Value;
			script.m_cSearchManager = this;
			script.m_cSearchPopUpManager = m_cSearchPopUpManager;
			script.m_strSearchFilterType = strkey;
			// Only kind, part and rank are matched here; level items come from the list overload.
			if(strkey.Equals("GoodsKind"))
			{
				script.m_labelShow = m_labelGoodsKindShow;
			}
			else if(strkey.Equals("GoodsPart"))
			{
				script.m_labelShow = m_labelGoodsPartShow;
			}
			else if(strkey.Equals("GoodsRank"))
			{
				script.m_labelShow = m_labelGoodsRankShow;
			}
			m_listSearchPopUpFilterObject.Add(obj);
		}
	}
	/// <summary>
	/// Each level number becomes its own item, e.g. 15 gives object level15, a label of the
	/// localized level text followed by 15, and index 15 stored for GoodsLevel.
	/// </summary>
	public void LoadSearchPopUpItem(List<int> listInfo)
	{
		foreach(int i in listInfo)
		{
			GameObject obj = Instantiate(m_objSearchPopUpItem, Vector3.zero, Quaternion.identity) as GameObject;
			SL_UITradeLine_SearchPopUpItem script = obj.GetComponent<SL_UITradeLine_SearchPopUpItem>();
			UILabel label = obj.transform.FindChild("Label").GetComponent<UILabel>();
			obj.transform.parent = m_objSearchPopUpTable.transform;
			obj.name = "level" + i.ToString();
			obj.transform.localPosition = new Vector3(0.0f, 0.0f, -1.0f);
			obj.transform.localScale = Vector3.one;
			//此处隐藏高亮图标
			GameObject child = obj.transform.FindChild("Sprite_Selected").gameObject;
			child.SetActive(false);
			label.text = Z_Tools.ui_chars_get("level") + i.ToString();
			script.m_strGoodsKey = "level";
			script.m_strGoodsShowContext = label.text;
			script.m_nGoodsIndex = i;
			script.m_cSearchManager = this;
			script.m_cSearchPopUpManager = m_cSearchPopUpManager;
			script.m_labelShow = m_labelGoodsLevelShow;
			script.m_strSearchFilterType = "GoodsLevel";
			m_listSearchPopUpFilterObject.Add(obj);
		}
	}

	/// <summary>
	/// Null is the message carried by the collapse that follows an expansion, so it only ends the
	/// animation without rebuilding. Otherwise the old items are destroyed, the list for strmessage
	/// is built and an expansion is queued with a null message.
	/// </summary>
	public void LoadSearchPopUpInfo(string strmessage)
	{
		if(null == strmessage)
		{
			return;
		}
		ClearSearchFilterObject();
		if(strmessage.Equals("GoodsKind"))
		{
			LoadSearchPopUpItem(strmessage, m_dicSearchPopUpGoodsKind);
		}
		else if(strmessage.Equals("GoodsPart"))
		{
			// Indexing by m_strCurrentSelectGoodsKind needs a chosen kind, which the header click
			// handlers check before queuing these types.
			LoadSearchPopUpItem(strmessage, m_dicSearchPopUpGoodsPart[m_strCurrentSelectGoodsKind]);
		}
		else if(strmessage.Equals("GoodsRank"))
		{
			LoadSearchPopUpItem(strmessage, m_dicSearchPopUpRank[m_strCurrentSelectGoodsKind]);
		}
		else if(strmessage.Equals("GoodsLevel"))
		{
			LoadSearchPopUpItem(m_dicSearchPopUpLevel[m_strCurrentSelectGoodsKind]);
		}
		StartCoroutine(RefreshSearchPopUpTables());
		m_cSearchPopUpManager.AddMoveState(SL_UITradeLine_SearchPopUpManager.UIMOVESTATE.EXPAND, null);
	}

	/// <summary>
	/// Waits briefly before laying out the table, since Destroy takes effect only at the end of the
	/// frame and the old items would still be counted as children.
	/// </summary>
	IEnumerator RefreshSearchPopUpTables()
	{
		yield return new WaitForSeconds(0.01f);
		m_tableSearchPopUp.Reposition();

	}


	/// <summary>
	/// Adds one equality condition for each filter that is not -1, with the stored index as the
	/// value. For example, kind zhuangbei (2) with level 15 and nothing else gives ItemType = 2 and
	/// ItemLevel = 15. The query then runs with the trade manager's m_nCurrentPage and 10.
	/// </summary>
	void OnClickGaoJiSearch()
	{
		SL_Player_TradeInfoManager cTradeInfo = Z_Player_Manager.getInstants().getPlayerTradeInfoManager();

		foreach(KeyValuePair<string, int> kvp in m_dicSearchConditionInfo)
		{
			if(kvp.Value != -1)
			{
				if(kvp.Key.Equals("GoodsKind"))
				{
					cTradeInfo.AddFindTradeCondition("ItemType", "=", kvp.Value.ToString());
				}
				else if(kvp.Key.Equals("GoodsPart"))
				{
					cTradeInfo.AddFindTradeCondition("ItemPart", "=", kvp.Value.ToString());
				}
				else if(kvp.Key.Equals("GoodsRank"))
				{
					cTradeInfo.AddFindTradeCondition("ItemRank", "=", kvp.Value.ToString());
				}
				else if(kvp.Key.Equals("GoodsLevel"))
				{
					cTradeInfo.AddFindTradeCondition("ItemLevel", "=", kvp.Value.ToString());
				}
			}
		}

		cTradeInfo.FindTradeInfo(null, 0, cTradeInfo.m_nCurrentPage, 10);
		m_strLastSearchType = "GaoJiSearch";
	}

	/// <summary>
	/// While the popup is showing or moving (isIn false), a header click only collapses it; when
	/// collapsed, the click opens the kind list through ShowHighLightJianTou.
	/// </summary>
	void OnClickGoodsKind()
	{
		if(m_cSearchPopUpManager.isIn == false)
		{
			m_cSearchPopUpManager.OnClickInpand();
			str_type = string.Empty;
		}
		else
		{
			ShowHighLightJianTou("GoodsKind");
		}
	}
	void OnClickGoodsPart()
	{
		if(m_cSearchPopUpManager.isIn == false)
		{
			m_cSearchPopUpManager.OnClickInpand();
			str_type = string.Empty;
		}
		else
		{
			// Part, rank and level lists depend on the chosen kind; without one, the click only
			// sets a red tip text in SL_UITradeLineManager's static fields.
			if(m_strCurrentSelectGoodsKind.Length > 0)
			{
				ShowHighLightJianTou("GoodsPart");
			}
			else
			{
				SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("selectgoodskind");
				SL_UITradeLineManager.s_colorTipInfo = Color.red;
			}
		}
	}
	void OnClickGoodsRank()
	{
		if(m_cSearchPopUpManager.isIn == false)
		{
			m_cSearchPopUpManager.OnClickInpand();
			str_type = string.Empty;
		}
		else
		{
			if(m_strCurrentSelectGoodsKind.Length > 0)
			{
				ShowHighLightJianTou("GoodsRank");
			}
			else
			{
				SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("selectgoodskind");
				SL_UITradeLineManager.s_colorTipInfo = Color.red;
			}
		}
	}
	void OnClickGoodsLevel()
	{
		if(m_cSearchPopUpManager.isIn == false)
		{
			m_cSearchPopUpManager.OnClickInpand();
			str_type = string.Empty;
		}
		else
		{
			if(m_strCurrentSelectGoodsKind.Length > 0)
			{
				ShowHighLightJianTou("GoodsLevel");
			}
			else
			{
				SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("selectgoodskind");
				SL_UITradeLineManager.s_colorTipInfo = Color.red;
			}
		}
	}
	

	/// <summary>
	/// Runs the query only for non-empty text; the input is cleared either way.
	/// </summary>
	void OnClickSearch()
	{
		if(m_inputSearch.text.Length > 0)
		{
			SL_Player_TradeInfoManager cTradeInfo = Z_Player_Manager.getInstants().getPlayerTradeInfoManager();
			//如果按名称搜索 就不需要其他条件
			string strValue = "'%" + m_inputSearch.text.Replace("'", "''") + "%'";
			cTradeInfo.AddFindTradeCondition("ItemName", " like ", strValue);
			cTradeInfo.FindTradeInfo(null, 0, cTradeInfo.m_nCurrentPage, 10);
			m_strLastSearchType = "Search";
			m_strLastSearchText = m_inputSearch.text;
		}
		m_inputSearch.text = string.Empty;
	}
	void OnClickReset()//将所有搜索条件重置
	{

		// Labels return to the no-condition text and every index to -1, so OnClickGaoJiSearch adds
		// no conditions afterwards.
		m_labelGoodsKindShow.text = Z_Tools.ui_chars_get("zanwutiaojian");
		m_labelGoodsPartShow.text = Z_Tools.ui_chars_get("zanwutiaojian");
		m_labelGoodsRankShow.text = Z_Tools.ui_chars_get("zanwutiaojian");
		m_labelGoodsLevelShow.text = Z_Tools.ui_chars_get("zanwutiaojian");
		
		m_dicSearchConditionInfo["GoodsKind"] = -1;
		m_dicSearchConditionInfo["GoodsPart"] = -1;
		m_dicSearchConditionInfo["GoodsRank"] = -1;
		m_dicSearchConditionInfo["GoodsLevel"] = -1;
		
		m_cSearchPopUpManager.OnClickInpand();
		
		// Clearing the kind makes the part, rank and level headers refuse to open again until a
		// kind is chosen.
		m_cSearchPopUpManager.m_cSearchManager.m_strCurrentSelectGoodsKind = string.Empty;
	}
}
