/*
 * Plays scripted cutscenes described by XML assets and manages the scene objects they use.
 * loadFormXml reads the clip order and the clip definitions, then sets a waiting state. Update or
 * startTrailer runs initTrailer and play, and Update steps through the clip table until it ends.
 * Clips ask findUnUsedRes for actors, which getTimeLineObject registers and createObject builds on
 * demand. finishTrailer can move the player to a waypoint and then releaseTrailerRes destroys the
 * objects and resets all state to idle (0).
 */
using UnityEngine;
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
/**
 *  过场动画包
 * */
public class T_trailerManager : MonoBehaviour
{
	public const string EFFECT_CHIKUANG = "CK";
	public const string EFFECT_XINGSHUSHI = "XSS";
	public const string path = "/Resources/trailer/";
	//过场动画（剧情部分）状态
	public const int TRAILER_STATE_WAITINIT = 5;
	public const int TRAILER_STATE_READY = 1;
	public const int TRAILER_STATE_PLAY = 2;
	public const int TRAILER_STATE_PAUSE = 3;
	public const int TRAILER_STATE_OVER = 4;
	//剧情资源路径
	public const string PATH = "TrailerNew/";
	//池塘和播放相关变量
	public int clipCount;
	/// <summary>
	/// Clip definitions in XML order; trailerClipTable lists the clip names in play order, so a
	/// table "a,b,a" plays clip a twice.
	/// </summary>
	public T_trailerClip[] trailerclip;
	/// <summary>
	/// Every T_trailerRes handed out or registered during a trailer. Set to null on release and
	/// recreated by loadFormXml.
	/// </summary>
	private ArrayList resList = new ArrayList();

	public string[] trailerClipTable;
	/// <summary>
	/// Optional three waypoint ints that finishTrailer passes to BattleZoneManager.
	/// </summary>
	public string[] sceneChanged;
	private int state;
	//是否可以跳过
	public int cantSkip = 0;
	//剧情Clip参数
	private int currentClipIndex;
	private string trailerName;
	/// <summary>
	/// Filled from the EndPos attribute; "1.5,0,-3" gives (1.5, 0, -3).
	/// </summary>
	public UnityEngine.Vector3 PlayerPostion = new UnityEngine.Vector3 ();
	public int TableCount;
	private int currentTablerIndex;
	//目标主角类型
	public int playerType = 0;
	private Transform bullet_manager_tran = null;
	//新剧情系统相关
	public bool newTrailerSystem = true;
	private GameObject trailerobject;
	private GalvaTraManager newTrailerManager;
	public int trailerResPid = 0;
	/// <summary>
	/// Set in Awake, so it points to the most recently awakened manager.
	/// </summary>
	public static T_trailerManager Instants = null;

	public bool isPlayerTrailer() {
		return state != 0;
	}
	public ArrayList getResList() {
		return resList;
	}

	public void  releaseTrailerRes() {
		G_TrailerBoundAnim.hideSkipBtn();
		Debug.Log("releaseTrailerRes!!!");
		if (resList != null) {
			int resListCount = resList.Count;
			// Walks backwards so that RemoveAt does not shift entries that have not been visited
			// yet. trailerCamera entries are skipped because their object is the shared camera
			// controller.
			for (int i = resListCount - 1; i >= 0; i--) {

				T_trailerRes res = (T_trailerRes)resList [i];
				if (!res.ResName.Equals ("trailerCamera")) {
					if (res.ob != null) {
						res.ob.SetActive (false);
						GameObject.Destroy (res.ob);
					}
					resList.RemoveAt (i);
				}
			}
		}
		RENLETEC_WorldManager.getInstance().BullutList.Clear();
		//释放资源
		resList = null;
		clipCount = 0;
		trailerclip = null;
		trailerClipTable = null;
		sceneChanged = null;
		
		state = 0;
		currentClipIndex = 0;
		TableCount = 0;
		currentTablerIndex = 0;
		trailerResPid = 0;
		//关闭场景中残留的子弹
		GameObject bullet_manager = GameObject.Find("BulletManager");
		if(bullet_manager != null){
			if(bullet_manager_tran == null){
				bullet_manager_tran = bullet_manager.transform;
			}
			int i =  0;
			// Destroy takes effect at the end of the frame, so childCount stays stable and every
			// child is reached by index.
			for(i = 0; i < bullet_manager_tran.childCount; i++){
				GameObject bullet_manager_child = bullet_manager_tran.GetChild(i).gameObject;
				GameObject.Destroy(bullet_manager_child);
			}
		}

		if(newTrailerSystem){
			clearNewTrailerRes();
		}
		T_ResCache.getPlayerSkillResInstants ().clearAllRes ();
	}

