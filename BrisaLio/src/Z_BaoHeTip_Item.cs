/*
 * Renders one reward tile in the popup. InitMoney fills it for a currency amount or a buff; Init
 * fills it for an itemObject of type 3, of type 2, or of any other type, which is handled as
 * equipment. Both pick the atlas, sprite, rank frame, coloured name and count label. money_type
 * stays -1 for item tiles and takes the type code in InitMoney, which lets OnClick open a tip only
 * for item tiles.
 */
using UnityEngine;
using System.Collections;

public class Z_BaoHeTip_Item : MonoBehaviour {
	public UILabel name_label;
	public UISprite m_ico;
	public UISprite m_ico_lv;
	
	public UISprite m_soul_ico;
	
	public GameObject icon_soul_go;
	public UISprite m_ico_soul;//魂兽图鉴头像图标
	public UISprite m_soul_kind;// 魂兽属性图标
	public UISprite m_soul_lv;// 魂兽品阶图片
	
	
	public UISprite buff_icon;
	
	public UILabel item_num_label;
	
	public GameObject taozhuang_eff_go;
	
	/// <summary>
	/// Count shown on the label. Equipment tiles always set it to 1, so their label stays hidden.
	/// </summary>
	public int item_num;
	string item_name;
	string name_color;
	
	public itemObject io;
	
	public Z_ItemRankEff item_rank_eff;
	
	Z_Item_data item_data;
	
	/// <summary>
	/// -1 marks an item tile; InitMoney sets it to 0 to 5.
	/// </summary>
	int money_type = -1;

	// Use this for initialization
	void Start () {
		
	}
	
