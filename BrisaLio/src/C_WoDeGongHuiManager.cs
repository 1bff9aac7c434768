/*
 * Shows the player's own guild page, with its name, code, rank, level, exp, member count and
 * notice. The notice button, the request badge, the member-cap action and the quit action are each
 * gated by the permission table for the player's guild position. A showcased member is fetched
 * through CheckGetShwoPlayer, and RrfreshMoBaiRen then sets the worship target and shows that
 * member's model. RrfreshMoBaiRen also starts a 30-second countdown in Update, which calls
 * CheckGetShwoPlayer again once and stops until RrfreshMoBaiRen restarts it. Profession models are
 * created on first use and then cached in the four model fields.
 */
using UnityEngine;

public class C_WoDeGongHuiManager : MonoBehaviour {

	public UILabel m_gonghuiname;
	public UILabel m_gonghuicode;
	public UILabel m_paiming;
	public UILabel m_dengji;
	public UILabel m_jingyan;
	public UILabel m_renshu;
	public UILabel m_gonggao;
	public GameObject m_fabuobj;
	public C_GongHuiGongGaoManager m_gonggaomanager;
	public GameObject m_tuichuobj;

	public UISprite m_mobai_bg;
	public UISprite m_mobai_label;
	public BoxCollider m_mobai_colider;

	public GameObject m_tanhao;

	private bool m_isstart;

	public GameObject other_player_go;
	
	private Z_Player_Manager other_player;
	private GameObject other_model = null;
	private GameObject ck_model = null;
	private GameObject xss_model = null;
	private GameObject mx_model = null;
	private GameObject wd_model = null;
	private Z_OtherRole_Controller otherRole_controller;
	string m_showplayerid = string.Empty;
	/// <summary>
	/// Countdown in seconds for the next showcase request; it runs only while m_isstart is true.
	/// </summary>
	float m_waitetime = 30;

	void Update(){
		if(m_isstart){
			m_waitetime -= Time.deltaTime;
			if(m_waitetime <= 0){
				m_isstart = false;
				Z_Player_Manager.getInstants ().getplayerguild ().CheckGetShwoPlayer ();
			}
		}
	}

	public void show(){
		this.gameObject.SetActive (true);
		m_tuichuobj.SetActive(false);
		m_gonggaomanager.hide ();

		Guild guild1 = Z_Player_Manager.getInstants ().getplayerguild ().GetGuild ();
		m_gonghuiname.text = guild1.getGuildName ();
		m_gonghuicode.text = "ID:"+guild1.getGuildCode();
		int mypaiming = Z_Player_Manager.getInstants ().getplayerguild ().GetGuild ().getRankIndex ();
		// The "dinming" text holds an XXX token that is replaced by the rank index.
		string paimingshwoing = Z_Tools.ui_chars_get("dinming").Replace("XXX", mypaiming.ToString());
		m_paiming.text = paimingshwoing;
		m_dengji.text = "" + Z_Player_Manager.getInstants ().getplayerguild ().GetGuild ().getLevel();
		m_jingyan.text = Z_Player_Manager.getInstants ().getplayerguild ().GetGuild ().getcurrentExp() + "/" + Z_Player_Manager.getInstants ().getplayerguild ().GetGuild ().getphaseExp();
		m_renshu.text = Z_Player_Manager.getInstants ().getplayerguild ().GetGuild ().getMembers().Count + "/" + Z_Player_Manager.getInstants ().getplayerguild ().GetGuild ().getMaxNumber();

		refreshgonggao ();
		if(Gonghui_Quanxian_Data_Control.getInstance().CheckGongGao(Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition())){
			m_fabuobj.SetActive(true);
		}
		else{
			m_fabuobj.SetActive(false);
		}
		// Clearing the target here leaves the worship button disabled until RrfreshMoBaiRen
		// supplies a player.
		m_showplayerid = string.Empty;
		refreshmobaibtn ();

		Z_Player_Manager.getInstants ().getplayerguild ().SetShowIndex (0);
		Z_Player_Manager.getInstants ().getplayerguild ().CheckGetShwoPlayer ();
		// The badge appears only when the position may handle requests and at least one request is
		// pending.
		if(Gonghui_Quanxian_Data_Control.getInstance().CheckShenPi(Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition()) &&
			Z_Player_Manager.getInstants ().getplayerguild ().GetGuild ().getRequests ().Count > 0){
			m_tanhao.SetActive(true);
		}
		else{
			m_tanhao.SetActive(false);
		}
	}

