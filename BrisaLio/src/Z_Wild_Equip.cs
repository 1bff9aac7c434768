/*
 * One equipment entry in the wild window's list. Init looks the item up by its pid and fills name,
 * icon, rank frame and set effect. It decides whether the equip button works from the player's
 * level, and grays the button when the item is already worn. The shown battle value change comes
 * from putting the item into its slot for a moment, recomputing, and restoring the slot.
 * ZhuangbeiBtn moves the item from the package into its slot, puts any worn item back into the
 * package, and notifies the server. It then refreshes battle value, clothes and the owning wild
 * manager.
 */
using UnityEngine;

/// <summary>
/// This class is for wild's Equip item
/// </summary>
public class Z_Wild_Equip : MonoBehaviour {
	public UISprite icon;
	public UISprite icon_lv;
	public UILabel name_label;
	public UILabel jiantou_s,jiantou_x;
	public UISprite zbBtn_bg,zbBtn_wz01,zbBtn_wz02;
	public GameObject taozhuang_eff_go;
	
	/// <summary>
	/// Null when the pid is not found. Init then sets no labels and is_can_equip stays false, so
	/// ZhuangbeiBtn does nothing.
	/// </summary>
	public itemObject io;
	public int io_rank = 0;
	private string equip_pid;
	/// <summary>
	/// Set from the level check alone and cleared after a successful equip, so a second click does
	/// nothing.
	/// </summary>
	private bool is_can_equip;

	//点击并计算之后得到的战斗力变化
	public int add_score;
	//use_lv is actual level 
	public int use_lv;
	//武神冰封界面管理
	C_WildRageManager wild_manager;
	public Z_ItemRankEff item_rank_eff;
	//角色管理
	Z_Player_Manager player_manager;
	//标记该装备是否已经装备
	bool isEquip;

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start () {
		
	}


