/*
 * Keeps the five tab buttons in step with the manager's page_index and the completed count of each
 * category. Callers only set flags: SetPageIndex sets isUpdateBtns and UpdateAll sets
 * isUpdateBtnsWanchengNum. Update does the work for each set flag and clears it, so several
 * requests in one frame cost one refresh. The private button methods switch page only when their
 * page isn't already current.
 */
using UnityEngine;

public class Z_ChengJiu_UpBtns : MonoBehaviour {
	public bool isUpdateBtns;
	public bool isUpdateBtnsWanchengNum;
	public Z_ChengJiu_UIManager changjiu_manager;
	public Z_ChengJiu_UpBtnsButton zonglan_btn;
	public Z_ChengJiu_UpBtnsButton zhandou_btn;
	public Z_ChengJiu_UpBtnsButton yangcheng_btn;
	public Z_ChengJiu_UpBtnsButton jingji_btn;
	public Z_ChengJiu_UpBtnsButton shejiao_btn;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Every button is deselected first, then only the current page's button is selected. NONE
		// leaves all of them deselected.
		if(isUpdateBtns){
			zonglan_btn.Select(false);
			zhandou_btn.Select(false);
			yangcheng_btn.Select(false);
			jingji_btn.Select(false);
			shejiao_btn.Select(false);
			if(changjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.ZONGLAN){
				zonglan_btn.Select(true);	
			}else if(changjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.ZHANDOU){
				zhandou_btn.Select(true);				
			}else if(changjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.YANGCHENG){
				yangcheng_btn.Select(true);
			}else if(changjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.JINGJI){
				jingji_btn.Select(true);
			}else if(changjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.SHEJIAO){
				shejiao_btn.Select(true);
			}
			isUpdateBtns = false;
		}
		
		if(isUpdateBtnsWanchengNum){
			UpdateWanchengNum();
			isUpdateBtnsWanchengNum = false;
		}
	}

	public void UpdateAll(){
		isUpdateBtnsWanchengNum = true;
	}

	/// <summary>
	/// Kinds 1 to 4 map to the four category buttons in order. The overview button never gets a
	/// count.
	/// </summary>
	public void UpdateWanchengNum(){

		int num_1 = changjiu_manager.player_manager.getPlayerChengJiuManager().GetChengjiuWanchengNumByKind(1);
		zhandou_btn.UpdateWancheng(num_1);

		int num_2 = changjiu_manager.player_manager.getPlayerChengJiuManager().GetChengjiuWanchengNumByKind(2);
		yangcheng_btn.UpdateWancheng(num_2);

		int num_3 = changjiu_manager.player_manager.getPlayerChengJiuManager().GetChengjiuWanchengNumByKind(3);
		jingji_btn.UpdateWancheng(num_3);
		
		int num_4 = changjiu_manager.player_manager.getPlayerChengJiuManager().GetChengjiuWanchengNumByKind(4);
		shejiao_btn.UpdateWancheng(num_4);
	}

	private void ZongLanBtn(){
		// Returning early avoids rebuilding a page that is already shown, since SetPageIndex
		// always calls show.
		if(changjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.ZONGLAN){
			return;
		}
		
		changjiu_manager.SetPageIndex(Z_ChengJiu_UIManager.PAGE_INDEX.ZONGLAN);
	}
	
	private void ZhanDouBtn(){
		if(changjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.ZHANDOU){
			return;
		}

		changjiu_manager.SetPageIndex(Z_ChengJiu_UIManager.PAGE_INDEX.ZHANDOU);
	}
	private void YangChengBtn(){
		if(changjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.YANGCHENG){
			return;
		}

		changjiu_manager.SetPageIndex(Z_ChengJiu_UIManager.PAGE_INDEX.YANGCHENG);
	}
	private void JingJiBtn(){
		if(changjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.JINGJI){
			return;
		}
		
		changjiu_manager.SetPageIndex(Z_ChengJiu_UIManager.PAGE_INDEX.JINGJI);
	}
	private void SheJiaoBtn(){
		if(changjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.SHEJIAO){
			return;
		}
		
		changjiu_manager.SetPageIndex(Z_ChengJiu_UIManager.PAGE_INDEX.SHEJIAO);
	}
}
