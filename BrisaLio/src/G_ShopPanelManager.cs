/*
 * Runs one NPC shop panel that lists goods for sale or exchange, lays them out in columns of four,
 * and snaps the horizontal scroll to two-column pages after each drag. getInstance creates the
 * prefab on first use, and Awake's call to BackButton leaves the new panel hidden.
 * showNormalEquipPanel or showExchangeEquipPanel then fill the title, NPC icon and dialog, and
 * hand the item lists to refreshItemList, which places rows, builds the page table and refreshes
 * gold and slots. Update pages the list every frame. Buy and exchange calls check bag space and
 * funds locally before sending a request through NetworkManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class G_ShopPanelManager : MonoBehaviour
{
	/// <summary>
	/// The one live panel. getInstance assigns it, and OnDestroy clears it only when the destroyed
	/// object is this same panel.
	/// </summary>
	private static G_ShopPanelManager instance;
	private static Vector3 panelInitPosition = new Vector3(0f,0f,-15f);
	/// <summary>
	/// Start position of the draggable item panel; panelResetPos moves it here and springs toward
	/// it.
	/// </summary>
	private Vector3 itemPanelInitPosition = new Vector3(-220f,176f,-60f);
 	/// <summary>
 	/// Clip rectangle that panelResetPos applies to the item panel's UIPanel.
 	/// </summary>
 	private Vector4 normalClipRange = new Vector4(124f,-189f,537f,397f);
	private Vector4 exchangeClipRange = new Vector4(124f,-189f,537f,397f);
	private Vector3 exchangeInfoPosWhen1 = new Vector3(-205f,-48f,-5f);
	private Vector3 exchangeInfoPosWhen2 = new Vector3(-165f,-48f,-5f);
	private Vector3 exchangeInfoPosWhen3 = new Vector3(-125f,-48f,-5f);
	private Vector3 exchangeInfoPosWhen456 = new Vector3(0f,-48f,-5f);
	public UIDraggablePanel shopItemDragPanel;
	
	
	//货物表单
 	
 	public GameObject m_body;
 	public GameObject m_normalPanel;
 	public GameObject m_exchangePanel;
	public GameObject m_exchangeInfo;
 	public G_ShopExchangeGoodsManager[] m_exchangeGoods;
 	public UILabel panelTitleLabel;
	public UISprite panel_title_sp01;
	public UISprite panel_title_sp02;
 	public UITable table;
 	public UISprite m_quickBuyBtnBg;
 	public UISprite m_npcico;
 	public Shop_3DNPCIcon _3dNpcIcon;
 	public UILabel m_npcname;
 	public UILabel m_dialogtext;
 	public UILabel m_normalGoldLabel;
	public UIScrollBar scroll_bar;

	/// <summary>
	/// Set by refreshTitle and the show methods, then sent with every exchange request.
	/// </summary>
	[HideInInspector]
 	public int currentFunctionID;
 	/// <summary>
 	/// Set true when the normal shop opens, flipped by BuyButton and cleared by BackButton.
 	/// </summary>
 	[HideInInspector]
 	public bool StartBuyButton;
 	/// <summary>
 	/// Picks the exchange or gold branch in refreshPanelInfo and is passed to each row's init.
 	/// </summary>
 	[HideInInspector]
 	public bool isExchangePanel;
	
	/// <summary>
	/// Rows shown for the current NPC. showPanelHandler clears it, refreshItemList appends to it,
	/// and refreshPanelInfo and getExpendStr walk it.
	/// </summary>
	private List<G_ShopGoodsManager> m_shoplist = new List<G_ShopGoodsManager>();
 	public UISprite m_gold_bg;
 	/// <summary>
 	/// Extra width added to the gold text length when the gold background is scaled.
 	/// </summary>
 	private float m_addlength = 50;
	
	/// <summary>
	/// Page index chosen by GetEndV; DuiHuanZYHJ turns it into an item index at eight items per
	/// page.
	/// </summary>
	public int current_page = 0;

	/// <summary>
	/// Number of four-item columns, rounded up.
	/// </summary>
	public int total_shu = 0;
 	
	/// <summary>
	/// Distinct cost ids, each the first number of an exchange value string; they fill the
	/// m_exchangeGoods slots, at most six of them.
	/// </summary>
	private List<int> exchangeGoodsList = new List<int>();
	/// <summary>
	/// Pool of row objects keyed "00ShopGoods", "01ShopGoods" and so on, reused each time the shop
	/// opens.
	/// </summary>
	private Hashtable goodsItemTable
 
= new Hashtable();
	public static bool isOpenNPCShop = false;
	/// <summary>
	/// Item ids for the exchange view, kept in a field so DuiHuanZYHJ can read the first item of a
	/// page.
	/// </summary>
	private ArrayList itemList
 = new ArrayList();

	/// <summary>
	/// Kept parallel to itemList. The normal shop clears it, so DuiHuanZYHJ finds nothing to show
	/// there.
	/// </summary>
	private ArrayList exchangeInfoList
 = new ArrayList();

	public GameObject left_jiantou;
	public GameObject right_jiantou;

	private SpringPanel spring_panel;

	private bool isPressDrag = false;	//拖拽中...

	private int to_shu_num = 0;

	/// <summary>
	/// Target scroll value for the current snap, always clamped to 0..1.
	/// </summary>
	private float scroll_bar_end_v;

	/// <summary>
	/// Scroll units per second, set to five columns' worth.
	/// </summary>
	private float scroll_bar_move_speed;

	/// <summary>
	/// Share of the scroll range taken by one column.
	/// </summary>
	private float every_shu_v;

	private bool isStartMoveBar;

	private float current_v;

	private bool isLeft;

	/// <summary>
	/// Scroll value at the start of each page; pages are two columns apart.
	/// </summary>
	private float[] page_float_v;

	/// <summary>
	/// Scroll value captured on the first pressed frame. getPress_v makes the capture happen only
	/// once per press.
	/// </summary>
	private float press_v;

	private bool getPress_v = true;

	/// <summary>
	/// True when the exchange list holds any of the ids checked in showExchangeEquipPanel; the cost
	/// slot then follows the page.
	/// </summary>
	private bool isDuiHuanZYHJ = false;

	public GameObject duihuan_title_go;
	public UILabel duihuan_title_label;
	
/// <summary>
/// Creates the panel under the hall background on first call. Instantiate runs Awake, and Awake's
/// BackButton hides the body and clears the hide-action list before instance is assigned.
/// BackButton is then added as the hall's hide action only when both the level manager and the hall
/// exist.
/// </summary>
public static G_ShopPanelManager getInstance()
 {
 if (null == instance)
 {
 GameObject shopPanelObj = (GameObject)GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/ShopPanel/ShopPanel"));
 
shopPanelObj.transform.parent = Z_Hall_MonoManager.Instance.ComMainBg_tran;
 
	shopPanelObj.transform.name = "ShopPanel";
 
	shopPanelObj.transform.localPosition = panelInitPosition;
 
	shopPanelObj.transform.localScale = Vector3.one;
 
	instance = shopPanelObj.GetComponent<G_ShopPanelManager>();
if(null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
 	{
		Z_Hall_MonoManager.Instance.hideAllAction();
 
	Z_Hall_MonoManager.Instance.AddHideActionToList(instance.BackButton);
	}
	}
 return instance;
	}
	
/// <summary>
/// Lets callers test for the panel without creating it.
/// </summary>
public static bool isExist()
	{
return null != instance;
}
	
	
void Awake()
	{
 // Runs inside Instantiate, so a new panel starts with its body hidden and its flags reset.
 BackButton();
	}
	
	void OnDestroy()
	{
if(this == instance)
		{
			instance = null;
		}
	}
	
	public void panelResetPos(bool isExchange)
	{
		shopItemDragPanel.transform.localPosition = itemPanelInitPosition;
		shopItemDragPanel.GetComponent<UIPanel>().clipRange = normalClipRange;
		
		// 取消弹性组件的作用 避免产生回弹效果
		spring_panel = shopItemDragPanel.GetComponent<SpringPanel>();
		if(spring_panel != null)
		{
			spring_panel.enabled = false;
			
			// 产生一个 回弹的效果组件...
			SpringPanel.Begin(shopItemDragPanel.gameObject, itemPanelInitPosition, 13f);
		}
		
		// While this is set, Update turns off actor control every frame; BackButton clears it.
		isOpenNPCShop = true;
	}
	
 	///刷新界面信息
public void refreshPanelInfo()
	{
// Exchange slots are refreshed up to six, the same limit used when they are filled.
if(isExchangePanel)
		{
			for(int i=0;i<exchangeGoodsList.Count;i++)
			{
				if(i > 5)
				{
					break;
				}
				m_exchangeGoods[i].refresh();
			}
		}
		else
		{
			m_normalGoldLabel.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold().ToString();
			
			// The background width follows the text. For example, a text length of 80 gives an x
			// scale of 130.
			float length = Z_Tools.GetLabelTextLength(m_normalGoldLabel);
			m_gold_bg.transform.localScale = new Vector3(length + m_addlength, m_gold_bg.transform.localScale.y,m_gold_bg.transform.localScale.z);
		}
		// Each row refreshes in both modes.
		for(int i=0;i<m_shoplist.Count;i++)
		{
			m_shoplist[i].refresh();
		}
	}

 
	// Update is called once per frame
	void Update ()
	{
		if(isOpenNPCShop)
		{
			Const.setGameActorControl(false);
		}
		UpdatePage();
	}

	/// <summary>
	/// A small per-frame state machine. While the panel is pressed it records the starting value.
	/// On the first released frame it picks a direction, computes the snap target and starts
	/// easing. It then moves toward the target and shows or hides the end objects.
	/// </summary>
	public void UpdatePage()
	{

		if(shopItemDragPanel.mPressed)
		{
			isPressDrag = true;
			
			if(getPress_v)
			{
				press_v = scroll_bar.scrollValue;
				getPress_v = false;
			}

		}
		else
		{
			if(isPressDrag)
			{
				getPress_v = true;
				
				// A falling value snaps down to the lower page start. A rising or unchanged value
				// snaps up to the next page boundary.
				if(press_v > scroll_bar.scrollValue)
				{
					isLeft = false;
				}
				else
				{
					isLeft = true;
				}
				
				// At the very start an unchanged value would otherwise count as rising and jump a
				// page, so it is forced down to stay at 0.
				if(press_v == 0 && scroll_bar.scrollValue == 0)
				{
					isLeft = false;
				}

				scroll_bar_end_v = GetEndV(isLeft);
				
				// The last page start can exceed 1 (see refreshItemList), so the target is
				// clamped.
				if(scroll_bar_end_v > 1)
				{
					scroll_bar_end_v = 1f;
				}
				
				if(scroll_bar_end_v < 0)
				{
					scroll_bar_end_v = 0f;
				}
				
				// Called after GetEndV has updated current_page, so the cost slot matches the page
				// being snapped to.
				DuiHuanZYHJ();
				
				isPressDrag = false;
				isStartMoveBar = true;
			}

		}

		if(isStartMoveBar)
{
			scroll_bar.scrollValue = Mathf.MoveTowards(scroll_bar.scrollValue, scroll_bar_end_v, scroll_bar_move_speed * Time.deltaTime);
			// MoveTowards returns the target exactly once it is within one step, so this equality
			// does end the move.
			if(scroll_bar.scrollValue.Equals(scroll_bar_end_v))
{
				isStartMoveBar = false;
			}
		}

		//控制箭头显示
		if(scroll_bar.scrollValue <= 0.01f)
		{
			left_jiantou.SetActive(false);
		}
		else
		{
			left_jiantou.SetActive(true);
		}
		
		if(scroll_bar.scrollValue >= 0.99f)
		{
			right_jiantou.SetActive(false);
		}
		else
		{
			right_jiantou.SetActive(true);
		}
	}

	/// <summary>
	/// Finds the first page interval holding the current value, returns its upper bound when isLeft
	/// is true and its lower bound otherwise, and sets current_page to match. With 5 columns the
	/// starts are 0, 0.667 and 1.333, so 0.4 with isLeft gives 0.667 and page 1. Both ends are
	/// inclusive, so 0.667 also returns 0.667. A value in no interval, or fewer than two pages,
	/// returns the value unchanged.
	/// </summary>
	public float GetEndV(bool isLeft)
	{
		current_v = scroll_bar.scrollValue;

		for(int i=0; i < page_float_v.Length - 1; i++)
		{
			float value01 = page_float_v[i];
			float value02 = page_float_v[i + 1];
			
			if(current_v >= value01 && current_v <= value02)
			{
				if(isLeft)
				{
					current_v = value02;
					
					current_page = i + 1;
				}
				else
				{
					current_v = value01;
					
					current_page = i;
				}
				
				break;
			}
		}
		return current_v;
	}

	/// <summary>
	/// Fractional column under the scroll position; with 5 columns (1/3 per column) a value of 0.5
	/// gives 1.5.
	/// </summary>
	public float GetCurrentShu()
	{
		current_v = scroll_bar.scrollValue;
		
		float current_shu = current_v/every_shu_v;
		
		return current_shu;
	}

 	//兑换物品 买物品接口的封装
public void exchangeGoods(int npc_id,int goods_basicID,int basicID,int price,int buy_num=1)
	{
		if(!Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(goods_basicID,buy_num,Z_Player_Manager.getInstants()))
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"),new Color(1f,1f,1f,1f),0);
			return;
		}
		if(checkCanExchange(basicID,price))
		{	
			C_WaiteControl.ShowDialog();
			NetworkManager.getInstants().updataExchangeEvent(npc_id,currentFunctionID,goods_basicID,buy_num);
		}
		else
		{
			//提示背包物品和钱不足
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duihuansuoshiyongdewupianbuzu"),0);
		}
	}
	
/// <summary>
/// Same bag check as exchangeGoods. The price and currency come from GetBuyPrice through
/// CheckCanBuy, and no wait dialog is shown.
/// </summary>
public void BuyGoods(int goods_basicID,int buy_num=1)
	{
if(!Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(goods_basicID,buy_num,Z_Player_Manager.getInstants()))
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"),new Color(1f,1f,1f,1f),0);
			return;
		}

		if (CheckCanBuy(goods_basicID))
		{
			NetworkManager.getInstants().updataShopEvent("BuyGoods", goods_basicID, buy_num);
		}
		else
		{
			//提示背包物品和钱不足
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"),0);
		}
	}
 	
/// <summary>
/// Closes the shop: hides the shared background and body, resets the buy and exchange flags, and
/// ends the per-frame actor lock. It clears the hall hide-action list under either condition.
/// </summary>
public void BackButton()
	{
		if(null != G_CityManager.getInstance())
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(this.BackButton);
		}

		C_CommMainbgManager.SetHide();
		// Every "2" in the sprite name becomes "1".
		m_quickBuyBtnBg.spriteName = m_quickBuyBtnBg.spriteName.Replace("2","1");
		StartBuyButton = false;
		isExchangePanel = false;
		m_body.SetActive(false);
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12","duihuanclosed");

		if(null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(this.BackButton);
		}
		isOpenNPCShop = false;
	}

	/// <summary>
	/// Waits 0.1 seconds and ends, so it only delays a caller that yields on it.
	/// </summary>
	public IEnumerator shuaxin() {
		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Hides every pooled row, so rows beyond the new item count stay hidden after a reload.
	/// </summary>
	public void initTable()
	{
		foreach(G_ShopGoodsManager item in goodsItemTable.Values)
		{
			item.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// itemList and exchangeInfoList must be parallel and of equal length, because entry i of each
	/// feeds row i. Must follow showPanelHandler, which clears m_shoplist; otherwise rows would be
	/// added twice.
	/// </summary>
	public void refreshItemList( ArrayList itemList,ArrayList exchangeInfoList,int npc_id)
	{
		int shop_num = 0;
		
		int shu_num = 0;
		
		int pai_num = 0;

		bool isHasCanExchange = false;

		for(int i=0;i<itemList.Count;i++)
		{
 			int basicID = (int)itemList[i];
			
			// Two-digit index key; index 100 would give "100ShopGoods".
			string key = i.ToString("d2") + "ShopGoods";
			
			 G_ShopGoodsManager gGoodsManager = null;
			if(goodsItemTable.ContainsKey(key))
			{
 				gGoodsManager = goodsItemTable[key] as G_ShopGoodsManager;
			}
			else
			{
 				GameObject goods_go = (GameObject)GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/ShopPanel/ShopGoods"));
 
				goods_go.transform.parent = table.transform;
 
						goods_go.transform.name = (i.ToString("d2") + "ShopGoods");
 
						goods_go.transform.localScale = Vector3.one;
 				gGoodsManager = goods_go.GetComponent<G_ShopGoodsManager>();
 
						goodsItemTable.Add(key,gGoodsManager);

			}
			
			if(null != gGoodsManager)
			{
				// Fills columns top to bottom, four per column. Index 5 gives column 1, row 1, at
				// (355, -46).
				shu_num = shop_num/4;
				pai_num = shop_num%4;
				
				int item_x = 0;
				int item_y = 0;

				item_x = 92 + shu_num*263;
				item_y = 48 + pai_num*-94;

  				gGoodsManager.transform.localPosition = new Vector3(item_x,item_y,0);
  				gGoodsManager.gameObject.SetActive(true);
 				gGoodsManager.init(isExchangePanel,basicID,(string)exchangeInfoList[i],npc_id);
 				if(gGoodsManager.isCanExchange)
				{
					isHasCanExchange = true;
				}

 				m_shoplist.Add(gGoodsManager);
				shop_num++;
			}
		}

		// In exchange mode, guide 75 shows its event when some row can be exchanged. If none can,
		// the guide is marked finished instead.
		if(isExchangePanel)
		{
			if(isHasCanExchange)
			{
				if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(75))
				{
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10","canduihuan");
				}
			}
			else
			{
				//没有可以兑换的机会了 直接完成引导
				if (!Z_Player_Manager.getInstants().getPlayer_GuideInfo().GetGuideIsFinis(75))
				{
					Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideById(75);
				}
			}
		}

		current_page = 0;

		// Rounds the column count up; 10 items give 3 columns.
		if(shop_num%4 == 0)
		{
			total_shu = shop_num/4;
		}
		else
		{
			total_shu = shop_num/4 + 1;
		}

		// The full scroll range spans total_shu minus two columns, so 5 columns give 1/3 per
		// column.
		every_shu_v = 1f/(total_shu - 2);

		int page_num = 0;

		// Pages are two columns wide, rounded up; 5 columns give 3 pages.
		if(total_shu%2 == 0)
		{
			page_num = total_shu/2;
		}
		else
		{
			page_num = total_shu/2 + 1;
		}

		page_float_v = new float[page_num];

		for(int i = 0;i < page_float_v.Length; i ++)
		{
			// With 5 columns this gives 0, 0.667 and 1.333. Starts above 1 are clamped by
			// UpdatePage.
			page_float_v[i] = (float)i * 2 * every_shu_v;
		}

		scroll_bar_move_speed = every_shu_v*5;

		// Runs last, so gold and exchange slots reflect the new rows.
		refreshPanelInfo();
	}

	/// <summary>
	/// Must run before refreshItemList. It shows the chosen sub-panel, hides pooled rows and
	/// empties m_shoplist.
	/// </summary>
	private void showPanelHandler(bool isExchange)
	{
 		C_CommMainbgManager.SetShow(2);

		isExchangePanel = isExchange;
 		m_body.SetActive(true);
 
		if(!isExchange)
		{
			StartBuyButton = true;
		}
		m_normalPanel.SetActive(!isExchange);
 		m_exchangePanel.SetActive(isExchange);
 		initTable();
 		m_shoplist.Clear();

	}
	
/// <summary>
/// Sets both title sprites and the label from the function ID. Unknown IDs get the same look as 2.
/// scaleFlag 3 uses the narrower 43-wide second sprite; 4 uses the 96-wide one with shifted
/// positions.
/// </summary>
private void refreshTitle(int npcFunctionID)
	{
		currentFunctionID = npcFunctionID;
		
		int scaleFlag = 4;

		switch(npcFunctionID)
		{
			case 2:
		panel_title_sp01.spriteName = "wz_title_zahuo";
				panel_title_sp02.spriteName = "wz_title_pu";
				scaleFlag = 3;
		panelTitleLabel.text = Z_Tools.ui_chars_get("npctypezahuo");
		break;
 	case 3:
		panel_title_sp01.spriteName = "wz_title_yaopin";
				panel_title_sp02.spriteName = "wz_title_dian";
				scaleFlag = 3;

				panelTitleLabel.text = Z_Tools.ui_chars_get("npctypeyaowu");
		break;
		case 4:
				panel_title_sp01.spriteName = "wz_title_xuanyuan";
				panel_title_sp02.spriteName = "wz_title_duihuan";
				scaleFlag = 4;

				panelTitleLabel.text = Z_Tools.ui_chars_get("npctypeshenyuan");
		break;
		case 5:
				panel_title_sp01.spriteName = "wz_title_xuanyuan";
				panel_title_sp02.spriteName = "wz_title_duihuan";
				scaleFlag = 4;

				panelTitleLabel.text = Z_Tools.ui_chars_get("npctypexuanyuan");
		break;
		case 6:
				panel_title_sp01.spriteName = "wz_title_xuanyuan";
				panel_title_sp02.spriteName = "wz_title_duihuan";
				scaleFlag = 4;
				panelTitleLabel.text = Z_Tools.ui_chars_get("npctypehundun");
				break;
		case 7:
				panel_title_sp01.spriteName = "wz_title_xiyou";
				panel_title_sp02.spriteName = "wz_title_zhuangbei";
				scaleFlag = 4;
				panelTitleLabel.text = Z_Tools.ui_chars_get("npctypeshishi");
		break;
		case 8:
				panel_title_sp01.spriteName = "wz_title_bingjia";
				panel_title_sp02.spriteName = "wz_title_ku";
				scaleFlag = 3;
				panelTitleLabel.text = Z_Tools.ui_chars_get("npctypechuanshuo");
		break;
		case 9:
				panel_title_sp01.spriteName = "wz_title_bingjia";
				panel_title_sp02.spriteName = "wz_title_ku";
				scaleFlag = 3;

				panelTitleLabel.text = Z_Tools.ui_chars_get("npctypezhuangbei");
		break;
			default:
				panel_title_sp01.spriteName = "wz_title_zahuo";
				panel_title_sp02.spriteName = "wz_title_pu";
				scaleFlag = 3;
				
				panelTitleLabel.text = Z_Tools.ui_chars_get("npctypezahuo");
				break;
		
		}

		if(scaleFlag == 3)
		{
			panel_title_sp01.transform.localPosition = new Vector3(18f, 0f, 0f);
			panel_title_sp02.transform.localPosition = new Vector3(15f, 0f, 0f);
			panel_title_sp02.transform.localScale = new Vector3(43f, 45f, 1f);
		}
		else if(scaleFlag == 4)
		{
			panel_title_sp01.transform.localPosition = new Vector3(0f, 0f, 0f);
			panel_title_sp02.transform.localPosition = new Vector3(-13f, 0f, 0f);
			panel_title_sp02.transform.localScale = new Vector3(96f, 45f, 1f);
		}
	}

	/// <summary>
	/// Only 10001 and 10008 play a sound; every other id plays none.
	/// </summary>
	private void playEffectMusic(int npcId)
	{
		switch(npcId)
		{
			case 10001:
				G_MusicManager.playEffectMusic("sys25",true,false);
			break;
			
			case 10002:
			
			break;
			
			case 10003:
			
			break;
			
			case 10004:
			
			break;
			
			case 10005:
			
			break;
			
			case 10006:
			
			break;
			
			case 10007:
			
			break;
			
			case 10008:

 				G_MusicManager.playEffectMusic("sys24",true,false);
			break;
			
			case 10009:
			
			break;
			
			case 10010:
			
			break;
			
			case 10011:
			
			break;
			
			case 10012:
			
			break;
			
			case 10013:
			
			break;
			
			case 10014:
			
			break;
			
			case 10015:
			
			break;
		}
	}
 	
 	//装备兑换界面
public void showExchangeEquipPanel(int npcFunctionID,int npcID)
	{
		isDuiHuanZYHJ = false;

		if(null != G_CityManager.getInstance())
		{
			Z_Hall_MonoManager.Instance.AddHideActionToList(BackButton);
		}
		//判断播放音乐
		playEffectMusic(npcID);
		
		scroll_bar.scrollValue = 0;

		current_page = 0;

		Z_Npc_data npc_data = Z_Npc_control.getInstants().getNpcDataForID(npcID);
 
		string[] npcfunction = Z_Tools.SplitStringToArray(npc_data.Npc_function);

		if(npcfunction.Length == 3)
		{
			panelTitleLabel.text = npcfunction[2];
			currentFunctionID = npcFunctionID;
		}
		else
		{
			//此npc没有此功能。
		}

		// Replaces the label text set from npcfunction just above.
		refreshTitle(npcFunctionID);

 		List<SNpc_data> sNpcList = SNpc_control.getInstants().getSNpcListByFunctionID(npcFunctionID);
 		int count = sNpcList.Count;

		//还有商店货物
		if(count > 0)
		{
			showPanelHandler(true);
			
 
			itemList.Clear();
			exchangeInfoList.Clear();
			exchangeGoodsList.Clear();
			for(int i=0;i<count;i++)
			{
				SNpc_data sNpcData = sNpcList[i];

				int typeID = Player_ItemInfo.getItemType(sNpcData.getBasicId());
 				
				// Type 1 items are checked for profession: those with profession 0 or the player's
				// own stay, and others are skipped from both lists, so the lists stay parallel.
				if(typeID == 1)
				{
					Z_Equip_data equipData = Z_Equip_data_Control.getInstants().getEquipDataByID(sNpcData.getBasicId());
					int profession = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
	 
					if((null != equipData) && equipData.getProfession() != 0 && equipData.getProfession() != profession)
					{
						continue;
					}
				}
				
				itemList.Add(sNpcData.getBasicId());
 				
				string tempValue = sNpcData.getValue();
				
				exchangeInfoList.Add(tempValue);
				ArrayList exchangeGoodsIDList = Z_Tools.createIntListFromString(tempValue);
				int exchangeGoodsID = (int)exchangeGoodsIDList[0];
 
				// Rows whose own id is 0 add no cost id, and repeats are added once.
				if(sNpcData.getBasicId() != 0 && !exchangeGoodsList.Contains(exchangeGoodsID))
				{
					exchangeGoodsList.Add(exchangeGoodsID);
				}
			}
			
			#region 模型图片
			 string s_graphic = npc_data.Npc_graphic;
 			_3dNpcIcon.Set3dSpeakerIcon(s_graphic.ToUpper());
			#endregion 模型图片

 			string key = npcID + "_dialog";
 			Z_Dialogs dialogs = new Z_Dialogs();
			dialogs.init(Z_Tools.dialog_text_get(key));
			m_dialogtext.text = dialogs.strs;
			
			m_npcname.text = Z_Tools.dialog_text_get(npc_data.Npc_name);


			// All slots are hidden first, so slots left over from an earlier NPC never stay
			// visible.
			for(int i=0;i<m_exchangeGoods.Length;i++)
			{
 				m_exchangeGoods[i].gameObject.SetActive(false);
			}

			if(exchangeGoodsList.Contains(930001) || exchangeGoodsList.Contains(930002) || exchangeGoodsList.Contains(930003) || exchangeGoodsList.Contains(930004) || exchangeGoodsList.Contains(930005))
			{
				isDuiHuanZYHJ = true;
			}

			if(isDuiHuanZYHJ)
			{
				DuiHuanZYHJ();
			}
			else
			{
				for(int i=0; i < exchangeGoodsList.Count; i++)
				{
					if(i > 5)
					{
						//此处最多显示6种物品(并不会出现6个以上)
						break;
					}
					m_exchangeGoods[i].gameObject.SetActive(true);
					m_exchangeGoods[i].init(exchangeGoodsList[i]);
				}

				duihuan_title_go.SetActive(false);
			}

			refreshItemList(itemList,exchangeInfoList,npcID);
		}

	}

	//兑换装备中有洗优装备兑换洗优装备兑换券
	public void DuiHuanZYHJ()
	{
		int temp_num = current_page * 8;

		if(temp_num < exchangeInfoList.Count)
		{
			string value = (string)exchangeInfoList[temp_num];
			ArrayList idlist = Z_Tools.createIntListFromString(value);
			int goodsId = (int)idlist[0];

			if(goodsId == 930001 || goodsId == 930002 || goodsId == 930003 || goodsId == 930004 || goodsId == 930005)
			{
				m_exchangeGoods[0].gameObject.SetActive(true);
				m_exchangeGoods[0].init(goodsId);

				int equipId = (int)itemList[temp_num];

				Z_Equip_data equipData = Z_Equip_data_Control.getInstants().getEquipDataByID(equipId);
 
				int level = equipData.getLevel();
				
				string temp_label = Z_Tools.ui_chars_get("xiyouzhuangbeiduihuan").Replace("X", level + "");

				duihuan_title_label.text = temp_label;

				duihuan_title_go.SetActive(true);
			}
			else
			{
				duihuan_title_go.SetActive(false);
			}
		}
	}
 	
 	//商店界面
public void showNormalEquipPanel(int npcFunctionID,int npcID)
	{
		if(null != G_CityManager.getInstance())
		{
			Z_Hall_MonoManager.Instance.AddHideActionToList(BackButton);
		}

		isDuiHuanZYHJ = false;

		exchangeInfoList.Clear();
		
		exchangeGoodsList.Clear();
		//判断播放音乐
		playEffectMusic(npcID);
		
		scroll_bar.scrollValue = 0;
		
		duihuan_title_go.SetActive(false);

		Z_Npc_data npc_data = Z_Npc_control.getInstants().getNpcDataForID(npcID);
		
		string[] npcfunction = Z_Tools.SplitStringToArray(npc_data.Npc_function);

		if(npcfunction.Length == 3)
		{
			panelTitleLabel.text = npcfunction[2];
			currentFunctionID = npcFunctionID;
		}
		else
		{
			//此npc没有此功能。
		}

		refreshTitle(npcFunctionID);

		List<SNpc_data> sNpcList = SNpc_control.getInstants().getSNpcListByFunctionID(npcFunctionID);
		int count = sNpcList.Count;

		if(count > 0)
		{
			showPanelHandler(false);

			// These locals hide the fields of the same name, so the field lists are not filled
			// here.
			ArrayList itemList = new ArrayList();
 		
			ArrayList exchangeInfoList = new ArrayList();
			
			for(int i=0;i<count;i++)
			{
				SNpc_data sNpcData = sNpcList[i];
			
				itemList.Add(sNpcData.getBasicId());
			
				string tempValue = sNpcData.getValue();
				
				exchangeInfoList.Add(tempValue);
			}

			#region 模型图片
			 string s_graphic = npc_data.Npc_graphic;
 			_3dNpcIcon.Set3dSpeakerIcon(s_graphic.ToUpper());
			#endregion 模型图片
			string key = npcID + "_dialog";
			Z_Dialogs dialogs = new Z_Dialogs();
			dialogs.init(Z_Tools.dialog_text_get(key));
			
			m_dialogtext.text = dialogs.strs;
	
			m_npcname.text = Z_Tools.dialog_text_get(npc_data.Npc_name);
			
			//refresh后其实就是init方法
			refreshItemList(itemList,exchangeInfoList,npcID);
	
		}

	}
	
/// <summary>
/// Flips StartBuyButton and does nothing else.
/// </summary>
public void BuyButton()
	{
 		if(StartBuyButton)
 		{
			StartBuyButton = false;
		//没使用的时候
			
		
 		}
		else
		{
			StartBuyButton = true;
				
			//使用的时候
		
		
		}
 	}
 	
	//获取货物消耗文字
public string getExpendStr(int basicID,int but_goods_num)
	{
		string expendStr = string.Empty;
		
		for(int i=0;i<m_shoplist.Count;i++)
		{
			G_ShopGoodsManager sGoodsManager = m_shoplist[i];
			if(basicID == sGoodsManager.goods_basicID)
			{
				int allUseNum = but_goods_num*sGoodsManager.useNum; 
				
				if(sGoodsManager.useBasicID == 0)
				{
					expendStr = Z_Tools.GetGoodsNameByID(basicID) + "x"+ but_goods_num + "," + Z_Tools.ui_chars_get("goumaichenggong")+ "," 
								+ (Z_Tools.ui_chars_get("goumaihuafeiwupin").Replace("XXX",allUseNum.ToString()).Replace("OOO",Z_Tools.ui_chars_get("jinbi")));
				}
				else if(sGoodsManager.useBasicID == 1)
				{
					expendStr = Z_Tools.GetGoodsNameByID(basicID) + "x"+ but_goods_num + "," + Z_Tools.ui_chars_get("goumaichenggong")+ "," 
								+ (Z_Tools.ui_chars_get("goumaihuafeiwupin").Replace("XXX",allUseNum.ToString()).Replace("OOO",Z_Tools.ui_chars_get("xuanshi")));
				}
				else
				{
					expendStr = Z_Tools.GetGoodsNameByID(basicID) + "x"+ but_goods_num + "," + Z_Tools.ui_chars_get("goumaichenggong")+ "," 
								+ (Z_Tools.ui_chars_get("goumaihuafeiwupin").Replace("XXX",allUseNum.ToString()).Replace("OOO",Z_Tools.GetGoodsNameByID(sGoodsManager.useBasicID)));
				}
				break;
			}
		}
		
		
		return expendStr;
	}

	
public static void exchangeSuccess()
	{
		if(null != instance)
		{
			//refresh后其实就是init方法
 			instance.refreshPanelInfo();
		}
 	}

 	//兑换成功之后 所消耗品的信息
public static string expendInfo(int basicID,int buy_goods_num)
 	{
 		string tempStr = string.Empty;
 		if(null != instance)
 		{
 			tempStr = instance.getExpendStr(basicID,buy_goods_num);
 		}
		else
		{
 			tempStr = Z_Tools.GetGoodsNameByID(basicID) + "," + Z_Tools.ui_chars_get("goumaichenggong");
		}
		return tempStr;
	}

	/// <summary>
	/// Deducts price times num from gold (type 0), diamonds (1) or bonds (3); any other type
	/// deducts nothing. The panel is then refreshed if it exists.
	/// </summary>
	public static bool AddBuyPrice(int goods_id,int num)
	{
		bool isSuccess = false;
		
		int type;
		int price;
		
		GetBuyPrice(goods_id, out type, out price);
		
		price = price*num;
		
		if(type == 0)
		{
			Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(-price);
		}
		else if(type == 1)
		{
			Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(-price);
		}
		else if(type == 3)
		{
			Z_Player_Manager.getInstants().getPlayeInfo().AddActorBonds(-price);
		}
		
		if(null != instance)
		{
			instance.refreshPanelInfo();
		}
		
		return isSuccess;
	}
	
/// <summary>
/// Cost id 0 compares against gold, 1 against diamonds, and any other id asks the package for price
/// of that item. A price equal to the balance passes.
/// </summary>
public static bool checkCanExchange(int basicID,int price)
	{
		bool isCan = false;
		
		Z_Player_Manager sPlayer_Manager = Z_Player_Manager.getInstants();
		
		if(basicID == 0)
		{
			isCan = price <= sPlayer_Manager.getPlayeInfo().getActorgold();
		}
		else if(basicID == 1)
		{
			isCan = price <= sPlayer_Manager.getPlayeInfo().getActordiamond();
		}
		else
		{
			isCan = sPlayer_Manager.getPlayer_PackageInfo().hasItem(basicID,price,sPlayer_Manager);
		}
	
		return isCan;
	}
	
/// <summary>
/// Type 0 is gold, 1 diamonds and 3 bonds; any other type leaves the result false.
/// </summary>
public static bool CheckCanBuy(int goods_id)
	{
		bool isCan = false;
		
		int type;
		int price;
		GetBuyPrice(goods_id, out type, out price);
		if (type == 0)
		{
			isCan = price <= Z_Player_Manager.getInstants().getPlayeInfo().getActorgold();
		}
		else if (type == 1)
		{
			isCan = price <= Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond();
		}
		else if (type == 3)
		{
			isCan = price <= Z_Player_Manager.getInstants().getPlayeInfo().getActorBonds();
		}

		return isCan;
	}

	/// <summary>
	/// Store data, when present, wins. Its price string is split into ints, with index 1 as the
	/// type and index 2 as the amount, and index 0 is not read. Otherwise the goods table supplies
	/// both.
	/// </summary>
	static void GetBuyPrice(int goods_id, out int type, out int price)
	{
		Store_Data store_data = Store_Data_Control.getInstance().GetDataByItemID(goods_id);
		if (store_data != null)
		{
			int[] price_num = Z_Tools.SplitStringToIntArray(store_data.getPrice());
			type = price_num[1];
			price = price_num[2];
		}
		else
		{
			Z_Tools.GetGoodsBuyPriceByID(goods_id, out type, out price);
		}
	}
}
