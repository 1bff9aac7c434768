/*
 * Builds a panel that compares the player's freshly recalculated combat stats with per-level
 * average values, one row per stat. ClickFunBtns highlights the chosen tab, loads the row prefab
 * once, hides every existing row, fills info_list with (label, mine, average) entries for tab 0 or
 * tab 1, and then calls ShowInfo. ShowInfo reuses rows by name or clones the cached prefab, binds
 * each entry and asks the table to lay them out. The prefab field and info_list are shared state,
 * so ShowInfo shows something only after ClickFunBtns has filled them.
 */
using UnityEngine;
using System.Collections.Generic;
public class Z_DuiBiInfoManager : MonoBehaviour {

	/// <summary>
	/// Tab buttons indexed like the index argument of ClickFunBtns; only indices 0 and 1 produce
	/// rows.
	/// </summary>
	public Z_DuiBiFuncBtn[] funcBtns;

	public UITable table;//父节点

	/// <summary>
	/// Row prefab, loaded on the first ClickFunBtns and cloned by ShowInfo for every row that does
	/// not exist yet.
	/// </summary>
	private GameObject duibi_info_go;

	private Z_Player_Manager my_player_manager;

	/// <summary>
	/// Rebuilt on every ClickFunBtns; the order of Add calls is the order of rows on screen.
	/// </summary>
	private List<Z_DuiBiBase> info_list = new List<Z_DuiBiBase>();

	// Use this for initialization
	void Start () {
	
	}

	//隐藏
	public void hide(){
		// Only deactivates the panel; rows and info_list stay and are reused when a tab is clicked
		// again.
		gameObject.SetActive(false);
	}

	void BaseClick(){
		ClickFunBtns(0);
	}

	void SpecialClick(){
		ClickFunBtns(1);
	}

