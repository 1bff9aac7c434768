/*
 * Runs a panel with four tabs (0 m_friendmanager, 1 m_findfriendmanager, 2 mail, 3 m_teammanager),
 * hiding the others when one is chosen. show, showmail and showteam move the panel into view,
 * disable actor control and pick a tab. hide moves it far away, restores control and unregisters
 * from the hall. Update advances two cooldowns kept in C_MyRunData and refreshes m_nummanager when
 * g_refreshnum is set. Each switch logs through TongJi, and the mail panel is created on first
 * use.
 */
using UnityEngine;

using System;


public class C_SocialMonoManager : MonoBehaviour
{
	public static bool g_refreshnum;

	public UISprite[] m_menuebgs;
	public UISprite[] m_menuetitles;
	public Vector3[] m_titlesize;
	public BoxCollider[] m_titlecoliders;

	public C_FriendMonoManager m_friendmanager;
	public C_FindFriendMonoManager m_findfriendmanager;
	public C_EnemyMonoManager m_enemymanager;
	public C_MyTeamPanelManager m_teammanager;
	public G_NumberTipsPanelManager m_nummanager;
	
	private C_MailManager m_mailmanager;
	public static string g_userid = string.Empty;
	public static string g_username =string.Empty;
	/// <summary>
	/// Open tab index, or -1 when none. Each tab method returns early when it already matches.
	/// </summary>
	private int m_select = -1;
	
	bool m_iswaite;
	float m_waitetime;

	System.Action m_mousedown;
	public UIButtonMessage[] m_buttonmes;


	/// <summary>
	/// Points every UIButtonMessage at parentobj.
	/// </summary>
	public void SetTarg (GameObject parentobj){
		for (int i = 0; i < m_buttonmes.Length; i++) {
			m_buttonmes[i].target = parentobj;
		}
	}

	void Update()
	{
		// Each cooldown counts up by frame time and ends with a reset to zero once it exceeds its
		// wait time. For example, a 5 s wait clears on the first frame after the total passes 5.
		if ( C_MyRunData.getInstance().m_findfriendrefresh_iscool ){
			if ( C_MyRunData.getInstance().m_findfriendrefresh_cool_time > C_MyRunData.getInstance().m_findfriendrefresh_waite_time ){
				C_MyRunData.getInstance().m_findfriendrefresh_iscool = false;
				C_MyRunData.getInstance().m_findfriendrefresh_cool_time =0f;
			}else{
				C_MyRunData.getInstance().m_findfriendrefresh_cool_time += Time.deltaTime;
			}
		}

		if ( C_MyRunData.getInstance().m_findfriendyjadd_iscool ){
			if ( C_MyRunData.getInstance().m_findfriendyjadd_cool_time > C_MyRunData.getInstance().m_findfriendyjadd_waite_time ){
				C_MyRunData.getInstance().m_findfriendyjadd_iscool = false;
				C_MyRunData.getInstance().m_findfriendyjadd_cool_time =0f;
			}else{
				C_MyRunData.getInstance().m_findfriendyjadd_cool_time += Time.deltaTime;
			}
		}
		// The flag is cleared before refreshing, so one set gives one update on the next Update.
		if (g_refreshnum) {
			g_refreshnum = false;
			int num = Z_Player_Manager.getInstants().getPlayer_mail_manager().GetHasNotReadAndNoLing();
			m_nummanager.refreshNumber(num,false);
		}
	}

	public void show(Action mousedown)
	{
		m_mousedown = mousedown;
		Const.setGameActorControl (false);
		C_CommMainbgManager.SetShow (0,true);
		this.transform.localPosition = new Vector3 (0f, 0f, -15f);
		// Reset so FriendBtn does not return early if that tab was last open.
		this.m_select = -1;
		FriendBtn ();
		g_refreshnum = true;
	}
	public void showmail(Action mousedown){
		m_mousedown = mousedown;
		Const.setGameActorControl (false);
		C_CommMainbgManager.SetShow (0,true);
		this.transform.localPosition = new Vector3 (0f, 0f, -15f);
		m_friendmanager.hide ();
		MailBtn ();
	}
	public void showteam(Action mousedown){
		m_mousedown = mousedown;
		Const.setGameActorControl (false);
		C_CommMainbgManager.SetShow (0,true);
		this.transform.localPosition = new Vector3 (0f, 0f, -15f);
		m_friendmanager.hide ();
		TeamBtn ();
	}

	public void hide()
	{
		// Passing -1 as next matches no branch in TongJi, so closing logs nothing.
		TongJi (m_select, -1);
		C_MyTeamPanelManager.isShowTeam = false;
		C_ItemCursor.Clear ();
		Z_Player_Manager.getInstants().getFriendManager().refreshTmpFriendList ();
		Const.setGameActorControl (true);
		C_CommMainbgManager.SetHide ();
		
		// The panel is moved away rather than deactivated, so Update keeps running the cooldowns.
		this.transform.localPosition = new Vector3 (10000f, 10000f, -15f);
		
		// Checked before m_select is cleared below; only the mail tab needs an explicit hide.
		if (m_select == 2) {
			
			m_mailmanager.hide();
		}
		
		m_select = -1;

		if (null != G_LevelManager.instance && null != Z_Hall_MonoManager.Instance) {
			Z_Hall_MonoManager.Instance.ClearHideActionList(hide);
		}
		
		Const.setUpdateHallUpInfo (true, 3);
	}

