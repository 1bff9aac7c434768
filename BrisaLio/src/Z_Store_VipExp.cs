/*
 * Shows how much RMB is still needed for the next VIP level as digit sprites and a fill bar, and
 * redraws only when that amount changes.
 */
using UnityEngine;

public class Z_Store_VipExp : MonoBehaviour {

	public UISprite label_sp_01;
	public UISprite label_sp_02;
	public Transform num_tran;
	public UISprite[] num_sps;
	public UISprite exp_sp;
	
	private int m_need_rmb_num;


	void Start () {
		
	}

	public void UpdateVipExp( int my_vip, int max_vip ) {
		// m_need_rmb_num starts at 0, so a needed amount of 0 never triggers a redraw.
		if( m_need_rmb_num != Z_Player_Manager.getInstants().GetVIPManager().getNeedRMBNum() ) {
			m_need_rmb_num = Z_Player_Manager.getInstants().GetVIPManager().getNeedRMBNum();
			if( my_vip < max_vip ) {
				int total_exp = Z_Player_Manager.getInstants().GetVIPManager().getNeedTotalRMBNum();
				SetNeedRMBNum(m_need_rmb_num);
				// Fill is the share already paid: needing 30 of a total 100 gives 1 - 0.3 = 0.7.
				float exp_per = (float)1-m_need_rmb_num/(float)total_exp;
				exp_sp.fillAmount = exp_per;
				
			}
		}
	}
	
	public void SetNeedRMBNum(int num) {
		string str = num.ToString();
		for( int i=0; i<num_sps.Length; i++ ) {
			num_sps[i].enabled = false;
		}
		// Each digit uses the sprite "zhandouli_<digit>"; num_sps needs at least as many entries
		// as the number has digits.
		for(int i=0; i<str.Length; i++ ) {
			string s = str.Substring(i,1);
			num_sps[i].enabled = true;
			num_sps[i].spriteName = "zhandouli_"+s;
		}
		SetLabelPos(str.Length);
	}
	
	public void SetLabelPos(int num_length) {
		// The labels sit 10 units per digit on either side: 3 digits put them at -30 and 30 and
		// the digits at -20.
		label_sp_01.transform.localPosition = new Vector3(-10*num_length,label_sp_01.transform.localPosition.y,label_sp_01.transform.localPosition.z);
		label_sp_02.transform.localPosition = new Vector3(10*num_length,label_sp_02.transform.localPosition.y,label_sp_02.transform.localPosition.z);
		num_tran.localPosition = new Vector3(-10*(num_length-1),num_tran.localPosition.y,num_tran.localPosition.z);
	}
}
