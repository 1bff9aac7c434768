/*
 * Store tab button: Select lights it when its store_type matches Z_StoreNew_Manager's static type,
 * and for SHOP also requires a matching page state.
 */
using UnityEngine;

/// <summary>
/// 商城类型btn
/// </summary>
public class Z_StoreNew_TypeBtn : MonoBehaviour {

	public Z_StoreNew_Manager.STORE_TYPE store_type;
	public Z_StoreNew_Manager.STORE_PAGE_STATE store_page_state;
	public UISprite bg_sp;
	public GameObject select_go;
	public Z_StoreNew_Manager store_manager;
	// Use this for initialization
	void Start () {
	
	}

	public void Select(){
		bool is_select = false;
		if (store_type == Z_StoreNew_Manager.store_type) {
			if(store_type == Z_StoreNew_Manager.STORE_TYPE.SHOP){
				if(store_page_state == Z_StoreNew_Manager.store_page_state){
					is_select = true;
				}else{
					is_select = false;
				}
			}else{
				is_select = true;
			}
		} else {
			is_select = false;
		}

		if(is_select){
			bg_sp.enabled = true;
			// select_go is optional and checked before use.
			if(select_go){
				select_go.SetActive(true);
			}
		}else{
			if(select_go){
				select_go.SetActive(false);
			}
			bg_sp.enabled = false;
		}
	}

	void OnClick(){
		// Clicking sets the manager's type; clicks on YUEKA and TOUZI also send a log line.
		Z_StoreNew_Manager.SetStoreType(store_type);

		if (store_type == Z_StoreNew_Manager.STORE_TYPE.YUEKA) {
			LogSender.getInstants().sendLog("click;YueKaButton");
		} else if (store_type == Z_StoreNew_Manager.STORE_TYPE.TOUZI) {
			LogSender.getInstants().sendLog("click;TouZiButton");
		}
	}
}