	public void FriendBtn(){
		C_ItemCursor.Clear ();
		if (m_select == 0) {
			return;
		}

		// TongJi runs before m_select changes, but it only reads the new index.
		TongJi (m_select, 0);
		
		m_select = 0;
		
		this.setbg (m_select);
		this.MailHide ();
		
		this.m_findfriendmanager.hide ();
		this.m_enemymanager.hide ();
		this.m_teammanager.hide ();
		
		this.m_friendmanager.show ();
	}
	public void FindFriendBtn(){
		C_ItemCursor.Clear ();
		if (m_select == 1) {
			return;
		}
		TongJi (m_select, 1);
		m_select = 1;
		
		this.setbg (m_select);
		this.MailHide ();
		
		this.m_friendmanager.hide ();
		this.m_enemymanager.hide ();
		this.m_teammanager.hide ();
		
		this.m_findfriendmanager.show ();
	}

	public void MailBtn(){
		C_ItemCursor.Clear ();
		if (m_select == 2) {
			return;
		}
		TongJi (m_select, 2);
		m_select = 2;
		
		this.setbg (m_select);
		
		this.m_friendmanager.hide ();
		this.m_findfriendmanager.hide ();
		
		this.m_enemymanager.hide ();
		this.m_teammanager.hide ();
		
		// Found by child name or instantiated and named "MailPanel" so later calls find it.
		// m_mailmanager is re-read every time.
		Transform mailpaneltran = transform.FindChild("MailPanel");
		
		if (mailpaneltran) {
			
		}else{
			
			GameObject mailobj = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Social/MailPanel")) as GameObject;
			
			mailobj.transform.parent = transform;
			
			mailobj.transform.name = "MailPanel";
			
			mailobj.transform.localPosition = new Vector3(0f,0f,-1f);
			mailobj.transform.localScale = Vector3.one;
			
			mailpaneltran = mailobj.transform;
		}
		
		m_mailmanager = mailpaneltran.GetComponent<C_MailManager>();

		m_mailmanager.show();
	}
	
	public void TeamBtn(){
		C_ItemCursor.Clear ();
		if (m_select == 3) {
			return;
		}
		TongJi (m_select, 3);
		m_select = 3;
		
		this.setbg (m_select);
		this.MailHide ();
		
		this.m_friendmanager.hide ();
		this.m_enemymanager.hide ();
		this.m_findfriendmanager.hide ();
		this.m_teammanager.show (m_mousedown);
	}
	
	public void FriendMailSend(){

		// Without a clicked friend, nothing changes.
		if (C_FriendMonoManager.g_clickfriend == null) {
			return;
		}
		
		TongJi (m_select, 2);
		
		m_select = 2;
		
		// Unlike MailBtn, this skips the early return and hides only the friend list, then opens
		// mail in send mode addressed to the friend's name.
		this.setbg (m_select);
		
		this.m_friendmanager.hide ();
		
		Transform mailpaneltran = transform.FindChild("MailPanel");
		
		if (mailpaneltran) {
			
		}else{
			
			GameObject mailobj = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Social/MailPanel")) as GameObject;
			
			mailobj.transform.parent = transform;
			
			mailobj.transform.name = "MailPanel";

			mailobj.transform.localPosition = new Vector3(0f,0f,-1f);
			mailobj.transform.localScale = Vector3.one;
			
			mailpaneltran = mailobj.transform;
		}
		
		m_mailmanager = mailpaneltran.GetComponent<C_MailManager>();
		
		m_mailmanager.showSend( C_FriendMonoManager.g_clickfriend.getName());
		
		G_MusicManager.playEffectMusic("sys16");
	}

	public void FriendPrivateBtn(){
		if (C_FriendMonoManager.g_clickfriend == null) {
			return;
		}
		// hide runs first, then the C_ChatManager statics are set, with g_showprivate last.
		hide();
		C_ChatManager.g_userid = C_FriendMonoManager.g_clickfriend.getU_id();
		C_ChatManager.g_username = C_FriendMonoManager.g_clickfriend.getName();
		C_ChatManager.g_showprivate = true;
	}

	public void TempPrivateBtn(){
	
	}

	public void MailHide(){
		// Null until the mail tab has been opened once.
		if (null != m_mailmanager) {
			m_mailmanager.hide ();
		}
	}

	public void setbg(int index){

		for (int i = 0; i < m_menuebgs.Length; i++) {
			m_menuebgs[i].spriteName = m_menuebgs[i].spriteName.Replace("1","2");
			
			m_menuetitles[i].transform.localPosition = new Vector3(0f,-2f,-4f);
			m_menuetitles[i].transform.localScale = new Vector3(m_titlesize[i].x * Const.btn_noselect_suo,m_titlesize[i].y * Const.btn_noselect_suo,m_titlesize[i].z);

			m_titlecoliders[i].enabled = true;
		}
		
		m_menuebgs[index].spriteName = m_menuebgs[index].spriteName.Replace("2","1");
		
		m_menuetitles[index].transform.localPosition = new Vector3(0f,0f,-4f);
		m_menuetitles[index].transform.localScale = new Vector3(m_titlesize[index].x * Const.btn_select_suo,m_titlesize[index].y * Const.btn_select_suo,m_titlesize[index].z);

		m_titlecoliders[index].enabled = false;
	}

	/// <summary>
	/// current is not read. Values 0 to 3 log a page under one shared category key, and anything
	/// else logs nothing.
	/// </summary>
	public void TongJi(int current , int next){
		if (next == 0) {
			SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("shejiao"),Z_Tools.getTalkingdataChars("haoyou"));
		}else if(next == 1){
			SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("shejiao"),Z_Tools.getTalkingdataChars("xunzhaohaoyou"));
		}else if(next == 2){
			SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("shejiao"),Z_Tools.getTalkingdataChars("youjian"));
		}else if(next == 3){
			SL_DataStatistics.enterPage(Z_Tools.getTalkingdataChars("shejiao"),Z_Tools.getTalkingdataChars("duiwu"));
		}
	}
}
