/*
 * Drives a staged advancement panel. It shows the next stage's data, a progress bar of the
 * player's contribution against that stage's threshold, unequipped gear that can be fed in, and
 * the effects the stage grants. UpdateInfo loads tupo_next_data, which UpdateItem,
 * getTupoXiaoGuoStr, SelectItem, UpdateTempInfo and FuncBtnClick all read. Selected items add up
 * in temp_exp, previewed on a second bar. FuncBtnClick sends either the selected prop IDs or the
 * advance request to the server, and setting the static isUpdateTupo makes the next Update redraw
 * everything.
 */
using System;
using System.Collections;
using UnityEngine;

public class Z_ZhuanZhiUI_Manager : MonoBehaviour {

	public UISprite tupo_num_sp;

	public UILabel tupo_lv_label;

	public Transform jindu_tran;

	public Transform jindu_temp_tran;

	public UILabel jindu_label;

	public GameObject func_btn_go;

	public UISprite func_btn_wz_sp;

	public GameObject full_tupo_go;

	public UILabel tupo_xiaoguo_label;

	public UILabel down_des_label;

	public Transform item_table_tran;

	public UITable item_table;

	public UIScrollBar scroll_bar;

	public GameObject wu_equip_go;

	public GameObject tupo_cost_go;

	public UILabel tupo_cost_label;

	public UILabel zhandouli_label;


//新需求
	public GameObject jindu_go;
	//进度界面里
	public UILabel jindu_renwu_label;
	public GameObject tupo_wz_go;

	public GameObject tupo_top_go;
	
	public GameObject xiaoguo_go;
	
	public Transform xiaoguo_info_table_tran;

	public UISprite tojindu_btn_bg;

	public GameObject tupo_task_eff_go;

	public Z_ZhuanZhiUI_Player my_player;

	public Z_ZhuanZhiUI_Player next_player;

	public Tupo_Data tupo_next_data;

//进度条缩放量
	private float jindu_tran_scale_x=433f;

	private bool isFull_Tupo;

	private bool isCanTupo;

	private bool isTaskFinish;

	private int tupo_price;

	/// <summary>
	/// Exp from items selected but not yet sent. AddTempExp floors it at 0 and UpdateInfo resets
	/// it.
	/// </summary>
	private int temp_exp;

	/// <summary>
	/// Item components built by the latest UpdateItem; FuncBtnClick scans them for selected
	/// entries.
	/// </summary>
	private ArrayList zz_item_list=new ArrayList();

	/// <summary>
	/// Being static, it can be set without a reference to this panel; Update clears it after
	/// redrawing.
	/// </summary>
	public static bool isUpdateTupo=false;

	private void Start () 
	{
		
	}

	//开启UI
	public void show()
	{
		// Marks guide series 33 finished and hides the common background before the panel opens on
		// the effects view.
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().FinishGuideBySeries(33);
		C_CommMainbgManager.SetShow(0,false);
		
		this.gameObject.SetActive(true);
		ToXiaoGuo();
		UpdateAll();
		//移动至中间
		this.transform.localPosition=new Vector3(0,0,this.transform.localPosition.z);


	}

	//更新所有UI
	public void UpdateAll()
	{
		// UpdateInfo must come first because it sets tupo_next_data and isFull_Tupo, which every
		// later step reads.
		UpdateInfo();
		UpdateItem();
		UpdateXiaoGuoInfo();
		UpdateXiaoGuoPlayer();
		UpdateXiaoGuoBtnTupoEff();
	}

	public void UpdateXiaoGuoBtnTupoEff()
	{
		if (Z_Player_Manager.getInstants().getPlayeInfo().isTupoTaskAccept()) {
			tupo_task_eff_go.SetActive(true);
		}else
		{
			tupo_task_eff_go.SetActive(false);
		}
	}

