/*
 * Shows an equipment tooltip in response to request flags that Update polls on the shared tip
 * manager. Either request resolves the item being shown and compares it with what the player wears
 * on the same part. That comparison picks one of three layouts: the new item alone, the player's
 * equipped item alone, or both panels side by side. After laying out the panels, Update plays the
 * intro animation, clears the request flags and moves the root on-screen. hide moves the root far
 * off-screen and closes both panels, and BackButton can first restore game-actor control.
 */
using UnityEngine;

public class Z_Tip_PopEquipMainManager : MonoBehaviour {
	/// <summary>
	/// Set through ShowEffectXing from anywhere without an instance reference. It is consumed once,
	/// at the end of the next Update of an instance, and passed on to the right-hand panel.
	/// </summary>
	private static bool is_this_equip_show_star = false;
	public static void ShowEffectXing() {
		is_this_equip_show_star = true;
	}


	public Z_Tip_PopEquipMonoManager my_equip_popmanager;
	public Z_Tip_PopEquipMonoManager this_equip_popmanager;
    public Z_Tip_EquipLeftButtons this_left_buttons;
	
	public GameObject myback_btn_go;
	public GameObject thisback_btn_go;
	
	public Transform UI_tran;
	
	
	private Z_Tip_Manager tip_manager;
	
	private Transform myTransform;
	
	private Z_Player_Manager player_manager;
	
	private bool isMyEquipedEquip = false;
	/// <summary>
	/// 0 means the part's slot is empty, 1 means the shown item is the one equipped, 2 means a
	/// different item is equipped; -1 only before the first request.
	/// </summary>
	private int this_part_my_equip_state = -1;
	
	/// <summary>
	/// Set by either request block and cleared after layout, so the panels are laid out once per
	/// request rather than every frame.
	/// </summary>
	private bool isShowEquipTip = false;
	
	private itemObject io;
	private itemObject my_equip_io;
	
	private Animation ui_in_anim;
	
	/// <summary>
	/// Update uses these cached singletons, so it depends on Start having run first.
	/// </summary>
	void Start(){
		myTransform = this.transform;
		tip_manager = Z_Tip_Manager.getInstants ();
		player_manager = Z_Player_Manager.getInstants();
	}
	
