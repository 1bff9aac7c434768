/*
 * Runs a prompt panel that lets the player spend the item m_goods_id to add a groove to the
 * equipment m_pid, or buy that item first. ShowPunching reuses or creates the panel under
 * promptRoot and calls show. show picks punch or buy mode from the item count and prices the buy
 * from store data. Server replies arrive through static flags that Update polls: a successful buy
 * reruns show to switch to punch mode, and any punch reply closes the panel, which destroys
 * itself.
 */
using UnityEngine;
using System.Collections;
using System;

public class C_PunchingManager : MonoBehaviour
{
	public UISprite m_ico;
	public UISprite m_lv;
	public UILabel m_showlabel;
	public UISprite m_buylabel;
	public UISprite m_punchlabel;
	public UILabel m_buyprice;
	public UISprite m_buyico;

	private int m_goods_id = 620002;
	private Action m_hideaction;
	/// <summary>
	/// Set true only by a successful punch and false when a punch request is sent, so hide calls
	/// m_hideaction only after a success.
	/// </summary>
	private bool m_isopen;
	public static bool g_recivebuy = false;
	public static bool g_recivepunch = false;
	/// <summary>
	/// g_result is shared by both reply flags and cleared only when it was true.
	/// </summary>
	public static bool g_result = false;
	private string m_pid = string.Empty;
	private Store_Data m_item_data;
	private int m_type;

	private void Start()
	{

	}

	private void Update()
	{
		// Punch replies are handled before buy replies in the same frame.
		if(g_recivepunch)
		{
			g_recivepunch = false;
			
			C_WaiteControl.HideDialog();
			
			if(g_result)
			{
				g_result = false;
				m_isopen = true;
				
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get ("dakongchenggong"),new Color(1,1,1,1),0);
				
				hide();
			}else
			{
				hide();
			}
		}
		