	public void UpdateXiaoGuoPlayer()
	{
		int zz_level=Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num();
		int zz_next_level=zz_level+1;
		// At full stage there is no next stage, so only next_player is shown, posed with the
		// current count; otherwise my_player shows the current count and next_player the next one.
		if (isFull_Tupo) {
			my_player.gameObject.SetActive(false);
			
			zz_next_level=zz_level;
			next_player.Init(zz_next_level);

		}else
		{
			my_player.gameObject.SetActive(true);
			my_player.Init(zz_level);
			next_player.Init(zz_next_level);
		}

	}

	public void UpdateXiaoGuoInfo()
	{
		string info_str=getTupoXiaoGuoStr();
		// Pieces are numbered by their raw index, so an empty piece leaves a gap: "A", "", "B"
		// becomes "1.A" and "3.B", each on its own line.
		string[] strs=Z_Tools.SplitStringToArray(info_str);

		// Every child is hidden first, so only the single entry re-enabled below stays visible.
		for (int i=0; i<xiaoguo_info_table_tran.childCount; i++) {
			
			xiaoguo_info_table_tran.GetChild(i).gameObject.SetActive(false);
		}

		string show_str=string.Empty;

		for (int i=0; i<strs.Length; i++) {
			if (!string.IsNullOrEmpty(strs[i])) {

				show_str+=(i+1)+"."+strs[i]+"\n";
			}
		}

		// Exactly one entry, TupoInfo0, is used. It is reused if present or instantiated from the
		// prefab, then given the whole numbered text.
		for (int i=0; i<1; i++) {
			
			Transform show_tran=xiaoguo_info_table_tran.FindChild("TupoInfo"+i);
			if (show_tran==null) {
				
				GameObject temp_go=Instantiate(Z_Tools.LoadResourcesPrefab("UI/ZhuanZhi/TupoInfo")) as GameObject;
				show_tran=temp_go.transform;
			}
			show_tran.gameObject.SetActive(true);
			show_tran.name="TupoInfo"+i;
			show_tran.parent=xiaoguo_info_table_tran;
			show_tran.localPosition=new Vector3(0,-25*i,0);
			show_tran.localScale=Vector3.one;
			
			Z_ZhuanZhiUI_Info info_show=show_tran.GetComponent<Z_ZhuanZhiUI_Info>();
			info_show.Init(show_str);
		}

		// At full stage the progress button background turns gray, and ToJinDu ignores the
		// request.
		if (isFull_Tupo) {
			tupo_wz_go.SetActive(false);
			tupo_top_go.SetActive(true);
			tojindu_btn_bg.color=Color.gray;
		}else
		{
			tupo_wz_go.SetActive(true);
			tupo_top_go.SetActive(false);
			tojindu_btn_bg.color=Color.white;
		}
	}

	//关闭UI
	public void hide()
	{
		// Restores the common background and actor control, parks the panel off screen and asks
		// the hall manager to drop this hide callback. It then destroys the object, so this
		// instance is not shown again.
		C_CommMainbgManager.SetHide();
		Const.setGameActorControl(true);

		this.gameObject.SetActive(false);
		// 当隐藏界面的时候，先移动坐标
		if (null != this.transform)
		{
			this.transform.localPosition = new Vector3(10000, 10000, this.transform.localPosition.z);
		}

		//关掉当前界面的时候，先播放其他ui的渐隐动画，最后再删除当前锁定界面
		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance)
		{
			Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
		}
		
