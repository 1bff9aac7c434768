/*
 * Drives a panel that shows the current room's yield figures, the local player's model and up to
 * two other players' models, and turns button presses into network requests that open a wait
 * dialog. show() fills the labels from the quality of Lianqige's room, builds the self model,
 * hides every user sprite, resets m_showindex and starts Getplayer. Getplayer and showplayer
 * advance m_showindex together. Each slot either requests player info over the network or reuses
 * the cached Z_Player_Manager, then showplayer places its model and calls Getplayer for the next
 * slot. resulthide clears the cache and the models, so the next round starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_MyLianQiGeManager : MonoBehaviour {
	public GameObject m_lingqu;
	public UILabel m_zongzhenqi;

	public UILabel m_speed_label;
	public UILabel m_time_label;

	public UISprite m_timesprite;

	public UISprite[] m_users;

	/// <summary>
	/// Filled by showyaoqing with only the "player" entries, sorted by total score from high to
	/// low, then handed to the invite panel.
	/// </summary>
	private List<PlayerApcPageInfo> m_players;

	private bool m_start=false;

	private float m_chamiao;
	private float m_zongtime;

	/// <summary>
	/// Next slot to fill in m_showplayers, m_users and other_player_go. show resets it to 0 and
	/// showplayer advances it.
	/// </summary>
	private int m_showindex=0;

	private float refresh_time;

	/// <summary>
	/// Cached other-player data per slot, so a repeat show can skip the network request. resulthide
	/// nulls both entries.
	/// </summary>
	private Z_Player_Manager[] m_showplayers=new Z_Player_Manager[2];

	void Start () {
		
	}
		
	void Update () {
		
	}

	public void show(){
		this.gameObject.SetActive (true);

		// Quality is 1-based, so it is reduced by 1 to index the colour table and the config
		// arrays. For example, quality 2 reads index 1 of each.
		string color = Lianqige.m_qualitycolors[Lianqige.getInstance().getQuality()-1];
		string pulseStr=ClientConst.getInstants().getPulseProducesOfRoom();
		// The config string of per-quality pulse values becomes an int array indexed like the
		// colour table.
		int[] allpulses=Z_Tools.SplitStringToIntArray(pulseStr);


		m_speed_label.text=color+allpulses[Lianqige.getInstance().getQuality()-1]+Z_Tools.ui_chars_get("zhenqimeixiaoshi");


		string timestr=ClientConst.getInstants().getRoomOccupyTime();


		int[] alltimes=Z_Tools.SplitStringToIntArray(timestr);
		// Total equals occupy time times pulse for the same quality. For example, a time of 8 and
		// a pulse of 100 shows "800"; the trailing "" turns the product into a string.
		m_zongzhenqi.text=alltimes[Lianqige.getInstance().getQuality()-1]*allpulses[Lianqige.getInstance().getQuality()-1]+"";



		CreatSelfPlayer();


		// All user sprites start hidden, and showplayer enables them one at a time as slots fill.
		for(int i=0;i<m_users.Length;i++){
			m_users[i].enabled=false;
		}

		m_showindex=0;

		Getplayer();
	}
	public void Getplayer(){
		// The chain stops once m_showindex reaches the number of employs.
		if(Lianqige.getInstance().getemploys().Count>m_showindex){
			if(m_showplayers[m_showindex]==null){
				// Only sends the request and does not advance m_showindex, so the chain continues
				// only when showplayer is next called.
				NetworkManager.getInstants().getTheOtherPlayerInfo(Lianqige.getInstance().getemploys()[m_showindex],"lianqige");
			}else{
				showplayer(m_showplayers[m_showindex]);
			}
		}
	}
	/// <summary>
	/// Adds one player to the current slot, then recurses through Getplayer to fill the next slot.
	/// </summary>
	public void showplayer(Z_Player_Manager showplayer){
		// If the same uid already sits in a different slot, the method returns without advancing
		// m_showindex, which ends the chain.
		for(int i=0;i<m_showplayers.Length;i++){
			if(m_showplayers[i]!=null&&m_showplayers[i].getU_id().Equals(showplayer.getU_id()) && i!=m_showindex){
				return;
			}
		}
		m_showplayers[m_showindex]=showplayer;

		CreatOtherPlayer(showplayer,m_showindex);

		m_users[m_showindex].enabled=true;

		m_showindex++;

		Getplayer();
	}

	public void hide(){
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Sends the reward request and blocks input with the wait dialog.
	/// </summary>
	public void lingqu(){
		NetworkManager.getInstants ().rewardPulseWhenFinish ();
		C_WaiteControl.ShowDialog();
	}

	public void yaoqing(){
		// With two or more employs already recorded, only a tip is shown and no list is requested.
		if (Lianqige.getInstance ().getemploys ().Count > 1) {
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("renshuyidashangxian"),0,false);
			return;
		}
		NetworkManager.getInstants ().getEmployPlayerList ();
		C_WaiteControl.ShowDialog();
	}

	/// <summary>
	/// The array starts with a count int, followed by that many sub-arrays. Each sub-array is
	/// parsed by PlayerApcPageInfo.getData from offset 0.
	/// </summary>
	public void showyaoqing(Sfs2X.Entities.Data.ISFSArray data){
		int index=0;
		int count = data .GetInt (index ++);



		// The list is reused across calls, so entries from an earlier answer are dropped first.
		if(m_players==null){
			m_players = new List<PlayerApcPageInfo>();
		}else{
			m_players.Clear();
		}

		for(int i=0;i<count;i++){
			Sfs2X.Entities.Data.ISFSArray temp =data.GetSFSArray (index++);
			PlayerApcPageInfo page = new PlayerApcPageInfo();
			page.getData(temp,0);
			// Entries of any other type are skipped, so m_players can end up shorter than count.
			if("player".Equals(page.getType())){
				m_players.Add(page);
			}

		}


		// Bubble sort in descending total-score order. Because it swaps only on a strict
		// greater-than, ties keep their server order. For example, scores [5,9,7] become [9,7,5].
		for(int i=0;i<m_players.Count-1;i++){
			for(int j=0;j<m_players.Count-1-i;j++){
				if(m_players[j+1].getTotalScore()>m_players[j].getTotalScore()){
					PlayerApcPageInfo temp = m_players[j+1];
					m_players[j+1]=m_players[j];
					m_players[j]=temp;
				}
			}
		}

		// The wait dialog opened by yaoqing is closed here before the invite panel opens with the
		// sorted list.
		C_WaiteControl.HideDialog();
		C_ZentarenQingManager.getInstance().show(m_players);
	}

	public void jilu(){
		NetworkManager.getInstants ().getGuardRecord ();
		C_WaiteControl.ShowDialog();
	}


	public void showjilu(){
		C_FangWeiManager.getInstance().show();
	}

	public void showresult(int zong,int diushi,int huode){
		C_LianQiResult.getInstance().show(zong,diushi,huode);
	}
	/// <summary>
	/// Resets the scene after a result: clears both cached slots, hides every other model and
	/// sprite, then returns to the main view.
	/// </summary>
	public void resulthide(){
		for (int i = 0; i < m_showplayers.Length; i++) {
			m_showplayers[i]=null;
		}
		for(int i=0;i<m_users .Length ;i++){
			// Passing null makes CreatOtherPlayer deactivate that slot's "_model" children and
			// clear its player field without building anything.
			CreatOtherPlayer (null, i);
			m_users[i].enabled=false;
		}
		C_LianQiResult.getInstance ().hide ();
		C_LianQiGeManager.getInstance ().showmain ();
	}

	public void setling(string lingid){
		C_FangWeiManager.getInstance().setling(lingid);
	}


	#region 创建  player model
	private GameObject player_model;
	public GameObject self_player_go;
	private Z_Collider_Manager collider_manager;
	Z_MyRole_Controller my_role;

	/// <summary>
	/// The model is built once per component from Const.PLAYER_KIND, values 1 to 4. Later calls
	/// only re-parent and reset the same instance and run Init again.
	/// </summary>
	public void CreatSelfPlayer(){
		if (player_model == null) {
			switch (Const.PLAYER_KIND) {
			case 2:
				player_model=Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
				break;
			case 1:
				player_model=Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
				break;
			case 4:
				player_model=Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
				break;
			case 3:
				player_model=Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
				break;

			}
			my_role = player_model.AddComponent<Z_MyRole_Controller>();
		}

		// Parents the model under self_player_go at zero offset and unit scale, so its placement
		// depends only on that anchor.
		player_model.transform.parent=self_player_go.transform;
		player_model.transform.localPosition=Vector3.zero;
		player_model.transform.localScale=Vector3.one;
		player_model.transform.name = "MyRoleModel_noround";

		my_role.isNeedDaZuoAni = true;
		my_role.Init ();

		collider_manager = player_model.GetComponent<Z_Collider_Manager> ();
		collider_manager.isSkillScene = true;
	}





	public GameObject[] other_player_go;
	private Z_Player_Manager other_player01;
	private GameObject other_model01;
	private Z_OtherRole_Controller otherRole_controller01;

	private Z_Player_Manager other_player02;
	private GameObject other_model02;
	private Z_OtherRole_Controller otherRole_controller02;


	/// <summary>
	/// Per-profession model cache for slot 0. The second set below serves slot 1, so both slots can
	/// show the same profession at once.
	/// </summary>
	private GameObject ck_model;
	private GameObject xss_model;
	private GameObject mx_model;
	private GameObject wd_model;


	private GameObject ck_model02;
	private GameObject xss_model02;
	private GameObject mx_model02;
	private GameObject wd_model02;

	/// <summary>
	/// Fills one of two display slots: index 0 uses the 01 fields and any other index uses the 02
	/// fields. A null player only hides the slot.
	/// </summary>
	public void CreatOtherPlayer(Z_Player_Manager m_other_player,int show_index){

		// Each other-player model is renamed "other_..._model_noround", so this loop hides
		// whatever model the slot showed before. Only the one chosen below is reactivated.
		for (int i = 0; i < other_player_go[show_index].transform.childCount; i++) {
			Transform chiild = other_player_go[show_index].transform.GetChild(i);
			if(chiild.name.Contains("_model")){
				chiild.gameObject.SetActive(false);
			}
		}
		if (show_index == 0) {
			other_player01 = m_other_player;

			if (other_player01 != null) {
				// The profession value picks the cached prefab instance and creates it on first
				// use.
				switch (other_player01.getPlayeInfo().getProfession()) {
				case 2:
					if(xss_model==null){
						xss_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
					}
					other_model01 = xss_model;
					other_model01.transform.name = "other_xss_model_noround";
					break;
				case 1:
					if(ck_model==null){
						ck_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
					}
					other_model01 = ck_model;
					other_model01.transform.name = "other_ck_model_noround";
					break;
				case 4:
					if(mx_model==null){
						mx_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
					}
					other_model01 = mx_model;
					other_model01.transform.name = "other_mx_model_noround";
					break;
				case 3:
					if(wd_model==null){
						wd_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
					}
					other_model01 = wd_model;
					other_model01.transform.name = "other_wd_model_noround";
					break;
				}

				if (other_model01 != null) {
					other_model01.SetActive(true);
					// The controller is added only when the prefab lacks one, so a reused model
					// keeps its existing controller.
					otherRole_controller01 = other_model01.GetComponent<Z_OtherRole_Controller>();
					if(otherRole_controller01==null){
						otherRole_controller01 =other_model01.AddComponent<Z_OtherRole_Controller>();
					}

					other_model01.transform.parent = other_player_go[show_index].transform;
					other_model01.transform.localPosition = Vector3.zero;
					other_model01.transform.localScale = Vector3.one;

					Z_Collider_Manager other_collider_manager = other_model01.GetComponent<Z_Collider_Manager> ();
					other_collider_manager.isSkillScene = true;

					otherRole_controller01.isNeedDaZuoAni = true;
					// Only slot 0 sets this bone angle; slot 1 keeps the controller's own value.
					otherRole_controller01.mainbone_angle_y = 160;
					otherRole_controller01.InitOtherInfo (other_player01, true, true);
				}
			}
		} else {
			other_player02 = m_other_player;

			if (other_player02 != null) {
				switch (other_player02.getPlayeInfo().getProfession()) {
				case 2:
					if(xss_model02==null){
						xss_model02 = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi")) as GameObject;
					}
					other_model02 = xss_model02;
					other_model02.transform.name = "other_xss_model_noround";
					break;
				case 1:
					if(ck_model02==null){
						ck_model02 = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang")) as GameObject;
					}
					other_model02 = ck_model02;
					other_model02.transform.name = "other_ck_model_noround";
					break;
				case 4:
					if(mx_model02==null){
						mx_model02 = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia")) as GameObject;
					}
					other_model02 = mx_model02;
					other_model02.transform.name = "other_mx_model_noround";
					break;
				case 3:
					if(wd_model02==null){
						wd_model02 = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao")) as GameObject;
					}
					other_model02 = wd_model02;
					other_model02.transform.name = "other_wd_model_noround";
					break;
				}

				if (other_model02 != null) {
					other_model02.SetActive(true);
					otherRole_controller02 = other_model02.GetComponent<Z_OtherRole_Controller>();
					if(otherRole_controller02==null){
						otherRole_controller02 =other_model02.AddComponent<Z_OtherRole_Controller>();
					}

					// Same placement as slot 0: under the slot anchor, at zero offset and unit
					// scale.
					other_model02.transform.parent = other_player_go[show_index].transform;
					other_model02.transform.localPosition = Vector3.zero;
					other_model02.transform.localScale = Vector3.one;

					Z_Collider_Manager other_collider_manager = other_model02.GetComponent<Z_Collider_Manager> ();
					other_collider_manager.isSkillScene = true;

					otherRole_controller02.isNeedDaZuoAni = true;
					otherRole_controller02.InitOtherInfo (other_player02, true, true);
				}
			}
		}
	}
	#endregion
}