		if(g_recivebuy)
		{
			g_recivebuy = false;

			C_WaiteControl.HideDialog();
			
			if(g_result)
			{
				g_result = false;
				show(m_pid, m_hideaction);
			}else
			{
			}
		}
	}
	
	public void show(string pid, Action hideaction)
	{
		m_pid = pid;
		m_hideaction = hideaction;

		int cc = Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemNum(m_goods_id,Z_Player_Manager.getInstants());

		if(cc > 0)
		{
			m_buylabel.enabled = false;
			m_punchlabel.enabled = true;
			m_buyico.enabled = false;
			m_buyprice.enabled = false;
		}else
		{
			m_buylabel.enabled = true;
			m_punchlabel.enabled = false;
			m_buyico.enabled = true;
			m_buyprice.enabled = true;

			int m_price_icotype = 1;
			int c = 1;
			m_item_data = Store_Data_Control.getInstance().GetDataByItemID(m_goods_id);
			
			System.Collections.ArrayList arraylist_percent = Z_Tools.createFloatListFromString(m_item_data.getPercent());
			int[] m_price_tmp = Z_Tools.SplitStringToIntArray(m_item_data.getPrice());
			// In the price string, [1] is the currency type and [2] the amount. Types 0 to 3 pick
			// the gold, diamond, rmb and Bonds icons; other values keep the previous icon.
			m_price_icotype = m_price_tmp[1];
			c = GetTejiaPrice(m_price_tmp[2], arraylist_percent);

			m_type = m_price_icotype;
			
			if(m_price_icotype == 0)
			{
				m_buyico.spriteName = "icon_gold";
			}else if(m_price_icotype == 1)
			{
				m_buyico.spriteName = "icon_diamond";
			}else if(m_price_icotype == 2)
			{
				m_buyico.spriteName = "icon_rmb";
			}else if(m_price_icotype == 3)
			{
				m_buyico.spriteName = "icon_Bonds";
			}
			
			if(!G_ShopPanelManager.CheckCanBuy(m_goods_id))
			{
				m_buyprice.text = "[ff0000]" + c.ToString();
			}else
			{
				m_buyprice.text = c.ToString();
			}
		}

		int itemrank = Z_Tools.GetGoodsRankByID(m_goods_id);
		string[] AtlasandSprite = Z_Tools.SplitStringToArray(Z_Tools.GetGoodsResourceByID(m_goods_id));
		
		m_ico.atlas = Z_Tools.GetUIAtlasByName (AtlasandSprite[0]);
		m_ico.spriteName = AtlasandSprite[1];
		
		m_lv.spriteName = "itemstate_" + itemrank;
	}
	
	/// <summary>
	/// The amount to pay for m_item_data, for show and buybtn; an id in the tejia list marks the item as discounted.
	/// </summary>
	private int GetTejiaPrice(int price, System.Collections.ArrayList arraylist_percent)
	{
		// Example: price 99 with percent list 2,0.75 gives CeilToInt(74.25) = 75. Index 0 is read
		// every time, index 1 only for a discounted item.
		if(Const.store_tejia_item_list.Contains(m_item_data.getItemid()) || (float)arraylist_percent[0] == 2f)
		{
			return Mathf.CeilToInt(price * (float)arraylist_percent[1]);
		}
		return price;
	}
	
	public void OkBtn()
	{
		// The buy label is enabled only in show's buy branch, which is also the only place
		// m_item_data is set, so buybtn always has store data.
		if(m_buylabel.enabled)
		{
			buybtn();
		}else
		{
			m_isopen = false;
			NetworkManager.getInstants().AddEquipGrooveNum(m_pid);
		}
	}
	
	public void buybtn()
	{
		string tmp_discount_function = m_item_data.getFunction();
		int[] tmp_discount_function_values = Z_Tools.SplitStringToIntArray(tmp_discount_function);
		// The function string's second value is the quantity bought; that quantity is checked for
		// package space and sent with the request.
		int dis_item_id = tmp_discount_function_values[0];
		int dis_item_num = tmp_discount_function_values[1];
		
		int[] m_price_tmp = Z_Tools.SplitStringToIntArray(m_item_data.getPrice());
		int m_price_icotype = m_price_tmp[1];
		int m_price_num = GetTejiaPrice(m_price_tmp[2], Z_Tools.createFloatListFromString(m_item_data.getPercent()));

		// A non-zero amount is sent only for currency type 1; other types send 0.
		if(m_price_icotype != 1) m_price_num = 0;
		
		if(!Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(m_goods_id,dis_item_num,Z_Player_Manager.getInstants()))
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"),new Color(1,1,1,1),0);
			return;
		}
		
		if(G_ShopPanelManager.CheckCanBuy(m_goods_id))
		{
			NetworkManager.getInstants().updataBuyDiscount("BuyDiscount", m_item_data.getItemid(),m_goods_id,dis_item_num,m_price_num);
			
			C_WaiteControl.ShowDialog();
		}else
		{
			// Currency types other than 0 and 1 get no tip.
			if(m_type == 0)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"),0.0f,false);
			}else if(m_type == 1)
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"),0.0f,false);
			}
		}
	}
	
	public void hide()
	{
		if(m_hideaction != null && m_isopen)
		{
			m_hideaction();
		}

		Destroy(this.gameObject);
	}

	public static void ShowPunching(string pid, Action hideaction)
	{
		Transform destroyGo = G_PanelRoot.instance.promptRoot.FindChild("punching");
		if(destroyGo == null)
		{
			// The panel is created only when no child named punching exists. Because hide destroys
			// the panel, each opening after a close loads the prefab again.
			GameObject go = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Base/punching")) as GameObject;
			destroyGo = go.transform;
			destroyGo.name = "punching";
			destroyGo.parent = G_PanelRoot.instance.promptRoot;
			destroyGo.localScale = Vector3.one;
			destroyGo.localPosition = new Vector3(0,0,-1500);
		}
		
		C_PunchingManager m_scr = destroyGo.GetComponent<C_PunchingManager>();
		m_scr.show(pid, hideaction);
	}
}
