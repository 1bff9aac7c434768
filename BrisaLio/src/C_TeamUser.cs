/*
 * Shows one team member slot: name, level, profession icon, leader mark, location, combat power,
 * ready-status icon and, when player info is set, a 3D model of the character. Team panels call
 * show to fill the slot and refreshstatus to change its status icon. A click is forwarded only
 * when a callback was given, after the selection is copied into the team and friend panels' static
 * fields. SetSelect then toggles the labels and highlight from that shared selection.
 */
using UnityEngine;
using System;
public class C_TeamUser : MonoBehaviour {
	
	public UILabel m_namelabel;
		
	public UILabel m_lvlabel;
			
	public UISprite m_icosprite;
	
	public UISprite m_headerico;
	/// <summary>
	/// 在战斗区内
	/// </summary>
	public UISprite m_inBattleZoneIcon;
	
	public UISprite m_select;
	
	public UISprite pos_sp;
	public UILabel pos_label;
	/// <summary>
	/// 战斗力显示
	/// </summary>
	public G_Number m_number;
	
	private string m_username;
	
	private string m_userid;
	/// <summary>
	/// 点击事件回调.
	/// </summary>
	private Action m_mousedown;
	 
	public UISprite m_userstatus;
	
	public C_Player_showInfo c_player_info = null;
	
	public GameObject player_go;
	private GameObject player_model = null;
	private Z_MyRole_Controller role_controller = null;
	
	public void show(string showuser,string userid,int usertype ,int userlv,int inBattleZone,Action mousedown,bool isheader,int score)
	{
		gameObject.SetActive(true);
		
		if (pos_sp != null) {
			// Location 0 uses the town sprite, and 1 or 2 use the dungeon sprite. Any other value
			// keeps the sprite already shown.
			if (inBattleZone == 0) {
				pos_sp.spriteName = "wz_chengzhen";
			}else if (inBattleZone == 1 || inBattleZone == 2) {
				pos_sp.spriteName = "wz_fuben";
			}
		}
		
		
		
		//更新战斗力
		if (userid.Equals(Z_Player_Manager.getInstants().getU_id())) {
			score = Z_Player_Manager.getInstants().getPlayeInfo().getTotalScore();
		}
		if (null != m_number) {
			m_number.refreshShow(score);
		}
		
		
		m_username = showuser;
		m_userid = userid;
		m_mousedown = mousedown;
		
		m_namelabel.text = showuser;
		// Profession 3, for example, gives the sprite name "icon_03".
		m_icosprite.spriteName = "icon_0"+usertype;
		m_lvlabel.text = userlv.ToString();
		
			
		if (isheader) {
			if (null != m_headerico) {
				m_headerico.gameObject.SetActive(true);
			}
			
		}else {
			if (null != m_headerico) {
				m_headerico.gameObject.SetActive(false);
			}
		}
		
		if (C_TeamStatusData.getInstants().m_isshowstatus) {
			m_userstatus.enabled = true;
		}else {
			m_userstatus.enabled = false;
		}
		
		// Stores the local player's battle value once. ShowPlayerModel needs that value before it
		// builds a model.
		if (c_player_info != null && Z_Player_Manager.getInstants().getU_id().Equals(c_player_info.getM_uid()) && c_player_info.m_tempbattle == null) {
			c_player_info.m_tempbattle  = Z_Player_Manager.getInstants().getPlayer_fight_battleValue();	
		}
		
		//显示角色模型。
		ShowPlayerModel();
	}
	
