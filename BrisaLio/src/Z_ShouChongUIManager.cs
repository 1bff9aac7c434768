/*
 * Runs the first-recharge reward window. When shouchong_lingqu_index is 1, show hands over to the
 * VIP gift panel. Otherwise it fills the reward slots from the kind 6 activity and sets the button
 * to recharge or claim, based on the total charged. The static isUpdateShouChongUI flag makes
 * Update refresh the button on the next frame, and UpdateClickIndex closes the window once the
 * reward is marked claimed.
 */
using UnityEngine;
using System;

public class Z_ShouChongUIManager : MonoBehaviour {
	
	public Z_ShouChongItem[] items;
	
	
	public UISprite button_wz_sp;
	
	public UILabel button_wz_label;
	
	public GameObject[] weapon_gos;
	
	public GameObject shouchong_go;
	
	public GameObject vip_libao_go;
	
	public Z_ShouChongVipLiBao vip_libao;
	
	public UISprite title_sp;
	private Activity_Data activity;
	
	private int button_click_index;
	
	private int ui_type;//0是普通，1是vip
	
	public static bool isUpdateShouChongUI=false;
	
	void Start () {
	}
	
	public void show(){
		Const.setGameActorControl(false);
		
		vip_libao_go.SetActive(false);
		
		shouchong_go.SetActive(false);
		
		if(Z_Player_Manager.getInstants().getPlayeInfo().shouchong_lingqu_index==1){
			vip_libao_go.SetActive(true);
			ui_type = 1;
			vip_libao.Init();
			// libao_index counts from 1 in Init, so index 2 gives the title suffix "03".
			title_sp.spriteName ="shouchong_n_wzs"+(vip_libao.libao_index+1).ToString("d2");
			title_sp.transform.localScale = new Vector3(285,45,1);
		}
		else{
			title_sp.spriteName ="shouchong_n_wzs";
			title_sp.transform.localScale = new Vector3(323,45,1);
			shouchong_go.SetActive(true);
			ui_type = 0;
			isUpdateShouChongUI = true;
			activity = Activity_Control.getInstants().getActivityDataByKind(6);
			
			// getReward1 holds ':'-separated entries, each parsed as integers with the item ID
			// first and the count second.
			string[] items_strs = activity.getReward1().Split(':');
			
			int count=0;
			for(int i=0;i<items_strs.Length;i++){
				int [] items_item =Z_Tools.SplitStringToIntArray(items_strs[i]);
				int item_id = items_item[0];
				
				// A weapon entry fills a slot only when its profession matches the player's or is
				// 0. Other entries fill a slot only from position 3 on, so the first three are
				// skipped. count must stay below items.Length.
				int item_type = Player_ItemInfo.getItemType(item_id);
				//如果是武器
				if(item_type==1){
					int player_profession = Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
					
					Z_Equip_data item_data = Z_Equip_data_Control.getInstants().getEquipDataByID(item_id);
					
					if(item_data.getProfession()==player_profession||item_data.getProfession()==0){
						items[count].Init(item_id,items_item[1]);
						count++;
					}
				}
				else{
					if(i>2){
						items[count].Init(item_id,items_item[1]);
						count++;
					}
				}
			}
			
			ShowWeaponGo();
			
			UpdateClickIndex();
		}
		
		C_CommMainbgManager.SetShow(0, false);
	}

	
	public void hide(){
		
		C_CommMainbgManager.SetHide();
		
		GameObject.Destroy(this.gameObject);
		
		Const.setGameActorControl(true);
		
		if(null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
			Z_Hall_MonoManager.Instance.ClearHideActionList(new Action(hide));
	}
	
	public void ShowWeaponGo(){
		foreach(GameObject go in weapon_gos){
			go.SetActive(false);
		}
		
		if(Z_Player_Manager.getInstants().getPlayeInfo().getProfession()==Const.PLAYER_KIND_CK){
			weapon_gos[0].SetActive(true);
		}
		else if(Z_Player_Manager.getInstants().getPlayeInfo().getProfession()==Const.PLAYER_KIND_XSS){
			weapon_gos[1].SetActive(true);
		}
		else if(Z_Player_Manager.getInstants().getPlayeInfo().getProfession()==Const.PLAYER_KIND_MX){
			weapon_gos[2].SetActive(true);
		}
		
	}
	
	/// <summary>
	/// Setting the public static flag asks for a refresh, and only the normal first-recharge view
	/// (ui_type 0) reacts to it.
	/// </summary>
	void Update(){
		if(ui_type==0){
			if(isUpdateShouChongUI){
				UpdateClickIndex();
				isUpdateShouChongUI = false;
			}
		}
	}
	
	public void UpdateClickIndex(){
		
		// A total charge of 6 or more switches the button from recharge (1) to claim (2).
		if(Z_Player_Manager.getInstants().getPlayeInfo().getTotalChargeRMB()>=6){
			
			button_click_index = 2;
		}
		else{
			button_click_index = 1;
		}
		
		if(button_click_index==1){
			button_wz_sp.spriteName = "wz_lijichongzhi";
		}
		else if(button_click_index==2){
			button_wz_sp.spriteName = "wz_lijilingqu";
		}
		
		//已领取，销毁
		if(Z_Player_Manager.getInstants().getPlayeInfo().shouchong_lingqu_index==1){
			hide();
		}
	}
	
	
	
	void ButtonCliCk(){
		
		// State 1 opens the diamond purchase panel. State 2 sends the claim and shows a wait
		// dialog only when the bag has at least 4 empty slots; otherwise a bag-full tip is shown.
		if(button_click_index==1){
			//进入首冲界面
			G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot, null, true);
			
			return;
		}
		else if(button_click_index==2){
			//发送协议领取
			if(Z_Player_Manager.getInstants().getPlayer_PackageInfo().getEmptyBoxNum()>=4){
				NetworkManager.getInstants().setFirstPayGift();
				C_WaiteControl.ShowDialog();
			}
			else{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"),0);
			}
			
		}
		
	}
	
	
	
	void BackClick(){
		
		hide();
	}
	
}
