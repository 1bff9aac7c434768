/*
 * Promotion panel offered instead of the diamond list. show marks each of three offers as bought
 * or not: first payment (slot 0), month card (slot 1) and investment (slot 2), switching sprites,
 * scale and effects. The matching Show methods close the diamond panel and open the hall store on
 * that page, only for offers not yet bought. AffirmButton toggles a per-user no-remind entry
 * stored in preferences under StoreTuiGuangTip, which G_BuyDiamondComponent.show checks.
 */
using UnityEngine;

public class Z_StoreTuiGuang : MonoBehaviour {

	public G_BuyDiamondComponent buy_diamond_component;
	public UISprite[] wz_sps;
	public UISprite[] bg_sps;
	public GameObject[] kuang_eff_gos;
	public GameObject[] diamond_eff_gos;

	public UISprite selec_sp;

	private bool isShouChong;
	private bool isBuyYueKa;
	private bool isBuyTouZi;


	void Start () {
	
	}
	
	public void show(){
		//判定是否购买过首充
		if(Z_Player_Manager.getInstants().getPlayeInfo().getPayTimes() == 0){
			isShouChong = false;
		}else{
			isShouChong = true;
		}

		// Bought offers use the sc-wzd01 background at scale 38 with effects off; unbought ones
		// use a per-slot sprite at scale 49 with the frame and diamond effects on.
		if(isShouChong){
			wz_sps[0].spriteName = "sc-wz10";
			wz_sps[0].transform.localScale = new Vector3(38,38,1);

			bg_sps[0].spriteName = "sc-wzd01";
			kuang_eff_gos[0].SetActive(false);
			diamond_eff_gos[0].SetActive(false);
		}else{
			wz_sps[0].spriteName = "sc-wz11";
			wz_sps[0].transform.localScale = new Vector3(49,49,1);

			bg_sps[0].spriteName = "sc-wzd02";
			kuang_eff_gos[0].SetActive(true);
			diamond_eff_gos[0].SetActive(true);
		}

		//判定是否购买过月卡
		if(C_LiBaoDataManager.getInstants().m_shengyuday == 0){
			isBuyYueKa = false;
		}else{
			isBuyYueKa = true;
		}
		if(isBuyYueKa){
			wz_sps[1].spriteName = "sc-wz10";
			wz_sps[1].transform.localScale = new Vector3(38,38,1);

			bg_sps[1].spriteName = "sc-wzd01";
			kuang_eff_gos[1].SetActive(false);
			diamond_eff_gos[1].SetActive(false);
		}else{
			wz_sps[1].spriteName = "sc-wz09";
			wz_sps[1].transform.localScale = new Vector3(49,49,1);

			bg_sps[1].spriteName = "sc-wzd02";
			kuang_eff_gos[1].SetActive(true);
			diamond_eff_gos[1].SetActive(true);
		}
			

		//判定是否购买过投资
		string touzi_str = Z_Player_Manager.getInstants().getPlayeInfo().getTouZiInfo();
		if(string.IsNullOrEmpty(touzi_str)){
			isBuyTouZi = false;
		}else{
			isBuyTouZi = true;
		}
		if(isBuyTouZi){
			wz_sps[2].spriteName = "sc-wz10";
			wz_sps[2].transform.localScale = new Vector3(38,38,1);
			bg_sps[2].spriteName = "sc-wzd01";
			kuang_eff_gos[2].SetActive(false);
			diamond_eff_gos[2].SetActive(false);

		}else{
			wz_sps[2].spriteName = "sc-wz08";
			wz_sps[2].transform.localScale = new Vector3(49,49,1);

			bg_sps[2].spriteName = "sc-wzd02";
			kuang_eff_gos[2].SetActive(true);
			diamond_eff_gos[2].SetActive(true);
		}

		//默认提醒
		isaffirm = true;
		// Each show starts with reminders on and the tick hidden, whatever the saved list holds.
		selec_sp.enabled = false;

		gameObject.SetActive(true);
	}

	
	public void ShowShouChong(){
		if(isShouChong){
			//判定购买过，不多浪费时间
		}else{
			// Without a hall manager nothing happens; otherwise the diamond panel is closed first,
			// running its hide callback, before the store opens.
			if(Z_Hall_MonoManager.Instance != null){
				//购买比重项-首充
				buy_diamond_component.onBackBtnClick();
				Z_Hall_MonoManager.Instance.hideAllAction();
				
				Z_StoreNew_Manager.SetPageState(Z_StoreNew_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI);
				Z_Hall_MonoManager.Instance.ShangCheng();
			}
		}
	}
	
	public void ShowYueKa(){
		if(isBuyYueKa){
			//判定购买过，不多浪费时间
		}else{
			if(Z_Hall_MonoManager.Instance != null){
				//购买比重项-跳转到月卡
				buy_diamond_component.onBackBtnClick();
				Z_Hall_MonoManager.Instance.hideAllAction();
				//新商城入口
				Z_StoreNew_Manager.SetStoreType(Z_StoreNew_Manager.STORE_TYPE.YUEKA);

				Z_Hall_MonoManager.Instance.ShangCheng();
			}
		}
	}
	
	public void ShowTouZi(){
		if(isBuyTouZi){
			//判定购买过，不多浪费时间
		}else{
			if(Z_Hall_MonoManager.Instance != null){
				//购买比重项-跳转到投资
				buy_diamond_component.onBackBtnClick();
				Z_Hall_MonoManager.Instance.hideAllAction();
				
				Z_StoreNew_Manager.SetStoreType(Z_StoreNew_Manager.STORE_TYPE.TOUZI);

				Z_Hall_MonoManager.Instance.ShangCheng();
			}
		}
	}

	//isaffirm: 是否提示购买
	private bool isaffirm = true;
	private void AffirmButton(){
		if(isaffirm){
			SetItemNoAffirm();
			isaffirm = false;
		}else{
			ClearItemNoAffirm();
			isaffirm = true;
		}
		
		// The tick is visible while reminders are off.
		selec_sp.enabled = !isaffirm;
	}

	
	public void SetItemNoAffirm(){
		// Appends the current user ID with a ';' separator; e.g. "u1" becomes "u1;u2".
		string showstr = G_PlayerPrefsHandler.getInstance().getStringValue("StoreTuiGuangTip");
		if(string.IsNullOrEmpty(showstr)){
			showstr = Z_Player_Manager.getInstants().getU_id();
		}else{
			showstr = showstr + ";" + Z_Player_Manager.getInstants().getU_id();
		}
		G_PlayerPrefsHandler.getInstance().updateStringValue("StoreTuiGuangTip", showstr);		
	}
	
	public void ClearItemNoAffirm(){
		// Clears the whole list, removing the no-remind entry of every user stored on this device.
		string showstr = string.Empty;
		G_PlayerPrefsHandler.getInstance().updateStringValue("StoreTuiGuangTip", showstr);
	}

}
