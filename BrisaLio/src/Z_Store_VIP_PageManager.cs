/*
 * Pages through VIP levels. Init builds or reuses one Z_Store_VipInfo per level under the grid and
 * records the level count; show, LastVip and NextVip set the current level and tell every info to
 * show or hide for it. Update toggles the previous and next buttons each frame. max_vip_num is
 * zero until Init runs.
 */
using UnityEngine;
using System.Collections;

public class Z_Store_VIP_PageManager : MonoBehaviour {
	
	public Transform vip_infos_grid_tran;
	public UIGrid vip_infos_grid;

	public GameObject lastBtn_go;
	public UILabel last_btn_label;
	public GameObject nextBtn_go;
	public UILabel next_btn_label;

	private GameObject store_vipinfo_go;
	
	private int current_vip_num;
	private int max_vip_num;
	public ArrayList vip_info_list = new ArrayList();
	
	private bool start_move_pos_tran;
	private int every_pos = -500;
	private Vector3 pos_tran_end_pos = new Vector3();

	void Start () {
		
	}
	
	public void show(int vip_index){
		current_vip_num = vip_index;
		SetCurrentVipPage();
		base.gameObject.SetActive(true);
	}
	
	public void show(){
		int my_vip = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
		// VIP 0 opens on the level 1 page, since levels are counted from 1.
		if( my_vip == 0 ) current_vip_num = 1;
		else current_vip_num = my_vip;
		SetCurrentVipPage();
		base.gameObject.SetActive(true);
	}
	
	public void Init(int my_vip, int max_vip) {
		max_vip_num = max_vip;
		if( my_vip == 0 ) current_vip_num = 1;
		else current_vip_num = my_vip;
		if( store_vipinfo_go == null ) {
			store_vipinfo_go = Z_Tools.LoadResourcesPrefab("UI/Store/store_vipinfo");
		}
		
		vip_info_list.Clear();
		for ( int i=0; i<max_vip_num; i++ ) {
			// For i = 3 this looks for "store_vipinfo_03"; an existing child is reused, so Init
			// can run again without duplicating entries.
			Transform store_vipinfo = vip_infos_grid_tran.FindChild("store_vipinfo_"+i.ToString("d2"));
			if(store_vipinfo == null ) {
				GameObject go = Instantiate(store_vipinfo_go) as GameObject;
				store_vipinfo = go.transform;
			}
			store_vipinfo.name = "store_vipinfo_"+i.ToString("d2");
			store_vipinfo.parent = vip_infos_grid_tran;
			store_vipinfo.localPosition = Vector3.zero;
			store_vipinfo.localScale = Vector3.one;
			Z_Store_VipInfo vipInfo = store_vipinfo.GetComponent<Z_Store_VipInfo>();
			// Each info gets the current level, its own 1-based level (i+1) and the maximum.
			vipInfo.Init( current_vip_num, i+1, max_vip_num );
			vip_info_list.Add(vipInfo);
		}
		pos_tran_end_pos = vip_infos_grid_tran.localPosition;
		
		vip_infos_grid.Reposition();
	}
	
	public void LastVip() {
		current_vip_num--;
		if( current_vip_num <= 0 ) {
			current_vip_num = 1;
		}
		SetCurrentVipPage();
	}
	
	public void NextVip() {
		current_vip_num++;
		// Clamped to max_vip_num: with a maximum of 10, pressing next at 10 stays at 10.
		if( current_vip_num >= max_vip_num ) {
			current_vip_num = max_vip_num;
		}
		SetCurrentVipPage();
	}
	
	public void SetCurrentVipPage() {
		foreach( Z_Store_VipInfo viip in vip_info_list ) {
			viip.UpdateShowHide(current_vip_num);
		}
	}
	
	public void CountEndPos() {
		start_move_pos_tran = true;
		// Each level shifts the grid by -500: level 3 gives (3-1) * -500 = -1000.
		int offset = ( current_vip_num-1 ) * every_pos;
		pos_tran_end_pos = new Vector3(offset,vip_infos_grid_tran.localPosition.y,vip_infos_grid_tran.localPosition.z);
	}
	
	void Update () {
		// Both buttons are set every frame, so a hidden button comes back once its direction is
		// available again.
		lastBtn_go.SetActive(current_vip_num != 1);
		nextBtn_go.SetActive(current_vip_num < max_vip_num);
	}
	
	/// <summary>
	/// Refreshes the claim button on every level entry.
	/// </summary>
	public void UdpateVipInfo() {
		for( int i=0; i<vip_info_list.Count; i++ ) {
			Z_Store_VipInfo vipInfo = (Z_Store_VipInfo)vip_info_list[i];
			vipInfo.UpdateLingQuBtn();
		}
	}
}
