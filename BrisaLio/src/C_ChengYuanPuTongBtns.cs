/*
 * A social counterpart of the action menu that has only the worship button. It is placed beside
 * the chosen row in the same way.
 */
using UnityEngine;

//成员右键按钮
public class C_ChengYuanPuTongBtns: MonoBehaviour {
	
	//膜拜
	public UISprite m_mobai_bg;
	public UISprite m_mobai_label;
	public BoxCollider m_mobai_colider;
	
	public void show(C_ChengYuanPack chengyuanpack){
		this.gameObject.SetActive(true);
		this.transform.position = chengyuanpack.transform.position;
		
		//调整位置
		float m_y = this.transform.localPosition.y - 30;
		if(m_y > 45){
			m_y = 45;
		}
		if(m_y < -180){
			m_y = -180;
		}
		this.transform.localPosition = new Vector3(265,m_y,-4);
		
		//按钮状态
		bool m_isselfpack = chengyuanpack.m_showmember.getPlayerId().Equals(Z_Player_Manager.getInstants().getU_id());
		// Worship is off on the player's own row, and also whenever getIsCanWorship does not
		// return 1.
		if(m_isselfpack || Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getIsCanWorship() != 1){
			m_mobai_bg.color = Color.gray;
			m_mobai_label.color = Color.gray;
			m_mobai_colider.enabled = false;
		}else{
			m_mobai_bg.color = Color.white;
			m_mobai_label.color = Color.white;
			m_mobai_colider.enabled = true;
		}
		
	}
	
	public void hide(){
		this.gameObject.SetActive(false);
	}
}
