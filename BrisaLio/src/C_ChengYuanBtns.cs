/*
 * Pops up the member action menu beside a chosen member row, and greys out and disables each
 * action the local player may not use on that member. show first moves the menu to the row's world
 * position. It then clamps its local y so it stays inside a fixed band, and decides each button
 * from the local player's own guild info and the permission checks. Every button is set to one
 * state or the other on each call, so reusing the menu for another member leaves nothing from the
 * previous one.
 */
using UnityEngine;

//成员右键按钮
public class C_ChengYuanBtns: MonoBehaviour {

	//膜拜
	public UISprite m_mobai_bg;
	public UISprite m_mobai_label;
	public BoxCollider m_mobai_colider;

	//升职
	public UISprite m_shengzhi_bg;
	public UISprite m_shengzhi_label;
	public BoxCollider m_shengzhi_colider;

	//降职
	public UISprite m_jiangzhi_bg;
	public UISprite m_jiangzhi_label;
	public BoxCollider m_jiangzhi_colider;

	//开除
	public UISprite m_kaichu_bg;
	public UISprite m_kaichu_label;
	public BoxCollider m_kaichu_colider;

	//禅让
	public UISprite m_shanrang_bg;
	public UISprite m_shanrang_label;
	public BoxCollider m_shanrang_colider;

	public void show(C_ChengYuanPack chengyuanpack){
		this.gameObject.SetActive(true);
		this.transform.position = chengyuanpack.transform.position;

		//调整位置
		float m_y = this.transform.localPosition.y - 70;
		if(m_y > 0){
			m_y = 0;
		}
		if(m_y < -130){
			m_y = -130;
		}
		// x and z are fixed, so only the vertical position follows the row.
		this.transform.localPosition = new Vector3(265,m_y,-4);

		//按钮状态
		bool m_isselfpack = chengyuanpack.m_showmember.getPlayerId().Equals(Z_Player_Manager.getInstants().getU_id());
		// Worship also needs the local player's getIsCanWorship flag to equal exactly 1.
		if(m_isselfpack || Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getIsCanWorship() != 1){
			m_mobai_bg.color = Color.gray;
			m_mobai_label.color = Color.gray;
			m_mobai_colider.enabled = false;
		}else{
			m_mobai_bg.color = Color.white;
			m_mobai_label.color = Color.white;
			m_mobai_colider.enabled = true;
		}

		//升职
		if(!m_isselfpack && Gonghui_Quanxian_Data_Control.getInstance().CheckShengZhi(
			Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition(),
			chengyuanpack.m_showmember.getPosition()
		)){
			// Promote, demote and kick are each enabled only on another member's row, and only
			// when the permission check accepts the local player's position against the target's
			// position.
			m_shengzhi_bg.color = Color.white;
			m_shengzhi_label.color = Color.white;
			m_shengzhi_colider.enabled = true;
		}else{
			m_shengzhi_bg.color = Color.gray;
			m_shengzhi_label.color = Color.gray;
			m_shengzhi_colider.enabled = false;
		}

		//降职
		if(!m_isselfpack && Gonghui_Quanxian_Data_Control.getInstance().CheckJiangZhi(
			Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition(),
			chengyuanpack.m_showmember.getPosition()
		)){
			m_jiangzhi_bg.color = Color.white;
			m_jiangzhi_label.color = Color.white;
			m_jiangzhi_colider.enabled = true;
		}else{
			m_jiangzhi_bg.color = Color.gray;
			m_jiangzhi_label.color = Color.gray;
			m_jiangzhi_colider.enabled = false;
		}

		//开除
		if(!m_isselfpack && Gonghui_Quanxian_Data_Control.getInstance().CheckKaiChu(
			Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition(),
			chengyuanpack.m_showmember.getPosition()
		)){
			m_kaichu_bg.color = Color.white;
			m_kaichu_label.color = Color.white;
			m_kaichu_colider.enabled = true;
		}else{
			m_kaichu_bg.color = Color.gray;
			m_kaichu_label.color = Color.gray;
			m_kaichu_colider.enabled = false;
		}

		//禅让
		if(!m_isselfpack && Gonghui_Quanxian_Data_Control.getInstance().CheckShanRang(
			Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition()
		)){
			// The handover check is given only the local player's position, so it does not depend
			// on the target beyond excluding the player's own row.
			m_shanrang_bg.color = Color.white;
			m_shanrang_label.color = Color.white;
			m_shanrang_colider.enabled = true;
		}else{
			m_shanrang_bg.color = Color.gray;
			m_shanrang_label.color = Color.gray;
			m_shanrang_colider.enabled = false;
		}
	}

	public void hide(){
		this.gameObject.SetActive(false);
	}
}
