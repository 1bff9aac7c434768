/*
 * Drives the team UI by polling static flags that network handlers and other scripts set. Each
 * frame it clears each set flag and acts on it: showing tips, opening dialogs or sending requests
 * through ChatManager. Update runs WaiBuUpdate, SelfTeamUpdate and ApllyUpdate, then the
 * player-detail reply, and TimeOut last. Most outgoing team requests show the wait dialog and arm
 * m_iswaite with m_waitetime reset to 0. The matching reply clears that state, and TimeOut clears
 * it with a network-error tip after more than 35 seconds. Sub-panels are built lazily from UI/Team
 * prefabs and found again by their object names.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class C_TeamPanelManager : MonoBehaviour {
	
	/// <summary>
	/// Update consumes this player-info reply flag only while g_showtype is 1.
	/// </summary>
	public static bool g_reciveuser;
	public static Player_BattleValue_Manager g_recivebata;
	/// <summary>
	/// Supplies the Z_Player_Manager passed to showuser; it is read only when g_recivebata is
	/// non-null.
	/// </summary>
	public static C_Player_showInfo g_showinfo;
    public static bool g_reciveexit;
    public static bool g_giveupheader;
    public static bool g_removeuser;
	public static bool g_myapply;
	/// <summary>
	/// Result code read by both the g_myapply and g_finistinvited branches. The same number can
	/// mean different things there: 4 and 6 give different tips in each, and 3 and 5 show a tip in
	/// only one of them.
	/// </summary>
	public static int g_type;
	public static bool g_reciveapply;
	public static bool g_reciveagree;
    public static bool g_startinvited;
    public static bool g_finistinvited;
    /// <summary>
    /// Set to 1 before every player-info request sent from here, so Update will accept the reply.
    /// </summary>
    public static int g_showtype=1;
	/// <summary>
	/// Target user id for the current button action, incoming application or outgoing invite;
	/// agreeclic and disagreeclic answer this id.
	/// </summary>
	public static string g_usieid=string.Empty;
	public static string g_username=string.Empty;
	public static string g_addUserName=string.Empty;
    public static string g_leaveUserName = string.Empty;
	public static string g_clickname=string.Empty;
	public static string g_clickteamname=string.Empty;
	public static string g_showteamname=string.Empty;
	/// <summary>
	/// 1 answers a join application through AgreePlayerRequest, 2 answers an invite through
	/// sendInviteResult; -1 matches neither, so agree and disagree send nothing.
	/// </summary>
	public static int g_clicktype=-1;
	public static bool g_isinviterDisconnect;
	/// <summary>
	/// The dialog being answered; when g_reciveagree arrives it is destroyed and the list entry
	/// with g_messteammess's m_uid is dropped.
	/// </summary>
	public static GameObject g_messobj;
	public static C_TeamMessage g_messteammess;
	/// <summary>
	/// The g_waibu flags, with g_waibuuserid and g_waibuusername, let other scripts ask for a kick,
	/// leader transfer, detail view or invite; WaiBuUpdate consumes them.
	/// </summary>
	public static bool g_waibudeleteuser;
	public static string g_waibuuserid=string.Empty;
	public static string g_waibuusername=string.Empty;
	public static bool g_waibuapply;
	public static bool g_waibugiveupheader;
	public static bool g_waibudeatiluser;
	public static bool MyRole_no_ActorControl;
	public static string g_clickid=string.Empty;
	/// <summary>
	/// Success bit shared by several reply flags, so it has to be set before the flag it belongs
	/// to; consumers reset it after reading.
	/// </summary>
	public static bool g_result;
	/// <summary>
	/// Start sets this, so the first frame either builds or hides the member panel.
	/// </summary>
	public static bool g_refreshmyteam;
	public C_BtnPanelManager m_btnmanager;
	public C_CreateTeamPanelManager m_createteammanager;
	public C_TeamUsers m_teamusers;
	public C_TeamMainPanelManager m_teammainpanelmanager;
	/// <summary>
	/// Timeout state: m_iswaite arms the check and m_waitetime sums frame seconds since the last
	/// request.
	/// </summary>
	private bool m_iswaite;
	private float m_waitetime;
	private GameObject m_packprefab;
	/// <summary>
	/// Open application/invite dialogs; entries for a repeated sender are replaced, and agreeclic
	/// empties the whole list.
	/// </summary>
	private List<C_TeamMessage> m_listaddaply=new List<C_TeamMessage>();
	/// <summary>
	/// Member object whose parent hosts BtnPanel; it must be assigned before showbtnpanel runs.
	/// </summary>
	public static GameObject g_userobj;
	/// <summary>
	/// Actor-control state saved by ExitTeam and restored by OkExit or CancelExit.
	/// </summary>
	private bool m_iscontrol=true;
	public static bool g_enterteam;
	/// <summary>
	/// True while the arena confirm dialog for an incoming request is open; further requests are
	/// dropped until it closes.
	/// </summary>
	private bool m_tanqueren;
	/// <summary>
	/// m_distype, m_disuserid, m_disname and m_disusername snapshot one pending request for
	/// autodisagree or quxiaowancheng; m_distype 0 means no request is pending.
	/// </summary>
	private int m_distype;
	private string m_disuserid=string.Empty;
	private string m_disname=string.Empty;
	private string m_disusername=string.Empty;
	
	// Use this for initialization
	void Start () {
        g_refreshmyteam=true;
	}
	
	// Update is called once per frame
	void Update () {
        // WaiBuUpdate runs first so that a g_startinvited it raises is sent by ApllyUpdate in the
        // same frame.
        WaiBuUpdate();
		
		SelfTeamUpdate();
		
		ApllyUpdate();
        // One-shot trigger from other scripts for the join flow.
        if(g_enterteam){
            g_enterteam=false;
            JoinTeamBtn();
        }
		// 收到 请求查看队伍中的(自己或者队员)的属性
		if(g_reciveuser && g_showtype==1) {
			// The wait state is cleared before the payload is checked, so a null g_recivebata only
			// closes the wait dialog.
			C_WaiteControl.HideDialog();
			m_iswaite=false;
			m_waitetime=0;
			// 置为 【未收到】
			g_reciveuser=false;
			// 如果 收到的信息 不为null ， 则表示 【向服务器请求 自己或队员的信息 成功】！
			if(g_recivebata!=null) {
				
				Z_Player_Manager p=g_showinfo.getPlayerManager();
				SL_MyRoleManager.s_bRefresh=false;
				showuser(p);
			}
			
		}
		
		// TimeOut runs last, so a wait armed earlier this frame already counts this frame's
		// deltaTime.
		TimeOut();
	}
	
	/*
	外部脚本 修改玩家状态
	*/
	public void WaiBuUpdate(){
		// 如果 收到 请求剔除队员
        if (g_waibudeleteuser) {
            // Every flag here is cleared before its action, so each request runs once even if the
            // action fails.
            g_waibudeleteuser = false;
            ChatManager.getInstance().kickfromroom(g_waibuuserid);
        }
		// 如果 收到 请求转让队长
		if(g_waibugiveupheader) {
			g_waibugiveupheader=false;
			
			string name=g_waibuusername;
			string uid=g_waibuuserid;
			int pro=0;
			int lv=0;
			
			// uid starts as g_waibuuserid and is replaced only by a matching member's id, so
			// changeLeader is sent with that id even when no member matches.
			for(int i=0;i<ChatManager.getInstance().m_teamCurrent.listTeamPlayer.Count;i++){
				
				C_Player_showInfo showin=ChatManager.getInstance().m_teamCurrent.listTeamPlayer[i];
				if(g_waibuuserid.Equals(showin.getM_uid())){
					name=showin.getM_username(true);
					uid=showin.getM_uid();
					pro=showin.getM_profession();
					lv=showin.getM_actorlv();
				}
				
			}
			
			ChatManager.getInstance().changeLeader(uid);
		}
		// 如果 收到 请求查看队员信息
		if(g_waibudeatiluser) {
			g_waibudeatiluser=false;
			g_showtype=1;
			NetworkManager.getInstants().getTheOtherPlayerInfo(g_waibuuserid,"all");
			C_WaiteControl.ShowDialog();
			m_waitetime=0;
			m_iswaite=true;
		}
		// 如果 收到 请求向你发送邀请
		if(g_waibuapply) {
			g_waibuapply=false;
            // Inside a team, only the leader may invite and only while listTeamPlayer.Count is
            // below maxNum; for example, maxNum 4 with 3 players allows it. Outside a team the
            // invite is queued directly.
            if (ChatManager.getInstance().isInTeam())
            {
                if (ChatManager.getInstance().m_teamCurrent.TeamLeader.Equals(Z_Player_Manager.getInstants().getU_id()))
                {
                    if (ChatManager.getInstance().m_teamCurrent.maxNum > ChatManager.getInstance().m_teamCurrent.listTeamPlayer.Count)
                    {
                        g_usieid = g_waibuuserid;
                        g_username = g_waibuusername;
                        g_startinvited = true;
                    }
                    else
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duiwuyiman"));
                    }
                }
                else
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zhiyouduizhangcainengyaoqing"));
                }
            }
            else {
                g_usieid = g_waibuuserid;
                g_username = g_waibuusername;
                g_startinvited = true;
            }
		}
		
	}
	
	/*
	玩家的队伍的创建UP 和处理UP
	*/
	public void SelfTeamUpdate(){
		// 确认退出队伍应答
		if(g_reciveexit){
			C_WaiteControl.HideDialog();
			m_iswaite=false;
			m_waitetime=0;
			g_reciveexit=false;
			G_GameDataCentre.isRequestLeaveTeam = false;
			// 通知刷新UI
			C_AboutOpenManager.g_refresh=true;
			if(g_result){
				g_result=false;
				// A non-empty leaving name is passed to C_TeamStatusManager, added as a system
				// message and shown as a tip, with XXX in the text replaced by the name.
				if(!string.Empty.Equals(g_leaveUserName)){
	    
	                C_TeamStatusManager.g_exitusername=g_leaveUserName;
	                C_TeamStatusManager.g_reciveexit=true;
	                string friendname=Z_Tools.ui_chars_get("likaileduiwu").Replace("XXX",g_leaveUserName);
	                string mesmess11=friendname;
	                MessageManager.getInstants().AddSystemMessage(mesmess11);
			
	                Z_Tip_Manager.getInstants().StartTipLabel(friendname);
				}
				if(null!=m_btnmanager){
					m_btnmanager.hide();	
				}
			    // After a successful exit, team data is requested again from ChatManager.
			    ChatManager.getInstance().requsetToTeam();
			}else{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"));
			}
		}
		// 确认转让队长应答
		if(g_giveupheader){
			C_WaiteControl.HideDialog();
			m_iswaite=false;
			m_waitetime=0;
			g_giveupheader=false;	
			// A successful leader change only clears g_result here.
			if(g_result){
				g_result=false;	
			}else{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"));
			}
		}
		if(g_removeuser){
			C_WaiteControl.HideDialog();
			m_iswaite=false;
			m_waitetime=0;
			g_removeuser=false;	
			if(g_result){
				g_result=false;	
				// The tip shows only when the local player is no longer in a team, that is, when
				// this player was the one removed.
				if(!ChatManager.getInstance().isInTeam()){
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yibeiduizhangqingliduiwu"));
					C_AboutOpenManager.g_refresh=true;
				}
			}else{
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"));
			}
		}
		// 收到后台发来刷新
		if(g_refreshmyteam){
			g_refreshmyteam=false;
			// The member panel is hidden only when ChatManager exists and reports no team;
			// otherwise showteamuser rebuilds or reuses it.
			if(null!=ChatManager.getInstance()&&(!ChatManager.getInstance().isInTeam())){
				if(null!=m_teamusers){
					m_teamusers.hide();	
				}
			}else{
				showteamuser();
			}
		}
		
		// Creation reply of type 2: success raises g_startinvited, so the invite to g_usieid goes
		// out later this frame and the wait dialog stays; failure closes it.
		if(C_CreateTeamPanelManager.g_recivetype==2 && C_CreateTeamPanelManager.g_recivecreate){
			C_CreateTeamPanelManager.g_recivecreate=false;	
			if(C_CreateTeamPanelManager.g_result){
				g_startinvited=true;
			}else{
				C_WaiteControl.HideDialog();
				m_iswaite=false;
				m_waitetime=0;
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("chuangjianduiwushibai"));
			}
		}
	}
	
	/*
	玩家的邀请(申请)的Update和玩家的处理
	*/
	public void ApllyUpdate(){
		// 如果 收到 请求入队申请
		if(g_reciveapply) {
            // 若 已有请求框正在显示，则稍后再处理
            if (transform.parent.parent.FindChild("teammessage") != null) {
                return;
            }
            // 无论是 请求加入队伍，还是邀请组队，都已收到，将【已收到】置为FALSE
            g_reciveapply = false;
			
			// 如果 收到 的信息正在显示，将其销毁
			for(int m=0;m<m_listaddaply.Count;m++) {
				// 如果收到的消息 的 玩家ID 与 请求组队加入/邀请组队 的 玩家ID相同
				if(null!=g_messteammess && m_listaddaply[m].m_uid.Equals(g_messteammess.m_uid)) {
					// 主动同意
					m_listaddaply[m].m_zhudong = true;
					// 销毁 请求框
					Destroy(m_listaddaply[m].gameObject);
					// 将此 请求框 从 列表中移除
					m_listaddaply.RemoveAt(m);
					m--;
				}
			}
			
			// Requests are declined automatically when quest 100001 is unfinished and level is
			// below 4, or when Team.CheckIsDisagree says so. For example, a level 3 player without
			// the quest declines after 1 second through Invoke. Only one is held: while m_distype
			// is nonzero, new ones are dropped.
			if((!Z_Player_Manager.getInstants().getPlayer_QuestInfo().IsTaskFinishByID(100001)&&Z_Player_Manager.getInstants().getPlayeInfo().getActorlv()<4) || Team.CheckIsDisagree(g_usieid)){
				if(m_distype!=0){
					return;	
				}
				m_distype=g_clicktype;
				m_disuserid=g_usieid;
				m_disname=g_clickteamname;
				Invoke("autodisagree",1);
				return;
				
			}
            // During arena signup a confirm dialog opens instead. Its first button cancels signup,
            // and quxiaowancheng is registered to replay this request afterwards; its second
            // button declines through autodisagree.
            if ( C_Player_ArenaInfo.GetXuning() ){
                if( m_tanqueren ){
                    return;
                }
				m_distype=g_clicktype;
				m_disuserid=g_usieid;
				m_disusername=g_username;
				m_disname=g_clickteamname;
				C_PiPeiManager.g_quxiaoaction=quxiaowancheng;
                C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("ningyijingbaomingcanjiajingjiwufazudui"),
                  quxiaobaoming,
                  autodisagree,
                  Z_Tools.ui_chars_get("quxiaobaoming"),
                  Z_Tools.ui_chars_get("wozhidaole"),
                  false);
				m_tanqueren=true;
                return;
            }
			
			
			
			
			// The prefab is loaded once and cached for later dialogs.
			if(null==m_packprefab){
				m_packprefab=Z_Tools.LoadResourcesPrefab("UI/Team/TeamMessage_prefab");	
			}
			G_MusicManager.playEffectMusic("sys03");
			GameObject pack=Instantiate(m_packprefab,Vector3.zero,Quaternion.identity) as GameObject;
			pack.transform.name="teammessage";
			// 挂在 触屏界面空 节点下
			pack.transform.parent=G_PanelRoot.instance.promptRoot;
			// 偏移(0,0,-2000)
			pack.transform.localPosition=new Vector3(0,0,-2000f);
			pack.transform.localScale=Vector3.one;
			// The dialog is tracked in m_listaddaply and wired to agreeclic and disagreeclic.
			C_TeamMessage mess=pack.GetComponent("C_TeamMessage") as C_TeamMessage;
			m_listaddaply.Add(mess);
			mess.show(g_username,g_usieid,g_clicktype,g_clickteamname,agreeclic,disagreeclic,g_showteamname);
			
		}
		
		// 如果 收到 已转发请求加入队伍或组队邀请信息
		if(g_myapply) {
			C_WaiteControl.HideDialog();
			m_iswaite=false;
			m_waitetime=0;
			// 置为 【未收到】
			g_myapply=false;
			
			// 如果 转发的消息类型为 组队申请
			if(g_type==1){
				string tiptext = Z_Tools.ui_chars_get("yifasong")+"[00ff00]"+Z_Tools.ui_chars_get("zuduiyaoqing")+"[-],"+Z_Tools.ui_chars_get("zhengdengdaiduifanghuifu");
				Z_Tip_Manager.getInstants().StartTipLabel(tiptext);
				
			}else if(g_type==2){
				
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duifangduiwuyiman"));
				
			// 如果 转发的消息类型为 组队邀请(拒绝组队邀请)
			}else if(g_type==3){
				
				// The [XXX] placeholder takes g_waibuusername, with the friend suffix appended
				// when that id is a friend.
				if(Z_Player_Manager.getInstants().getFriendManager().isFriend(g_waibuuserid)){
					string tiptext = Z_Tools.ui_chars_get("zuduiqingqiubeijujue").Replace("[XXX]",g_waibuusername+Z_Tools.ui_chars_get("haoyou"));
					Z_Tip_Manager.getInstants().StartTipLabel(tiptext);
				}else{
					string tiptext = Z_Tools.ui_chars_get("zuduiqingqiubeijujue").Replace("[XXX]",g_waibuusername);
					Z_Tip_Manager.getInstants().StartTipLabel(tiptext);
				}
				
			}else if(g_type==4){
				if(ChatManager.getInstance().IsHeader()==2){
					string tiptext = "[00ff00]"+g_addUserName+"[-]"+Z_Tools.ui_chars_get("jiarulenideduiwu");
    				Z_Tip_Manager.getInstants().StartTipLabel(tiptext);
				}
				
			}else if(g_type==5){
				
			}else if(g_type==6){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wanjiayizaiduiwu"));
			}else if(g_type==7){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duiwubucunzai"));
			}else if(g_type==8){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duiwuzhengzaizhandouzhong"));
			}
		}
		
		// 如果 玩家 同意【组队请求】 或 【附近玩家邀请】
		if(g_reciveagree) {
			
			C_WaiteControl.HideDialog();
			m_iswaite=false;	
			m_waitetime=0;
			// 置为 【未收到】
			g_reciveagree=false;
			// g_result is reset whatever its value. Only the first list entry with
			// g_messteammess's m_uid is removed before g_messobj is destroyed.
			g_result=false;
			// 清除列表中放置这个
			for(int i=0;i<m_listaddaply.Count;i++){
				if(m_listaddaply[i].m_uid.Equals(g_messteammess.m_uid)){
					m_listaddaply.RemoveAt(i);
					break;
				}
				
			}
			// 清除显示框
			Destroy(g_messobj);
			
		}
		
		// 如果 提示玩家 邀请者突然下线
		if(g_isinviterDisconnect) {
			C_WaiteControl.HideDialog();
			m_iswaite=false;
			m_waitetime=0;
			// 置为 【未收到】
			g_isinviterDisconnect=false;
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duiwuyijingjiesan"));
		}
		
		// 如果 向玩家发送队伍邀请
		if(g_startinvited) {
			g_startinvited=false;	
			ChatManager.getInstance().inviteToTeam(g_usieid);
			C_WaiteControl.ShowDialog();
			m_waitetime=0;
			m_iswaite=true;
		}
		
		// 如果 服务器返回 发送组队邀请信息
		if(g_finistinvited) {
			C_WaiteControl.HideDialog();
			m_iswaite=false;	
			m_waitetime=0;
			// 置为 【未收到】
			g_finistinvited=false;
			
			// 如果发送类型为 组队申请
			if(g_type==1){
				string tiptext = Z_Tools.ui_chars_get("yifasong")+"[00ff00]"+Z_Tools.ui_chars_get("zuduiyaoqing")+"[-],"+Z_Tools.ui_chars_get("zhengdengdaiduifanghuifu");
				Z_Tip_Manager.getInstants().StartTipLabel(tiptext);
			}else if(g_type==2){
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duifangduiwuyiman"));
				
			}else if(g_type==3){//拒绝组队邀请
				
				
			}else if(g_type==4){
				// 玩家已在队伍
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("gaiwanjiayiyouduiwu"));
				
			}else if(g_type==5){
				// 你已有队伍，不不能加入其他队伍(邀请时用到)
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yaoqingnijiaruduiwudanniyizaiyigeduiwuzhong"));
			}else if(g_type==6){
				// 入队申请时 自己已转发入队申请给队员
				string tiptext = Z_Tools.ui_chars_get("yifasong")+"[00ff00]"+Z_Tools.ui_chars_get("zuduiyaoqing")+"[-],"+Z_Tools.ui_chars_get("zhengdengdaiduifanghuifu");
				Z_Tip_Manager.getInstants().StartTipLabel(tiptext);
				
			}
		}
	}
	
	/*
	等待服务器应答的超时处理
	*/
	public void TimeOut(){
		// The check comes before the increment, so the timeout fires on the first frame after the
		// summed Time.deltaTime passes 35. Time.deltaTime follows Time.timeScale, so the count
		// stops while timeScale is 0.
		if(m_iswaite){
			if(m_waitetime>35){
				C_WaiteControl.HideDialog();
				m_iswaite=false;	
				m_waitetime=0;
				Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wangluocuowuqingxianquerenwangluoqiangkuangranhouzaijixujinxingcaozuo"));
				return;
			}
			m_waitetime+=Time.deltaTime;
		}
		
	}
	
	
	/// <summary>
	/// Runs after arena signup is cancelled: it copies the snapshot back into the globals and
	/// raises g_reciveapply, so the next ApllyUpdate handles the request again. m_distype is left
	/// as it was.
	/// </summary>
	public void quxiaowancheng(){
		m_tanqueren=false;
		g_clicktype=m_distype;
		g_usieid=m_disuserid;
		g_username=m_disusername;
		g_clickteamname=m_disname;
		g_reciveapply=true;
	}
	
	/// <summary>
	/// Sends a refusal by m_distype: 1 for an application, 2 for an invite, and nothing for other
	/// values. Resetting m_distype to 0 frees the single pending slot.
	/// </summary>
	public void autodisagree(){
		
		if(m_distype==1){
		    ChatManager.getInstance().AgreePlayerRequest(false, m_disuserid);
		}else if (m_distype == 2) {
		    ChatManager.getInstance().sendInviteResult(false, m_disname, m_disuserid);
		}
		m_distype=0;
		m_tanqueren=false;
	}
	
	/// <summary>
	/// The panel is looked up by name under the grandparent and created once at an off-screen
	/// position. It receives showbtnpanel as its callback.
	/// </summary>
	public void showteamuser(){
		Transform temp=transform.parent.parent.FindChild("TeamUserPanel");
		if(!temp){
			GameObject pack=Instantiate(Z_Tools.LoadResourcesPrefab("UI/Team/TeamUserPanel")) as GameObject;
			pack.transform.parent=transform.parent.parent;
			pack.transform.name="TeamUserPanel";
			pack.transform.localPosition=new Vector3(10000f,10000f,-90f);
			pack.transform.localScale=Vector3.one;
			m_teamusers=pack.GetComponent<C_TeamUsers>();
		}
		m_teamusers.show(showbtnpanel);
	}
	
	/// <summary>
	/// During arena signup, creation waits behind the cancel-signup confirm, with okshowcreateteam
	/// stored as the action to run once cancelling completes.
	/// </summary>
	public void showcreateteam(){
        if (C_Player_ArenaInfo.GetXuning()) {
            C_PiPeiManager.g_quxiaoaction  = okshowcreateteam;
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("ningyijingbaomingcanjiajingjiwufazudui"),
                  quxiaobaoming,
                  null, 
                  Z_Tools.ui_chars_get("quxiaobaoming"),
                  Z_Tools.ui_chars_get("wozhidaole"));
        }else{
            okshowcreateteam();
        }
	}
    /// <summary>
    /// Shows the wait dialog but does not arm m_iswaite, so TimeOut never closes this one.
    /// </summary>
    public void quxiaobaoming() {
        ChatManager.getInstance().playerAreanSystem("playerCancelBaoMing", string.Empty);
        // 提示等待
        C_WaiteControl.ShowDialog();
    }
    /// <summary>
    /// Reuses a CreateTeamPanel child of this object or creates one at z -50, then shows it.
    /// </summary>
    public void okshowcreateteam()
    {
        Transform temp = transform.FindChild("CreateTeamPanel");
        if (!temp)
        {
            GameObject pack = Instantiate(Z_Tools.LoadResourcesPrefab("UI/Team/CreateTeamPanel")) as GameObject;
            pack.transform.parent = transform;
            pack.transform.name = "CreateTeamPanel";
            pack.transform.localPosition = new Vector3(0f, 0f, -50f);
            pack.transform.localScale = Vector3.one;
            m_createteammanager = pack.GetComponent<C_CreateTeamPanelManager>();
        }
        m_createteammanager.show();
    }
	
	/// <summary>
	/// BtnPanel lives beside g_userobj. SetTarg is called only when the panel is created, so an
	/// existing panel keeps its earlier target.
	/// </summary>
	public void showbtnpanel(){
		Transform temp=g_userobj.transform.parent.transform.FindChild("BtnPanel");
		if(!temp){
			GameObject pack=Instantiate(Z_Tools.LoadResourcesPrefab("UI/Team/BtnPanel")) as GameObject;
			pack.transform.parent=g_userobj.transform.parent;
			pack.transform.name="BtnPanel";
			pack.transform.localPosition=new Vector3(10000f,10000f,-25f);
			pack.transform.localScale=Vector3.one;
			m_btnmanager=pack.GetComponent<C_BtnPanelManager>();
			m_btnmanager.SetTarg(gameObject);
		}
		m_btnmanager.show(g_userobj);
		
	}
	
	/// <summary>
	/// Created off-screen under this object at z -15 and shown with showbtnpanel as its callback.
	/// </summary>
	public void showteammain(){
		Transform temp=transform.FindChild("TeamMainPanel");
		if(!temp){
			GameObject pack=Instantiate(Z_Tools.LoadResourcesPrefab("UI/Team/TeamMainPanel")) as GameObject;
			pack.transform.parent=transform;
			pack.transform.name="TeamMainPanel";
			pack.transform.localPosition=new Vector3(10000f,10000f,-15f);
			pack.transform.localScale=Vector3.one;
			m_teammainpanelmanager=pack.GetComponent<C_TeamMainPanelManager>();
			m_teammainpanelmanager.SetTarg(gameObject);
		}
		m_teammainpanelmanager.show(showbtnpanel);
	}
	
	
	/// <summary>
	/// The local player's own id is shown at once from local data; any other id goes through a
	/// network request and the g_reciveuser reply.
	/// </summary>
	public void DetailBtn(){
		if(Z_Player_Manager.getInstants().getU_id().Equals(g_usieid)){
			showuser(Z_Player_Manager.getInstants());
		}else{
			// 显示队员
			g_showtype=1;
			NetworkManager.getInstants().getTheOtherPlayerInfo(g_usieid,"all");
			C_WaiteControl.ShowDialog();
			m_waitetime=0;
			m_iswaite=true;	
		}
		if(C_MyTeamPanelManager.isShowTeam){
			// 不占行动权
			MyRole_no_ActorControl=true;
		}else{
			MyRole_no_ActorControl=false;
		}
	}
	
	
	
	/*
	显示自己对话框
	*/
	public void showuser(Z_Player_Manager showplayer){
        if (null != m_btnmanager)
        {
            m_btnmanager.hide();
        }
        if (null != m_teammainpanelmanager)
        {
            m_teammainpanelmanager.hide();
        }

        if (null != Z_Hall_MonoManager.Instance) {
            Z_Hall_MonoManager.Instance.showuser(showplayer);
            return;
        }else{
            Const.setGameActorControl(false);
            Transform trans=base.transform.parent.parent.FindChild("MyRole");
            if (trans == null) {
                GameObject obj =GameObject.Instantiate(Z_Tools.LoadResourcesPrefab("UI/MyRole")) as GameObject;
                trans = obj.transform;
            }
            trans.name = "MyRole";
            trans.parent = base.transform.parent.parent;
            trans.localScale = Vector3.one;
            trans.localPosition = new Vector3(0, 0, -15f);
            SL_MyRoleManager manager = trans.GetComponent<SL_MyRoleManager>();
            manager.show(showplayer);
        }
	}
	
	/// <summary>
	/// Sends a friend application to g_usieid.
	/// </summary>
	public void AddUserBtn(){
		if(null!=m_btnmanager){
			m_btnmanager.hide();	
		}
		Z_Player_Manager.getInstants().getFriendManager().sendFriendApplyMessage(g_usieid);
	}
	
	/// <summary>
	/// Hides the team panels and passes the target to C_ChatManager through its statics; that
	/// manager opens the private chat.
	/// </summary>
	public void PrivateBtn(){
        if (null != m_createteammanager)
        {
            m_createteammanager.hide();
        }
        if (null != m_btnmanager)
        {
            m_btnmanager.hide();
        }
        if (null != m_teammainpanelmanager)
        {
            m_teammainpanelmanager.hide();
        }
		// 显示窗口
		C_ChatManager.g_userid=g_usieid;
		C_ChatManager.g_username=g_username;
		C_ChatManager.g_showprivate=true;
	}
	
	/// <summary>
	/// During arena signup the join is deferred behind the cancel-signup confirm, with okjoin as
	/// the action to run afterwards.
	/// </summary>
	public void JoinTeamBtn(){
        if ( C_Player_ArenaInfo.GetXuning() ){
            C_PiPeiManager.g_quxiaoaction  = okjoin;
            C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("ningyijingbaomingcanjiajingjiwufazudui"),
                  quxiaobaoming,
                  null, 
                  Z_Tools.ui_chars_get("quxiaobaoming"),
                  Z_Tools.ui_chars_get("wozhidaole"));
			
            return;
        }
		
		okjoin();
		
	}
	
	/// <summary>
	/// Sends a join request only when the player is not in a team and a team has been picked in
	/// C_MyTeamPanelManager.
	/// </summary>
	public void okjoin(){
        if (!ChatManager.getInstance().isInTeam() && C_MyTeamPanelManager.g_clickteam != null)
        {
            ChatManager.getInstance().requestJoinTeam(C_MyTeamPanelManager.g_clickteam.m_strTeamName, Z_Player_Manager.getInstants().getPlayeInfo().getName(true));
            C_WaiteControl.ShowDialog();
            m_waitetime = 0;
            m_iswaite = true;
        }
	}
	/*
	退出队伍
	*/
	public void ExitTeam(){
		if(null!=m_btnmanager){
			m_btnmanager.hide();	
		}
		// Saves actor control so OkExit or CancelExit can turn it back on.
		m_iscontrol=Const.GameActorControl;
		C_AffirmManager.ShowAffirm(Z_Tools.ui_chars_get("niquedingyaotuichuduiwu"),
           OkExit,
           CancelExit,
           string.Empty,
           string.Empty);
	}
	
	public void OkExit(){
		// Control is turned back on only if it was on when ExitTeam ran.
		if(m_iscontrol){
			Const.setGameActorControl(true);	
		}
		if(!ChatManager.getInstance().isInTeam()){
			return;	
		}
		// All three branches send someoneLeave(0). The leader's loop picks the highest-level
		// member: the first one on ties, or index 0 when no level is above 0.
		if(ChatManager.getInstance().m_teamCurrent.TeamLeader.Equals(Z_Player_Manager.getInstants().getU_id())){
			// 如果有队员，将队伍转让给队员
			if(ChatManager.getInstance().m_teamCurrent.listTeamPlayer.Count>0){
				
				int maxlv=0;
				int index=0;
				for(int i=0;i<ChatManager.getInstance().m_teamCurrent.listTeamPlayer.Count;i++){
					C_Player_showInfo showin=ChatManager.getInstance().m_teamCurrent.listTeamPlayer[i];
					if(showin.getM_actorlv()>maxlv){
						maxlv=showin.getM_actorlv();
						index=i;
					}
				}
				C_Player_showInfo showin1=ChatManager.getInstance().m_teamCurrent.listTeamPlayer[index];
			
				
				string name=showin1.getM_username(true);
				string uid=showin1.getM_uid();
				int pro=showin1.getM_profession();
				ChatManager.getInstance().someoneLeave(0);
			}else{
				ChatManager.getInstance().someoneLeave(0);	
			}
		}else{
			ChatManager.getInstance().someoneLeave(0);	
		}
		LogSender.getInstants().sendLog("team;tuichu");
        // Cleared again when the exit reply is handled in SelfTeamUpdate.
        G_GameDataCentre.isRequestLeaveTeam = true;
		C_WaiteControl.ShowDialog();
		m_waitetime=0;
		m_iswaite=true;
	}
	
	public void CancelExit(){
		if(m_iscontrol){
			Const.setGameActorControl(true);	
		}
	}
	
	public void DeleteUser(){
		if(null!=m_btnmanager){
			m_btnmanager.hide();	
		}
        // Sends the kick for g_usieid without arming the wait timeout.
        ChatManager.getInstance().kickfromroom(g_usieid);
	}
	
	public void GiveUPHeader(){
		if(null!=m_btnmanager){
			m_btnmanager.hide();	
		}
		string name=g_username;
		string uid=g_usieid;
		int pro=0;
		int lv=0;
		// As in WaiBuUpdate, uid falls back to g_usieid when no member matches.
		for(int i=0;i<ChatManager.getInstance().m_teamCurrent.listTeamPlayer.Count;i++){
				
				C_Player_showInfo showin=ChatManager.getInstance().m_teamCurrent.listTeamPlayer[i];
				if(g_usieid.Equals(showin.getM_uid())){
					name=showin.getM_username(true);
					uid=showin.getM_uid();
					pro=showin.getM_profession();
                    lv = showin.getM_actorlv();
				}
				
		}
		ChatManager.getInstance().changeLeader(uid);
	}
	
	/// <summary>
	/// Sends an acceptance by g_clicktype, then destroys every open dialog, not just the answered
	/// one, and empties the list.
	/// </summary>
	public void agreeclic(){
        if (g_clicktype == 1) {
            ChatManager.getInstance().AgreePlayerRequest(true, g_usieid);
            C_WaiteControl.ShowDialog();
            m_waitetime = 0;
            m_iswaite = true;
        }
		else if (g_clicktype == 2) {
            ChatManager.getInstance().sendInviteResult(true, g_clickteamname, g_usieid);
            C_WaiteControl.ShowDialog();
            m_waitetime = 0;
            m_iswaite = true;
        }
		for(int i=0;i<m_listaddaply.Count;i++){
			if(null!=m_listaddaply[i]){
				Destroy(m_listaddaply[i].gameObject);	
			}
		}
		m_listaddaply.Clear();
	}
	
	/// <summary>
	/// Sends a refusal by g_clicktype; the open dialogs stay in m_listaddaply.
	/// </summary>
	public void disagreeclic(){
        if (g_clicktype == 1) {
            ChatManager.getInstance().AgreePlayerRequest(false, g_usieid);
            C_WaiteControl.ShowDialog();
            m_waitetime = 0;
            m_iswaite = true;
        }else if (g_clicktype == 2) {
            ChatManager.getInstance().sendInviteResult(false, g_clickteamname, g_usieid);
            C_WaiteControl.ShowDialog();
            m_waitetime = 0;
            m_iswaite = true;
        }
	}
	
}
