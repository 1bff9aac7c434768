/*
 * One row in the diamond purchase list. Init loads the store entry by ID, fills in the name,
 * description, price and an icon tier, and reads from saved preferences whether a purchase
 * confirmation is wanted. BuyButton either opens a confirmation dialog, wiring OKMoneyButton and
 * AffirmButton as its callbacks, or buys directly through LocalApi.buyIapFromStore. AffirmButton
 * toggles the saved setting for this item.
 */
using UnityEngine;

public class G_DiamondItem : MonoBehaviour {
	
	public UILabel name_label;	// 名称
	public UILabel info_label;	// 描述
	public UILabel price_label;	// 价格
	public UISprite icon_diamond;	
	public UISpriteAnimation item_effect;

	public UIDragPanelContents dragContents;
	public UISprite buyBtnLabel;
	public UISprite buyBtnBg;
	public UIButtonMessage btnMessage;
	
	private DemonStore_Data chongzhi_data;
	private string item_name = string.Empty;
	private string item_name_color = string.Empty;
	private int item_cost;
	
	[HideInInspector]
	public int basic_id;
	private Transform tipParent;
	
	public void Init(int m_basic_id, Transform tipParent, UIDraggablePanel dragPanel, G_BuyDiamondComponent mbuy_diamond_component){
		buy_diamond_component = mbuy_diamond_component;

		gameObject.SetActive(true);
		this.tipParent = tipParent;
		basic_id = m_basic_id;

		chongzhi_data = DemonStore_Data_Control.getInstance().GetDataByID(basic_id);

		int count_diamond = chongzhi_data.getCount();
		// Icon tiers by diamond count are below 100, 100 to 499, 500 to 2999, and 3000 or more;
		// e.g. 600 diamonds picks icon_diamond04.
		if(count_diamond < 100){
			icon_diamond.spriteName = "icon_diamond02";
		}else if(count_diamond < 500){
			icon_diamond.spriteName = "icon_diamond03";
		}else if(count_diamond < 3000){
			icon_diamond.spriteName = "icon_diamond04";
		}else{
			icon_diamond.spriteName = "icon_diamond05";
		}

		item_name = chongzhi_data.getName();

		name_label.text = item_name;

		info_label.text = chongzhi_data.getDiscription();
		// Before the first payment, the description gets a green note (the [00ff00] and [-] colour
		// tags) with XX replaced by the diamond count; UpdateInfoLable rebuilds the same text
		// after the payment state changes.
		if(Z_Player_Manager.getInstants().getPlayeInfo().getPayTimes() == 0){
			info_label.text = chongzhi_data.getDiscription() + "[00ff00](" + Z_Tools.ui_chars_get("shouchongshuangbeitipstr").Replace("XX", count_diamond.ToString())  + ")[-]" ;
		}else{
			info_label.text = chongzhi_data.getDiscription();
		}

		item_cost = (int)chongzhi_data.getPrice();

		price_label.text = item_cost.ToString();

		//闪光
		if(item_effect != null){
			item_effect.Reset();
		}
		
		// Read from saved preferences per item, so the no-confirm choice persists across sessions.
		isaffirm = G_PlayerPrefsHandler.getInstance().IsStoreItemAffirm(basic_id);

		dragContents.draggablePanel = dragPanel;

		buyBtnBg.color = Color.white;
		buyBtnLabel.color = Color.white;
		btnMessage.enabled = true;
	}
	
	public void UpdateInfoLable(){
		if(Z_Player_Manager.getInstants().getPlayeInfo().getPayTimes() == 0){
			int count_diamond = chongzhi_data.getCount();
			info_label.text = chongzhi_data.getDiscription() + "[00ff00](" +  Z_Tools.ui_chars_get("shouchongshuangbeitipstr").Replace("XX", count_diamond.ToString()) + ")[-]";
		}else{
			info_label.text = chongzhi_data.getDiscription();
		}
	}
	
	//isaffirm: 是否提示购买
	private G_BuyDiamondComponent buy_diamond_component;
	private bool isaffirm = true;
	private void BuyButton(){
		if(isaffirm){
			string affirmstr = Z_Tools.ui_chars_get("storebuyitemaffirm07");
			string uname = item_name_color + item_name + "[-]";
			if(chongzhi_data!=null){
				if(Z_Player_Manager.getInstants().getPlayeInfo().getPayTimes() == 0){
					// For a first payment the name shows the count twice, the base amount plus the
					// same amount as a bonus, e.g. 60(...+60).
					uname = chongzhi_data.getCount()+"(" + Z_Tools.ui_chars_get("shouchonshuangbeig") + "+" + chongzhi_data.getCount() + ")" + Z_Tools.ui_chars_get("ge") +  Z_Tools.ui_chars_get("xuanshi");
				}
			}
			
			// Every A and C in the template is replaced, by the item name and the price
			// respectively.
			affirmstr = affirmstr.Replace("A",uname).Replace("C",item_cost.ToString());
			
			string OKmoneystr = Z_Tools.ui_chars_get("storebuyitemaffirm06");
			string okdiamondstr = Z_Tools.ui_chars_get("storebuyitemaffirm04");
			C_BuyQueRen.ShowParentBuyQueRen(affirmstr,"",okdiamondstr,OKmoneystr,OKMoneyButton,null,AffirmButton, tipParent);
			// The purchase panel closes as soon as the dialog opens; the dialog is parented under
			// tipParent.
			buy_diamond_component.onBackBtnClick();
		}else{
			OKMoneyButton();
		}
	}
	
	private void AffirmButton(){
		if(isaffirm){
			// Toggles the saved flag and the in-memory flag together, so the next BuyButton
			// follows the new choice.
			G_PlayerPrefsHandler.getInstance().SetStoreItemNoAffirm(basic_id);
			isaffirm = false;
		}else{
			G_PlayerPrefsHandler.getInstance().ClearStoreItemNoAffirm(basic_id);
			isaffirm = true;
		}
	}
	
	void OKMoneyButton(){
		LocalApi.buyIapFromStore(basic_id);
	}
}