	//点击功能按钮
	public void ClickFunBtns(int index){
		// Activating first lets a tab click reopen a hidden panel.
		gameObject.SetActive(true);
		// Exactly one button gets Init(true); an index outside the array leaves every button
		// unselected.
		for(int i=0;i<funcBtns.Length;i++){
			if(i == index){
				funcBtns[i].Init(true);
			}else{
				funcBtns[i].Init(false);
			}
		}

		if(duibi_info_go == null){
			duibi_info_go = Z_Tools.LoadResourcesPrefab("UI/MyRole/duibi_info");
		}

		//清空信息
		info_list.Clear();
		//桌子列表的子节点失效
		for(int i=0;i<table.transform.childCount;i++){
			// Every old row is hidden before the new list is shown, so leftover rows stay hidden:
			// tab 1 fills rows 00 to 10, then tab 0 reactivates only 00 to 08 and rows 09 and 10
			// remain inactive.
			Transform childInfo = table.transform.GetChild(i);
			childInfo.gameObject.SetActive(false);
		}

		my_player_manager = Z_Player_Manager.getInstants();
		Player_BattleValue_Manager my_pbm = my_player_manager.getPlayer_fight_battleValue();
		// The stats are recalculated before they are read so the comparison uses current values.
		my_pbm.CalculateValue(my_player_manager);
		//重新获取角色战力均值
		SL_MyRoleManager.level_aver_attri = LevelAverageAttribute.getInstance();

		// Any index other than 0 or 1 leaves info_list empty, so the panel shows no rows at all.
		if(index == 0){
			// Combines base and true damage on both sides so the two figures have the same
			// meaning.
			int my_season = (int)(my_pbm.current_damage+my_pbm.getTuredamage()+0.5f);
			int other_season = SL_MyRoleManager.level_aver_attri.getDamage()+SL_MyRoleManager.level_aver_attri.getTuredamage();
			// The label is looked up by index in Const.equipchars_text; appending string.Empty
			// turns it into a string.
			Z_DuiBiBase tempbase = new Z_DuiBiBase(Const.equipchars_text[26]+string.Empty,my_season,other_season);
			info_list.Add(tempbase);

			// Adding 0.5 before the int cast rounds half up for non-negative values: 123.5 gives
			// 124 and 123.4 gives 123.
			int my_maxhp = (int)(my_pbm.getActormax_hp()+0.5f);
			int other_maxhp = SL_MyRoleManager.level_aver_attri.getActormax_hp();
			Z_DuiBiBase tempbase2 = new Z_DuiBiBase(Const.equipchars_text[3]+string.Empty,my_maxhp,other_maxhp);
			info_list.Add(tempbase2);

			int my_maxsp = (int)(my_pbm.getActormax_sp()+0.5f);
			int other_maxsp = SL_MyRoleManager.level_aver_attri.getActormax_sp();
			Z_DuiBiBase tempbase3 = new Z_DuiBiBase(Const.equipchars_text[4]+string.Empty,my_maxsp,other_maxsp);
			info_list.Add(tempbase3);

			// The bonus is coefficient times strength times defence: a coefficient of 0.01,
			// strength 50 and defence 200 give 100, so my_def becomes 300.
			float tempdef = my_pbm.basicInfo.xishu_a[4]*my_pbm.getStr()*my_pbm.getDef();
			// Uses the same strength bonus as the detail popup, but truncates instead of rounding.
			int my_def = (int)(my_pbm.getDef()+tempdef);
			int other_def = SL_MyRoleManager.level_aver_attri.getDef();
			Z_DuiBiBase tempbase4 = new Z_DuiBiBase(Const.equipchars_text[2]+string.Empty,my_def,other_def);
			info_list.Add(tempbase4);

			// Same pattern as defence, using coefficient index 5 with intelligence and magic
			// defence.
			float temp_mdef = my_pbm.basicInfo.xishu_a[5]*my_pbm.getIntt()*my_pbm.getMdef();
			int my_mdef = (int)(my_pbm.getMdef()+temp_mdef);
			int other_mdef = SL_MyRoleManager.level_aver_attri.getMdef();
			Z_DuiBiBase tempbase5 = new Z_DuiBiBase(Const.equipchars_text[11]+string.Empty,my_mdef,other_mdef);
			info_list.Add(tempbase5);

			// Integer stats are shown as returned, with no rounding step.
			int my_str = my_pbm.getStr();
			int other_str = SL_MyRoleManager.level_aver_attri.getStr();
			Z_DuiBiBase tempbase6 = new Z_DuiBiBase(Const.equipchars_text[7]+string.Empty,my_str,other_str);
			info_list.Add(tempbase6);

			int my_min = my_pbm.getMin();
			int other_min = SL_MyRoleManager.level_aver_attri.getMin();
			Z_DuiBiBase tempbase7 = new Z_DuiBiBase(Const.equipchars_text[9]+string.Empty,my_min,other_min);
			info_list.Add(tempbase7);

			int my_intt = my_pbm.getIntt();
			int other_intt = SL_MyRoleManager.level_aver_attri.GetIntt();
			Z_DuiBiBase tempbase8 = new Z_DuiBiBase(Const.equipchars_text[8]+string.Empty,my_intt,other_intt);
			info_list.Add(tempbase8);

			int my_vit = my_pbm.getVit();
			int other_vit = SL_MyRoleManager.level_aver_attri.getVit();
			Z_DuiBiBase tempbase9 = new Z_DuiBiBase(Const.equipchars_text[10]+string.Empty,my_vit,other_vit);
			info_list.Add(tempbase9);
		}else if(index ==1){
			int my_hit = (int)(my_pbm.getHit()+0.5f);
			int other_hit = SL_MyRoleManager.level_aver_attri.getHit();
			Z_DuiBiBase tempbase = new Z_DuiBiBase(Const.equipchars_text[23]+string.Empty,my_hit,other_hit);
			info_list.Add(tempbase);

			int my_flee = (int)(my_pbm.getFlee()+0.5f);
			int other_flee = SL_MyRoleManager.level_aver_attri.getFlee();
			Z_DuiBiBase tempbase2 = new Z_DuiBiBase(Const.equipchars_text[24]+string.Empty,my_flee,other_flee);
			info_list.Add(tempbase2);

			int my_ws_def = my_pbm.getWsdef();
			int other_ws_def = SL_MyRoleManager.level_aver_attri.getWsdef();
			Z_DuiBiBase tempbase3 = new Z_DuiBiBase(Const.equipchars_text[18]+string.Empty,my_ws_def,other_ws_def);
			info_list.Add(tempbase3);

			int my_defdamage = (int)(my_pbm.getDefdamage()+0.5f);
			int other_defdamage = SL_MyRoleManager.level_aver_attri.getDefdamage();
			Z_DuiBiBase tempbase4 = new Z_DuiBiBase(Const.equipchars_text[17]+string.Empty,my_defdamage,other_defdamage);
			info_list.Add(tempbase4);

			// True damage gets its own row on this tab, while tab 0 folds it into the first row.
			int my_tureDamage = my_pbm.getTuredamage();
			int other_tureDamage = SL_MyRoleManager.level_aver_attri.getTuredamage();
			Z_DuiBiBase tempbase5 = new Z_DuiBiBase(Const.equipchars_text[16]+string.Empty,my_tureDamage,other_tureDamage);
			info_list.Add(tempbase5);

			int my_tureDef = my_pbm.getTuredef();
			int other_tureDef = SL_MyRoleManager.level_aver_attri.getTuredef();
			Z_DuiBiBase tempbase6 = new Z_DuiBiBase(Const.equipchars_text[15]+string.Empty,my_tureDef,other_tureDef);
			info_list.Add(tempbase6);

			// Divided by the same constant the average value is assumed to use, so both speeds are
			// on one scale.
			int my_speed2 = (int)(my_pbm.getSpeed2()/Const.fight_damage_xishu04);
			int other_speed2 = SL_MyRoleManager.level_aver_attri.getSpeed2();
			Z_DuiBiBase tempbase7 = new Z_DuiBiBase(Const.equipchars_text[5]+string.Empty,my_speed2,other_speed2);
			info_list.Add(tempbase7);

			// The cast truncates after dividing: a raw speed of 301 with a divisor of 1.5 gives
			// 200.67, shown as 200.
			int my_speed1 = (int)(my_pbm.getSpeed1()/Const.fight_damage_xishu04);
			int other_speed1 = SL_MyRoleManager.level_aver_attri.getSpeed1();
			Z_DuiBiBase tempbase8 = new Z_DuiBiBase(Const.equipchars_text[6]+string.Empty,my_speed1,other_speed1);
			info_list.Add(tempbase8);

			int my_baojixishu1 = (int)(my_pbm.getCrt1()+0.5f);
			int other_baojixishu1 = SL_MyRoleManager.level_aver_attri.getCrt1();
			Z_DuiBiBase tempbase9 = new Z_DuiBiBase(Const.equipchars_text[1]+string.Empty,my_baojixishu1,other_baojixishu1);
			info_list.Add(tempbase9);

			int my_crt = (int)(my_pbm.getCrt()+0.5f);
			int other_crt = SL_MyRoleManager.level_aver_attri.getCrt();
			Z_DuiBiBase tempbase10 = new Z_DuiBiBase(Const.equipchars_text[22]+string.Empty,my_crt,other_crt);
			info_list.Add(tempbase10);

			int my_nu = (int)(my_pbm.getNu()+0.5f);
			int other_nu = SL_MyRoleManager.level_aver_attri.getNu();
			Z_DuiBiBase tempbase11 = new Z_DuiBiBase(Const.equipchars_text[14]+string.Empty,my_nu,other_nu);
			info_list.Add(tempbase11);
		}

		ShowInfo();
	}