	void Update(){
		// An item-tip request blocks this equipment request for the frame.
		if(tip_manager.IsStartTipPopEquipInfo && !tip_manager.IsStartTipPopItemInfo){
		
			string this_equip_id = tip_manager.tippop_equip_id;
			// Types 1–4 look up the player's own item by prop id; types 0 and 5 build a fresh
			// object from the id, which must parse as an int. Any other type keeps the previous
			// io.
			if(tip_manager.tippop_equip_type == 1 || tip_manager.tippop_equip_type == 2
			   || tip_manager.tippop_equip_type == 3 || tip_manager.tippop_equip_type == 4){
				io = player_manager.getPlayer_ItemInfo().GetItemObjectByPropID(this_equip_id);
			}else if(tip_manager.tippop_equip_type == 0 || tip_manager.tippop_equip_type == 5){
				io = Z_Tip_PopEquipMonoManager.createItemObject(int.Parse(this_equip_id), 1, 4);
			}
			
			Z_Equip_data equipdata = (Z_Equip_data)(io.Data);
			int this_equip_need_part = equipdata.getPart();
			// equip is indexed by part; a null, empty or "0" entry counts as an empty slot.
			string my_player_on_part_equip_propid = player_manager.getPlayeInfo().equip[this_equip_need_part];
			
			
			if(string.IsNullOrEmpty(my_player_on_part_equip_propid)
			   || my_player_on_part_equip_propid.Equals("0")){
				this_part_my_equip_state = 0;
				//dan
			}else{
				if(my_player_on_part_equip_propid.Equals(this_equip_id)){
					my_equip_io = io;
					this_part_my_equip_state = 1;
					//dan
				}else{
					my_equip_io = player_manager.getPlayer_ItemInfo().GetItemObjectByPropID(my_player_on_part_equip_propid);
					this_part_my_equip_state = 2;
					//shuang
				}
			}
			
			isShowEquipTip = true;
			
		}
		
		// If both requests arrive in one frame, this block runs last, so its io and state win.
		if(tip_manager.IsOtherPopEquitInfo){
		
			io = tip_manager.itemobjio;
			Z_Equip_data equipdata = (Z_Equip_data)(io.Data);
			int this_equip_need_part = equipdata.getPart();
			string my_player_on_part_equip_propid = player_manager.getPlayeInfo().equip[this_equip_need_part];
			// Looked up before the empty-slot check; in state 1 it is replaced with io itself.
			my_equip_io = player_manager.getPlayer_ItemInfo().GetItemObjectByPropID(my_player_on_part_equip_propid);
						
			if(string.IsNullOrEmpty(my_player_on_part_equip_propid)
			   || my_player_on_part_equip_propid.Equals("0")){
				this_part_my_equip_state = 0;
				//dan
			}else{
				if(my_player_on_part_equip_propid.Equals(io.propID)){
					my_equip_io = io;
					this_part_my_equip_state = 1;
					//dan
				}else{
					this_part_my_equip_state = 2;
					//shuang
				}
			}

			isShowEquipTip = true;
		}
		
		
		if(isShowEquipTip){
		
			
			if(this_part_my_equip_state == 0){
				//dan
				my_equip_popmanager.gameObject.SetActive(false);
				this_equip_popmanager.gameObject.SetActive(true);
				// Centres the single panel at x=0 and borrows the other panel's y and z.
				this_equip_popmanager.transform.localPosition = new Vector3(0, my_equip_popmanager.transform.localPosition.y,
					                                                                        my_equip_popmanager.transform.localPosition.z);
				this_equip_popmanager.show(tip_manager.tippop_equip_type, tip_manager.tippop_equip_id, tip_manager.isEquipCanSell, false, io, null, this);
				myback_btn_go.SetActive(false);
				thisback_btn_go.SetActive(true);
				
			}else if(this_part_my_equip_state == 1){
				//dan
				my_equip_popmanager.gameObject.SetActive(true);
				this_equip_popmanager.gameObject.SetActive(false);
				my_equip_popmanager.transform.localPosition = new Vector3(0, my_equip_popmanager.transform.localPosition.y,
					                                                      my_equip_popmanager.transform.localPosition.z);
				my_equip_popmanager.show(tip_manager.tippop_equip_type, tip_manager.tippop_equip_id, tip_manager.isEquipCanSell, true, io, null, this);
				myback_btn_go.SetActive(true);
				thisback_btn_go.SetActive(false);
			}else if(this_part_my_equip_state == 2){
				
				//shuang
				my_equip_popmanager.gameObject.SetActive(true);
				this_equip_popmanager.gameObject.SetActive(true);
				my_equip_popmanager.transform.localPosition = new Vector3(190, my_equip_popmanager.transform.localPosition.y,
					                                                                        my_equip_popmanager.transform.localPosition.z);
				// For example, the equipped item sits at x=190 and the candidate at x=-190, both
				// using the left panel's y and z.
				this_equip_popmanager.transform.localPosition = new Vector3(-190, my_equip_popmanager.transform.localPosition.y,
					                                                                        my_equip_popmanager.transform.localPosition.z);
				
				
				// This is the only show call that passes a second item: the equipped one alongside
				// the candidate.
				this_equip_popmanager.show(tip_manager.tippop_equip_type, tip_manager.tippop_equip_id, tip_manager.isEquipCanSell, false, io, my_equip_io, this);
				
				if(tip_manager.tippop_equip_type == 0 || tip_manager.tippop_equip_type == 5){//若是获装备界面显示 那么还处在忽略右侧玩家武器的阶段
					//dan
				}else{
					my_equip_popmanager.isTwoOfMyZhanShi = true;
				}
				
				
				
				my_equip_popmanager.show(tip_manager.tippop_equip_type, tip_manager.tippop_equip_id, tip_manager.isEquipCanSell, false, my_equip_io, null, this);
				myback_btn_go.SetActive(true);
				thisback_btn_go.SetActive(false);
				
			}
			
			// Fetched once and cached; if UI_tran has no Animation, the lookup repeats on each
			// request.
			if(ui_in_anim == null){
				ui_in_anim = UI_tran.GetComponent<Animation>();
			}
			if(ui_in_anim != null){
				ui_in_anim.Play();
			}
			
			

			// Clearing these stops the same request from being laid out again next frame.
			tip_manager.IsStartTipPopEquipInfo = false;
			tip_manager.IsOtherPopEquitInfo = false;
			tip_manager.isEquipT = false;
			tip_manager.itemobjio = null;
			
			// The root stays active while hidden, so Update keeps polling; showing only moves it
			// back on-screen.
			myTransform.localPosition = new Vector3(0, 0, myTransform.localPosition.z);
			
			isShowEquipTip = false;
			
		}


        if (is_this_equip_show_star) {
            this_equip_popmanager.ShowEffectXing();
            is_this_equip_show_star = false;
        }
	}
	
	public void hide(){
        // Moving to 10000,10000 hides the tip without deactivating the object.
        myTransform.localPosition = new Vector3(10000f, 10000f, myTransform.localPosition.z);

        my_equip_popmanager.hide();
		this_equip_popmanager.hide();

        // The entry is removed from the hall's hide list only when both singletons exist.
        if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
        {
            Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
        }
	}
	
	public void BackButton(){
		#region//是否重置游戏操作权
		// Returns control to the game actor only if the tip manager recorded taking it, then
		// clears that record so it is restored once.
		if(Z_Tip_Manager.getInstants().isSetGameActorControl){
			Const.setGameActorControl(true);
			Z_Tip_Manager.getInstants().isSetGameActorControl = false;
		}
		#endregion
		
		hide();

	}
}