	/// <summary>
	/// Inits the pack items.
	/// </summary>
	/// <param name="m_equip_pid">装备pid</param>
	/// <param name="m_wild_manager">天神冰封窗口</param>
	public void Init(string m_equip_pid, C_WildRageManager m_wild_manager) {
		wild_manager = m_wild_manager;
		equip_pid = m_equip_pid;
		
		player_manager = Z_Player_Manager.getInstants();
		io = player_manager.getPlayer_ItemInfo().GetItemObjectByPropID(equip_pid);
		// Hidden before the lookup, so a failed lookup leaves the set effect off.
		if (taozhuang_eff_go != null) {
			taozhuang_eff_go.SetActive(false);
		}
		//if this is current equip then add gray filter
		isEquip = player_manager.getPlayeInfo().isEquipByPID(equip_pid);
		if(io != null) {
			if(item_rank_eff!=null){
				item_rank_eff.Init(io.basicID);
			}
			// The casts assume the pid names equipment; any other item type throws
			// InvalidCastException here.
			Z_Equip equip_item = (Z_Equip)io.Item;
			equip_item.init(io.nStar,io.nEnchantRate);
			Z_Equip_data equip_data = (Z_Equip_data)io.Data;	

			if (taozhuang_eff_go != null) {
				bool isAoYi = io.isAoYi();
				if (isAoYi) {
					Z_OnlyItem_TaoZhuangEff eff=taozhuang_eff_go.GetComponent<Z_OnlyItem_TaoZhuangEff>();
					bool isJiHuo=io.isAoYiJiHuo();
					if (eff != null) {
						if (isJiHuo) {
							eff.Init(Const.equip_aoyi_jihuo_color);
						} else {
							eff.Init(Const.equip_aoyi_color);
						}
					}
					taozhuang_eff_go.SetActive(true);
				} else {
					taozhuang_eff_go.SetActive(false);
				}
			}
			
			int rank = io.Rank;
			this.io_rank = rank;
			// 使用的等级
			use_lv = equip_data.getLevel();
			
			string item_name_color = "[ffff00]";
			item_name_color = Const.item_rank_colors[rank];
			// The rank colour prefix and the closing [-] are NGUI colour markup around the name.
			name_label.text = item_name_color + equip_data.getName(true) + "[-]";

			//set button state
			zbBtn_bg.color=Color.white;
			// The button first goes back to its normal look, then the level and worn checks may
			// gray it.
			if(zbBtn_wz01){
				zbBtn_wz01.enabled=true;
				zbBtn_wz02.enabled=false;
			}
			// Too low a level hides both button texts; a worn item shows the second text in gray.
			// When both apply, the worn call runs last and the second text ends up shown.
			if(Z_Player_Manager.getInstants().getPlayeInfo().getActorlv() < equip_data.getLevel()){
				is_can_equip = false;
				zhuangbeiBtnGray(true);
			} else {
				is_can_equip = true;
			}			
			if(isEquip){
				zhuangbeiBtnGray();
			}

			// The resource splits into an atlas name and then a sprite name, so it needs at least
			// two parts.
			string[] Resource = Z_Tools.SplitStringToArray(equip_data.getResource());
			icon.atlas = Z_Tools.GetUIAtlasByName(Resource[0]);
			icon.spriteName = Resource[1];
			icon_lv.spriteName = "itemstate_"+rank;
			//计算当前装备和身上装备的差距战斗力关系，得到具体值
			CalculateInfo(io);
			//显示战斗力差距
			if(add_score>0){
				// A gain goes on the up label with "+", a loss on the down label with its own
				// minus sign, and zero shows the up label empty. So 120 shows "+120" and -45 shows
				// "-45".
				jiantou_s.text = "+"+add_score.ToString();
				jiantou_s.gameObject.SetActive(true);
				jiantou_x.gameObject.SetActive(false);
			} else if (add_score<0) {
				jiantou_s.gameObject.SetActive(false);
				jiantou_x.text = add_score.ToString();
				jiantou_x.gameObject.SetActive(true); 
			} else {
				jiantou_s.text = string.Empty;
				jiantou_s.gameObject.SetActive(true);
				jiantou_x.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Calculates the info.
	/// </summary>
	/// <param name="io">Equip item objecct</param>
	private void CalculateInfo(itemObject io) {
		// The current value goes into the fight manager. Then io's propID is put into its slot,
		// the temp manager computes, and the saved pid is written back. add_score is temp minus
		// current, so 1500 against 1380 gives 120.
		Z_Equip_data equip_data = (Z_Equip_data)io.Data;	
		//原有的战斗力
		Player_BattleValue_Manager bv_manager  = player_manager.getPlayer_fight_battleValue();
		bv_manager.CalculateBattleValue(player_manager);
		//装备之后的战斗力
		string temp_end_equip = player_manager.getPlayeInfo().equip[equip_data.getPart()];
		player_manager.getPlayeInfo().equip[equip_data.getPart()] = io.propID;
		Player_BattleValue_Manager temp_bv = player_manager.getPlayer_temp_battleValue();
		temp_bv.CalculateBattleValue(player_manager);
		player_manager.getPlayeInfo().equip[equip_data.getPart()] = temp_end_equip;
		// 当前装备装备前后的战斗力的差距
		add_score = temp_bv.total_score-bv_manager.total_score;
	}

	/// <summary>
	/// zhuangbeis the gray.
	/// </summary>
	/// <param name="isRed">If set to <c>true</c> both button texts are hidden, else the second text is shown gray; the border is gray in both cases.</param>
	private void zhuangbeiBtnGray(bool isRed=false){
		if(isRed){
			//Red
			if(zbBtn_wz01){
				zbBtn_wz01.enabled=false;
				zbBtn_wz02.enabled=false;
			}
			zbBtn_bg.color=Color.gray;
		} else {
			if(zbBtn_wz01){
				zbBtn_wz01.enabled=false;
				zbBtn_wz02.enabled=true;
				zbBtn_wz02.color=Color.gray;
				
			}
			zbBtn_bg.color=Color.gray;
		}
	}

	/// <summary>
	/// Zhuangbeis the button.
	/// </summary>
	public void ZhuangbeiBtn() {
		// The order matters. The item leaves the package first; then either the worn item goes
		// back with an exchange request or a plain equip is sent. The slot is written only after
		// that, so the exchange still reads the old pid.
		if(is_can_equip) {
			Z_Equip_data equip_data = (Z_Equip_data)io.Data;
			Z_Player_Manager.getInstants().getPlayer_PackageInfo().RemovePackageItem(io.propID);
			// A slot string of one character or less counts as empty.
			if(player_manager.getPlayeInfo().equip[equip_data.getPart()].Length > 1)
			{
				//socket 
				Z_Player_Manager.getInstants().getPlayer_PackageInfo().AddItemToPackage(player_manager.getPlayeInfo().equip[equip_data.getPart()]);
				NetworkManager.getInstants().ExchangeItemFromPackage(player_manager.getPlayeInfo().equip[equip_data.getPart()],
				                                                     io.propID, equip_data.getPart());
			}
			else {
				//socket
				NetworkManager.getInstants().EquipItemFromPack(io.propID, equip_data.getPart());
			}
			player_manager.getPlayeInfo().equip[equip_data.getPart()] = io.propID;
			Player_BattleValue_Manager bv_manager  = player_manager.getPlayer_fight_battleValue();
			// Recomputed after the slot change so the fight manager holds the new total.
			bv_manager.CalculateBattleValue(player_manager);
			
			Z_Player_Manager.getInstants().GetEquipTaoNum(io);
	        G_CityManager.getInstance().player_touch_controller.update_clothes.InitMyClothes(Z_Player_Manager.getInstants(), -1, false);
			
			zhuangbeiBtnGray();
			// wild_manager may be null when Init got none; otherwise the owning window is reset.
			if(wild_manager != null) {
				wild_manager.Reset();
			}
			is_can_equip = false;
		}
	}

	/// <summary>
	/// Icons the button.
	/// </summary>
	private void IconBtn() {
		// Works from equip_pid alone, so it opens the tip even when io was not found.
		Z_Tip_Manager.getInstants().StartTipPopEquipInfo(1, equip_pid, null, false, true);
	}
}