	//显示对比信息
	public void ShowInfo(){
		// Row i is matched to entry i by name, so rows built for a longer list earlier are reused
		// and never destroyed.
		for(int i=0;i<info_list.Count;i++){
			// Two-digit names such as duibi_info_03 let rows be found again on the next refresh;
			// index 100 and up gives three digits.
			Transform childInfo = table.transform.FindChild("duibi_info_"+i.ToString("d2"));
			// Only missing rows are cloned, so the number of row objects grows to the longest list
			// shown so far.
			if(childInfo == null){
				GameObject tps_obj = GameObject.Instantiate(duibi_info_go) as GameObject;
				childInfo = tps_obj.transform;
			}

			childInfo.name = "duibi_info_"+i.ToString("d2");
			// Reparenting comes before the local position and scale are set, so those values are
			// relative to the table.
			childInfo.parent = table.transform;
			// The x offset stays fixed; the vertical position comes from the table layout
			// afterwards.
			childInfo.localPosition = new Vector3(155,0,0);
			childInfo.localScale = Vector3.one;
			childInfo.gameObject.SetActive(true);

			// The prefab must carry a Z_DuiBiInfo component, or GetComponent returns null and the
			// Init call fails.
			Z_DuiBiInfo child_dbi = childInfo.GetComponent<Z_DuiBiInfo>();
			child_dbi.Init(info_list[i]);

		}
		
		// Lays out again after rows change, because rows are all placed at the same local position
		// first.
		table.Reposition();
	}
}