	public void refreshgonggao(){
		m_gonggao.text = Z_Player_Manager.getInstants ().getplayerguild ().GetGuild ().getDesc ();
	}
	
	public void refreshmobaibtn(){
		// Enabled only when worship is allowed, a target is set and the target is not the player.
		// Enabling changes every "3" in the sprite name to "1", and disabling does the reverse.
		if((Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getIsCanWorship()==1) && (m_showplayerid != string.Empty) && !(Z_Player_Manager.getInstants().getU_id().Equals(m_showplayerid))){
			m_mobai_bg.spriteName = m_mobai_bg.spriteName.Replace("3","1");
			m_mobai_label.color = Color.white;
			m_mobai_colider.enabled = true;
		}
		else{
			m_mobai_bg.spriteName = m_mobai_bg.spriteName.Replace("1","3");
			m_mobai_label.color = Color.gray;
			m_mobai_colider.enabled = false;
		}
	}

	public void hide(){
		this.gameObject.SetActive (false);
	}

	public void zengjiarenshu(){
		if(Gonghui_Quanxian_Data_Control.getInstance().CheckShangXian(Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition())){
			// When no config exists for the guild level, nothing happens and no tip is shown.
			Gonghui_Data curGongHuiData = Gonghui_Data_Control.getInstance ().GetGongHuiDataByLevel (Z_Player_Manager.getInstants ().getplayerguild ().GetGuild ().getLevel ());
			if (curGongHuiData != null) {
				if (Z_Player_Manager.getInstants ().getplayerguild ().GetGuild ().getMaxNumber () == curGongHuiData.getGuild_max_capacity ()) {
					Z_Tip_Manager.getInstants ().StartTipLabel (Z_Tools.ui_chars_get ("gonghuirongliangyidashangxian"), 0, false);
				} else {
					string str = curGongHuiData.getPay_rule ();
					// The pay rule is split into ints: index 1 is the diamond cost and index 0 is
					// the amount added. For example, with {5, 100}, a player holding 80 diamonds
					// gets the tip and the buy panel. With 150, the confirm text has [XXX]
					// replaced by 100 and [XX] by 5.
					int[] paixuValue = Z_Tools.SplitStringToIntArray (str);
					if (Z_Player_Manager.getInstants ().getPlayeInfo ().getActordiamond () < paixuValue [1]) {
						Z_Tip_Manager.getInstants ().StartTipLabel (Z_Tools.ui_chars_get ("notenoughxuanshi"), 0, false);
						//create buy diamond panel
						G_BuyDiamondComponent.getInstance ().show (G_PanelRoot.instance.promptRoot, null, false);
					} else {
						string affiecitveness = Z_Tools.ui_chars_get ("quedinghaofeixuanshizengjiarenshangxian").Replace ("[XXX]", paixuValue [1].ToString ());
						affiecitveness = affiecitveness.Replace ("[XX]", paixuValue [0].ToString ());
						C_AffirmManager.ShowAffirm (affiecitveness, okzengjia, cancelzengjia, string.Empty, string.Empty, true);
					}
	
				}
			}
		}
		else{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("nimeiyouquanxianzengjiagonghuirenshu"),0,false);
		}
	}
	public void okzengjia(){
		GuildMessageSender.Instance ().appendPeopleNum ();
		C_WaiteControl.ShowDialog ();
	}
	/// <summary>
	/// The cancel callback for the confirm dialog, which does nothing.
	/// </summary>
	public void cancelzengjia(){
	}

	public void tuichubtn(){
		// If the position may not quit, a tip is shown instead of the confirm object.
		if(Gonghui_Quanxian_Data_Control.getInstance().CheckTuiChu(Z_Player_Manager.getInstants().getplayerguild().GetSelfInfo().getPosition())){
			m_tuichuobj.SetActive(true);
		}
		else{
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("huizhangdeixianzhuanranggonghui"),0,false);
		}
	}
	public void oktuichu(){
		GuildMessageSender.Instance ().quitGuild ();
		m_tuichuobj.SetActive(false);
		C_WaiteControl.ShowDialog ();
	}
	public void canceltuichu(){
		m_tuichuobj.SetActive(false);
	}

	public void fabubtn(){
		m_gonggaomanager.show();
	}

	public void mobaibtn(){
		// An empty id means no showcased member has arrived since show.
		if (m_showplayerid == string.Empty) {
			return;
		}
		GuildMessageSender.Instance ().worshipMember (m_showplayerid);
		C_WaiteControl.ShowDialog ();
	}

	/// <summary>
	/// When the showcased player is the local player, the local manager is used instead of the one
	/// from the info panel.
	/// </summary>
	public void RrfreshMoBaiRen(){
		C_Player_showInfo infopanel = Z_Player_Manager.getInstants().getplayerguild().GetShowPlayer();
		m_showplayerid = infopanel.getM_uid();
		refreshmobaibtn ();
		m_waitetime = 30;
		m_isstart = true;
		if (infopanel.getM_uid ().Equals (Z_Player_Manager.getInstants ().getU_id ())) {
			CreatOtherPlayer (Z_Player_Manager.getInstants());
		} else {
			Z_Player_Manager temp = infopanel.getPlayerManager();
			CreatOtherPlayer (temp);
		}
	}

	/// <summary>
	/// Every child whose name contains "_model" is hidden first, so only one model stays visible.
	/// Each cached model is renamed to match that pattern before it is parented. A profession
	/// outside 1–4 leaves other_model as the last call set it, so that earlier model is shown
	/// again; a null manager only hides the models.
	/// </summary>
	public void CreatOtherPlayer(Z_Player_Manager m_other_player){

		other_player = m_other_player;
		for (int i = 0; i < other_player_go.transform.childCount; i++) {
			Transform t = other_player_go.transform.GetChild(i);
			if(t.name.Contains("_model"))
				t.gameObject.SetActive(false);
		}
		
		if (other_player != null) {

			switch (other_player.getPlayeInfo().getProfession()) {
			case 2:
				if (xss_model == null)	// 如果没有预先创建相应的操控对象，则就地创建
				{
					xss_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi"))as GameObject;
					
				}
				other_model = xss_model;
				other_model.transform.name = "other_xss_model";
				break;
				
			case 1:
				if (ck_model == null)
				{
					ck_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang"))as GameObject;	// 如果没有预先创建相应的操控对象，则就地创建
					
				}
				other_model = ck_model;
				other_model.transform.name = "other_ck_model";
				break;
				
			case 4:
				if (mx_model == null)
				{
					mx_model = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia"))as GameObject;	// 如果没有预先创建相应的操控对象，则就地创建
					
				}
				other_model = mx_model;
				other_model.transform.name = "other_mx_model";
				break;
				
			case 3:
				if (wd_model == null)
				{
					wd_model  = GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao"))as GameObject;	// 如果没有预先创建相应的操控对象，则就地创建
					
				}
				other_model = wd_model;
				other_model.transform.name = "other_wd_model";
				break;
			}
			
			if (other_model != null) {
				other_model.SetActive(true);

				// The controller is added when the prefab lacks one, so InitOtherInfo always has a
				// target.
				otherRole_controller = other_model.GetComponent<Z_OtherRole_Controller>();
				if(null == otherRole_controller){
					otherRole_controller = other_model.AddComponent<Z_OtherRole_Controller>();
				}
				// Parenting comes before the local position and scale reset, so those values are
				// relative to other_player_go.
				other_model.transform.parent =other_player_go.transform;
				other_model.transform.localPosition = Vector3.zero;
				other_model.transform.localScale = Vector3.one;
				Z_Collider_Manager temp = other_model.GetComponent<Z_Collider_Manager>();
				temp.isSkillScene = true;
				otherRole_controller.InitOtherInfo(other_player,true,false);
			}
		}
	}
}