	void Awake() {
		Instants = this;
	}


	void Update() {
		//初始化状态，表示开始剧情，进行状态预设置
		if (state == TRAILER_STATE_WAITINIT) {
			initTrailer ();
			play ();
			//开始播放状态
		} else if (state == TRAILER_STATE_PLAY) {
			if (currentClipIndex != -1) {
				// A return value of 1 means the current clip has finished and the table moves to
				// its next entry.
				int update = trailerclip [currentClipIndex].update (newTrailerSystem);
				//播放完毕
				if (update == 1) {
					currentTablerIndex++;
					// Past the last table entry the state becomes OVER, and the next frame calls
					// finishTrailer.
					if (currentTablerIndex >= TableCount) {
						state = TRAILER_STATE_OVER;
					} else {
						currentClipIndex = findTrailerIndex (trailerClipTable [currentTablerIndex]);
						if (currentClipIndex != -1) {
							//状态重置，以备下次循环使用
							trailerclip [currentClipIndex].state = 0;
						}					
					}
					// Frees resources marked in use so the next clip can take them again through
					// findUnUsedRes.
					clearResFlag ();
				}

			} else {
				// A table name with no matching clip ends the trailer here on the frame after it
				// was looked up.
				Z_Tools.DebugLogError ("find trailer error:-1", null);
				finishTrailer ();
			}
		} else if(state == TRAILER_STATE_PAUSE){
		}else if (state == TRAILER_STATE_OVER) {
			finishTrailer ();
		}		
		
	}

	/**
	 * 启动新剧情系统，新的动画系统，该动画系统由DM项目生成。
	 * 播放时候，将这个预制启动挂到释放技能的主角上面，这样所见的一切相关, 新剧情系统可以配置多个动画机的，
	 * 这里，被挂到主角身上的动画机为 Gameobject "GalvaTraManager"
	 *  */
	public void startNewTrailerSystem(string name)
	{
		// A second call resumes the existing GalvaTraManager instead of loading another copy;
		// trailerobject is never set back to null, not even by clearNewTrailerRes.
		if (trailerobject != null) {
			// Calls into the GalvaTraManager prefab loaded under PATH on the first call.
			newTrailerManager.resumePlay();
		} else {
			trailerobject = Resources.Load(PATH + name) as GameObject;
			trailerobject = GameObject.Instantiate (trailerobject) as GameObject;
			newTrailerManager = trailerobject.GetComponent<GalvaTraManager> ();
			newTrailerManager.Begin ();
		}
	}


	public void  setCurrentAnimClipOver(){
		// Marks the playing clip's state as 1, unless no clip is selected.
		if (currentClipIndex != -1 && trailerclip[currentClipIndex]!=null) {
			trailerclip[currentClipIndex].state = 1;
		}
	}

	//清理新剧情系统资源
	public void clearNewTrailerRes(){

		// Destroys the instance and drops the manager reference, then has the world manager clear
		// its trailer resources.
		GameObject.Destroy (trailerobject);
		newTrailerManager = null;
		RENLETEC_WorldManager.getInstance ().clearTrailerRes ();
	}

	public void  startTrailer( string tempTrailerName){
		loadFormXml(tempTrailerName);
		initTrailer();
		play();
	}
	
