/*
 * Shows the player's VIP level and next level, or a max-VIP view, and forwards the level to the
 * experience bar every frame.
 */
using UnityEngine;

public class Z_PayComponent_Vip : MonoBehaviour {

	public GameObject in_vip_go;
	public GameObject man_vip_go;

	public Z_Store_VipNum my_vip_num;
	public Z_Store_VipNum man_vip_num;

	public Z_Store_VipNum next_vip_num;

	public Z_Store_VipExp vip_exp;
	public UILabel exp_label;
	public UISprite exp_sp;

	private int my_vip = -1;
	private int next_vip = 0;
	private int max_vip = 0;
	public bool isUpdate = false;

	public static bool isUpdateVipNum = false;
	// Use this for initialization
	void Start () {
		isUpdate = true;
		isUpdateVipNum = true;
		Z_Store_VipManager.isUpdateVipTitle = true;

		Z_StoreNew_VipManager.isUpdateVipTitle = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(isUpdate || isUpdateVipNum){
			isUpdateVipNum = false;
			isUpdate = false;
		}

		UpdateVIPNum();
		UpdateVIPExp();
	}

	public void UpdateVIPNum(){
		// Only rebuilds when the level has changed; my_vip starts at -1, so the first Update
		// always rebuilds.
		if(my_vip != Z_Player_Manager.getInstants().GetVIPManager().GetVipNum()){
			my_vip = Z_Player_Manager.getInstants().GetVIPManager().GetVipNum();
			max_vip = VipControl.getInstance().getMaxVipLv();

			// The next level is clamped to the maximum; e.g. level 3 with max 10 shows 4, and
			// level 9 shows 10.
			next_vip = my_vip + 1 ;
			
			if(my_vip < max_vip){
				if(next_vip >= max_vip){
					next_vip = max_vip;
				}

				in_vip_go.SetActive(true);
				man_vip_go.SetActive(false);

				my_vip_num.Init(my_vip);
				next_vip_num.Init(next_vip);

			}else if(my_vip >= max_vip){
				
				// At or above the maximum, the max view shows max_vip.
				my_vip = max_vip;
				in_vip_go.SetActive(false);
				man_vip_go.SetActive(true);

				man_vip_num.Init(max_vip);
			}
		}
	}

	public void UpdateVIPExp(){
		if(vip_exp != null){
			vip_exp.UpdateVipExp(my_vip,max_vip);
		}
	}
}
