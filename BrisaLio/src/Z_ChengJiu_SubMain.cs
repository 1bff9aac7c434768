/*
 * Fills one achievement category page. show reads the earned and maximum points for a category,
 * sets the total label and progress fill, then reuses or instantiates one row per sub-kind and
 * initialises it. show also raises two static flags, so on the next Update this page refreshes its
 * award goals and the tip page refreshes its rows. The deferred refresh depends on awaed_point and
 * current_chengkind stored by show.
 */
using UnityEngine;
using System.Collections.Generic;

public class Z_ChengJiu_SubMain : MonoBehaviour {
	/// <summary>
	/// Static and shared by every instance. show sets it, and Update clears it after one
	/// UpdateAwareGoals pass.
	/// </summary>
	public static bool isUpdateChengjiuSubMain = false;
	public Z_ChengJiu_UIManager chengjiu_manager;
	
	public UILabel total_point_label;
	public UISprite tp_sp;
	
	public UITable info_table;
	public UIPanel clip_panel;
	
	public Z_ChengJiu_TipPageManager tipPage_manager;

	//奖励目标
	public Z_ChengJiu_AwardGoal[] awardGoals;
	public UILabel award_goal_num_label;

	/// <summary>
	/// Kept so the deferred refresh in Update uses the category that was last shown.
	/// </summary>
	private int current_chengkind;
	private int awaed_point;

	void Start () {
	
	}

	
	public void show(int chengkind,bool isReset = true){
		current_chengkind = chengkind;
		awaed_point = chengjiu_manager.GetPlayerChengJiuManager().GetAwardPointByChengKind(chengkind);//已获成就点
		int maxpoint = chengjiu_manager.GetPlayerChengJiuManager().GetMaxPointByChengKind(chengkind);//可获总成就点

		// Adding 0.0f forces float division, so 30 of 120 points gives a fill of 0.25 rather than
		// integer 0. A maximum of 0 gives a non-finite value instead of an exception.
		float awaed_point_for_tp_sp = (awaed_point+0.0f)/maxpoint;

		string chengkind_str = string.Empty;
		if(chengjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.ZHANDOU){
			chengkind_str = Z_Tools.ui_chars_get("chengjiustr01");
		}else if(chengjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.YANGCHENG){
			chengkind_str = Z_Tools.ui_chars_get("chengjiustr02");
		}else if(chengjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.JINGJI){
			chengkind_str = Z_Tools.ui_chars_get("chengjiustr03");
		}else if(chengjiu_manager.page_index == Z_ChengJiu_UIManager.PAGE_INDEX.SHEJIAO){
			chengkind_str = Z_Tools.ui_chars_get("chengjiustr04");
		}
		
		string tp_str= Z_Tools.ui_chars_get("chengjiusubmaintp");
		
		total_point_label.text = awaed_point+ "/"+maxpoint;
		tp_sp.fillAmount = awaed_point_for_tp_sp;
		
		
		GameObject chengjiu_info_prefab = Z_Tools.LoadResourcesPrefab("UI/ChengJiu/chengjiu_info");
		// Renames every existing child to its position and hides it. This lets the name lookup
		// below find rows again, including rows renamed "00wancheng0" on an earlier show.
		for(int i=0;i<info_table.transform.childCount;i++){
			Transform child = info_table.transform.GetChild(i) ;
			child.name = "chengjiu_info"+i;
			child.gameObject.SetActive(false);
		}

		List<float> cj_l = chengjiu_manager.GetPlayerChengJiuManager().GetChengKind2ListByChengKind(chengkind);
						
		for(int i=0;i<cj_l.Count;i++){
			// Rows missing by name are instantiated from the prefab. Children beyond the list's
			// count stay hidden.
			Transform info_T = info_table.transform.FindChild("chengjiu_info"+i);
			if(info_T==null){
				//生成UI对象
				GameObject chengjiu_info_object = Instantiate(chengjiu_info_prefab) as GameObject;
				//获取对象
				info_T = chengjiu_info_object.transform;
			}
			info_T.gameObject.SetActive(true);
			info_T.name = "chengjiu_info"+i;
			//添加父物体和实际尺寸
			info_T.parent = info_table.transform;
			info_T.localPosition = Vector3.zero;
			info_T.localScale = new Vector3(1.2f,1.2f,1.2f);

			float cjkind2 = cj_l[i];
			Z_ChengJiu_BigInfo cj_info = info_T.GetComponent<Z_ChengJiu_BigInfo>();
			bool isOver = cj_info.Init(true,chengkind,cjkind2,this.tipPage_manager,chengjiu_manager,null);
			// A completed row loses its positional name, so only the renaming loop at the start of
			// the next show makes it findable again.
			if(isOver){
				info_T.name = "00wancheng0";
			}
		}
		isUpdateChengjiuSubMain = true;
		Z_ChengJiu_TipPageManager.isUpdateChengJiuTipPage = true;

		if(isReset){			
			ResetClipPanel();
		}
		
		gameObject.SetActive(true);
		// Runs after activation so the table lays out the rows that are now active.
		info_table.Reposition();
	}

	//更新目标奖励列表
	public void UpdateAwareGoals(int chengkind){
		// Entry i of goalArray goes to awardGoals[i], so awardGoals needs at least as many
		// entries. With a null array, neither the goals nor the count label change.
		string[] goalArray =  ChengjiuControl.getInstance().GetAwardGoalsByKind(chengkind);
			if(goalArray != null){
				for(int i=0; i<goalArray.Length; i++){
				awardGoals[i].Init(chengkind,i,goalArray[i],awaed_point,chengjiu_manager.player_manager);
			}

			int awardGoalNum = this.chengjiu_manager.player_manager.getPlayerChengJiuManager().GetAwardGoalNumByKind(chengkind);
			award_goal_num_label.text = awardGoalNum.ToString();
				
		}
	}
	// Update is called once per frame
	void Update () {
		if(isUpdateChengjiuSubMain){
			UpdateAwareGoals(current_chengkind);

			isUpdateChengjiuSubMain = false;
		}
	}
	
	public void hide(){
		gameObject.SetActive(false);
	}
	
	//重置滚动条到最顶层
	public void ResetClipPanel(){
		// Zeroing the spring target makes a running spring head to the same origin that the next
		// two lines set directly.
		SpringPanel sp = clip_panel.transform.GetComponent<SpringPanel>();
		if(sp!=null){
			sp.target = Vector3.zero;
		}
		clip_panel.clipRange = new Vector4(clip_panel.clipRange.x,-59,clip_panel.clipRange.z,clip_panel.clipRange.w);
		clip_panel.transform.localPosition = new Vector3(clip_panel.transform.localPosition.x,0,clip_panel.transform.localPosition.z);
	}
}
