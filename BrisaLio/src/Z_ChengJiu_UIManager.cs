/*
 * Root of the achievement screen. On Start it opens the first category, checked from 1 to 4, whose
 * completed count is nonzero, or the overview page if none is, and asks the tab buttons to refresh
 * their counts. SetPageIndex switches between the overview page and the category page, and flags
 * the tabs to redraw on their next Update. While the screen exists, Update turns game actor
 * control back off every frame; hide destroys the screen and restores control.
 */
using UnityEngine;

public class Z_ChengJiu_UIManager : MonoBehaviour {
	public static bool updatePaiHang = false;
	public enum PAGE_INDEX{
		NONE = -1,
		ZONGLAN = 0,
		ZHANDOU = 1,
		YANGCHENG = 2,
		JINGJI = 3,
		SHEJIAO = 4,
	}
	public PAGE_INDEX page_index = PAGE_INDEX.NONE;

	public Z_ChengJiu_UpBtns upBtns;

	public Z_ChengJiu_Main main_page;
	public Z_ChengJiu_SubMain submain_page;

	public Z_Player_Manager player_manager;
	/// <summary>
	/// Filled in show. The getter below refills it on demand, which needs player_manager to be set
	/// already.
	/// </summary>
	private Z_Player_ChengJiuManager player_chengjiu_manager;
	public static int Paihang_num =0;
	void Start () {

		show();

		upBtns.UpdateAll();

	}
	public void show(){
		// 显示界面时播放动画效果
		Z_UI_OpenAni  open_anim = this.gameObject.GetComponent<Z_UI_OpenAni>() as Z_UI_OpenAni;
		if(open_anim)
		{
			open_anim.ShowUIAnim();
		}

		player_manager = Z_Player_Manager.getInstants();
		player_chengjiu_manager = player_manager.getPlayerChengJiuManager();

		// These counts only decide which page opens first.
		int num_1 = player_manager.getPlayerChengJiuManager().GetChengjiuWanchengNumByKind(1);
		int num_2 = player_manager.getPlayerChengJiuManager().GetChengjiuWanchengNumByKind(2);
		int num_3 = player_manager.getPlayerChengJiuManager().GetChengjiuWanchengNumByKind(3);
		int num_4 = player_manager.getPlayerChengJiuManager().GetChengjiuWanchengNumByKind(4);
		if(num_1>0){
			SetPageIndex(PAGE_INDEX.ZHANDOU);
		}else if(num_2>0){
			SetPageIndex(PAGE_INDEX.YANGCHENG);
		}else if(num_3>0){
			SetPageIndex(PAGE_INDEX.JINGJI);
		}else if(num_4>0){
			SetPageIndex(PAGE_INDEX.SHEJIAO);
		}else{
			SetPageIndex(PAGE_INDEX.ZONGLAN);
		}

		Const.setGameActorControl(false);
		C_CommMainbgManager.SetShow(0,true);

		// 进入成就界面
		SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("chengjiu"), string.Empty);
	}
	public Z_Player_ChengJiuManager GetPlayerChengJiuManager(){
		if(player_chengjiu_manager == null){
			player_chengjiu_manager = player_manager.getPlayerChengJiuManager();
		}
		return player_chengjiu_manager;
	}
	public void hide(){
		// Unity's Destroy takes effect at the end of the frame, so the lines after it still run.
		GameObject.Destroy(this.gameObject);
		Const.setGameActorControl(true);
		C_CommMainbgManager.SetHide();

		// 回到大厅关闭界面
		if(null != G_LevelManager.instance &&  null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Reverts any re-enabling of actor control for as long as this screen is alive.
		if(Const.GameActorControl==true){
			Const.setGameActorControl(false);
		}
	}

	public void UpdateAllOnce(){
		upBtns.UpdateAll();
	}
	
	/// <summary>
	/// PAGE_INDEX.NONE is stored, but it shows and hides no page.
	/// </summary>
	public void SetPageIndex(PAGE_INDEX pi){
		page_index = pi;
		
		upBtns.isUpdateBtns = true;
		if(page_index == PAGE_INDEX.ZONGLAN){
			main_page.show();
			submain_page.hide();
		}else if(page_index == PAGE_INDEX.ZHANDOU){
			main_page.hide();
			submain_page.show(1);
		}else if(page_index == PAGE_INDEX.YANGCHENG){
			main_page.hide();
			submain_page.show(2);
		}else if(page_index == PAGE_INDEX.JINGJI){
			main_page.hide();	
			submain_page.show(3);
		}else if(page_index == PAGE_INDEX.SHEJIAO){
			main_page.hide();						
			submain_page.show(4);
		}
	}

	public void PaiHang(){
		// The screen closes first, then the rank list opens.
		hide();	
		G_RankListPanelManager.getInstance().showChengJiu();
	}

}