		Destroy(gameObject);
	}

	//更新信息
	public void UpdateInfo()
	{
		// Each refresh drops any pending selection: temp_exp and both flags are reset, and the
		// action button, full marker and cost stay hidden until the checks below reveal them.
		temp_exp=0;
		isCanTupo=false;
		isTaskFinish=false;
		func_btn_go.SetActive(false);
		full_tupo_go.SetActive(false);
		tupo_cost_go.SetActive(false);
		
		int data_zhuanzhi_num=Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_num();
		int data_zhuanzhi_con_index=Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_con_index();
		
		// Targets the next stage (count + 1), capped at the maximum. Reaching the cap marks full
		// stage and shows the last stage's data instead.
		int show_zhuanzhi_num=data_zhuanzhi_num+1;
		
		if (show_zhuanzhi_num>Tupo_Data_Control.getInstance().getTuPoMaxNum()) {
			show_zhuanzhi_num=Tupo_Data_Control.getInstance().getTuPoMaxNum();
			isFull_Tupo=true;
		}
		
		tupo_next_data=Tupo_Data_Control.getInstance().getDataByID(show_zhuanzhi_num);
		
		if (tupo_next_data!=null) {
			
			string renwu_show=string.Empty;
			if (!isFull_Tupo) {
				tupo_num_sp.spriteName="wz_01_"+show_zhuanzhi_num.ToString("d2");
				
				tupo_lv_label.text=Z_Tools.ui_chars_get("juesedadaoxxjihoutilian").Replace("XX",tupo_next_data.getLv().ToString());
				
				// Fraction of the threshold reached, clamped to 1; 30 of 120 gives 0.25 and a bar
				// scale of 108.25. The preview bar is set to zero width here.
				float jindu_bfb=(float)data_zhuanzhi_con_index/(float)tupo_next_data.getShengji();
				if (jindu_bfb>1) {
					jindu_bfb=1;
				}
				
				jindu_tran.localScale=new Vector3(jindu_bfb*jindu_tran_scale_x,jindu_tran.localScale.y,jindu_tran.localScale.z);
				jindu_temp_tran.localScale=new Vector3(0*jindu_tran_scale_x,jindu_temp_tran.localScale.y,jindu_temp_tran.localScale.z);
				
				jindu_label.text=data_zhuanzhi_con_index+"/"+tupo_next_data.getShengji();
				
				// Once the contribution meets the threshold the stage can be advanced, and element
				// 1 of the parsed cost list becomes the gold price.
				if (data_zhuanzhi_con_index>=tupo_next_data.getShengji()) {
					isCanTupo=true;
					
					tupo_cost_go.SetActive(true);
					
					int[] cost_strs=Z_Tools.SplitStringToIntArray(tupo_next_data.getCost());
					tupo_price=cost_strs[1];
					tupo_cost_label.text=tupo_price+string.Empty;
				}
				
				if (isCanTupo) {
					func_btn_wz_sp.spriteName="wz_tupo";
				}else
				{
					func_btn_wz_sp.spriteName="wz_tilian";
				}
				
				func_btn_go.SetActive(true);
				
			}else
			{
				// At full stage the bar is drawn full and the label reads threshold/threshold.
				tupo_lv_label.enabled=false;
				jindu_tran.localScale=new Vector3(jindu_tran_scale_x,jindu_tran.localScale.y,jindu_tran.localScale.z);
				jindu_label.text=tupo_next_data.getShengji()+"/"+tupo_next_data.getShengji();

				full_tupo_go.SetActive(true);
			}
			
			//任务部分
			int renwu_id=tupo_next_data.getRenwu();
			
			renwu_show=Z_Tools.getTaskName(renwu_id);
			isTaskFinish=Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(renwu_id);
			// A task ID of 0 counts as finished, whatever the quest info reports.
			if (renwu_id==0) {
				isTaskFinish=true;
			}

			if (isTaskFinish) {
				renwu_show+=Z_Tools.ui_chars_get("yiwancheng");
				
			}else
			{
				renwu_show+=Z_Tools.ui_chars_get("weiwancheng");
			}

			jindu_renwu_label.text=renwu_show;

			down_des_label.text=Z_Tools.ui_chars_get("fangruxxjizhuangbeitilian").Replace("XX",tupo_next_data.getZhuangbeilv().ToString());
		}

		int zhandouli_add=Z_Player_Manager.getInstants().getPlayer_fight_battleValue().GetTupoScore(Z_Player_Manager.getInstants());
		
		zhandouli_label.text="+"+zhandouli_add;
	}

	//获取提炼效果字符串
	public string getTupoXiaoGuoStr()
	{
		string xiaoguo=string.Empty;
		// Effects are stored as type,value pairs and read two at a time. Types up to 26 print the
		// matching Const.equipchars_text entry plus the value. Higher types print unlock or
		// reduction text, and a type not listed adds nothing. Each printed effect ends with a
		// semicolon.
		int[] neng_li_array=Z_Tools.SplitStringToIntArray(tupo_next_data.getNengli());
		for (int i=0; i<neng_li_array.Length; i+=2) {
			int type=neng_li_array[i];
			int value=neng_li_array[i+1];

			if (type<=26) {
				xiaoguo+=Const.equipchars_text[type].ToString()+"+"+value+";";
			}
			else
			{
				if (type==28) {
					// The skill looked up depends on profession; a profession other than the three
					// checked leaves the name empty.
					int profession=Z_Player_Manager.getInstants().getPlayeInfo().getProfession();
					string skill_name=string.Empty;

					if (profession==Const.PLAYER_KIND_CK) {
						Z_Skill_main_data_Info skill_data=Z_Skill_main_data_control.getInstants().GetDataByActeditor_lv(1000199,1);
						skill_name=skill_data.getSkillname();
					}else if(profession==Const.PLAYER_KIND_XSS)
					{
						Z_Skill_main_data_Info skill_data=Z_Skill_main_data_control.getInstants().GetDataByActeditor_lv(2000199,1);
						skill_name=skill_data.getSkillname();
					}else if(profession==Const.PLAYER_KIND_MX)
					{
						Z_Skill_main_data_Info skill_data=Z_Skill_main_data_control.getInstants().GetDataByActeditor_lv(4000199,1);
						skill_name=skill_data.getSkillname();
					}

					xiaoguo+=Z_Tools.ui_chars_get("jiesuo")+"[00ff00]"+skill_name+"[-]"+Z_Tools.ui_chars_get("jineng")+";";
				}else if(type==29)
				{
					// For type 29 the value is the channel ID whose name is shown.
					Channel_Data jingmai_data=Channel_Data_Control.getInstance().getChannel_Data(value);
					string jingmai_name=jingmai_data.getName();
					xiaoguo+=Z_Tools.ui_chars_get("jiesuo")+"[00ff00]"+jingmai_name+"[-]"+Z_Tools.ui_chars_get("jingmai")+";";

				}else if(type==30)
				{
					xiaoguo+=Z_Tools.ui_chars_get("jinengcdjianshaoxxmiao").Replace("XX",value.ToString())+";";
				}else if(type==31)
				{
					xiaoguo+=Z_Tools.ui_chars_get("jinengspjianshaoxxper").Replace("XX",value.ToString())+";";
				}
				else if(type==32)
				{
					xiaoguo+=Z_Skill_main_data_control.getInstants().getTupoDes(value)+";";
				}
				else if(type==33)
				{
					Z_Skill_main_data_Info skill_data=Z_Skill_main_data_control.getInstants().GetDataByID(109800+1);
					xiaoguo+=Z_Tools.ui_chars_get("jiesuo")+"[00ff00]"+skill_data.getSkillname()+"[-]"+Z_Tools.ui_chars_get("jineng")+";";
				}
				else if(type==900)
				{
					xiaoguo+=Z_Tools.ui_chars_get("zhuanzhides900").Replace("XX",value.ToString())+";";
				}
				else if(type==903)
				{
					xiaoguo+=Z_Tools.ui_chars_get("zhuanzhides903").Replace("XX",value.ToString())+";";
				}
				else if(type==904)
				{
					xiaoguo+=Z_Tools.ui_chars_get("zhuanzhides904").Replace("XX",value.ToString())+";";
				}
				
			}
		}
		return xiaoguo;
	}
	
	//更新可放入物品
	public void UpdateItem()
	{
		zz_item_list.Clear();

		ArrayList io_list_sp=new ArrayList();

		//先检查是否有能添加领域神兵
		io_list_sp=Z_Player_Manager.getInstants().getPlayer_PackageInfo().getItemByEffectID(19,Z_Player_Manager.getInstants());
		
		//筛选预放入的背包中的装备
		ArrayList io_list=Z_Player_Manager.getInstants().getPlayer_PackageInfo().GetPartOfGoodsList(1,Z_Player_Manager.getInstants(),new int[]{-1,-1});
		
		for (int i=0; i<io_list.Count; i++) {
			
			itemObject io=(itemObject)io_list[i];
			
			if (io.type==(int)Const.item_type.EQUIP) {
				
				Z_Equip equip=io.Item as Z_Equip;
				bool isEquip=Z_Player_Manager.getInstants().getPlayeInfo().isEquipByPID(io.propID);
				
				if (!isEquip) {
					Z_Equip_data equip_data=(Z_Equip_data )(io.Data);
					
					if (equip_data.getLevel()>=tupo_next_data.getZhuangbeilv()) {
						
						//排除戒指和坐骑装备
						if (equip_data.getPart()<11) {
							io_list_sp.Add(io);
						}
					}

				}
			}
		}

		// All old slots are hidden; only those for current candidates are re-enabled below.
		for (int i=0; i<item_table_tran.childCount; i++) {
			
			item_table_tran.GetChild(i).gameObject.SetActive(false);
		}
		
		for (int i=0; i<io_list_sp.Count; i++) {
			
			// A child named tupoItem_NN is reused when found; otherwise a new one is instantiated
			// from the prefab.
			Transform show_tran=item_table_tran.FindChild("tupoItem_"+i.ToString("d2"));
			if (show_tran==null) {
				
				GameObject temp_go=(GameObject)Instantiate(Z_Tools.LoadResourcesPrefab("UI/ZhuanZhi/TupoItem"));
				show_tran=temp_go.transform;
			}
			show_tran.gameObject.SetActive(true);
			show_tran.parent=item_table_tran;
			
			// Slots sit in rows of 11 at 65-unit spacing from (31,-31), so index 12 lands at
			// (96,-96).
			float x=31+(i%11)*65;
			float y=-31-(i/11)*65;
			
			show_tran.localPosition=new Vector3(x,y,0);
			show_tran.localScale=Vector3.one;
			
			Z_ZhuanZhiUI_Item zz_item=show_tran.GetComponent<Z_ZhuanZhiUI_Item>();
			zz_item.Init(this,io_list_sp[i] as itemObject);


			zz_item_list.Add(zz_item);
		}
		
		// The empty notice shows only when no item qualifies, and the scroll bar returns to the
		// start.
		if (zz_item_list.Count>0) {
			wu_equip_go.SetActive(false);
		}else
		{
			wu_equip_go.SetActive(true);
		}
		
		scroll_bar.scrollValue=0;
	}
	
	public void SelectItem(Z_ZhuanZhiUI_Item zz_item)
	{
		// At full stage no item can be selected or deselected.
		if (isFull_Tupo) {
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jingyanyimanwufatianjiazhuangbei"),0,false);
			return;
		}

		if (zz_item.isSelect) {
			AddTempExp(-zz_item.add_tupo_exp);
			zz_item.Select(false);
		}else
		{
			bool canShowAdd=false;
			if (isFull_Tupo) {
				canShowAdd=false;
			}else
			{
				// A new item is accepted only while stored contribution plus pending exp is still
				// below the threshold, so the last accepted item may overshoot. With 100 stored
				// and 15 pending against 120, an item worth 30 is still accepted.
				int select_exp=Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_con_index();
				if (select_exp+temp_exp>=tupo_next_data.getShengji()) {
					canShowAdd=false;
				}else
				{
					canShowAdd=true;
				}
			}
			
			if (canShowAdd) {

				AddTempExp(zz_item.add_tupo_exp);
				zz_item.Select(true);
			}else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jingyanyimanwufatianjiazhuangbei"),0,false);
			}
		}

		UpdateTempInfo();
	}
	
	/// <summary>
	/// Negative amounts remove a deselected item's exp.
	/// </summary>
	public void AddTempExp(int add_num)
	{
		temp_exp+=add_num;
		if (temp_exp<=0) {
			temp_exp=0;
		}
	}
	
	/// <summary>
	/// Shows pending exp capped to what the threshold can still take. With 100 stored, 45 pending
	/// and a threshold of 120, the label reads 100(+20)/120 with the bonus in green; the main bar
	/// covers 100/120 and the preview bar is full.
	/// </summary>
	public void UpdateTempInfo()
	{
		int data_zhuanzhi_con_index=Z_Player_Manager.getInstants().getPlayeInfo().getZhuanzhi_con_index();
		int show_temp_exp=temp_exp;
		
		if (temp_exp==0) {
			jindu_label.text=data_zhuanzhi_con_index+"/"+tupo_next_data.getShengji();
		}else
		{
			if (data_zhuanzhi_con_index+show_temp_exp>tupo_next_data.getShengji()) {
				show_temp_exp=tupo_next_data.getShengji()-data_zhuanzhi_con_index;
			}

			jindu_label.text=data_zhuanzhi_con_index+"[00ff00](+"+show_temp_exp+")[-]/"+tupo_next_data.getShengji();
		}

		float jindu_bfb=(float)data_zhuanzhi_con_index/(float)tupo_next_data.getShengji();
		if (jindu_bfb>1) {
			jindu_bfb=1;
		}
		
		jindu_tran.localScale=new Vector3(jindu_bfb*jindu_tran_scale_x,jindu_tran.localScale.y,jindu_tran.localScale.z);

		jindu_bfb=(float)(data_zhuanzhi_con_index+show_temp_exp)/(float)tupo_next_data.getShengji();
		if (jindu_bfb>1) {
			jindu_bfb=1;
		}

		jindu_temp_tran.localScale=new Vector3(jindu_bfb*jindu_tran_scale_x,jindu_temp_tran.localScale.y,jindu_temp_tran.localScale.z);
	}
	
	private void Update () {
		
		//更新场景提炼体验
		if (isUpdateTupo) {
			
			UpdateAll();
			isUpdateTupo=false;
		}
	}
	
	//按钮的点击
	public void FuncBtnClick()
	{
		// When the threshold is met, the button advances the stage, which needs the stage task
		// finished and gold of at least tupo_price. Otherwise it feeds the selected items, which
		// needs the actor level to reach the stage level and at least one item selected.
		if (isCanTupo) {
			if (isTaskFinish) {
				//通知服务器可提升
				if (Z_Player_Manager.getInstants().getPlayeInfo().getActorgold()>=tupo_price) {
					NetworkManager.getInstants().TupoTupo();
				}else
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"),0,false);
				}
				
			}else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tuporenwuuncomplete"),0,false);
			}
		}else
		{
			if (Z_Player_Manager.getInstants().getPlayeInfo().getActorlv()>=tupo_next_data.getLv()) {
				
				// Collects the prop IDs of every selected item in zz_item_list, in list order.
				ArrayList data_pids=new ArrayList();
				
				for (int i=0; i<zz_item_list.Count; i++) {
					
					Z_ZhuanZhiUI_Item zz_item=zz_item_list[i] as Z_ZhuanZhiUI_Item;
					if (zz_item.isSelect) {
						data_pids.Add(zz_item.io.propID);
					}
				}
				
				if (data_pids.Count>0) {
					//通知服务器提炼该装备物品列表
					NetworkManager.getInstants().TupoTilian(data_pids);
				}else
				{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("tilianselectlessone"),0,false);
				}
				
			}else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jiaosedengjibuzu"),0,false);
			}
		}
	}

	public void ToXiaoGuo()
	{
		jindu_go.SetActive(false);
		xiaoguo_go.SetActive(true);
	}
	
	public void ToJinDu()
	{

		// At full stage the progress view is not opened and the effects view stays.
		if (isFull_Tupo) {
			
		}else
		{
			jindu_go.SetActive(true);
			xiaoguo_go.SetActive(false);
		}
	}
}
