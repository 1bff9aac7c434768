/*
 * Drives the store's tab strip and slides a button panel into view. Start looks up the store
 * manager singleton and caches the Background sprite under each of the five tab transforms; all of
 * these must exist before any tab handler or ChangeButton runs. Each tab handler gives its own tab
 * the selected sprite, resets the other four, and then asks the store manager to change page.
 * ChangeButton applies the same highlighting from a page state supplied by the caller. Each frame,
 * Update moves one of two panels along x toward zero, chosen by current_button_state.
 */
using UnityEngine;
using System.Collections;

public class Z_Store_ButtonManager : MonoBehaviour {

	public Transform ClothesButtons_tran;
	public UITable Clothes_button_table;
	public Transform FunButtons_tran;
	public Transform BaoheButton_tran;
	public Transform ChongzhiButton_tran;
	public Transform DaojuButton_tran;
	public Transform ShizhuangButton_tran;
	public Transform TejiaButton_tran;
	/// <summary>
	/// Shared with Z_Store_ClothesButton, whose OnClick loops over it and casts each element to
	/// that type, so it must hold only those buttons.
	/// </summary>
	public ArrayList clothes_button_list = new ArrayList();
	private GameObject Clothes_Button_go;
	private int button_state_fun = 1;
	private int button_state_buttons = 2;
	private Z_Store_Manager store_manager;
	private UISprite baohe_bg_sp;
	private UISprite chongzhi_bg_sp;
	private UISprite daoju_bg_sp;
	private UISprite shizhuang_bg_sp;
	private UISprite tejia_bg_sp;
	private int current_button_state;
	
	// Use this for initialization
	void Start () {
		store_manager = Z_Store_Manager.getInstants();
		baohe_bg_sp = BaoheButton_tran.FindChild("Background").GetComponent<UISprite>();
		chongzhi_bg_sp = ChongzhiButton_tran.FindChild("Background").GetComponent<UISprite>();
		daoju_bg_sp = DaojuButton_tran.FindChild("Background").GetComponent<UISprite>();
		shizhuang_bg_sp = ShizhuangButton_tran.FindChild("Background").GetComponent<UISprite>();
		tejia_bg_sp = TejiaButton_tran.FindChild("Background").GetComponent<UISprite>();
		//设置特价商店页签的背景
		tejia_bg_sp.spriteName = "store_btn02";
		// No other line in this class assigns current_button_state, so Update only ever moves
		// FunButtons_tran.
		current_button_state = button_state_fun;
	}

	void Update () {
		if (current_button_state == button_state_fun) {
			// MoveTowards caps each step at 500 units per second and stops exactly at x = 0,
			// keeping y and z. At 60 frames per second, a panel starting at x = -250 moves about
			// 8.3 units a frame and arrives after 0.5 seconds.
			FunButtons_tran.localPosition = Vector3.MoveTowards(FunButtons_tran.localPosition,new Vector3(0,FunButtons_tran.localPosition.y,FunButtons_tran.localPosition.z),500*Time.deltaTime);
		}
		else if (current_button_state == button_state_buttons) {
			ClothesButtons_tran.localPosition = Vector3.MoveTowards(ClothesButtons_tran.localPosition,new Vector3(0,ClothesButtons_tran.localPosition.y,ClothesButtons_tran.localPosition.z),500*Time.deltaTime);
		}
	}

	/// <summary>
	/// Marks the tab of the page the store manager has switched to, as the tab handlers below do.
	/// </summary>
	public void ChangeButton(Z_Store_Manager.STORE_PAGE_STATE page_state, bool isFirstInit){
		// Each ternary gives the selected sprite only to the tab matching page_state and the
		// normal sprite to the rest; a state matching none of the five leaves every tab
		// unselected.
		baohe_bg_sp.spriteName = page_state == Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_BAOHE ? "store_button02" : "store_button01";
		chongzhi_bg_sp.spriteName = page_state == Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI ? "store_button02" : "store_button01";
		daoju_bg_sp.spriteName = page_state == Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_DAOJU ? "store_button02" : "store_button01";
		shizhuang_bg_sp.spriteName = page_state == Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_SHIZHUANG ? "store_button02" : "store_button01";
		tejia_bg_sp.spriteName = page_state == Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_TEJIA ? "store_button02" : "store_button01";
	}

	//时装按钮逻辑
	public void ShizhuangLogic(){
		store_manager.ChangeItemPage(Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_SHIZHUANG);
	}

	private void BaoheButton(){
		baohe_bg_sp.spriteName = "store_button02";
		chongzhi_bg_sp.spriteName = "store_button01";
		daoju_bg_sp.spriteName = "store_button01";
		shizhuang_bg_sp.spriteName = "store_button01";
		tejia_bg_sp.spriteName = "store_button01";
		store_manager.ChangeItemPage(Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_BAOHE);
	}

	private void ChongzhiButton(){
		baohe_bg_sp.spriteName = "store_button01";
		chongzhi_bg_sp.spriteName = "store_button02";
		daoju_bg_sp.spriteName = "store_button01";
		shizhuang_bg_sp.spriteName = "store_button01";
		tejia_bg_sp.spriteName = "store_button01";
		store_manager.ChangeItemPage(Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_CHONGZHI);
	}

	private void DaojuButton(){
		baohe_bg_sp.spriteName = "store_button01";
		chongzhi_bg_sp.spriteName = "store_button01";
		daoju_bg_sp.spriteName = "store_button02";
		shizhuang_bg_sp.spriteName = "store_button01";
		tejia_bg_sp.spriteName = "store_button01";
		store_manager.ChangeItemPage(Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_DAOJU);
	}

	private void ShizhuangButton(){
		baohe_bg_sp.spriteName = "store_button01";
		chongzhi_bg_sp.spriteName = "store_button01";
		daoju_bg_sp.spriteName = "store_button01";
		shizhuang_bg_sp.spriteName = "store_button02";
		tejia_bg_sp.spriteName = "store_button01";
		// Goes through the public ShizhuangLogic rather than calling the store manager here, so
		// outside callers can switch to this page without restyling the tabs.
		ShizhuangLogic();
	}

	private void TejiaButton(){
		baohe_bg_sp.spriteName = "store_button01";
		chongzhi_bg_sp.spriteName = "store_button01";
		daoju_bg_sp.spriteName = "store_button01";
		shizhuang_bg_sp.spriteName = "store_button01";
		tejia_bg_sp.spriteName = "store_button02";
		store_manager.ChangeItemPage(Z_Store_Manager.STORE_PAGE_STATE.STORE_PAGE_STATE_TEJIA);
	}

}
