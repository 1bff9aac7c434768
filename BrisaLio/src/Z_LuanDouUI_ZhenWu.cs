/*
 * Drives an opponent panel. It shows the player's own model, the remaining challenge count and the
 * group, lists up to five opponents ordered by jiangpai count, and shows the chosen opponent's
 * model and reward texts. Work is coordinated through static flags on Z_LuanDouUIManager: show and
 * the ending countdown raise isUpdateOtherPlayerInfos and isUpdateOtherPlayer, and Update consumes
 * them by rebuilding the list and the opponent model. Select writes the chosen opponent into
 * Z_LuanDouUIManager.other_player_manager and its index into Z_Luandou, which
 * getOtherFightPlayerUID later reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Z_LuanDouUI_ZhenWu : MonoBehaviour {

	public UILabel tiaozhan_num_label;

	public GameObject refresh_time_go;
	public UILabel refresh_time_label2;
	public UISprite[] kuang_bgs;
	public UISprite zu_icon_sp;
	public UILabel des_label;
	public UILabel des02_label;
	public Transform hou_pos_tran;
	public GameObject des02_go;
	public GameObject end_des_go;

	public GameObject des_go;

	public Z_LuanDouUI_JiangPaiNum my_jiangpai_num;
	public Z_LuanDouUI_JiangPaiNum other_jiangpai_num;

	public UISprite start_btn_sp;
	public UISprite start_wz_sp;

	public GameObject win_info_go;
	public UILabel win_info_add_num;

	/// <summary>
	/// Rows are added in player_list order, so an index here equals the index each row received in
	/// Init.
	/// </summary>
	public ArrayList other_player_info_list =  new  ArrayList();

	private Z_LuanDouUIManager luandou_manager;

	private int max_tiaozhan_num;
	private int can_tiaozhan_num;



	public Transform player_info_table;
	public GameObject self_player_go;

	Z_Collider_Manager collider_manager;
	GameObject player_model;

	public GameObject other_player_go;

	Z_Player_Manager other_player;
	GameObject other_model;
	GameObject ck_model;
	GameObject xss_model;
	GameObject mx_model;
	GameObject wd_model;

	float refresh_time = 0;

	Z_OtherRole_Controller otherRole_controller;


	int des_index =0;

	GL_HuodongCishuUI huodongCishu;

	bool isGuide = true;

	// Use this for initialization
	void Start () {
	
	}
	public void show(Z_LuanDouUIManager m_luandou_manager)
	{
		luandou_manager = m_luandou_manager;

		CreatSelfPlayer();

		self_player_go.SetActive(true);

		// The cap is the ClientConst base plus the VIP bonus. For example, base 10 and bonus 2
		// give 12; with 3 challenges used, 9 remain and the label shows 9/12.
		max_tiaozhan_num = ClientConst.getInstants().getLuandou_max_fight_num() + Z_Player_Manager.getInstants().GetVIPManager().Getluandou_dou_num();

		can_tiaozhan_num = max_tiaozhan_num - Z_Luandou.getInstants().getTiaozhan_num();
		// Clamped so the label never shows a negative remaining count.
		if(can_tiaozhan_num <= 0)
		{
			can_tiaozhan_num = 0;
		}
		tiaozhan_num_label.text = can_tiaozhan_num + "/" + max_tiaozhan_num;

		my_jiangpai_num.SetJiangPaiNum(Z_Luandou.getInstants().getLuandou_jiangpai_num());

		// One group index picks both the icon and every frame background, formatted with two
		// digits; for example, group 3 gives luandou_zu_name03 and luandou_zu_bg03.
		int zu_index = LuandouInfo.getInstance().getZuByJiangPaiNum(Z_Luandou.getInstants().getLuandou_jiangpai_num());

		string zu_sp_name = "luandou_zu_name" + zu_index.ToString("d2");

		zu_icon_sp.spriteName = zu_sp_name;

		for(int i = 0 ; i < kuang_bgs.Length ; i ++)
		{
		    kuang_bgs[i].spriteName = "luandou_zu_bg" + zu_index.ToString("d2");
		    
		}
		this.gameObject.SetActive(true);

		// Raising both flags makes the next Update rebuild the opponent rows and the opponent
		// model.
		Z_LuanDouUIManager.isUpdateOtherPlayer = true;
		Z_LuanDouUIManager.isUpdateOtherPlayerInfos = true;
	}

	/// <summary>
	/// Hides every existing row, then for each of at most five players reuses or instantiates a
	/// row, places it by jiangpai rank, and finally selects the top-ranked player.
	/// </summary>
	public void ShowPlayerInfos(ArrayList player_list)
	{
		other_player_info_list.Clear();
		for(int i = 0 ; i < player_info_table.childCount ; i ++)
		{
			player_info_table.GetChild(i).gameObject.SetActive(false);
		}
		int player_list_count = player_list.Count;
		if(player_list_count > 5)
		{
			player_list_count = 5;
		}

		ArrayList show_player = new ArrayList();
		for(int i = 0 ; i < player_list_count ; i ++)
		{
			Z_Player_Manager player_manager = player_list[i] as Z_Player_Manager;
			int jiangpai_num = player_manager.getPlayeInfo().other_luandou_jiangpai_num;
			Z_LuanDouUI_PlayerShunxu shunxu = new  Z_LuanDouUI_PlayerShunxu();
			shunxu.arr_index = i;
			shunxu.jiangpai_num = jiangpai_num;
			show_player.Add(shunxu);
		}
		// Sorted highest jiangpai first by myCompare. ArrayList.Sort is not stable, so players
		// with equal counts may come out in either order.
		show_player.Sort(new myCompare());
		int select_index = 0;
		for(int i = 0 ; i < player_list_count ; i ++)
		{
			Z_Player_Manager player_manager = player_list[i] as Z_Player_Manager;
			// Rows are found by name so earlier instances get reused; a prefab is instantiated
			// only when no row exists for this index.
			Transform player_info_tran = player_info_table.FindChild("LuanDouPlayerInfo"+i);
			if(player_info_tran == null)
			{
				GameObject player_info_go = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/LuanDou/LuanDouPlayerInfo")) as GameObject;
				player_info_tran = player_info_go.transform;
			}
			player_info_tran.gameObject.SetActive(true);
			player_info_tran.name = "LuanDouPlayerInfo"+i;
			player_info_tran.parent = player_info_table;

			// jumpto_index is this player's rank in the sorted list. For example, counts 5, 9 and
			// 7 give ranks 2, 0 and 1, and y positions -206, 0 and -103.
			int jumpto_index =0;
			for(int j = 0 ; j < show_player.Count ; j ++)
			{
			    Z_LuanDouUI_PlayerShunxu shunxu = (Z_LuanDouUI_PlayerShunxu)show_player[j];
				if(i == shunxu.arr_index)
				{
				    jumpto_index = j;
				}
			}
			// The rank-0 player, the one with the most jiangpai, becomes the default selection.
			if(jumpto_index == 0)
			{
				select_index = i;
			}
			player_info_tran.localPosition = new Vector3(0,-103 * jumpto_index,0);
			player_info_tran.localScale = Vector3.one;


			Z_LuanDouUI_PlayerInfo player_info_manager = player_info_tran.GetComponent<Z_LuanDouUI_PlayerInfo>();

			player_info_manager.Init(this,player_manager,i);
			other_player_info_list.Add(player_info_manager);
		}

		// select_index is a position in player_list order, which other_player_info_list follows,
		// not a position in the sorted order.
		if(other_player_info_list.Count >0)
		{
			Z_LuanDouUI_PlayerInfo player_info_manager = (Z_LuanDouUI_PlayerInfo)other_player_info_list[select_index];
			Select(player_info_manager);
		}

		return;
	}

	/// <summary>
	/// Marks only the given row as selected and stores its index in Z_Luandou. The opponent flag is
	/// raised only when that row's player differs from the current other_player_manager, so picking
	/// the current opponent again does not rebuild its model.
	/// </summary>
	public void Select(Z_LuanDouUI_PlayerInfo s_player_info)
	{
		for(int i = 0 ; i < other_player_info_list.Count ; i ++)
		{
			Z_LuanDouUI_PlayerInfo player_info_manager = (Z_LuanDouUI_PlayerInfo)other_player_info_list[i];
			if(player_info_manager.Equals(s_player_info))
			{
				player_info_manager.Select(true);
				Z_Luandou.getInstants().setOtherPlayerUidSelectIndex(player_info_manager.other_player_index);
				if(player_info_manager.player_manager.Equals(Z_LuanDouUIManager.other_player_manager))
				{
					continue;
				}
				Z_LuanDouUIManager.isUpdateOtherPlayer = true;
				Z_LuanDouUIManager.other_player_manager = player_info_manager.player_manager;
			}
			else
			{
				player_info_manager.Select(false);
			}
		}
	}

	public void hide()
	{
		self_player_go.SetActive(false);
		this.gameObject.SetActive(false);
	}


	/// <summary>
	/// Builds the own model only once; an existing child named MyRoleModel means it is already
	/// there. The prefab is chosen by Const.PLAYER_KIND.
	/// </summary>
	public void CreatSelfPlayer()
	{
		if(self_player_go.transform.FindChild("MyRoleModel"))
		{
			return;
		}
		switch (Const.PLAYER_KIND)
		{
		case Const.PLAYER_KIND_XSS:
			player_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
			break;
		case Const.PLAYER_KIND_CK:
			player_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
			break;
		case Const.PLAYER_KIND_MX:
			player_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
			break;
		case Const.PLAYER_KIND_WD:
			player_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
			break;
		default:
			break;
		}

		Z_MyRole_Controller my_role_controller =  player_model.AddComponent<Z_MyRole_Controller>();
		my_role_controller.isShowName = true;
		my_role_controller.isUpdateMyName = true;
		my_role_controller.isNeedTiaoXinAni = true;
		my_role_controller.mainbone_angle_y = 140;
		
		player_model.transform.parent = self_player_go.transform;
		player_model.transform.localPosition = new Vector3(0,0,0);
		player_model.transform.localScale = new Vector3(1,1,1);
		player_model.transform.name = "MyRoleModel";
		
		collider_manager = player_model.GetComponent<Z_Collider_Manager>();
		collider_manager.isSkillScene = true;
	}



	/// <summary>
	/// Hides every child whose name contains _model, then shows the model for the given opponent.
	/// One cached instance per profession is kept in xss_model, ck_model, mx_model and wd_model.
	/// Opponents of the same profession reuse that object, renamed with an other_ prefix that the
	/// hide loop matches.
	/// </summary>
	public void CreatOtherPlayer(Z_Player_Manager m_other_player)
	{
		other_player = m_other_player;

		for(int i = 0 ; i < other_player_go.transform.childCount ; i ++)
		{
			Transform child_t = other_player_go.transform.GetChild(i);
			if(child_t.name.Contains("_model"))
			{
				child_t.gameObject.SetActive(false);
			}
		}


		// Remaining countdown, counted down in seconds by Update: the refresh max time minus the
		// time elapsed since the stored refresh time. For example, max 600, stored 1000 and now
		// 1250 give 350.
		int last_tintao_time = Z_Luandou.getInstants().getTiaozhan_refresh_time();
		int now_time = (int)(TimeManager.mainZoneInstance.getServerTime()/1000);
		refresh_time = ClientConst.getInstants().getLuandou_refresh_max_time() - (now_time - last_tintao_time);
		if(refresh_time <= 0)
		{
			refresh_time = 0;
		}
		refresh_time_go.SetActive(refresh_time != 0);
		// Greyed while counting down, but the block below turns the button white whenever an
		// opponent exists, so it stays grey only without one.
		if(refresh_time != 0)
		{
			start_btn_sp.color = Color.gray;
			start_wz_sp.color = Color.gray;
			other_jiangpai_num.gameObject.SetActive(false);
		}

		if(other_player != null)
		{
			start_btn_sp.color = Color.white;
			start_wz_sp.color = Color.white;
			other_jiangpai_num.gameObject.SetActive(true);
			switch (other_player.getPlayeInfo().getProfession())
			{
			case Const.PLAYER_KIND_XSS:
				if(xss_model == null)
				{
					xss_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
				}
				other_model = xss_model;
				other_model.transform.name = "other_xss_model";
				break;
			case Const.PLAYER_KIND_CK:
				if(ck_model == null)
				{
					ck_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
				}
				other_model = ck_model;
				other_model.transform.name = "other_ck_model";
				break;
			case Const.PLAYER_KIND_MX:
				if(mx_model == null)
				{
					mx_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
				}
				other_model = mx_model;
				other_model.transform.name = "other_mx_model";
				break;
			case Const.PLAYER_KIND_WD:
				if(wd_model == null)
				{
					wd_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
				}
				other_model = wd_model;
				other_model.transform.name = "other_wd_model";
				break;				
			default:				
				break;				
				
			}
			
			if(other_model != null)
			{
				other_model.SetActive(true);
				// The controller is added only the first time a cached model is used; on later
				// reuse GetComponent finds it.
				otherRole_controller =  other_model.GetComponent<Z_OtherRole_Controller>();
				if(otherRole_controller == null)
				{
					otherRole_controller = other_model.AddComponent<Z_OtherRole_Controller>();
				}
				
				other_model.transform.parent = other_player_go.transform;
				other_model.transform.localPosition = new Vector3(0,0,0);
				other_model.transform.localScale = new Vector3(1,1,1);
				
				Z_Collider_Manager collider_manager = other_model.GetComponent<Z_Collider_Manager>();
				collider_manager.isSkillScene = true;
				
				otherRole_controller.isNeedTiaoXinAni = true;
				otherRole_controller.mainbone_angle_y = 220;
				otherRole_controller.InitOtherInfo(other_player,true,true);
			}
		}

		// Fires once per panel instance, and only when an opponent exists and no countdown is
		// running.
		if(isGuide && other_player != null && refresh_time == 0)
		{
			Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideShowEvent("10", "canduijue");
			isGuide = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The countdown runs only while its display is active. At zero it whitens the start button
		// and raises both flags, so the checks below refresh the list and the opponent in this
		// same frame.
		if(refresh_time_go.activeSelf)
		{
			refresh_time -= Time.deltaTime;
			if(refresh_time <= 0)
			{
				refresh_time = 0;
				Z_LuanDouUIManager.isUpdateOtherPlayer = true;
				Z_LuanDouUIManager.isUpdateOtherPlayerInfos = true;
				refresh_time_go.SetActive(false);
				start_btn_sp.color = Color.white;
				start_wz_sp.color = Color.white;
			}
			string refresh_timestr_min = Z_Tools.GetTimeStrMin(refresh_time);
			refresh_time_label2.text = refresh_timestr_min;
		}
		if(Z_LuanDouUIManager.isUpdateOtherPlayerInfos)
		{
			ShowPlayerInfos(Z_LuanDouUIManager.other_player_managers);
			Z_LuanDouUIManager.isUpdateOtherPlayerInfos = false;
		}
		if(Z_LuanDouUIManager.isUpdateOtherPlayer)
		{
			CreatOtherPlayer(Z_LuanDouUIManager.other_player_manager);
			SetDes();
			Z_LuanDouUIManager.isUpdateOtherPlayer = false;
		}
	}

	/// <summary>
	/// Fills the reward texts from LuandouFen_Data tiers: money from the player's own tier, the
	/// jiangpai still needed for the next tier, and the win value from the opponent's tier. It
	/// returns early when no opponent is set.
	/// </summary>
	public void SetDes()
	{

		if(Z_LuanDouUIManager.other_player_manager == null)
		{
			return;
		}
		int module_point = Z_Luandou.getInstants().getLuandou_jiangpai_num();
		LuandouFen_Data module_data = LuandouFen_Data_Control.getInstance().getLuandouFen(module_point);
		int module_money = module_data.getMoney();
		des_label.text = "+" + module_money;

		int otherplayer_point = Z_LuanDouUIManager.other_player_manager.getPlayeInfo().other_luandou_jiangpai_num;
		LuandouFen_Data otherplayer_data = LuandouFen_Data_Control.getInstance().getLuandouFen(otherplayer_point);

		LuandouFen_Data next_module_data = LuandouFen_Data_Control.getInstance().getLuandouNextFen(module_point);
		if(next_module_data != null)
		{
			int[] modes = Z_Tools.SplitStringToIntArray(next_module_data.getMode());
			// The first number parsed from the next tier's mode string is treated as that tier's
			// starting count. For example, 120 with 95 held leaves 25 needed.
			int need_point = modes[0] - module_point;
			string need_point_str = need_point.ToString();
	        des02_label.text = Z_Tools.ui_chars_get("luandouguizedes02").Replace("XX",need_point_str);
			// Shifts the trailing element 9 units right per extra digit: two digits move it 9,
			// three digits move it 18.
			int hou_pos = (need_point_str.Length - 1) * 9;
			hou_pos_tran.localPosition = new Vector3(hou_pos,hou_pos_tran.localPosition.y,hou_pos_tran.localPosition.z);
			des02_go.SetActive(true);
			end_des_go.SetActive(false);
		}
		else
		{
			// With no next tier, the end text replaces the progress text.
			des02_go.SetActive(false);
			end_des_go.SetActive(true);
		}


		win_info_go.SetActive(true);
		int otherplayer_win = otherplayer_data.getWin();
		win_info_add_num.text = "+" + otherplayer_win;
	
	}


	/// <summary>
	/// Sends the fight request only when an opponent is set and fewer challenges are used than the
	/// cap. It then closes the panel and shows a wait dialog for the reply; in every other case a
	/// tip explains the reason.
	/// </summary>
	public void ZhenWuStartButton()
	{
		Z_Player_Manager.getInstants().getPlayer_GuideInfo().UpdateGuideHideEvent("12", "luandouclick");
		if(other_player != null)
		{
			if(Z_Luandou.getInstants().getTiaozhan_num() < max_tiaozhan_num)
			{
				NetworkManager.getInstants().refreshLuandou(1,string.Empty);
				luandou_manager.hide();
				C_WaiteControl.ShowDialog();
			}
			else
			{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("luandoucishuyongwan"),0,false);
			}
		}
		else
		{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zanwuduishoutorefresh"),0,false);
		}
	}

	/// <summary>
	/// Opens the shared refresh popup with refresh_btn as its OK action and the diamond cost shown.
	/// </summary>
	void ZhenWuRefreshButton()
	{
		string des = Z_Tools.ui_chars_get("shuaxinluandouplayer");
		Z_LuanDou_RefreshTip.ShowLuanDouRefresh(refresh_btn,null,des,ClientConst.getInstants().getLuandou_refresh_diamond_num());
	}
	
	/// <summary>
	/// Compares the local diamond balance with the refresh cost before asking the server. Too few
	/// diamonds opens a confirmation whose OK opens the diamond purchase panel instead.
	/// </summary>
	public void refresh_btn()
	{
		int test_diamond_num = ClientConst.getInstants().getLuandou_refresh_diamond_num();
		if(Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond() >= test_diamond_num)
		{
			NetworkManager.getInstants().refreshLuandou(0,string.Empty);
			C_WaiteControl.ShowDialog();
		}
		else
		{
			C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("suoxuxuanshibuzushifougoumai"),executeBuy);
		}
	}
	
	public void executeBuy()
	{
		G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot,null,false);
	}

	public void ShowZuTip()
	{
		// Joins the tier tip and three UI strings, one per line, into a single tip.
		string headStr = LuandouFen_Data_Control.getInstance().getTipStr() + "\n";
		string str1 = Z_Tools.ui_chars_get("luandouzutipstr03") + "\n";
		string str2 = Z_Tools.ui_chars_get("luandouzutipstr04") + "\n";
		string str3 = Z_Tools.ui_chars_get("luandouzutipstr05");
		string tipStr = headStr + str1 + str2 + str3;

		Z_LuanDouZuTip.ShowBaseTipOnlyOKBtn(null, tipStr, null);
	}

	#region 活动Add按钮接口
	/// <summary>
	/// Creates the count panel under the prompt root on first use and reuses it afterwards, passing
	/// the remaining and maximum counts computed in show.
	/// </summary>
	private void AddButton()
	{
		if(null == huodongCishu)
		{
			GameObject huodongCishuPanel = (GameObject)GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/huodongFB/huodongCishuPanel"));
			huodongCishuPanel.transform.parent = G_PanelRoot.instance.promptRoot;
			huodongCishuPanel.transform.localScale = Vector3.one;
			huodongCishuPanel.transform.localPosition = new Vector3(0.0f,0.0f,-1500);
			huodongCishu = huodongCishuPanel.GetComponent<GL_HuodongCishuUI>();
		}
		
		if(null != huodongCishu)
		{
			huodongCishu.Show(
				can_tiaozhan_num,
				max_tiaozhan_num,
				3);
		}
	}
	#endregion

}



/// <summary>
/// Orders Z_LuanDouUI_PlayerShunxu entries highest jiangpai_num first. Comparing 7 with 9 returns 9
/// - 7 = 2, which places 9 ahead.
/// </summary>
public class myCompare : IComparer
{
	public myCompare()
	{
	}
	public int Compare(object x, object y) 
	{
		Z_LuanDouUI_PlayerShunxu x_wan =  (x as Z_LuanDouUI_PlayerShunxu);
		Z_LuanDouUI_PlayerShunxu y_wan =  (y as Z_LuanDouUI_PlayerShunxu);
	    int x_j = x_wan.jiangpai_num;
	    int y_j = y_wan.jiangpai_num;
		return y_j - x_j;
	}
}
