/*
 * Init stores the equipment and clears both tabs through SelectNont. It shows button 0 only for a
 * nonzero aoyi_tao_id and button 1 only when the equipment has soul grooves, then SetBtnsPos
 * stacks the visible buttons. SelectAoyi and SelectHun each swap the highlight sprites, hide the
 * other subpanel and initialize their own.
 */
using UnityEngine;

public class Z_Tip_EquipOther : MonoBehaviour {

	
	public Transform[] btn_trans;
	public Z_Tip_EquipOther_Hun equip_hun;
	public Z_Tip_EquipOther_Aoyi equip_aoyi;
	public UISprite[] bg_sps;
	
	itemObject equip_io;
	
	
	void Start () {
	
	}
	
	public void Init (itemObject equip_io) {
		this.equip_io = equip_io;
		SelectNont();
		
		
		Z_Equip equip_data = (Z_Equip)(equip_io.Item);
		if(equip_data != null){
			if(equip_data.aoyi_tao_id != 0){
				btn_trans[0].gameObject.SetActive(true);				
			}else{
				btn_trans[0].gameObject.SetActive(false);			
			}
			
			int hun_nums =equip_data.GetGroove_Soul_List().Count;	
			if(hun_nums > 0){
				btn_trans[1].gameObject.SetActive(true);				
			}else{
				btn_trans[1].gameObject.SetActive(false);	
			}
		}
		
		SetBtnsPos();
	}
	
	
	public void SetBtnsPos () {	
		int n = 0;
		// Walks from the last button to the first, so the last active one sits at y 0 and each
		// earlier active one sits 75 lower. For example, with both buttons active, button 1 is at
		// 0 and button 0 at -75.
		for (int i = btn_trans.Length-1; i >= 0; i--) {	
			Transform temp_tran = btn_trans[i];
			if(temp_tran.gameObject.activeSelf){
				temp_tran.localPosition = new Vector3(temp_tran.localPosition.x,0 + n*(-75),temp_tran.localPosition.z);	
				n++;
			}
		}	
	}
	
	public void SelectAoyi () {
		equip_hun.gameObject.SetActive(false);
		bg_sps[0].spriteName = "com_qie02";
		bg_sps[1].spriteName = "com_qie01";
		equip_aoyi.Init(equip_io);
	}
	public void SelectHun () {
		equip_aoyi.gameObject.SetActive(false);
		bg_sps[0].spriteName = "com_qie01";
		bg_sps[1].spriteName = "com_qie02";
		equip_hun.Init(equip_io);
	
	}
	public void SelectNont () {
		
		bg_sps[0].spriteName = "com_qie01";
		bg_sps[1].spriteName = "com_qie01";
		equip_hun.gameObject.SetActive(false);
		equip_aoyi.gameObject.SetActive(false);
	}
}
