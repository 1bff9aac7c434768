/*
 * Drives one pulse-category button on the pulse panel. Init reads the category id from the first
 * two characters of the GameObject name and, for ids below 11, loads the acupoint record for that
 * category. Update watches the record's state and switches the background sprite and icon whenever
 * the state changes. OnClick asks the panel to open the category, but only when the record's state
 * is above zero and the panel is neither in auto mode nor in the chongxue-button mode. SetSelect
 * shows the selection sprites when the panel's current_classify equals this button's id.
 */
using UnityEngine;

public class Z_PulseRollingBtnManager : MonoBehaviour {

	
	public G_PulsePanelManager panel_manager;//脉象面板
	public UISprite m_taizi;
	public UISprite m_icobg;
	public UISprite m_ico;
	public UISprite m_select;
	
	private Transform Btn_tran;//按钮
	private Vector3 StartPos;//开始位置
	private Vector3 EndPos;//结束位置

	private int pulse_btn_classify_id;//自身分类ID
	private G_AcupointDynamicData acupoint_data = null;//按穴位ID读取穴位ＤＡＴＡ
	private float moveDis = 15f;//两个点的距离
	private float moveSpeed = 15f;//移动速度
	private Vector3 MoveToPos;
	private bool isUp;//true是上浮，false是下浮
	private int current_state = -1;
	// Use this for initialization
	void Start () {
	}
	
	public void Init() {
		// The name must start with two digits, or int.Parse throws; a name starting with "03"
		// gives id 3.
		pulse_btn_classify_id = int.Parse(name.Substring(0,2));
		if(pulse_btn_classify_id<11){
			// The category id is followed by "01101", so category 3 looks up acupoint 301101.
			string id=pulse_btn_classify_id+"01101";
			acupoint_data = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().getAcupiontDynamicDataForId(int.Parse(id));
		}
	}
	
	public void OnClick(){
		if(acupoint_data!=null&&acupoint_data.getState()>0)
		{
			if(panel_manager.m_isauto||panel_manager.IsClickChongXueBtn)
			{
					return;
			}
			panel_manager.InitUpPanelByClassify(pulse_btn_classify_id);
		}
		else
		{
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// Without a record the button keeps its initial sprites.
		if(acupoint_data==null)return;
		// current_state starts at -1, so the first Update with a record always applies the
		// sprites.
		if(current_state!= acupoint_data.getState()){
			current_state = acupoint_data.getState();
			if(acupoint_data.getState()==1){
				m_icobg.spriteName = "pulseopening";
				m_ico.enabled = true;
			}else if(acupoint_data.getState()==2){
				m_icobg.spriteName = "pulseopening";
				m_ico.enabled = true;
			}else{
				m_icobg.spriteName = "pulseclosed";
				m_ico.enabled = false;
			}
		}
	}
	
	void BtnAniLogic(){
		if(Btn_tran.localPosition.Equals(StartPos)){
			MoveToPos=EndPos;
			isUp=true;
		}else if(Btn_tran.localPosition.Equals(EndPos)){
			MoveToPos=StartPos;
			isUp=false;
		}
		Btn_tran.localPosition = Vector3.MoveTowards(Btn_tran.localPosition,MoveToPos,moveSpeed*Time.deltaTime);
	}
	
	public void SetSelect() {
		if(panel_manager.current_classify == pulse_btn_classify_id) {
			m_taizi.enabled = true;
			m_taizi.spriteName="pulse_select_taizi";
			m_taizi.enabled=true;
			{
				m_select.enabled = true;
			}
		} else {
			if(acupoint_data==null||acupoint_data.getState()==0){
				m_taizi.enabled = false;
			}
			else
			{
				m_taizi.spriteName="pulse_com_taizi";
				m_taizi.enabled=false;
			}
			m_select.enabled = false;
		}
	}
}
