using UnityEngine;
using System.Collections;

public class Z_Store_Item : MonoBehaviour {

	private Z_Store_Manager store_manager;
	public UILabel name_label;
	public UILabel info_label;
	public UILabel price_label;
	public UILabel zhekou_label;
	public UISprite price_icon;
	public UISprite price_dazhe_x;
	public UISprite buy_button_xiangou;
	public UISprite item_icon;
	public UISprite item_icon_soul;
	public UISprite item_icon_lv;
	public UISprite item_icon_soul_kind;
	public UISprite item_icon_soul_lv;
	public UISprite item_icon_info;
	public UISpriteAnimation item_effect;
	public UILabel num_label;
	public Transform BuyButton_tran;
	private UIButtonMessage buyButton_message;
	private UISprite[] buyButton_sps;
	private int number;
	public int basic_id;
	public int item_basic_id;
	public int table_index;
	private Store_Data item_data;
	private DemonStore_Data chongzhi_data;
	private int add_diamond_num;
	private bool isZheKou;
	private bool isChongzhi;
	private float item_cost;
	private int limit_num;
	private Transform myTransform;
	private int item_type;
	private UIDragPanelContents drag_panel_contents;
	private string item_name = string.Empty;
	private string item_name_color = string.Empty;
	private string price_item_name = string.Empty;
	private bool isaffirm = true;

	// Use this for initialization
	void Start () {
	
	}