	/** 
     * 利用XML配置剧情
	 * */
	public void  loadFormXml(string name){
		trailerName = name;
		if (resList == null) {
			resList = new ArrayList();
		}
		TextAsset textAsset = Resources.Load("trailer/"+name) as TextAsset;
		if (null != textAsset) {
			XmlDocument xmlDoc = new XmlDocument ();
			// With no resolver, no external entities or DTDs are fetched while parsing.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml (textAsset.text);
			XmlNode root = xmlDoc.SelectSingleNode ("Trailers");
			// The required table attribute gives the comma-separated clip names in play order.
			string table = root.Attributes ["table"].Value;
			//解析 EndPos,    改变播放完毕后，主角的站位。
			XmlAttribute endPos = root.Attributes ["EndPos"];
			if (endPos != null) {
				string ep = endPos.Value;
				string[] epArray = ep.Split (',');
				float posx = float.Parse (epArray [0]);
				float posy = float.Parse (epArray [1]);
				float posz = float.Parse (epArray [2]);
				PlayerPostion.Set(posx, posy, posz);
			}
			XmlAttribute cantSkiptt = root.Attributes ["cantSkip"];
			if (cantSkiptt != null) {
				string sstring = cantSkiptt.Value;
				cantSkip = int.Parse(sstring);
			}
			XmlAttribute changeScene = root.Attributes ["changeScene"];
			if (changeScene != null) {
				string cs = changeScene.Value;
				sceneChanged = cs.Split(',');
			}

			// If the asset is missing nothing is parsed, yet the state still becomes WAITINIT. The
			// next Update then runs initTrailer, which ends the trailer when trailerclip is null.
			trailerClipTable = table.Split (',');
			TableCount = trailerClipTable.Length;
			XmlNodeList xmlNodeList = xmlDoc.SelectNodes("Trailers/Trailer");
			if (xmlNodeList.Count > 0) {
				clipCount = xmlNodeList.Count;
				trailerclip = new T_trailerClip[xmlNodeList.Count];
				int i = 0;
				foreach(XmlNode node in xmlNodeList){
					trailerclip[i] = new T_trailerClip();
					trailerclip[i].loadFormXml(node);
					i++;
				}
			}
		}
		state = TRAILER_STATE_WAITINIT;
	}


	public void clearResFlag()
	{
		foreach(T_trailerRes res in resList)
		{
			if (res.state > 0)
			{
				res.state = 0;
			}
			
		}
	}

	/***
	 * state
	 * =  -1  创建对象
	 * = 0   等待加载
	 *  = 1 加载对象或加载完毕（引用）
	 * 
	 ***/
	public T_trailerRes findUnUsedRes (string name,bool custom = false,int _tao = 0,int _hao = 0,int _jingjie = 0,int _qh = 0,int _pulseNum =  0 ){
		T_trailerRes res = null;
		//找到对应的资源
		if(!newTrailerSystem){
			// Old system: reuses the last entry with this name. The new system always makes a
			// fresh entry.
			foreach (T_trailerRes tr in resList) {
				if (tr.ResName.Equals (name)) {
					res = tr;
				}
			}
		}

		if (res == null) {
			//找不到就创建一个
			res = new T_trailerRes ();
			res.ResName = name;
			res.state = -1;
			res.pid = "" + trailerResPid++;
			resList.Add (res);
			// The new entry copies res_para and scale from the first registered entry of the same
			// name, normally the one getTimeLineObject added.
			if(newTrailerSystem){
				foreach (T_trailerRes tr in resList) {
					if (tr.ResName.Equals (name)) {
						res.res_para = tr.res_para;
						res.scale = tr.scale;
						break;
					}
				}
			}
		}

		// A free entry (state 0) is marked in use and returned. A new entry (-1) gets its object
		// built. An entry still in use (1) gives null.
		if (res.state == 0 && res.ResName.Equals (name)) {
			//找到资源
			res.state = 1;
			return res;
		} 
		else if (res.state == -1 && res.ResName.Equals (name)) {
			//创建对象并赋值
			int tao = 0;
			int hao = 0;
			int qh = 0;
			int pulseNum = 0;
			// res_para must hold exactly four ints (tao, hao, qh, pulseNum); any other count
			// leaves all four at 0.
			if(!String.IsNullOrEmpty(res.res_para) ){
				int[] pa = Z_Tools.SplitStringToIntArray (res.res_para);
				if(pa!=null && pa.Length == 4){
					tao = pa [0];
					hao = pa [1];
					qh = pa [2];
					pulseNum = pa[3];
				}
			}
			// When custom is set, the caller's outfit values replace the ones parsed from
			// res_para.
			if (custom) {
				res.ob = createObject (res.ResName, res.effectType, res.scale, _tao, _hao, _qh, _jingjie, _pulseNum);
			} else {
				res.ob = createObject (res.ResName, res.effectType, res.scale, tao, hao, qh, pulseNum, 0);
				
			}

			if(newTrailerSystem){
				//获取model类型
				int modelType = 0;
				int jobID = 0;
				
				// The name substring picks model type and job id; the same substring order decides
				// the prefab in createObject.
				if(name.Contains("Chikuang") ){
					modelType = 0;
					jobID = 1;
				}else if(name.Contains("Xingshushi")){
					modelType = 0;
					jobID = 2;
				}
				else if(name.Contains("Moxia")){
					modelType = 0;
					jobID = 4;
				}
				else if(name.Contains("NPC_")){
					modelType = 4;
					jobID = 5;
				}else{
					modelType = 1;
					jobID = 100;
				}
				RENLETEC_ActorControl actor_control = RENLETEC_WorldManager.getInstance().createActor(res.ob,modelType,jobID,"stand1",0,"",
				                                                                        6,null,0);
				res.actor_control = actor_control;
			}
			//设置状态
			res.state = 1;
			return res;
		}

		return null;

	}