	/// <summary>
	/// 显示玩家模型.
	/// </summary>
	public void ShowPlayerModel()
	{
		if ( c_player_info != null && c_player_info.m_tempbattle != null) {
			//判断是不是相同的角色并且不为空就不刷新模型
			if (role_controller != null && role_controller.player_manager.getU_id().Equals(c_player_info.getM_uid())) {
			    return;
			}
			
			if (player_model!= null) {
				Destroy(player_model);
			}
			
			// Professions 1 to 4 each load their own character prefab.
			switch (c_player_info.m_profession) {
			case 2:
				player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi"))  as GameObject;
				break;
			case 1:
				player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang"))  as GameObject;
				break;
			case 4:
				player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia"))  as GameObject;
				break;
			case 3:
				player_model = Instantiate(Z_Tools.LoadResourcesPrefab("Actor/Players/Wudao"))  as GameObject;
				break;
			}
			
				
			
			role_controller = player_model.AddComponent<Z_MyRole_Controller>();
			role_controller.InitPlayerInfo(c_player_info.getPlayerManager());
					
			// The model sits under player_go at its origin with unit scale.
			player_model.transform.parent = player_go.transform;
			player_model.transform.localPosition = Vector3.zero;
			player_model.transform.localScale = Vector3.one;
		
			player_model.name = "MyStoreRoleModel";
			Z_Collider_Manager collider_Manager  = player_model.GetComponent<Z_Collider_Manager>();
			collider_Manager.isSkillScene = true;
		}
	}
	
	void Update()
	{
		// Checking every frame makes a level-up of the local player show at once.
		if (m_userid != null && m_userid.Equals(Z_Player_Manager.getInstants().getU_id())) {
			m_lvlabel.text = Z_Player_Manager.getInstants().getPlayeInfo().getActorlv().ToString();
		}
	}
	
	public void refreshstatus(int userstatus)
	{
		if (C_TeamStatusData.getInstants().m_isshowstatus) {
			m_userstatus.enabled = true;
		}else {
			m_userstatus.enabled = false;
		}
		
		// Status 0 hides the icon even when statuses are shown, 1 shows a question mark, 2 a cross
		// and 3 a tick. When m_isshowstatus is off, statuses 1 to 3 only change the sprite of an
		// icon that stays hidden.
		switch (userstatus) {
			case 0:
				m_userstatus.enabled = false;
				break;
			case 1:
				m_userstatus.spriteName = "team_wenhao";
				break;
			case 3:
				m_userstatus.spriteName = "team_duihao";
				break;
			case 2:
				m_userstatus.spriteName = "team_chahao";
				break;
		}
	}
	
	public void showkong()
	{
		gameObject.SetActive(true);
		m_lvlabel.text = string.Empty;
	}
	
	public void OnClick()
	{
		// Slots shown without a callback ignore clicks.
		if (m_mousedown!=null) {
			C_TeamPanelManager.g_username = m_username;
			C_TeamPanelManager.g_usieid = m_userid;
			C_TeamPanelManager.g_clickid = m_userid;
			C_TeamPanelManager.g_userobj = this.gameObject;
			C_FriendManager.g_adduser = m_username;
			// A slot object named "teamuser2" gives the value "2".
			C_MyTeamPanelManager.g_selectname = base.name.Replace("teamuser",string.Empty);
			m_mousedown();
		}
	}
	
	public void SetSelect(){
		
		// On the selected slot, the labels stay visible only if it is the local player, and the
		// model's name is hidden. On any other slot, the labels and the model's name are shown.
		if (C_TeamPanelManager.g_usieid == m_userid) {
			//选中自己。
			if (C_TeamPanelManager.g_usieid.Equals(Z_Player_Manager.getInstants().getU_id())) {
				m_namelabel.enabled = true;
				m_lvlabel.enabled = true;
			}else {
				m_namelabel.enabled = false;
				m_lvlabel.enabled = false;
			}
			
			if( role_controller!=null )
			    role_controller.isShowName = false;
			
			if (null != m_select) {
				m_select.enabled = true;
			}
			
		}else {
			
			m_namelabel.enabled = true;
			m_lvlabel.enabled = true;
			
			if( role_controller!=null )
			    role_controller.ShowMyName();
			
			if (null != m_select) {
				m_select.enabled = false;
			}
		}
	}
}

/// <summary>
/// 队伍用户数据.
/// </summary>
public class C_TeamUserData
{
	public Friend m_user;
	public int m_type;
	
	public C_TeamUserData(){
		
	}
}
