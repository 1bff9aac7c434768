/*
 * Shows a general prompt dialog in one of three layouts: one button, two buttons, or skip choices.
 * CreatePanel loads the prefab under the panel root. One of the UpdateTip methods then stores the
 * callbacks, sets the text, toggles the layout objects and fills the item grid. Each button runs
 * its stored callback, if there is one, and then destroys the panel, so a panel is used only once.
 */
using UnityEngine;

public class UI_General_TipPanel : MonoBehaviour {
	
	public enum Enum_PanelStype{
		OneButton = 0,
		TwoButton = 1,
		Skip = 2,
	}
	
	[SerializeField]
	private GameObject[] gos_twobutton;
	[SerializeField]
	private GameObject[] gos_onebutton;
	[SerializeField]
	private GameObject[] gos_onlyTip;
	[SerializeField]
	private GameObject[] gos_notOnleyTip;
	[SerializeField]//加速战斗
	private GameObject[] gos_Skip;
	[SerializeField]
	private UIGrid itemGrid;
	[SerializeField]
	private Z_OnlyItem	itemPrefab;
	
	
	[SerializeField]
	private UI_Control_BuffItem buffItemPrefab;
	
	[SerializeField]
	public UILabel[] labels_tipInfo;
	
	//变量集合
	private System.Action m_okbtn;
	
	private System.Action m_cancelbtn;
	
	private System.Action	m_allSkip;
	
	private System.Action	m_skip;
	
	/// <summary>
	/// The panel uses the two-button layout until an UpdateTip call picks a layout.
	/// </summary>
	private Enum_PanelStype panelStype = Enum_PanelStype.TwoButton;

	public static UI_General_TipPanel CreatePanel()
	{
		UI_General_TipPanel panel = null;
		
		GameObject go = GameObject.Instantiate(Resources.Load("Prefabs/UI/Base/TipPanel")) as GameObject;
		go.transform.parent = G_PanelRoot.instance.transform;
		go.transform.localPosition = new Vector3(0,0,-50);
		go.transform.localScale = Vector3.one;
		
		panel = go.GetComponent<UI_General_TipPanel>();
		
		return panel;
	}

	public void UpdateTip_Skip(System.Action allSkip,System.Action skip,System.Action cancel)
	{
		// The skip layout leaves the label text and the grid contents as they are.
		panelStype = Enum_PanelStype.Skip;
		m_allSkip = allSkip;
		m_skip = skip;
		m_cancelbtn = cancel;
		UpdatePanelStyle();
	}
	
	public void UpdateTip(System.Action okbtn,System.Action cancelbtn,string info,itemObject[] items = null,Z_State_data_info[] buffitems = null)
	{
		panelStype = Enum_PanelStype.TwoButton;
		m_okbtn = okbtn;
		m_cancelbtn = cancelbtn;
		UpdateLabelInfo(info);
		UpdatePanelStyle();
		UpdateItems(items,buffitems);
	}
	
	public void UpdateTip(System.Action okbtn,string info,itemObject[] items = null,Z_State_data_info[] buffitems = null)
	{
		// Only the ok callback is replaced, so a cancel callback stored earlier stays in place.
		panelStype = Enum_PanelStype.OneButton;
		m_okbtn = okbtn;
		UpdateLabelInfo(info);
		UpdatePanelStyle();
		UpdateItems(items,buffitems);
	}
	//更新文字信息
	private void UpdateLabelInfo(string info)
	{
		for(int i = 0;i < labels_tipInfo.Length;i++)
		{
			// Empty label slots are skipped, and every other label gets the same text.
			if(labels_tipInfo[i] == null)
				continue;
			labels_tipInfo[i].text = info;
		}
	}

	
	
	private void UpdateItemsForWorldBoss(itemObject[] items , Z_State_data_info[] buffitems)
	{
	}
	
	//更新按钮显示
	private void UpdateItems(itemObject[] items , Z_State_data_info[] buffitems)
	{
		bool isonlytip;
		
		// With no items and no buffs the text-only layout is used. A single entry in either array
		// switches to the item layout.
		if( (items == null || items.Length == 0) && (buffitems == null || buffitems.Length == 0))
		{
			isonlytip = true;
		}
		else
		{
			isonlytip = false;
		}
		
		for (int i=0;i<gos_notOnleyTip.Length;i++){
			gos_notOnleyTip[i].SetActive(!isonlytip);
		}
		for (int i=0;i<gos_onlyTip.Length;i++){
			gos_onlyTip[i].SetActive(isonlytip);
		}
		
		// Items are only added here and never removed, so each call appends to the grid. Null
		// entries are skipped.
		if (items != null)
		for(int i = 0;i < items.Length;i++)
		{
			if(items[i] == null)
				continue;
			
			GameObject go = NGUITools.AddChild(itemGrid.gameObject,itemPrefab.gameObject);
			// Each item is shown with its own count.
			go.GetComponent<Z_OnlyItem>().Init(items[i],items[i].num,false);
			go.SetActive(true);
		}
		
		if(buffitems != null)
		for(int i = 0;i < buffitems.Length;i++)
		{
			if(buffitems[i] == null)
				continue;
			GameObject go = NGUITools.AddChild(itemGrid.gameObject,buffItemPrefab.gameObject);
			go.GetComponent<UI_Control_BuffItem>().UpdateUI(buffitems[i]);
			go.SetActive(true);
		}
		
		RepositionGrid();
		// The grid is repositioned once now and again 0.01 seconds later.
		Invoke("RepositionGrid",0.01f);
	}
	
	private void RepositionGrid()
	{
		itemGrid.repositionNow = true;
	}
	

	//更新整体框架
	private void UpdatePanelStyle()
	{
		for(int i = 0;i < gos_onebutton.Length;i++)
		{
			// Only the layout group that matches panelStype is active.
			gos_onebutton[i].SetActive(panelStype == Enum_PanelStype.OneButton);
		}
		for(int i = 0;i < gos_twobutton.Length;i++)
		{
			gos_twobutton[i].SetActive(panelStype == Enum_PanelStype.TwoButton);
		}
		for(int i = 0;i < gos_Skip.Length;i++)
		{
			gos_Skip[i].SetActive(panelStype == Enum_PanelStype.Skip);
		}
	}
	
	public void OkBtn()
	{
		if(m_okbtn != null)
		{
			m_okbtn();
		}
		
		// The panel is destroyed even when no callback was set.
		DestroyThis();
	}
	
	public void CancelBtn()
	{
		if(m_cancelbtn != null)
		{
			m_cancelbtn();
		}
		DestroyThis();
	}
	
	public void AllSkip()
	{
		if(m_allSkip != null)
		{
			m_allSkip();
		}
		DestroyThis();
	}
	
	public void Skip()
	{
		if(m_skip != null)
		{
			m_skip();
		}
		DestroyThis();
	}
	
	public void DestroyThis()
	{
		Destroy(gameObject);
	}
}
