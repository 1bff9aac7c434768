/*
 * Fills the VIP gift panel for the first unclaimed gift and lists up to four items from the bag
 * that gift opens. The number sprites are drawn by UpdateNeedVipNum, SetJiaZhiNum and need_rmb.
 * Button either opens the diamond purchase panel or sends the claim and closes the parent window.
 * Setting the static isUpdate flag runs Init again on the next frame.
 */
using UnityEngine;
using System.Collections;

public class Z_ShouChongVipLiBao : MonoBehaviour {
	
	public Z_ShouChongUIManager shouchong_uimanager;
	
	public UISprite wz_title_sp;
	
	public UISprite icon_sp;
	
	public UISprite wz_des_sp;
	
	public UILabel des_label;
	
	public UISprite[] jiazhi_nums;
	
	public UISprite vip_bg_sp;
	
	public UISprite vip_num_sp;
	
	public UISprite btn_wz_sp;
	
	public Z_OnlyItem[] only_items;
	
	public Z_ShouChongVipNeedRMB need_rmb;
	
	private int need_vip_num;
	
	private int get_item_id;
	
	private int jiazhi_rmb_num;
	
	private int vip_need_rmb_num;
	

	
	private int btn_state;//0为去充值，1为领取
	
	public int libao_index;
	
	private ArrayList item_ids = new ArrayList();
	
	private ArrayList item_nums = new ArrayList();
	
	public static bool isUpdate = false;
	
	void Start () {
	
	}
	
	public void Init(){
		string sc_vip_libao_lingqu = Z_Player_Manager.getInstants().getPlayeInfo().getSc_vip_libao_lingqu();
		
		ArrayList vip_lingqu_list =Z_Tools.createIntListFromString(sc_vip_libao_lingqu);
		
		
		int[] sc_vip_libaos = Z_Tools.SplitStringToIntArray(ClientConst.getInstants().getShouchong_vip_libao());
		
		int index=0;
		
		// The config is read as triples of required VIP level, gift item ID and displayed value.
		// For example, with 3,501,98,6,502,198 and level 3 claimed, the second triple is chosen
		// and index becomes 3/3+1 = 2.
		for(int i=0;i<sc_vip_libaos.Length;i+=3){
			
			need_vip_num = sc_vip_libaos[i];
			get_item_id = sc_vip_libaos[i+1];
			jiazhi_rmb_num = sc_vip_libaos[i+2];
			
			if(vip_lingqu_list.Contains(need_vip_num)){
				continue;
			}
			else{
				
				// When the player's real VIP level meets the requirement, the button claims and
				// the amount shown is 0. Otherwise it shows how much more money is needed.
				if(Z_Player_Manager.getInstants().GetVIPManager().GetRealVipNum()>=need_vip_num){
					vip_need_rmb_num =0;
					
					btn_state = 1;
				}
				else{
					vip_need_rmb_num = Z_Player_Manager.getInstants().GetVIPManager().GetNeedRMBNum(need_vip_num);
					
					btn_state = 0;
				}
				
				index = i/3+1;
				break;
			}
		}
		
		// If every triple is claimed, the loop never breaks, index stays 0 and the fields keep the
		// last triple's values.
		libao_index = index;
			
		wz_title_sp.spriteName = "vip_sc_libao_title"+index.ToString("d2");
		icon_sp.spriteName = "vip_sc_libao_icon"+index.ToString("d2");
		wz_des_sp.spriteName = "vip_sc_libao_wz"+index.ToString("d2");
		des_label.text = Z_Tools.ui_chars_get("shouchongvip_des"+index.ToString("d2"));
		UpdateNeedVipNum(need_vip_num);
		
		SetJiaZhiNum(jiazhi_rmb_num);
		
		need_rmb.SetNeedRMBNum(vip_need_rmb_num);
		
		if(btn_state==0){
			btn_wz_sp.spriteName = "wz_lijichongzhi";
		}
		else if(btn_state==1){
			btn_wz_sp.spriteName = "wz_lijilingqu";
		}
		
		
		Z_Item_data item_data = Z_Item_data_Control.getInstants().getItemDataByID(get_item_id);
		
		int[] effect_value = Z_Tools.SplitStringToIntArray(item_data.getEffect());
		
		// Element 1 of the gift item's effect string is read as the ID of the bag whose items are
		// listed.
		int bag_id = effect_value[1];
		
		Bag_Data bag_data = Bag_Data_Control.getInstance().getDataByID(bag_id);
		ArrayList item_str_ids = bag_data.getItemStrList();
		
		item_ids.Clear();
		item_nums.Clear();
		
		for(int i=0;i<item_str_ids.Count;i++){
			string one_item_str =(string) item_str_ids[i];
			
			// Entries starting with "0" are skipped. Position 5 adds item 1, using its first field
			// as the count, and ends the loop. Position 6 is always skipped, and position 7 is
			// only reached when position 5 was skipped.
			if(!one_item_str.StartsWith("0")){
				
				int[] one_item = Z_Tools.SplitStringToIntArray(one_item_str);
				
				int item_id=0;
				
				if(i==5){//金币
					item_id = 1;
					item_ids.Add(item_id);
					item_nums.Add(one_item[0]);
					break;
				}
				else if(i==6){//钻石
					continue;
				}
				else if(i==7){//经验
					item_id = 2;
					item_ids.Add(item_id);
					item_nums.Add(one_item[1]);
					
				}
				else{
					 item_id = one_item[0];
					
					item_ids.Add(item_id);
					item_nums.Add(one_item[1]);
				}
				
			}
			
		}
		
		
		int length = 4;
		
		// At most four items are shown, so only_items needs at least that many entries.
		if(item_ids.Count<4){
			length = item_ids.Count;
		}
		
		for(int i=0;i<only_items.Length;i++){
			only_items[i].gameObject.SetActive(false);
		}
		
		for(int i=0;i<length;i++){
			int one_item_id = (int)item_ids[i];
			int one_item_count = (int)item_nums[i];
			
			itemObject mItemObject = new itemObject();
			mItemObject.NewItemObject(one_item_id);
			
			only_items[i].isNeedName = false;
			only_items[i].gameObject.SetActive(true);
			only_items[i].Init(mItemObject, one_item_count,false);
		}
		
		
		
	}
	