	//初始化
	public void Init(int m_basic_id,Z_Store_Manager m_store_manager){
		//赋值
		basic_id = m_basic_id;
		store_manager = m_store_manager;
		myTransform = transform;
		isChongzhi = store_manager.isChongzhi;
		chongzhi_data = null;
		number = 0;
		//先隐藏某些东西
		num_label.enabled = false;
		item_icon_lv.enabled = false;
		item_icon_soul_lv.enabled = false;
		item_icon_soul_kind.enabled = false;
		item_icon_soul.enabled = false;
		if (buyButton_sps == null) {
			buyButton_sps = BuyButton_tran.GetComponentsInChildren<UISprite>();
		}
		if (buyButton_message == null) {
			buyButton_message = BuyButton_tran.GetComponent<UIButtonMessage>();
		}
		buyButton_message.enabled = true;
		for (int i = 0; i < buyButton_sps.Length; i++) {
			buyButton_sps[i].color = Color.white;
		}
		//如果是充值
		if (isChongzhi) {
			//设置购买的图标
			price_icon.spriteName = "store_qianbi";
			//获得充值数据
			chongzhi_data = DemonStore_Data_Control.getInstance().GetDataByID(basic_id);
			UIAtlas CurrentItemAtlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
			item_icon.enabled = true;
			item_icon.atlas = CurrentItemAtlas;
			item_icon.spriteName = "icon_diamond";
			//如果是充值数目
			int m_smoke = chongzhi_data.getCount();
			if (m_smoke < 500) {
				item_icon.spriteName = "icon_diamond";
			}
			else if (m_smoke < 3000) {
				item_icon.spriteName = "icon_diamond02";
			}
			else {
				item_icon.spriteName = "icon_diamond03";
			}
			myTransform.name = "money_" + basic_id.ToString("d2");
			item_name = chongzhi_data.getName();
			name_label.text = item_name;
			info_label.text = chongzhi_data.getDiscription();
			ArrayList chongzhi_sale_list = Z_Tools.createFloatListFromString(chongzhi_data.getSale());
			float chongzhi_sale = (float)chongzhi_sale_list[0];
			//没有折扣
			if ((int)chongzhi_sale == 0) {
				isZheKou = false;
				price_dazhe_x.enabled = false;
				item_cost = chongzhi_data.getPrice();
				price_label.text = item_cost.ToString();
				zhekou_label.enabled = false;
				item_icon_info.enabled = false;
			}
			//有折扣
			else if ((int)chongzhi_sale == 1 || (int)chongzhi_sale == 2) {
				isZheKou = true;
				price_dazhe_x.enabled = true;
				item_cost = chongzhi_data.getPrice()*(float)chongzhi_sale_list[1];
				zhekou_label.text = item_cost.ToString();
				zhekou_label.enabled = true;
				item_icon_info.enabled = true;
				item_icon_info.spriteName = "store_dazhe";
			}
			item_icon_soul_kind.enabled = false;
			buy_button_xiangou.enabled = false;
		}
		//物品
		else{
			price_icon.spriteName = "icon_diamond";
			//从商城表拿到对应数据
			item_data = Store_Data_Control.getInstance().GetDataByID(basic_id);
			//从商城数据拿到物品
			string item_function_string = item_data.getFunction();
			int[] item_int_list = Z_Tools.SplitStringToIntArray(item_function_string);
			item_basic_id = item_int_list[0];
			number = item_int_list[1];
			//设置名字
			myTransform.name = (basic_id).ToString() + "_" + (item_data.getWhere2()).ToString("d3");
			//设置物品图标
			ArrayList resource_list = Z_Tools.createStringListFromString(Z_Tools.GetGoodsResourceByID(item_basic_id));
			string goods_resource_atlas = resource_list[0].ToString();
			string goods_resource_name = resource_list[1].ToString();
			UIAtlas CurrentItemAtlas = Z_Tools.GetUIAtlasByName(goods_resource_atlas);
			item_type = Player_ItemInfo.getItemType(item_basic_id);
			UISpriteAnimation soul_lv_animation = item_icon_soul_lv.GetComponent<UISpriteAnimation>();
			UISpriteAnimation soul_animation = item_icon_soul.GetComponent<UISpriteAnimation>();
			if (item_type == 3) {
				hunshuxing_Data hunshuxing_data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(item_basic_id);
				item_icon_soul_kind.enabled = true;
				item_icon_soul_kind.depth = 1;
				item_icon_soul_kind.atlas = CurrentItemAtlas;
				item_icon_soul_kind.spriteName = "soul_kind";
				item_icon_soul_lv.enabled = true;
				item_icon_soul_lv.depth = 2;
				item_icon_soul_lv.atlas = CurrentItemAtlas;
				item_icon_soul.atlas = CurrentItemAtlas;
				item_icon_soul.spriteName = hunshuxing_data.getKind().ToString();
				item_icon_soul.enabled = true;
				item_icon.enabled = false;
				int item_kind1 = hunshuxing_data.getKind1();
				int item_kind = hunshuxing_data.getKind();
				if (item_kind > 1) {
					item_icon_soul_kind.color = Const.item_soul_kind_colors[item_kind];
					item_icon_soul_kind.enabled = true;
				}
				else{
					item_icon_soul_kind.enabled = false;
				}
				int killnum = number;
				item_icon_soul.color = Const.item_soul_kind1_colors[item_kind1];
				int item_lv_state = 0;
				if (killnum < 6) {
					item_lv_state = 0;
				}
				else if (killnum < 10) {
					item_lv_state = 1;
				}
				else {
					item_lv_state = 2;
				}
				item_icon_soul_lv.color = Const.item_soul_lv_colors[item_lv_state];
				soul_lv_animation.enabled = true;
				soul_animation.enabled = true;
			}
			else {
				item_icon_soul_lv.enabled = false;
				item_icon_soul_kind.enabled = false;
				soul_lv_animation.enabled = false;
				soul_animation.enabled = false;
				item_icon_soul.enabled = false;
				item_icon.enabled = true;
				item_icon.atlas = CurrentItemAtlas;
				item_icon.spriteName = goods_resource_name;
				item_icon.transform.localScale = new Vector3(45,45,1);
			}
			//设置名字
			item_name = Z_Tools.GetGoodsNameByID(item_basic_id, true);
			//设置背景框
			int item_rank = Z_Tools.GetGoodsRankByID(item_basic_id);
			item_name_color = Const.item_rank_colors[item_rank];
			name_label.text = item_name_color + item_name + "[-]";
			item_icon_lv.enabled = true;
			item_icon_lv.spriteName = "itemstate_" + item_rank;
			string info_string = item_data.getOption();
			info_label.text = info_string;
			//处理折扣
			ArrayList percent_list = Z_Tools.createFloatListFromString(item_data.getPercent());
			ArrayList price_list = Z_Tools.createIntListFromString(item_data.getPrice());
			float sale_type = (float)percent_list[0];
			//大盘条件
			if (Const.store_tejia_item_list.Contains(basic_id)) {
				isZheKou = true;
			}
			else{
				isZheKou = false;
			}
			//双倍折扣
			if (sale_type == 2) {
				isZheKou = true;
			}
			//有折扣
			if (isZheKou) {
				item_cost = (int)price_list[2]*(float)percent_list[1];
				zhekou_label.text = item_cost.ToString();
				zhekou_label.enabled = true;
				price_dazhe_x.enabled = true;
				item_icon_info.enabled = true;
				item_icon_info.spriteName = "store_dazhe";
			}
			else{
				item_cost = (int)price_list[2];
				price_dazhe_x.enabled = false;
				zhekou_label.enabled = false;
				item_icon_info.enabled = false;
			}
			//设置价格
			price_label.text = (int)price_list[2] + "";
			//设置货币类型
			if((int)price_list[1] == 1)
				price_icon.spriteName = "icon_diamond";
			else if((int)price_list[1] == 2)
				price_icon.spriteName = "store_qianbi";
			
			//设置限购条件
			ArrayList limit_num_list = Z_Tools.createIntListFromString(item_data.getLimit());
			limit_num = (int)limit_num_list[1];
			if (limit_num > 0 && (int)limit_num_list[0]!= 9999) {
				limit_num += Z_Player_Manager.getInstants().GetVIPManager().getXiangou_num(0);
				Z_Item_data my_item_data = Z_Item_data_Control.getInstants().getItemDataByID(item_basic_id);
				if (my_item_data != null) {
					int[] item_array = Z_Tools.SplitStringToIntArray(my_item_data.getEffect());
					if(item_array[0] == 3){
						limit_num += Z_Player_Manager.getInstants().GetVIPManager().getXiuWeiBuyNum();
					}
					else if(item_array[0] == 4){
						limit_num += Z_Player_Manager.getInstants().GetVIPManager().getZhenQiBuyNum();
					}
				}
			}
			if ((int)limit_num_list[0] > 0) {
				buy_button_xiangou.enabled = true;
			}
			else{
				buy_button_xiangou.enabled = false;
			}
			//新品
			int newitem = item_data.getNewitem();
			if (newitem > 0 && !isZheKou) {
				item_icon_info.enabled = true;
				item_icon_info.spriteName = "store_xinpin";
			}
		}
		//显示数量、区分物魂兽
		if (number > 1 && item_type != 3) {
			num_label.enabled = true;
			num_label.text = number.ToString();
		}
		//重置特效
		if (item_effect != null) {
			item_effect.Reset();
		}
		isaffirm = store_manager.IsItemAffirm(basic_id);
		show();
	}