	public void removeRes (string name){
		// Returns straight after Remove, so enumeration never continues over the changed list.
		foreach (T_trailerRes tr in resList) {
			if (tr.ResName.Equals (name)) {
				resList.Remove(tr);
				return;
			}
		}
	}

	public GameObject createObject (string name,string effecttype,float scale,int tao,int hao,int qh ,int jingjie_lv,int pulse_num){
		GameObject ob = null;
		//主角
		string sourceAnim = "";
		// Substrings are tested in order, so a name holding both Chikuang and NPC_ loads the
		// Chikuang prefab.
		if(name.Contains("Chikuang") ){
			ob = Z_Tools.LoadResourcesPrefab("Actor/Players/Chikuang");
		}else if(name.Contains("Xingshushi")){
			ob = Z_Tools.LoadResourcesPrefab("Actor/Players/Xingshushi");
		}
		else if(name.Contains("Moxia")){
				ob = Z_Tools.LoadResourcesPrefab("Actor/Players/Moxia");
		}//NPC商人
		else if(name.Contains("NPC_")){
			ob = Z_Tools.LoadResourcesPrefab("Actor/NPC/"+ name);
		}
		//怪物
		else
		{
			ArrayList data_list = Monster_Info_Data_control.getInstants().Data_List;
			string resourceName = String.Empty;
			// Monsters need an exact match on resource name; with no match, both lookup strings
			// stay empty.
			for (int i = 0, iMax = data_list.Count; i<iMax; ++i)
			{
				Monster_Info_Data monsterInfoData = data_list[i] as Monster_Info_Data;
				if (name.Equals(monsterInfoData.getResource_name()))
				{
					sourceAnim = monsterInfoData.getRelated_animation();
					resourceName = monsterInfoData.getResource_name();
					break;
				}
			}
			ob = G_CreateEnemyTools.getInstance().getEnemyPrefabSyn(sourceAnim, resourceName);
		}
		ob = GameObject.Instantiate (ob) as GameObject;
		ob.transform.localScale = new Vector3 (1f, 1f, 1f);
		if (!effecttype.Equals (EFFECT_CHIKUANG) && effecttype.Equals (EFFECT_XINGSHUSHI)) {

		}

		// Player models get an outfit component set up with job 1, 2 or 4 and the outfit values.
		// Monsters get the animator controller stored under their related animation.
		if (name.Contains ("Chikuang")) {
			Z_UpdateClothes cloth = ob.AddComponent<Z_UpdateClothes>();
			cloth.InitMyClothes(Z_Player_Manager.getInstants(), 1, true);
			cloth.SetClothesTaoHao(tao, hao, qh, jingjie_lv,pulse_num);
		} else if (name.Contains ("Xingshushi")) {
			Z_UpdateClothes cloth = ob.AddComponent<Z_UpdateClothes>();
			cloth.InitMyClothes(Z_Player_Manager.getInstants(), 2, true);
			cloth.SetClothesTaoHao(tao, hao, qh, jingjie_lv,pulse_num);
		}else if (name.Contains ("Moxia")) {
			Z_UpdateClothes cloth = ob.AddComponent<Z_UpdateClothes>();
			cloth.InitMyClothes(Z_Player_Manager.getInstants(), 4, true);
			cloth.SetClothesTaoHao(tao, hao, qh, jingjie_lv,pulse_num);
		} else if(!name.Contains("NPC_")){
			Transform mainBone =  ob.transform.FindChild("MainBone");
			if (mainBone != null) {
				Animator skAnimator = mainBone.GetComponent<Animator> ();
				if (skAnimator != null) {
					RuntimeAnimatorController controller = G_GameDataCentre.animationAssetList [sourceAnim] as RuntimeAnimatorController;
					skAnimator.runtimeAnimatorController = controller;
				}
			}
			
		}

		ob.SetActive (false);
		// Scale is a percentage: 150 gives 1.5 times the prefab's unit scale.
		ob.transform.localScale *= scale / 100;
		ob.transform.parent = G_LevelManager.instance.transform;
		// The object is returned inactive and parented under the level manager, with its Rigidbody
		// removed.
		GameObject.Destroy(ob.rigidbody);
		return ob;
	}
	/**
	 * 获取一个时间线上的对象
	 * */
	public T_trailerRes getTimeLineObject (string name, string effectname, string effecttype, float scale,string res_para)
	{

		// trailerCamera reuses the live camera controller. Its state stays at the default 0, so
		// findUnUsedRes treats it as free.
		if (name.Equals ("trailerCamera")) {
			//trailerCamera对象为 剧情的镜头controller，由“剧情便捷工具”创建，通用
			T_trailerRes res = new T_trailerRes ();
			res.ResName = name;
			res.ob = G_CameraController.instance.gameObject;;
			resList.Add (res);
			return res;
		} else if (name.Equals ("CameraFunction")) {
			// CameraFunction gets no entry at all.
			return null;
		}else if (name.Contains("BulletEffect")) {
			//时间线上的特效是由伤害分镜头弹道产生的，这里不用创建，只要在这个时间段等内弹道表演结束就清除。
			T_trailerRes res = new T_trailerRes ();
			res.ResName = name;
			res.ob = null;
			resList.Add (res);
			return res;
		} else {
			//人物角色和怪物角色创建
			T_trailerRes res = null;
			if(res==null){
				res = new T_trailerRes();
			}
			res.ResName = name;
			res.res_para = res_para;
			res.ob = null;
			// State -1 defers building the object until findUnUsedRes first asks for it.
			res.state = -1;
			res.effectType = effecttype;
			res.scale = scale;
			resList.Add(res);
			return res;
		}
	
	}

