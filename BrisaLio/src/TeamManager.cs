/*
 * Keeps the team roster and handles team-side events during a fight: server loot-roll results, a
 * timeout verdict for an arena duel, and clamping actor movement to the level borders. The scene's
 * instance is published in a static field once Start runs, and other code reaches it through
 * getInstants. The roster is rebuilt by getData from a server array, and clearALL destroys the
 * members' objects and resets the shared lists and the verdict flag. Roll events come in as server
 * objects, update the local player's package and messages, and end in a single combat roll label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;

public class TeamManager : MonoBehaviour
{
	private List<TeamPlayer> playerList = new List<TeamPlayer> ();
	public List<Z_Player_Manager> apcpmList = new List<Z_Player_Manager>();
	public List<Z_Player_Manager> opplist = new List<Z_Player_Manager>();
	/// <summary>
	/// Emptied by clearALL along with the roster and opponents.
	/// </summary>
	public Hashtable itemGetList = new Hashtable();
	public SceneCoillderInfo sceneCoillderInfo;
	GameObject item_manager_go;
	/// <summary>
	/// Returns null until Start has run on an instance.
	/// </summary>
	public static TeamManager getInstants(){
		return Instants;
	}
	public static TeamManager Instants = null;
	void Start(){
		Instants = this;
	}
	void OnDestroy(){
		// Clears the static only if it still points at this instance, so a newer one is not wiped.
		if (this==Instants) {
			Instants = null;
		}
	}
	public List<TeamPlayer> getPlayerList ()
	{
		return playerList;
	}
	public void clearALL ()
	{
		// Destroys each member's scene object before the list is emptied; m_bJiesuan is reset so a
		// later arena timeout can be judged again.
		foreach (TeamPlayer tp in getPlayerList()) {
			Destroy(tp.playerobject);
		}
		getPlayerList ().Clear ();
		opplist.Clear ();
		itemGetList.Clear ();
		m_bJiesuan = false;
	}
	public TeamPlayer getTeamPlayerByU_id (string u_id)
	{
		// Linear scan that returns the first member whose manager's u_id matches, or null.
		for (int i=0; i<playerList.Count; i++) {
			TeamPlayer tu = playerList [i];
			if (tu.getPlayerManager ().getU_id ().Equals (u_id)) {
				return tu;
			}
		}
		return null;
	}

	public void setPlayerList (List<TeamPlayer> playerList)
	{
		this.playerList = playerList;
	}

	public GameObject createPlayerPerferb (int kind)
	{
		GameObject g = null;
		// The kind constant picks one of four character prefabs under Resources.
		if (kind == Const.PLAYER_KIND_CK) {
			g = UnityEngine.Object.Instantiate (Z_Tools.LoadResourcesPrefab ("Actor/Players/Chikuang")) as GameObject;
		} else if (kind == Const.PLAYER_KIND_XSS) {
			g = UnityEngine.Object.Instantiate (Z_Tools.LoadResourcesPrefab ("Actor/Players/Xingshushi")) as GameObject;
		} else if (kind == Const.PLAYER_KIND_MX) {
			g = UnityEngine.Object.Instantiate (Z_Tools.LoadResourcesPrefab ("Actor/Players/Moxia")) as GameObject;
		} else if (kind == Const.PLAYER_KIND_WD) {
			g = UnityEngine.Object.Instantiate (Z_Tools.LoadResourcesPrefab ("Actor/Players/Wudao")) as GameObject;
		}
		// With a level manager present, the new object is parented under it and its local scale is
		// reset to one.
		if (G_LevelManager.instance!=null) {
			g.transform.parent = G_LevelManager.instance.transform;
			g.transform.localScale = Vector3.one;
		}
		return g;
	}

	public TeamPlayer getTeamPlayerByUserID (int userID)
	{
		foreach (TeamPlayer tp in playerList) {
			if (tp.getUserID () == userID) {
				return tp;
			}
		}
		return null;
	}
	/**
	 * 保存组队管理器
	 */
	public void saveData (Sfs2X.Entities.Data.SFSArray sfsa)
	{
		// Writes the count first, then lets each member append its own fields.
		sfsa.AddInt (playerList.Count);
		foreach (TeamPlayer tp in playerList) {
			tp.saveData (sfsa);
		}
	}

	public void getData (Sfs2X.Entities.Data.ISFSArray sfsa, int index)
	{
		// Reads the count at index, then each member reads its fields in turn and hands back the
		// next index. The existing list is replaced, not merged.
		int size = sfsa.GetInt (index++);
		playerList = new List<TeamPlayer> ();
		for (int i=0; i<size; i++) {
			TeamPlayer tp = new TeamPlayer ();
			index = tp.getData (sfsa, index);
			playerList.Add (tp);
		}
	}

	public void recivedKeyState (Sfs2X.Entities.Data.ISFSObject dt)
	{
	}

	public void playerAutoRolledItem(Sfs2X.Entities.Data.ISFSObject dt)
	{
		playerRollFinish (dt);
	}
	public void playerRolledItem (Sfs2X.Entities.Data.ISFSObject dt)
	{
		// In a world-boss level the drop data comes inline and a roll tip is shown; elsewhere only
		// the drop pid is passed to the fight manager.
		if(G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS)){
			Sfs2X.Entities.Data.ISFSArray itemData = dt.GetSFSArray("itemData");
			dropItemID dI  = new dropItemID();
			dI.getData(itemData,0);
			Z_Tip_DropItemRoll.ShowRoll(dI,0);
		}else{
			string dropItemPid  = dt.GetUtfString("dropitemPid");	
			G_FightManager.getInstance().RollItem(dropItemPid);
		}
	}

	public void playerRollFinish (Sfs2X.Entities.Data.ISFSObject dt)
	{
		Sfs2X.Entities.Data.ISFSArray inrooms = dt.GetSFSArray ("RollPoint");
		string dropItemPid = dt.GetUtfString ("dropitemPid");
		string playRollItem_uid = dt.GetUtfString ("playRollItem_uid");
		Sfs2X.Entities.Data.ISFSArray itemDataArray = dt.GetSFSArray("itemData");
		itemObject itemData = new itemObject();
		// With no item array, basicID becomes -1 so the test below fails.
		if(itemDataArray!=null){
			itemData.GetData(itemDataArray,0);
		}else{
			itemData.basicID = -1;
		}
		bool result  = dt.GetBool("reslut");
		bool packageFull = dt.GetBool("packageFull");

		// Roll winnings are handled only when the result is set and basicID is above 10; otherwise
		// the drop is just picked up if the result is set.
		if(result&&itemData.basicID>10){
			if(Z_Player_Manager.getInstants().getU_id().Equals(playRollItem_uid)){
				if(!packageFull){
					// The item goes into the package, with a sound and a system message, only when
					// it cannot be used at once.
					bool r = BattleZoneManager.canUseImmediteItem(itemData,dropItemPid);
					if (r==false) {
						Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods (itemData,Z_Player_Manager.getInstants(),true);
						BattleZoneManager.getInstants().playerGetItem(itemData);
						G_MusicManager.playEffectMusic("sys23",true,false,0,0);
						string title = Const.item_rank_colors[itemData.Rank]+itemData.item_name+"[-]";
						string text = Z_Tools.ui_chars_get("zhandouzhonghuodewupin")+title;
						MessageManager.getInstants().AddSystemMessage(text,1);
					}
				}else{
					Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageFullSendToM"),0,false);
				}
			}
			if(!G_GameDataCentre.currentStatusLevelType.Equals(Const.LEVEL_STATUS_TYPE_WORLDBOSS)){
				G_FightManager.getInstance().PickUpItem(Z_Player_Manager.getInstants().actor_control.collider_manager,dropItemPid);
			}
			string tip1 = string.Empty;
			string tip2 = string.Empty;
			int length = inrooms.Size();
			int line = length/2;
			for(int i=0;i<inrooms.Size();i=i+2){

				int point = int.Parse(inrooms.GetUtfString(i));
				string uid = inrooms.GetUtfString(i+1);
				// Negative points are left out of the tip.
				if(point<0){
					continue;
				}
				RENLETEC_ActorControl pm = RENLETEC_WorldManager.getInstance().getActorByPid(uid);
				if(pm==null){
					return;
				}
				string c = "[ffffff]";
				// The local player's name gets a different colour tag from the others.
				if(uid.Equals(Z_Player_Manager.getInstants().getU_id())){
					c = "[2af1f4]";
				}
				// The winner's line, with the item title, goes to tip1; other rollers are joined
				// into tip2 with newlines.
				if(uid.Equals(playRollItem_uid)){
					string title = Const.item_rank_colors[itemData.Rank]+itemData.item_name+"[-]";
					tip1=c+pm.getPlayerManager().getPlayeInfo().getName(true)+"[-]"+Z_Tools.ui_chars_get("touzhi")+"[ff0000]"+point+"[-]"+Z_Tools.ui_chars_get("dian")+","+Z_Tools.ui_chars_get("huode")+title;
				}else{
					if(tip2.Equals(string.Empty)){
						tip2+=c+pm.getPlayerManager().getPlayeInfo().getName(true)+"[-]"+Z_Tools.ui_chars_get("touzhi")+"[ff0000]"+point+"[-]"+Z_Tools.ui_chars_get("dian");
					}else{
						tip2+="\n"+c+pm.getPlayerManager().getPlayeInfo().getName(true)+"[-]"+Z_Tools.ui_chars_get("touzhi")+"[ff0000]"+point+"[-]"+Z_Tools.ui_chars_get("dian");
					}
				}
			}
			Z_Tip_Manager.getInstants().StartFightRollLabel(tip1,tip2,line);
		}else{
			if(result){
				G_FightManager.getInstance().PickUpItem(Z_Player_Manager.getInstants().actor_control.collider_manager,dropItemPid);
			}
		}
	}

	public int getTeamMemberInBattle ()
	{
		// Server mode 0 counts as a solo battle; otherwise the chat manager's team count is used.
		if (BattleZoneManager.getInstants ().isServerMode == 0) {
			return 1;
		}
		return ChatManager.getInstance ().getTeamMeberCount ();
	}
	
	public Vector3 moveToPosition (Vector3 pos, Vector3 speed, bool StayOutSide = false)
	{
		// With StayOutSide the offset is added with no collision or clamping.
		if (StayOutSide) {
			pos += speed;
		} else {
			if (sceneCoillderInfo != null) {
				//碰撞
				pos = sceneCoillderInfo.doPhy (pos, speed);
			} else {
				//speed视为移动距离
				pos += speed;
			}
			//碰撞
			float xMin = G_GameDataCentre.getLeftBorder () + 10;
			float xMax = G_GameDataCentre.getRightBorder () - 10;
			float height = 0;
			if (Const.LEVEL_STATUS_TYPE_PAOKU == G_GameDataCentre.currentStatusLevelType) {
				height = GL_PaoKu_Manager.PLAYER_HIGHT;
			}
			// When a clamp applies, y is set to height, which is 0 unless the level is the PAOKU
			// type.
			if (pos.z > G_GameDataCentre.getUpBorder ()) {
				pos = new Vector3 (pos.x, height, G_GameDataCentre.getUpBorder ());
			}
			if (pos.z < G_GameDataCentre.getDownBorder ()) {
				pos = new Vector3 (pos.x, height, G_GameDataCentre.getDownBorder ());
			}
			if (pos.x < xMin) {
				pos = new Vector3 (xMin, height, pos.z);
			}
			if (pos.x > xMax) {
				pos = new Vector3 (xMax, height, pos.z);
			}
		}
		return pos;
	}
	public bool m_bJiesuan = false;//是否已经进度复制赛判定结束
	public void ZhenwuAITimeOut ()
	{
		// Only the first timeout is judged, until clearALL resets the flag.
		if(m_bJiesuan){
			return;
		}
		m_bJiesuan = true;
		RENLETEC_ActorControl pm1 = Z_Player_Manager.getInstants ().actor_control;
		RENLETEC_ActorControl pm2 = RENLETEC_WorldManager.getInstance ().getActorByPid (C_JianGeMonomanager.g_arenainfo.getM_uid ());
		// Compares HP lost, not HP left: local 100/80 loses 20 and the opponent 100/50 loses 50,
		// so winu is 0; a tie gives 1.
		float xd = pm1.getMaxHp () - pm1.getMyHp ();
		float yd = pm2.getMaxHp () - pm2.getMyHp ();
		int winu = 0;
		if (xd < yd) {
			winu = 0;
		} else {
			winu = 1;
		}
		ChatManager.getInstance ().playerAreanSystem ("endMatch", string.Empty, 8, winu, C_JianGeMonomanager.g_arenainfo.getM_uid (), Z_Player_Manager.getInstants ().getU_id ());
	}
	public Vector3 telportToPosition (Vector3 pos, Vector3 currentPos, bool StayOutSide = false)
	{
		// The whole jump is passed as one offset, so the borders and collision still apply to the
		// destination.
		return moveToPosition (currentPos, (pos)-currentPos, StayOutSide);
	}
	
}