	//0#金币 1#金砖 2#钻石
	public void InitMoney(int type,int num){
		money_type = type;
		
		// Passing id 0 gives rank 0, which hides the rank effect on currency tiles.
		if(item_rank_eff != null){
			item_rank_eff.Init(0);
		}

		taozhuang_eff_go.SetActive(false);
		
		icon_soul_go.SetActive(false);
		m_ico.enabled = true;
		m_ico_lv.enabled = true;
		item_num_label.enabled = true;

		buff_icon.enabled = false;
		
		item_num = num;
	
		UIAtlas atlas = Z_Tools.GetUIAtlasByName("Atlas_items_1");
		
		m_ico.atlas = atlas;
		if(money_type == 0){
			m_ico.spriteName = "icon_gold";
			item_num_label.text = getItemNumStr(item_num);
			name_label.text = Z_Tools.ui_chars_get("tongqian");
		}else if(money_type == 1){
			m_ico.spriteName = "icon_Bonds";
			item_num_label.text = getItemNumStr(item_num);
			name_label.text = Z_Tools.ui_chars_get("jinzhuan");
		}else if(money_type == 2){
			m_ico.spriteName = "icon_diamond";
			item_num_label.text = getItemNumStr(item_num);
			name_label.text = Z_Tools.ui_chars_get("xuanshi");
		}else if(money_type == 3){
			m_ico.spriteName = "ico_jingyan";
			item_num_label.text = getItemNumStr(item_num);

			name_label.text = Z_Tools.ui_chars_get("jingyan");
		}else if(money_type == 4){
			m_ico.spriteName = "510003";
			item_num_label.text = getItemNumStr(item_num);
			name_label.text = Z_Tools.ui_chars_get("jinengdian");
		}else if(money_type == 5){
			// Type 5 treats num as a state id rather than an amount. The icon, frame and count are
			// hidden, and the buff's name and state_ sprite are shown instead.
			m_ico.enabled = false;
			m_ico_lv.enabled = false;
			item_num_label.enabled = false;
			
			Z_State_data_info cfg_data = Z_State_data_control.getInstants().GetDataByID(num);
			name_label.text = cfg_data.getStatename();

			buff_icon.enabled = true;
			buff_icon.spriteName = "state_"+cfg_data.getGoal();
		}
	}
	
	
	public void Init(itemObject m_io,int num){
		io = m_io;

		taozhuang_eff_go.SetActive(false);
		
		icon_soul_go.SetActive(false);
		m_ico.enabled = true;
		
		item_num = num;
	
		if(item_rank_eff != null){
			// The rank effect is driven by basicID here, separately from the rank used for the
			// name colour below.
			item_rank_eff.Init(io.basicID);
		}

		item_num_label.enabled = false;

		if (io.type == 3) {
			icon_soul_go.SetActive(true);
			m_ico.enabled = false;
		
			UIAtlas atlas = Z_Tools.GetUIAtlasByName("Atlas_soul_1");
			
			hunshuxing_Data sic = hunshuxing_Data_Control.getInstants().getHunshuxingDataByID(io.basicID);

			// Writes the rank from the soul data back into the passed itemObject, so the caller's
			// object is changed.
			io.Rank = sic.getRank();

			int rank = sic.getRank();
			item_name = sic.getName(false);
			
			name_color = Const.item_rank_colors[rank];
			
			Z_Soul soul = (Z_Soul)io.Item;
			
			UISpriteAnimation sa_lv = m_soul_lv.GetComponent<UISpriteAnimation> ();
			UISpriteAnimation sa_ico = m_ico_soul.GetComponent<UISpriteAnimation> ();
			m_soul_kind.enabled = true;
			m_soul_kind.depth = 10;
			m_soul_kind.atlas = atlas;
			m_soul_kind.spriteName = "soul_kind";
			
			m_soul_lv.enabled = true;
			m_soul_lv.depth = 20;
			m_soul_lv.atlas = atlas;
			
			m_ico_soul.atlas = atlas;
			
			// Sprite names are built from the kind as two digits, e.g. kind 3 gives prefix
			// soul_kind_03 and first frame soul_kind_03_000. The animation steps through frames
			// with that prefix.
			string m_icon_effect_prefix = "soul_kind_" + sic.getKind ().ToString ("d2");
			m_ico_soul.spriteName = m_icon_effect_prefix + "_000";
			sa_ico = m_ico_soul.GetComponent<UISpriteAnimation> ();
			sa_ico.namePrefix = m_icon_effect_prefix;
			
			m_soul_kind.atlas = atlas;
			m_soul_kind.spriteName = "soul_kind1_" + sic.getKind1 ().ToString ("d2");
			m_soul_kind.enabled = true;
			
			m_ico_soul.enabled = true;
			
			m_ico_lv.spriteName = "itemstate_"+rank;
			
			m_soul_kind.depth = 5;
			m_ico_soul.depth = 10;
			
			// Kind 3 animates at 20 frames per second, all others at 10.
			if(sic.getKind() == 3){
				sa_ico.framesPerSecond = 20;
			}else{
				sa_ico.framesPerSecond = 10;
			}
			
			m_ico_soul.transform.localScale = new Vector3(50,50,1);
			
			sa_lv.enabled = true;
			sa_ico.enabled = true;
			
		}else if(io.type == 2){
			Z_Item item = (Z_Item)io.Item;
			item_data = (Z_Item_data)io.Data;

			int item_rank = io.Rank;
			item_name = item_data.getName(false);
			name_color = Const.item_rank_colors[item_rank];

			// The resource string is split into an atlas name and a sprite name, read as its first
			// two entries.
			string[] item_bg = Z_Tools.SplitStringToArray(item_data.getResource());
			m_ico.atlas = Z_Tools.GetUIAtlasByName(item_bg[0]);
			m_ico.spriteName = item_bg[1];
			
			m_ico_lv.spriteName = "itemstate_"+item_rank;

		}else{
			Z_Equip Q_Equip = (Z_Equip)io.Item;
			Q_Equip.init(io.nStar,io.nEnchantRate,null);
			Z_Equip_data item_data = (Z_Equip_data)io.Data;
			int item_rank = io.Rank;

			int type = item_data.getType();

			// Yellow is kept for ranks outside 0 to 6. Ranks 0 to 6 take the matching entry of
			// Const.item_rank_colors.
			name_color = "[ffff00]";
			if(item_rank == 0){
				name_color = Const.item_rank_colors[0];
			}else if(item_rank == 1){
				name_color = Const.item_rank_colors[1];
			}else if(item_rank == 2){
				name_color = Const.item_rank_colors[2];
			}else if(item_rank == 3){	
				name_color = Const.item_rank_colors[3];
			}else if(item_rank == 4){
				name_color = Const.item_rank_colors[4];
			}else if(item_rank == 5){
				name_color = Const.item_rank_colors[5];
			}else if(item_rank == 6){
				name_color = Const.item_rank_colors[6];
			}

			item_name = item_data.getName(false);

			string[] item_bg = Z_Tools.SplitStringToArray(item_data.getResource());

			m_ico.atlas = Z_Tools.GetUIAtlasByName(item_bg[0]);
			m_ico.spriteName = item_bg[1];
			
			m_ico_lv.spriteName = "itemstate_"+item_rank;

			item_num = 1;
		}

		// Names longer than 6 characters are cut, e.g. a 9-character name shows its first 6
		// characters followed by "...".
		if(item_name.Length > 6){
			item_name = item_name.Substring(0,6)+"...";
		}

		if(item_num > 1){
			item_num_label.enabled = true;
			item_num_label.text = getItemNumStr(item_num);
		}else{
			item_num_label.enabled = false;
		}

		
		// name_color is an NGUI colour tag, and [-] closes it.
		name_label.text = name_color+item_name+"[-]";
	}

	/// <summary>
	/// Values up to 99999 are printed as they are. Larger ones are divided by 10000 with the
	/// remainder dropped, e.g. 123456 becomes 12 followed by the text looked up under "wan".
	/// </summary>
	public string getItemNumStr(int item_num){
		string str = string.Empty;
		if (item_num < 100000) {
			str = item_num.ToString ();
		} else {
			int wan_num = item_num / 10000;
			str = wan_num+Z_Tools.ui_chars_get("wan");
		}

		return str;
	}
	
	void OnClick(){
		// Currency and buff tiles do nothing when clicked.
		if(money_type >= 0){
			return;
		}
		
		// For type 1, this tile's transform is recorded on the tip manager before the equipment
		// tip opens. Every other type opens the item tip with code 99.
		if(io.type == 1){
			//equip
			Z_Tip_Manager.getInstants().m_transBaoGuoItem = this.transform;
			Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1,io.propID);
		}else if(io.type == 2){
			Z_Item_data item_data = (Z_Item_data)io.Data;
			System.Collections.ArrayList arr_effect = Z_Tools.createIntListFromString(item_data.getEffect());
			int effect_type = (int)arr_effect[0];
			int effect_value = (int)arr_effect[1];
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(99,io.basicID.ToString(),io,io.propID);
		}else{ //soul
			Z_Tip_Manager.getInstants().StartTipPopItemInfo(99,io.basicID.ToString(),io,io.propID);
		}
	}
}