	public void UpdateNeedVipNum(int num){
		
		// The sprite name is always zero-padded, so 7 gives vip_special_07. Levels of 10 or more
		// get the wider 45-unit scale.
		if(num>=10){
			vip_num_sp.spriteName = "vip_special_"+num.ToString("d2");
			vip_num_sp.transform.localScale = new Vector3(45,38,0);
		}
		else{
			vip_num_sp.spriteName = "vip_special_"+num.ToString("d2");
			vip_num_sp.transform.localScale = new Vector3(28,38,0);
		}
		
		if(vip_bg_sp!=null){
			if(num<=3){
				vip_bg_sp.spriteName = "vip_di_01";
			}
			else if(num<=6){
				vip_bg_sp.spriteName = "vip_di_02";
			}
			else if(num<=9){
				vip_bg_sp.spriteName = "vip_di_03";
			}
			else if(num<=12){
				vip_bg_sp.spriteName = "vip_di_04";
			}
			else if(num<=14){
				vip_bg_sp.spriteName = "vip_di_05";
			}
			else{
				vip_bg_sp.spriteName = "vip_di_06";
			}
		}
	}
	
	public void SetJiaZhiNum(int num){
		string num_str = num.ToString();
		
		for(int i=0;i<jiazhi_nums.Length;i++){
			jiazhi_nums[i].enabled = false;
		}
		
		// Each decimal digit lights one sprite: 198 shows jiazhi_1, jiazhi_9 and jiazhi_8 on the
		// first three. jiazhi_nums needs one slot per digit.
		for(int i=0;i<num_str.Length;i++){
			string show_num = num_str.Substring(i,1);
			
			jiazhi_nums[i].enabled = true;
			jiazhi_nums[i].spriteName = "jiazhi_"+show_num;
			
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(isUpdate){
			Init();
			isUpdate = false;
		}
	
	}

	void Button(){
		
		if(btn_state==0){
			G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null,false);
		}
		else if(btn_state==1){
			// The claim is keyed by the required VIP level, and the whole first-recharge window
			// closes right after sending.
			NetworkManager.getInstants().SendShouChongVipLibao(need_vip_num);
			
			shouchong_uimanager.hide();
		}
		
	}
}