	//显示
	public void show(){
		this.gameObject.SetActive(true);
	}

	//隐藏
	public void hide(){
		this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (store_manager != null) {
			if (drag_panel_contents == null) {
				drag_panel_contents = transform.GetComponent<UIDragPanelContents>();
			}
			if (store_manager.current_page_item_basicID_list.Count > 6) {
				drag_panel_contents.enabled = true;
			}
			else
				drag_panel_contents.enabled = false;
		}

	}

	//装备按钮
	void ClothesButton(){
		if (isChongzhi){
			return;
		}
		if (item_type == 1) {
			store_manager.SetOnClothes(item_basic_id);
		}
		else if (item_type == 3) {
			hunshuxing_Data temp_data = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(item_basic_id);
			itemObject temp_itemobject = Z_Tools.createItemObject(item_basic_id,1,temp_data.getRank());
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(0,item_basic_id.ToString(),G_PanelRoot.instance.promptRoot,temp_itemobject);
		}
		else {
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(0,item_basic_id.ToString(),G_PanelRoot.instance.promptRoot,null);
		}
	}

	//购买
	void BuyButton(){
		if (isaffirm) {
			string buyitem_affirm_panel_title = string.Empty;
			if (limit_num > 0) {
				buyitem_affirm_panel_title = Z_Tools.ui_chars_get("storebuyitemaffirm01").Replace("XX",price_item_name);
			}
			else{
				buyitem_affirm_panel_title = Z_Tools.ui_chars_get("storebuyitemaffirm02").Replace("XX",price_item_name);
			}
			string buyitem_name = item_name_color + item_name + "[-]";
			//如果是充值
			if (chongzhi_data != null) {
				buyitem_affirm_panel_title = Z_Tools.ui_chars_get("storebuyitemaffirm07");
				if (Z_Player_Manager.getInstants().getPlayeInfo().getPayTimes() == 0) {
					buyitem_name = chongzhi_data.getCount() + "(" + Z_Tools.ui_chars_get("shouchonshuangbeig") + "+" + chongzhi_data.getCount() + ")" + Z_Tools.ui_chars_get("ge") + Z_Tools.ui_chars_get("xuanshi");
				}
			}
			buyitem_affirm_panel_title = buyitem_affirm_panel_title.Replace("A",buyitem_name);
			//设置经购买的限制量
			int buyitem_buy_num = Z_Store_ItemBuyLimit_Control.getInstants().GetBuyNum(item_basic_id);
			if (limit_num > 0) {
				buyitem_affirm_panel_title = buyitem_affirm_panel_title.Replace("B",buyitem_buy_num+"/"+limit_num);
			}
			buyitem_affirm_panel_title = buyitem_affirm_panel_title.Replace("C",item_cost.ToString());
			string buyitem_affirm_panel_okbutton = Z_Tools.ui_chars_get("storebuyitemaffirm06");
			if (chongzhi_data != null) {
				string buyitem_affirm_panel_cancle = Z_Tools.ui_chars_get("storebuyitemaffirm04");
				C_BuyQueRen.ShowParentBuyQueRen(buyitem_affirm_panel_title,string.Empty,buyitem_affirm_panel_cancle,buyitem_affirm_panel_okbutton,OKMoneyButton,CancleButton,AffirmButton,G_PanelRoot.instance.promptRoot);
			}
			else if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() >= item_cost) {
				string buyitem_affirm_panel_cancle = Z_Tools.ui_chars_get("storebuyitemaffirm04");
				C_BuyQueRen.ShowParentBuyQueRen(buyitem_affirm_panel_title,string.Empty,buyitem_affirm_panel_cancle,buyitem_affirm_panel_okbutton,OKButton,CancleButton,AffirmButton,G_PanelRoot.instance.promptRoot);
			}
			else {
				string buyitem_affirm_panel_left = Z_Tools.ui_chars_get("storebuyitemaffirm05");
				string buyitem_affirm_panel_right = Z_Tools.ui_chars_get("storebuyitemaffirm03").Replace("XX",Z_Tools.ui_chars_get("xuanshi"));
				C_BuyQueRen.ShowParentBuyQueRen(buyitem_affirm_panel_title,buyitem_affirm_panel_right,buyitem_affirm_panel_left,buyitem_affirm_panel_okbutton,ChongzhiButton,CancleButton,AffirmButton,G_PanelRoot.instance.promptRoot);
			}
		}
		else {
			if (chongzhi_data != null) {
				OKMoneyButton();
			}
			else{
				OKButton();
			}
		}
	}

	//无需确认
	void AffirmButton(){
		if (isaffirm) {
			store_manager.SetItemNoAffirm(basic_id);
			isaffirm = false;
		}
		else{
			store_manager.ClearItemNoAffirm(basic_id);
			isaffirm = true;
		}
	}

	void CancleButton(){
		store_manager.ClearItemNoAffirm(basic_id);
		isaffirm = true;
	}

	void OKMoneyButton(){
		#if UNITY_EDITOR
		#else
		LocalApi.buyIapFromStore(basic_id);
		#endif
	}

	//购买确认按钮
	void OKButton(){
		if (Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() >= item_cost) {
			//如果包裹的空间足够
			if (Z_Player_Manager.getInstants().getPlayer_PackageInfo().hasEnoughSpace(item_basic_id, number, Z_Player_Manager.getInstants())) {
				NetworkManager.getInstants().updataBuyDiscount("BuyDiscount",basic_id,item_basic_id,number,(int)item_cost);
				C_WaiteControl.ShowDialog();
			}
			//否则如果背包的空间不足够
			else {
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), new Color(1,1,1,1), 0);
			}
		}
		else{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("storebuyend02"), new Color(1,1,1,1), 0);
		}
	}

	//充值
	void ChongzhiButton(){
		//切换到充值页面
		store_manager.ChangeItemPage(Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI);
	}
}