	/** 
     * 启动剧情准备 
	 * */
	public void initTrailer ()
	{
			// With no clips loaded the trailer is released at once. Since state becomes 0, the
			// play() that follows does nothing.
			if (trailerclip == null) {
				finishTrailer ();
				return;
			}
			foreach (T_trailerClip tc in trailerclip) {
				tc.init (newTrailerSystem);
			}
			//进入播放第一阶段
			currentTablerIndex = 0;
			// A first table name that matches no clip gives -1, which Update then reports.
			currentClipIndex = findTrailerIndex (trailerClipTable [currentTablerIndex]);
			state = TRAILER_STATE_READY;
	}
	


	public int findTrailerIndex (string name){
		int i = 0;
		// Returns the first clip with this name, or -1.
		foreach (T_trailerClip tc in trailerclip) {
			if (tc.name.Equals (name)) {
				return i;
			}
			i ++;
		}
		return -1;
	}



	public void  play ( ){
		if (state>=TRAILER_STATE_READY) {
			state = TRAILER_STATE_PLAY;
		}
	}
	
	public void  pause (){
		// Update does nothing while paused, and play() resumes because 3 is at least READY.
		state = TRAILER_STATE_PAUSE;
	}
	/**
	 *剧情结束，对播放的剧情资源进行释放 
	 * */
	public void  finishTrailer (){
		// The waypoint jump happens only when changeScene had exactly three values, and before
		// resources are released.
		if (sceneChanged != null && sceneChanged.Length == 3) {
			int i = int.Parse (sceneChanged [0]);
			int j = int.Parse (sceneChanged [1]);
			int k = int.Parse (sceneChanged [2]);
			BattleZoneManager.getInstants().playerEnterWayPint(i, j, k, G_GameDataCentre.currentDifficulty);
		}
		releaseTrailerRes ();
	}
}

/// <summary>
/// One object taking part in a trailer. state is -1 while not yet built, 0 when free and 1 when in
/// use; pid is taken from the manager's counter, which release resets to 0.
/// </summary>
public class T_trailerRes
{
	public string ResName;
	public int state ;
	public GameObject ob;
	public float scale;
	public String effectType = String.Empty;
	public String res_para = String.Empty;
	public RENLETEC_ActorControl actor_control;
	public String pid = String.Empty;
		
}
