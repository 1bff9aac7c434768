/*
 * Creates networked player characters and swaps them into shared lists. Placeholder characters
 * come from one prefab and are kept both in a private list and in the NetworkManager's show-info
 * list. A coroutine later loads the real prefab for the player's profession asynchronously, spawns
 * it, and fills a new PlayerShowInfo either from the placeholder or from server data. It then
 * registers the new component in the shared list and in the data centre's actor list, and removes
 * and destroys the older entry with the same player. createNewPlayerNoTempPlayer reads one player
 * record from an SFSArray and passes it to CreateManager, and the destroy methods remove entries
 * by uid or all at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

/// <summary>
/// Single lazy instance that creates its own GameObject on first use; OnDestroy clears it so the
/// next getInstance builds a new one.
/// </summary>
public class G_CityCreatePlayerHandler : MonoBehaviour
{
	/// <summary>
	/// Set by getInstance and cleared in OnDestroy; isExist lets a caller test for it without
	/// creating the GameObject as a side effect.
	/// </summary>
	private static G_CityCreatePlayerHandler instance = null;
	public static G_CityCreatePlayerHandler getInstance(){
		if(null == instance){
			GameObject go = new GameObject("cityCreatePlayerHandler");
			instance = go.AddComponent<G_CityCreatePlayerHandler>();
		}
		return instance;
	}
	
	public static bool isExist(){
		return null != instance;
	}

	/// <summary>
	/// Placeholders added by loadEntityTempPlayerBySFSArray that wait to be replaced by a real
	/// character; each one is also in NetworkManager's show-info list.
	/// </summary>
	private List<PlayerShowInfo> playerList = new List<PlayerShowInfo> ();
	private float refreshTime = 1.5f;

	void Awake()
	{
		
	}
	
	/// <summary>
	/// Stops pending work and drops the placeholder references, so a later getInstance starts from
	/// an empty list.
	/// </summary>
	void OnDestroy(){
		StopCoroutine("loadEntityHandler");
		CancelInvoke("loadEntity");
		playerList.Clear ();
		instance = null;
	}

	private void loadEntity()
	{
		// Acts only in scenes named Level or Arena, and only while placeholders are waiting.
		if (Application.loadedLevelName.Equals ("Level") || Application.loadedLevelName.Equals ("Arena")) {
			if(playerList.Count > 0){
				StartCoroutine("loadEntityHandler");
			}
		}

	}
	
	/// <summary>
	/// An unknown uid leaves index at -1, and the coroutine then logs an error and stops.
	/// </summary>
	public void CreateRealPlayer(string uid)
	{
		// Stops at the first placeholder whose uid matches, so only that one is replaced.
		int index = -1;
		for (int i = 0; i < playerList.Count; i++) {
			PlayerShowInfo ps = playerList[i];
			if(ps.cPlayerShowInfo.getM_uid().Equals(uid)){
				index = i;
				break;
			}
		}

		StartCoroutine (loadEntityHandler(index));
	
	}

	/// <summary>
	/// Same search and coroutine start as CreateRealPlayer.
	/// </summary>
	public void CreateRealPlayeransys(string uid){
		int index = -1;
		for (int i = 0; i < playerList.Count; i++) {
			PlayerShowInfo ps = playerList[i];
			if(ps.cPlayerShowInfo.getM_uid().Equals(uid)){
				index = i;
				break;
			}
		}
		
		StartCoroutine (loadEntityHandler(index));
	
	}
	
	/// <summary>
	/// Replaces one placeholder with a real character: loads the profession prefab, spawns it,
	/// builds a new PlayerShowInfo from the placeholder, then takes the placeholder out of both
	/// lists and the actor list and destroys its object.
	/// </summary>
	IEnumerator loadEntityHandler(int index)
	{
		// Catches both the -1 from a failed search and an index that is past the end by the time
		// the coroutine runs.
		if(index < 0 || index >= playerList.Count){
			Debug.LogError("index >= playerList.Count");
			yield break;
		}
	
		PlayerShowInfo playerShowInfo = playerList [index];
		if(playerShowInfo == null){
			Debug.LogError("playerShowInfo == null");
			yield break;
		}
	
		int profession = playerShowInfo.getcPlayerShowInfo ().getM_profession ();
		
		
		GameObject prefabGo = null;
		
		ResourceRequest request = null;
		// Professions 1 to 4 choose a prefab; any other value leaves request null.
		if(profession == Const.PLAYER_KIND_CK){
			request = Z_Tools.LoadResourcePrefabAysn("Actor/Players/Chikuang");
		}else if(profession == Const.PLAYER_KIND_XSS){
			request = Z_Tools.LoadResourcePrefabAysn("Actor/Players/Xingshushi");
		}else if(profession == Const.PLAYER_KIND_WD){
			request = Z_Tools.LoadResourcePrefabAysn("Actor/Players/Wudao");
		}else if(profession == Const.PLAYER_KIND_MX){
			request = Z_Tools.LoadResourcePrefabAysn("Actor/Players/Moxia");
		}
		
		// Yields only while the load is still pending; a request that is already complete
		// continues in the same frame.
		if (request != null && (!request.isDone || request.progress < 1f))
		{
			yield return request;
		}
		
		if (request.isDone)
		{
			prefabGo = request.asset as GameObject;
		}
	
		// The placeholder may have been removed, for example by destroyPlayerByUid, while the
		// prefab was loading; then nothing is spawned.
		if(null == playerShowInfo || !playerList.Contains(playerShowInfo)){
			yield break;
		}
	
		GameObject actorGo = Object.Instantiate (prefabGo, Vector3.zero, Quaternion.identity) as GameObject;
		
		if (G_LevelManager.instance == null) {
			actorGo.transform.localPosition = new Vector3 (500, 0, 500);
		} else {
			//add 2013-12-11 关卡中所有物体的父节点改变为场景总控节点(G_LevelManager)
			actorGo.transform.parent = G_LevelManager.instance.transform;
			actorGo.transform.localScale = Vector3.one;
			// Placed far from the level at first, until PlayerShowInfo takes over its position.
			actorGo.transform.localPosition = new Vector3 (-1000, 0, 500);
		}
		
		// Waits one frame so the new object can start up before this check runs again.
		yield return actorGo;
	
		// Checked again after the one-frame wait; if the placeholder went away meanwhile, the new
		// object is destroyed instead of registered.
		if(null == playerShowInfo || !playerList.Contains(playerShowInfo)){
			Destroy(actorGo);
			yield break;
		}
	
		PlayerShowInfo psi = actorGo.AddComponent ("PlayerShowInfo") as PlayerShowInfo;
		// The new component is filled from the placeholder before init runs.
		psi.initFromPlayerShowInfo (playerShowInfo);
		psi.init ();
		NetworkManager.getInstants ().getPlayerShowInfoList ().Add (psi);

		Z_Collider_Manager player_collider = actorGo.GetComponent<Z_Collider_Manager>();
		if(player_collider != null && !G_GameDataCentre.actorList.Contains(player_collider)){
			G_GameDataCentre.actorList.Add(player_collider);				
		}
		List<PlayerShowInfo> currentPlayerList = NetworkManager.getInstants ().getPlayerShowInfoList ();
		playerList.Remove (playerShowInfo);
		currentPlayerList.Remove (playerShowInfo);
		// psi was already added to the shared list above, so this check keeps it from appearing
		// twice.
		if (!currentPlayerList.Contains (psi)) {
			currentPlayerList.Add (psi);
		}
		// The placeholder's collider leaves the actor list before its object is destroyed, so the
		// list holds no destroyed collider.
		player_collider = playerShowInfo.gameObject.GetComponent<Z_Collider_Manager>();
		G_GameDataCentre.actorList.Remove (player_collider);		
		Destroy (playerShowInfo.gameObject);
	}
	/// <summary>
	/// 创建真实玩家
	/// </summary>
	/// <param name="showinfo">Showinfo.</param>
	public void createRealPlayeranysNoTempPlayer(C_Player_showInfo showinfo,int tick,NetworkTransform cur,NetworkTransform des)
	{
		StartCoroutine (loadEntityHandlerBySFSArray (showinfo,tick,cur,des));
	}
	
	/// <summary>
	/// Creates the real character straight from server data, replacing any entry in the shared list
	/// with the same uid.
	/// </summary>
	IEnumerator loadEntityHandlerBySFSArray(C_Player_showInfo showinfo,int tick,NetworkTransform cur,NetworkTransform des)
	{
		C_Player_showInfo cs = showinfo;
		int profession = cs.getM_profession ();
		
		GameObject prefabGo = null;
		
		ResourceRequest request = null;
		if(profession == Const.PLAYER_KIND_CK){
			request = Z_Tools.LoadResourcePrefabAysn("Actor/Players/Chikuang");
		}else if(profession == Const.PLAYER_KIND_XSS){
			request = Z_Tools.LoadResourcePrefabAysn("Actor/Players/Xingshushi");
		}else if(profession == Const.PLAYER_KIND_WD){
			request = Z_Tools.LoadResourcePrefabAysn("Actor/Players/Wudao");
		}else if(profession == Const.PLAYER_KIND_MX){
			request = Z_Tools.LoadResourcePrefabAysn("Actor/Players/Moxia");
		}
		
		if(request != null && (!request.isDone || request.progress < 1f))
		{
			yield return request;
		}
		
		if(request.isDone)
		{
			prefabGo = request.asset as GameObject;
		}
	
	
		GameObject actorGo = Object.Instantiate (prefabGo, Vector3.zero, Quaternion.identity) as GameObject;
		
		if (G_LevelManager.instance == null) {
			actorGo.transform.localPosition = new Vector3 (500, 0, 500);
		} else {
			//add 2013-12-11 关卡中所有物体的父节点改变为场景总控节点(G_LevelManager)
			actorGo.transform.parent = G_LevelManager.instance.transform;
			actorGo.transform.localScale = Vector3.one;
			actorGo.transform.localPosition =  new Vector3 (-1000, 0, 500);
		}
		
		yield return actorGo;
	
		// A destroyed actor, for example after a scene change during the wait, compares equal to
		// null in Unity and ends the coroutine before any component is added.
		if (actorGo == null) {
			yield break;		
		}
		
		
		PlayerShowInfo psi = actorGo.AddComponent ("PlayerShowInfo") as PlayerShowInfo;
		// Filled straight from server data: show info, tick and both transforms are set before
		// init runs.
		psi.cPlayerShowInfo = showinfo;
		psi.setStickState (tick);
		psi.curTransform = cur;
		psi.desTransform = des;
		psi.init ();

		Z_Collider_Manager player_collider = actorGo.GetComponent<Z_Collider_Manager>();
		if(player_collider != null && !G_GameDataCentre.actorList.Contains(player_collider)){
			G_GameDataCentre.actorList.Add(player_collider);				
		}
		
		// psi is not yet in this list, so the uid scan can only find an older entry, such as a
		// placeholder.
		List<PlayerShowInfo> currentPlayerList = NetworkManager.getInstants ().getPlayerShowInfoList ();
		var i = 0;
		PlayerShowInfo playerShowInfo = null;
		// Scans the whole list, so with duplicate uids the last match is replaced.
		while (i < currentPlayerList.Count) 
		{
			var pshowinfo = currentPlayerList[i];
			
			if(pshowinfo.cPlayerShowInfo.getM_uid().Equals(showinfo.getM_uid()))
			{
				
				playerShowInfo = pshowinfo;
				
			}
			i++;
			
		}
	
		if(playerShowInfo != null){
			// Also removed from the private list, because the match may be a placeholder that is
			// waiting there.
			playerList.Remove (playerShowInfo);
			currentPlayerList.Remove (playerShowInfo);
			player_collider = playerShowInfo.gameObject.GetComponent<Z_Collider_Manager>();
			G_GameDataCentre.actorList.Remove (player_collider);
		}
		// The new actor is added whether or not an older entry was found.
		currentPlayerList.Add (psi);
	
		// The old object is destroyed only after both lists point to the new actor.
		if(playerShowInfo != null && playerShowInfo.gameObject != null){
			Destroy (playerShowInfo.gameObject);
		}
	}
	
	//创建临时玩家
	public void createTempPlayer(C_Player_showInfo showinfo,int tick,NetworkTransform cur,NetworkTransform des)
	{
		StartCoroutine (loadEntityTempPlayerBySFSArray (showinfo,tick,cur,des));
	}
	
	/// <summary>
	/// Uses the placeholder prefab whatever the profession, and places the object at its network
	/// position at once rather than parking it off-level.
	/// </summary>
	IEnumerator loadEntityTempPlayerBySFSArray(C_Player_showInfo showinfo,int tick,NetworkTransform cur,NetworkTransform des)
	{
		List<PlayerShowInfo> currentPlayerList = NetworkManager.getInstants ().getPlayerShowInfoList ();

		if(currentPlayerList.Count > -1)
			{
			ResourceRequest request = null;
			GameObject prefabGo = null;
			request = Z_Tools.LoadResourcePrefabAysn("Actor/Players/TempPlayer");
			
			if (request != null && (!request.isDone || request.progress < 1f))
			{
				yield return request;
			}
			
			if (request.isDone)
			{
				prefabGo = request.asset as GameObject;
			}
			
			GameObject actorGo = Object.Instantiate (prefabGo, Vector3.zero, Quaternion.identity) as GameObject;
			
			if (G_LevelManager.instance == null) {
				actorGo.transform.localPosition = new Vector3 (500, 0, 500);
			} else {
				//add 2013-12-11 关卡中所有物体的父节点改变为场景总控节点(G_LevelManager)
				actorGo.transform.parent = G_LevelManager.instance.transform;
				actorGo.transform.localScale = Vector3.one;
			}
			
			if (cur == null) {
				Debug.Log ("xxxxxxx cur ==== null!!!");
			}
			
			PlayerShowInfo psi = actorGo.AddComponent ("PlayerShowInfo") as PlayerShowInfo;
			psi.isNeedDir = false ;
			psi.cPlayerShowInfo = showinfo;
			psi.setStickState (tick);
			psi.curTransform = cur;
			psi.desTransform = des;
			psi.init ();

			// Stays hidden while a trailer is being controlled.
			if (G_GameDataCentre.Trailer_Data.IsControlingTrailer) {
				actorGo.SetActive(false);
			}
			
			

			// Placed at once at the current network position, so it is never parked off-level.
			psi.transform.localPosition = psi.curTransform.position;
			currentPlayerList.Add (psi);
			Z_Collider_Manager player_collider = actorGo.GetComponent<Z_Collider_Manager>();
			if(player_collider != null && !G_GameDataCentre.actorList.Contains(player_collider)){
				G_GameDataCentre.actorList.Add(player_collider);				
			}
			// Once in the private list, the placeholder can be found by CreateRealPlayer and
			// destroyPlayerByUid.
			playerList.Add (psi);
		}
	}
	
	/// <summary>
	/// 创建新玩家
	/// </summary>
	/// <param name="sfsa">Sfsa.</param>
	/// <param name="index">Index.</param>
	public int createNewPlayerNoTempPlayer(SFSArray sfsa, int index)
	{
		C_Player_showInfo showinfo = new C_Player_showInfo();
		// Fields are read in a fixed order: show info, tick, current transform, then destination
		// transform, and each reader returns the next offset. For example, if getData returns 10,
		// the tick is read at 10 and the current transform starts at 11.
		index = showinfo.getData(sfsa,index);
		int tick = sfsa.GetInt(index++);
		var curTransform = new NetworkTransform ();
		var desTransform = new NetworkTransform ();
		index = curTransform.fromSFSArray(sfsa,index);
		index = desTransform.fromSFSArray(sfsa,index);
		
		if (curTransform == null) {
		
			Debug.Log ("xxxxxxx curTransform ==== null!!!");
		
		}
		
		// Creation is queued through CreateManager rather than started here; the returned offset
		// lets the caller read the next record from the same array.
		CreateManager.getInstance().addNewCreateCityPlayerNoTempPlayer(showinfo,tick,curTransform,desTransform);
		return index;   
	}

	/// <summary>
	/// 按照uid删除角色
	/// </summary>
	/// <param name="uid">Uid.</param>
	public void destroyPlayerByUid(string uid)
	{
		// Goes backwards so that removing entries does not skip any.
		List<PlayerShowInfo> currentPlayerList = NetworkManager.getInstants ().getPlayerShowInfoList ();
		int count = playerList.Count;
		while(count > 0){
			count--;

			PlayerShowInfo playerShowInfo = playerList[count];
			// Null entries are dropped as they are found.
			if(playerShowInfo == null){
				playerList.Remove(playerShowInfo);
				currentPlayerList.Remove (playerShowInfo);
				continue;
			}

			// Only the private list is searched, so a real character that is not in playerList is
			// left alone; the break stops after the first match from the end.
			if(playerShowInfo.getcPlayerShowInfo().getM_uid().Equals(uid)){

				playerList.Remove (playerShowInfo);
				currentPlayerList.Remove (playerShowInfo);
				if(null != playerShowInfo && null != playerShowInfo.gameObject){
					// Deactivated first, since Destroy only takes effect at the end of the frame.
					playerShowInfo.gameObject.SetActive(false);
					Destroy (playerShowInfo.gameObject);
				}
				break;
			}
		}
	}

	/// <summary>
	/// Destroys every waiting placeholder. Entries leave the shared list inside the loop, and the
	/// private list is cleared only after it, because removing from playerList during the foreach
	/// would throw.
	/// </summary>
	public void destroyPlayShowInfo()
	{
		List<PlayerShowInfo> currentPlayerList = NetworkManager.getInstants ().getPlayerShowInfoList ();
		foreach(PlayerShowInfo currentShow in playerList)
		{
			if(null != currentShow && null != currentShow.gameObject){
				currentPlayerList.Remove (currentShow);
				currentShow.gameObject.SetActive(false);
				Destroy (currentShow.gameObject);
			}
		}
		
		playerList.Clear ();
	}
}
