/*
 * Loads the game's static data tables at startup, from files cached on the device or from the
 * server, and passes each table's rows to that table's data-control singleton. startLoadTable
 * sizes the progress bar and starts a coroutine. The coroutine uses the isVerifyLocalData config
 * key to choose between decoding the unchanged tables from disk before fetching only the changed
 * ones, and fetching the changed ones straight away. Server requests go out in batches of
 * loadCountForOne names, and Update drives the loop from the shared state field: next sends the
 * following batch, reload resends the current one, and a timer resends when no reply comes.
 * getDBForName is the decoder both paths share, and loadAllFinish hands over to the main menu once
 * every step is done.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using Sfs2X.Util;
using Sfs2X.Entities;
using System;
using Sfs2X.Requests;

/// <summary>
/// A MonoBehaviour so that it can use Update polling and coroutines; getInstance attaches it to a
/// new GameObject on first use.
/// </summary>
public class G_BaseTabelHandler : MonoBehaviour {

	/// <summary>
	/// Table names compared by getDBForName to pick a data control, both for names from
	/// Version_Data_Control's lists and for names in a server reply's needChange array. For
	/// single-array tables the same string is also the key of the byte array in the reply and the
	/// name of the cached local file.
	/// </summary>
	public const string actor_info_table = "actor_info";
	public const string actorlv_table = "actorlv";
	public const string channel_table = "channel";
	public const string channel_energy_table = "channel_energy";
	public const string channelHalo_table = "channelHalo";
	public const string districtbaseinfo_table = "districtbaseinfo";
	public const string resourceList_table = "resource_list";
	public const string districtinfo_table = "districtinfo";
	public const string enemyAI_behaviour_table = "enemyAI_behaviour";
	public const string enemyAI_model_table = "enemyAI_model";
	public const string enemyAI_state_table = "enemyAI_state";
	public const string equipment_table = "equipment";
	public const string func_table = "func";
	public const string goal_table = "goal";
	public const string guide_table = "guide";
	public const string hunchengzhang_table = "hunchengzhang";
	public const string hunjinhua_table = "hunjinhua";
	public const string hunshuxing_table = "hunshuxing";
	public const string hunxiangsheng_table = "hunxiangsheng";
	public const string improved_properties_table = "improved_properties";
	public const string item_table = "item";
	public const string jingjielv_table = "jingjielv";
	public const string jingyuanexp_table = "jingyuanexp";
	public const string jingyuanshengcheng_table = "jingyuanshengcheng";
	public const string Job_production_table = "Job_production";
	public const string Job_skill_table = "Job_skill";
	public const string level_incident_table = "level_incident";
	public const string level_information_table = "level_information";
	public const string level_monster_table = "level_monster";
	public const string level_score_table = "level_score";
	public const string level_status_table = "level_status";
	public const string level_UIInformation_table = "level_UIInformation";
	public const string leveldistrictinfo_table = "leveldistrictinfo";
	public const string Map_level_table = "Map_level";
	public const string Map_monster_table = "Map_monster";
	public const string Map_monster_level_table = "Map_monster_level";
	public const string Map_monster_skill_table = "Map_monster_skill";
	public const string Monster_Attribute_table = "Monster_Attribute";
	public const string Monster_Info_table = "Monster_Info";
	public const string moving_table = "moving";
	public const string npc_table = "npc";
	public const string output_common_table = "output_common";
	public const string output_individuality_table = "output_individuality";
	public const string output_world_table = "output_world";
	public const string PlayerLevelExp_table = "PlayerLevelExp";
	public const string Questlist_table = "Questlist";
	public const string shop_table = "shop";
	public const string skillact_table = "skillact";
	public const string skillbullet_table = "skillbullet";
	public const string skillmain_table = "skillmain";
	public const string state_table = "state";
	public const string strengthen_table = "strengthen";
	public const string version_table = "version";
	public const string wenhao_table = "wenhao";
	public const string zone_table = "zone";
	public const string enemyAi_table = "enemyAi";
	public const string lingJiang_table = "LingJiangData";
	public const string dailyActivity_table = "dailyActivity";
	public const string store_table = "store";
	public const string demon_store_table = "demonstore";
	public const string bag_table = "bag";
	public const string snpc_table = "SNpc";
	public const string fanpai_table = "fanpai";
	public const string arena_table = "arena";
	public const string activity_table = "activity";
	public const string match_table = "match";
	public const string fututaAttributeADD_table = "fututaAttributeAdd";
	public const string fututaEXP_table = "fututaEXP";
	/// <summary>
	/// Besides naming the table, this string is used directly as the SFSArray key in getAllData;
	/// the other entries there use their own key strings.
	/// </summary>
	public const string fututaOutPut_table = "fututaOutPutList";
	public const string taozhuang_table = "taozhuang";
	public const string chengjiu_table = "chengjiu";
	public const string JGJJC_table = "JGJJC";
	public const string doushi_table = "doushi";
	public const string dialog_text_table = "dialog_text";
	public const string vip_table = "VIP";
	public const string sceneCoillder_table = "SceneCoillderInfo";
	public const string dropItem_table = "dropItem";
	public const string assistant_table = "assistant";
	public const string transfer_table = "Transfer";
	public const string actorStateInfo_table = "actorStateInfo";
	public const string luandou_table = "luandou";
	public const string blackmarket_table = "blackmarket";
	public const string choujiang_table = "choujiang";
	public const string qiandao_table = "qiandao";
	public const string chenghao_table = "chenghao";
	public const string paoku_table = "paoku";
	public const string luandoufen_table = "luandoufen";
	public const string bossroom_table = "bossroom";
	public const string bossreward_table = "bossreward";
	public const string husong_table = "husong";
	public const string yugao_table = "yugao";
	public const string bosspaiming_table = "bosspaiming";
  public const string paoku_new_table = "paoku_new";
	public const string paoku_model_table = "paoku_model";
	public const string jiange_time_table = "jiangetime";
	public const string chuancheng_table = "chuancheng";
	public const string tupo_table = "tupo";
	public const string zaoyu_dialog_table = "zaoyu_dialog";
	public const string zhangjieyugao_table = "zhangjieyugao";
	public const string chuancheng_xiaohao_table = "chuancheng_xiaohao";
	public const string gonghui_table = "gonghui";
	public const string gonghui_gongxian_level_table = "gonghui_gongxian_level";
	public const string gonghui_quanxian_table = "gonghui_quanxian";
	public const string fengsheng_table = "fengsheng";
	public const string open_award_task_table = "open_award_task";
	public const string open_award_time_table = "open_award_time";
	public const string activity_template_table = "activity_template";
	public const string activity_condition_table = "activity_condition";
	public const string dakong_table = "dakong";
	/// <summary>
	/// Number of table names per server request and per progress step. Every ceiling division in
	/// this class uses it: with a value of 3, 95 names would give (95 + 3 - 1) / 3 = 32 batches. At
	/// 1, each batch and each step is one table.
	/// </summary>
	public const int loadCountForOne = 1;
	/// <summary>
	/// Seconds Update lets reloadCountDown run before it resends the current request.
	/// </summary>
	public const float refreshResponseTime = 20f;

	//各个数据的处理方法
	private bool isLoadBaseTabel = false;					//global 是否需要load数据
	private string[] loadAllTableList;						//global 所有的表名称
	/// <summary>
	/// Names in the batch awaiting a reply. reLoadTabel resends it as it is, and
	/// checkNeedChangeIsCurrent compares replies against it. It stays null until the first batch is
	/// built, which is how getDBInfoResponse recognises a full-database reply.
	/// </summary>
	private ISFSArray requestTables;						//global 当前请求的表的数组
	/// <summary>
	/// Total progress steps, one per batch of loadCountForOne names over the whole server version
	/// list. Local and server tables are counted together.
	/// </summary>
	private int loadCount = 0;								//global 执行当前请求的数量
	/// <summary>
	/// Step reached so far, from 0 up to loadCount. It indexes loadingProgressText, and minus
	/// localTableCount it gives the zero-based server batch number.
	/// </summary>
	private int currentLoadIndex = 0;						//global 表名称 index

	//使用local数据
	private string[] loadTableFromServer;						//global 需要从服务器取的表 name
	/// <summary>
	/// Steps already covered by local files, so that (currentLoadIndex - localTableCount) starts at
	/// 0 for the first server batch. It is 0 on the server-only path.
	/// </summary>
	private int localTableCount = 0;							//global 本地表的数量

	/// <summary>
	/// Seconds since the last batch was sent or the last timeout resend; Update adds Time.deltaTime
	/// to it every frame while loading.
	/// </summary>
	private float reloadCountDown = 0;							//global 重新请求倒计时

	/// <summary>
	/// Each request sets this to wait. getDBInfoResponse moves it to next or reload, and Update
	/// acts on that value on a later frame.
	/// </summary>
	[HideInInspector]
	public ProcessState state = ProcessState.wait;				//global 当前所处的状态
	/// <summary>
	/// Raised by the local coroutine once every cached table is decoded; Update clears it and calls
	/// loadLocalFinishHandler one time.
	/// </summary>
	[HideInInspector]
	public bool loadLocalFinish = false;						//global

	/// <summary>
	/// DateTime ticks at the moment loading began, read by loadAllFinish.
	/// </summary>
	private long startTick;
	/// <summary>
	/// Percentage already shown when table loading starts; the rest of the bar up to 100 is split
	/// evenly among the steps.
	/// </summary>
	private float baseProgress;
	/// <summary>
	/// Percentage added per completed step, set in startLoadTable.
	/// </summary>
	private float singleProgress;
	/// <summary>
	/// Read only by setLoadingTxt: once currentLoadIndex runs past the prompt list, the bar is set
	/// to 100 only when this is true.
	/// </summary>
	public bool isStartLoading;

	/// <summary>
	/// wait: a request is out and Update does nothing but run the timer. next: the last reply was
	/// fully decoded, so send the following batch. reload: resend the current batch.
	/// </summary>
	public enum ProcessState{
		wait = 0,
		next = 1,
		reload = 2,
	}
	
	/// <summary>
	/// The one component getInstance hands out; OnDestroy resets it to null.
	/// </summary>
	private static G_BaseTabelHandler instance = null;
	
	//单例处理句柄
	public static G_BaseTabelHandler getInstance() {
		// Creates the component lazily on a new GameObject named loadBaseTableObj. Later calls
		// return the same component until OnDestroy clears the static.
		if(null == instance){
			GameObject go = new GameObject("loadBaseTableObj");
			instance = go.AddComponent<G_BaseTabelHandler>();//只是为了传递网络消息的设置
		}
		return instance;
	}

	//销毁
	void OnDestroy(){
		// Only the registered instance clears the static, so destroying some other copy of the
		// component leaves the singleton in place.
		if(this == instance){
			instance = null;
		}
	}
	
	/// <summary>
	/// Polls every frame, but nothing happens until executeStartLoadTable sets isLoadBaseTabel, and
	/// loadAllFinish clears it again. At most one of the three branches runs per frame, and the
	/// local-finish flag is checked first.
	/// </summary>
	void Update () {
		if(isLoadBaseTabel){
			//使用本地载入完成则进行网络更新
			if(loadLocalFinish){
				// Cleared before the handler runs, so the handler fires only once for one local
				// pass.
				loadLocalFinish = false;
				loadLocalFinishHandler();
			
			//继续载入下个请求
			}else if(state == ProcessState.next){
				// loadNext sets state back to wait when it sends, so one next signal sends one
				// batch.
				loadNext();
			//重新载入
			}else if(state == ProcessState.reload){
				// reLoadTabel sets state to wait, so each reload signal gives one resend.
				reLoadTabel();
			}
			//倒计时响应信息设为时效性的 超时时进行重发链接
			reloadCountDown += Time.deltaTime;
			// The timer runs in every state while loading, including while the local coroutine is
			// working. loadNext resets it for each new batch and this block resets it on timeout;
			// the reload branch does not. With no reply at all, sends happen at about 0 s, 20 s
			// and 40 s.
			if(reloadCountDown > refreshResponseTime)
			{
				// Reset before resending, so the next timeout is measured from this resend.
				reloadCountDown = 0;
				reLoadTabel();};
		};
	}
	
	/// <summary>
	/// One prompt string per progress step, taken from Z_Tools in startLoadTable; its Count limits
	/// where setLoadingTxt can show text.
	/// </summary>
	private List<string> loadingProgressText = new List<string>();
	//设置界面的加载进度
	private void setLoadingTxt(bool isEnd = false)
	{
		// Inside the prompt list it shows that step's text and a percentage of baseProgress +
		// singleProgress * currentLoadIndex. For example, base 20, 80 steps and step 40 give 20 +
		// 1 * 40 = 60.
		if(currentLoadIndex < loadingProgressText.Count)
		{
			// The panel singleton is looked up on each use, and when it returns null the prompt is
			// skipped.
			if(G_InitLoadingPanel.getInstance() != null)
			{
				G_InitLoadingPanel.getInstance ().setPromptInfo(loadingProgressText[currentLoadIndex]);
			}
			// Same null guard for the progress value.
			if(G_InitLoadingPanel.getInstance() != null)
			{
				G_InitLoadingPanel.getInstance().setProgress(baseProgress + singleProgress * currentLoadIndex);
			}
		}
		else if(isStartLoading)
		{
			// Past the end of the prompt list, the bar jumps to 100 only when isStartLoading is
			// set; otherwise the display is left unchanged.
			if(G_InitLoadingPanel.getInstance() != null)
			{
				G_InitLoadingPanel.getInstance ().setProgress(100);
			}
		}
	}
	
	/// <summary>
	/// Entry point for one loading run. It resets counters and progress, then starts the coroutine
	/// that picks the local or server path; the choice is not made here.
	/// </summary>
	public void startLoadTable(float baseProgress)
	{
		// Replaced on every run, so the prompts match the list Z_Tools returns at this moment.
		this.loadingProgressText = Z_Tools.getLoadingBaseDataProgressText();

		//动态计算 加载的数量
		loadCount = (Version_Data_Control.GetInstance().Version_Server_List.Count + loadCountForOne -1) / loadCountForOne;
		// loadCount above is the ceiling of the server list size over loadCountForOne; for
		// example, 80 names at batch size 1 give 80 steps. Counting starts again at step 0.
		currentLoadIndex = 0;
		
		// Restarts the resend timer for the new run.
		reloadCountDown = 0;
		//是否使用载入本地静态文件
		loadLocalFinish = false;
		// Stored so that setLoadingTxt can add per-step shares on top of it.
		this.baseProgress = baseProgress;
		// Share of the remaining bar per step, (100 - base) / loadCount, e.g. (100 - 20) / 80 = 1.
		// The numerator is a float, so a loadCount of 0 gives infinity or NaN rather than an
		// exception.
		singleProgress = (100 - baseProgress)/ (loadCount);
		// Shows step 0's prompt and the base percentage at once.
		setLoadingTxt();
		// The rest of the start-up runs as a coroutine on this component.
		StartCoroutine(executeStartLoadTable());
	}

	/// <summary>
	/// Second half of startLoadTable: it records the start time, turns on Update's polling and
	/// picks the data source.
	/// </summary>
	public IEnumerator executeStartLoadTable () {
		// Waits about 0.01 s before any loading work starts.
		yield return new WaitForSeconds(0.01f);
		// Start time for the elapsed-time figure in loadAllFinish.
		startTick = System.DateTime.Now.Ticks; 
		// From here on, Update polls the state and runs the resend timer.
		isLoadBaseTabel = true;
		// Only a config value of exactly "1" takes the local path. Any other value, or a missing
		// key, goes straight to the server for the changed tables.
		if("1".Equals(FileManager.getConfigInfoForKey("isVerifyLocalData"))){
			//使用验证的数据从本地载入静态数据
			StartCoroutine(loadBaseDataTabelFromLocal());
		//不使用本地载入 直接网络载入
		}else{
			// Server-only: no steps count as local, so the batch number equals currentLoadIndex,
			// which is still 0 here.
			localTableCount = 0;
			// Only the changed tables are requested, but loadCount still counts the full list.
			// loadNext keeps sending batches until currentLoadIndex reaches loadCount, and batches
			// past the end of this array carry no names.
			loadTableFromServer = Version_Data_Control.GetInstance().getNeedChangeArray();
			loadBaseDataTabelFromServer();
		}
	}
	
	/// <summary>
	/// Runs from Update after the local coroutine raises loadLocalFinish, and decides whether any
	/// server batches are still needed.
	/// </summary>
	public void loadLocalFinishHandler(){
		// Asks Version_Data_Control again which tables still need a server fetch.
		loadTableFromServer = Version_Data_Control.GetInstance().getNeedChangeArray();
		// With nothing to fetch, loading ends without any network request. loadNext is never
		// reached on this path, so version.txt is not rewritten.
		if(loadTableFromServer.Length > 0){
			// Puts the server batches at the end of the progress steps. For example, 80 steps and
			// 5 names at batch size 1 give 80 - 5 = 75; the first request then uses batch 75 - 75
			// = 0, and the last one is sent at step 79.
			localTableCount = loadCount - ((loadTableFromServer.Length + loadCountForOne - 1) / loadCountForOne);
			// Starts the progress from the first server step, so the bar continues from where the
			// local loading left it.
			currentLoadIndex = localTableCount;
			loadBaseDataTabelFromServer();
		}else{
			// Finishes straight after the local data, with no network round trip.
			loadAllFinish();
		}
	}
	
	//载入本地静态数据
	//获得本地的数据进行载入
	public IEnumerator loadBaseDataTabelFromLocal(){
		
		// Decodes every table that Version_Data_Control lists in NoChange from locally stored
		// files, a few tables per frame.
		Debug.Log("loadBaseDataTabelFromLocal");
		
		// Waits one frame before doing any work.
		yield return 1;
		// The entries are cast to string one by one below.
		ArrayList localBaseDataList = Version_Data_Control.GetInstance().NoChange;
		Debug.Log("loadBaseDataTabelFromLocal skillmain_table!");
		// Holds the bytes of the file most recently read; it is reused across tables.
		byte[] fileBytes = null;
		// Counts tables within the current progress step and wraps at loadCountForOne.
		int index = 0;//计数器
		for(int i = 0; i < localBaseDataList.Count; ++ i){
			string tableName = (string)localBaseDataList[i];
			// Each table gets its own SFSObject laid out like a server reply, so getDBForName can
			// decode local and server data the same way.
			ISFSObject dt = new SFSObject();
			
			// Five tables are stored as several files, two or three, under the same keys
			// getDBForName reads and writes. Every other table is one file named after the table.
			if(equipment_table.Equals(tableName)){
				fileBytes = SL_FileManager.GetInstance().ReadFileByte("Equip_List_Data_First");
				dt.PutByteArray("Equip_List_Data_First",new ByteArray(fileBytes));
				fileBytes = SL_FileManager.GetInstance().ReadFileByte("Equip_List_Data_Last");
				dt.PutByteArray("Equip_List_Data_Last",new ByteArray(fileBytes));
			}else if(enemyAi_table.Equals(tableName)){
				fileBytes = SL_FileManager.GetInstance().ReadFileByte("enemyAiFirst");
				dt.PutByteArray("enemyAiFirst",new ByteArray(fileBytes));
				fileBytes = SL_FileManager.GetInstance().ReadFileByte("enemyAiSecond");
				dt.PutByteArray("enemyAiSecond",new ByteArray(fileBytes));
				fileBytes = SL_FileManager.GetInstance().ReadFileByte("enemyAiThree");
				dt.PutByteArray("enemyAiThree",new ByteArray(fileBytes));
			}else if(Monster_Info_table.Equals(tableName)){
				fileBytes = SL_FileManager.GetInstance().ReadFileByte("monsterInfo_data_first");
				dt.PutByteArray("monsterInfo_data_first",new ByteArray(fileBytes));
				fileBytes = SL_FileManager.GetInstance().ReadFileByte("monsterInfo_data_Last");
				dt.PutByteArray("monsterInfo_data_Last",new ByteArray(fileBytes));
			}else if(Monster_Attribute_table.Equals(tableName)){
				fileBytes = SL_FileManager.GetInstance().ReadFileByte("monsterAttribute_data_first");
				dt.PutByteArray("monsterAttribute_data_first",new ByteArray(fileBytes));
				fileBytes = SL_FileManager.GetInstance().ReadFileByte("monsterAttribute_data_Last");
				dt.PutByteArray("monsterAttribute_data_Last",new ByteArray(fileBytes));
			}else if(level_incident_table.Equals(tableName)){
				fileBytes = SL_FileManager.GetInstance().ReadFileByte("levelincident_data_first");
				dt.PutByteArray("levelincident_data_first",new ByteArray(fileBytes));
				fileBytes = SL_FileManager.GetInstance().ReadFileByte("levelincident_data_last");
				dt.PutByteArray("levelincident_data_last",new ByteArray(fileBytes));
			}else{
				// Single-file tables: the file name and the byte-array key are both the table
				// name.
				fileBytes = SL_FileManager.GetInstance().ReadFileByte(tableName);
				dt.PutByteArray(tableName,new ByteArray(fileBytes));
			}
			// isServerData is false, so getDBForName does not write these bytes back to disk. Its
			// boolean result is not used on this path.
			getDBForName(false, tableName, dt);
			// Moves one progress step per loadCountForOne tables; at batch size 1 that is every
			// table.
			if(++index >= loadCountForOne){
				++currentLoadIndex;
				setLoadingTxt();
				index = 0;
			}
			// Yields a frame after every fifth table (i = 4, 9, 14, ...), so a long list is spread
			// over many frames.
			if((i+1) % 5 == 0){
				yield return 1;
			}
		}//for loop
		
		// Update sees this flag on a later frame and calls loadLocalFinishHandler.
		loadLocalFinish = true;
		// currentLoadIndex has usually passed the prompt list by now, so this call sets the bar to
		// 100 when isStartLoading is true.
		setLoadingTxt(true);
		yield return 1;
		
	}

	//从服务器请求需要更新的数据表
	public void loadBaseDataTabelFromServer(){
		// Builds the next batch from loadTableFromServer. Batch b = currentLoadIndex -
		// localTableCount covers indexes b * loadCountForOne through (b + 1) * loadCountForOne -
		// 1.
		requestTables = new SFSArray();
		for(int i=0;i<loadCountForOne;i++){
			int index = (currentLoadIndex - localTableCount) * loadCountForOne + i;
			// Indexes past the end of the array are skipped, so the last batch, or any batch past
			// the end, can be shorter or empty.
			if(index < loadTableFromServer.Length){
				requestTables.AddUtfString(loadTableFromServer[index]);
			}
		}
		
		// wait keeps Update idle until getDBInfoResponse sets next or reload, or until the timer
		// resends.
		state = ProcessState.wait;
		// loadNext and reLoadTabel send with the same call, also with a first argument of 1.
		LoginZoneManager.getInstants().getDBInfo(1, requestTables);
	}
	
	
	//向服务器请求下一个数据
	public void loadNext(){
		// Pre-increments the step, and reaching loadCount means all batches are done. For example,
		// with 80 steps, the call that moves the index from 79 to 80 finishes instead of sending.
		if(++currentLoadIndex >= loadCount){
			// Loading is marked finished and the menu is told before the version file is written.
			loadAllFinish();
			//最后更新本地文件
			ISFSArray temp = new SFSArray();
			Version_Data_Control.GetInstance().SaveData_Server(temp);
			SL_FileManager.GetInstance().WriteFileSFSArray("version.txt", temp); 
		}else{
			// Updates prompt and bar for the new step before sending.
			setLoadingTxt();
			// Each new batch gets a full 20 s before the timeout resends it.
			reloadCountDown = 0;
			// Same batch selection as in loadBaseDataTabelFromServer.
			requestTables = new SFSArray();
			for(int i=0;i<loadCountForOne;i++){
				int index = (currentLoadIndex - localTableCount) * loadCountForOne + i;
				if(index < loadTableFromServer.Length){
					requestTables.AddUtfString(loadTableFromServer[index]);
				}
			}
			// Update stays idle for this batch until the reply changes state or the timer runs
			// out.
			state = ProcessState.wait;
			LoginZoneManager.getInstants().getDBInfo(1, requestTables);
		}
		
	}
	
	//载入全部完成的处理
	private void loadAllFinish(){
		// Ticks are 100 ns units, so dividing by 10,000,000 gives whole seconds; 45,000,000 ticks
		// give 4.
		long spendTime = (System.DateTime.Now.Ticks - startTick)/ 10000000;
		// Turns off Update's polling and the resend timer, so no further resends happen.
		isLoadBaseTabel = false;
		reloadCountDown = 0;
		// Leaves the state machine idle for any later run.
		state = ProcessState.wait;
		
		// Runs only when useLocalData is exactly "1", and always before MainMenuManager is told.
		if("1".Equals(FileManager.getConfigInfoForKey("useLocalData"))){
			//将数据输出到文本
			Z_Read_Txt.useLocalData();
		}
		//base data end
		//转菜单场景继续载入UI信息
		MainMenuManager.getInstance().loadTableFinish();
		
	}
	
	//重新载入
	public void reLoadTabel(){
		// Resends requestTables as it is, including any failed names that getDBInfoResponse
		// appended. It changes neither the step nor the timer.
		state = ProcessState.wait;
		
		LoginZoneManager.getInstants().getDBInfo(1, requestTables);
		
	}
	
	
	//检测返回的needChange字段是否是请求的当前table类型
	private bool checkNeedChangeIsCurrent(ISFSArray needChange){
		// Joins the requested names in order, with no separator, for a plain string comparison.
		string requestNames = string.Empty;
		for(int i=0;i < requestTables.Size();i++){
			requestNames += requestTables.GetUtfString(i);
		}
		// The reply's names are joined the same way.
		string needChangeNames = string.Empty;
		for(int i=0;i < needChange.Size();i++){
			needChangeNames += needChange.GetUtfString(i);
		}
		// A reply for another batch, or with the same names in another order, fails the test; two
		// empty lists match.
		return requestNames.Equals(needChangeNames);
	}
	
	//从服务器获取表的区间信息
	public void getDBInfoResponse(ISFSObject dt){
		// Handles a server reply. needChange lists the tables whose byte arrays the reply carries.
		ISFSArray needChange = dt.GetSFSArray("needChange");
		//如果发送1次也没有请求到任何信息，说明第一次，获取整个Data表
		if(requestTables == null){
			// requestTables is null only before any batch has been built, so such a reply is taken
			// as a full dump and decoded by getAllData. state is left as it is.
			getAllData(dt);
		//处理返回的needChange字段
		}else if(needChange != null){
			//检测是否是当前需要改变的字段
			if(checkNeedChangeIsCurrent(needChange)){
				// Collects the names whose decoding returned false.
				List<string> updateList = new List<string>();
				// isServerData is true here, so each table that decodes may also be written to the
				// local cache.
				for(int i=0; i<needChange.Size(); i++){
					string tableName = needChange.GetUtfString(i);
					//返回,失败则加入download列表
					if(!getDBForName(true, tableName, dt)){
						updateList.Add(tableName);
					}	
				}
				//重新获取未成功的表
				if(updateList.Count == 0){
					state = ProcessState.next;
				}else{
					if(requestTables == null){
						requestTables = new SFSArray();
					}
					// The failed names are added after the names already in requestTables, and the
					// batch is sent again.
					for(int i=0; i<updateList.Count; i++){
						requestTables.AddUtfString(updateList[i]);
					}
					state = ProcessState.reload;
				}
			}else{
				// Logged only; no resend is triggered from here.
				Z_Tools.DebugLogError("needChange error!!!", null);
			}
		}else{
			// A reply with no needChange field gets the current batch resent on the next frame.
			state = ProcessState.reload;
		}
	}
	
	/// <summary>
	/// Decodes one table from dt into its data control and reports success. The checks are separate
	/// ifs rather than else-ifs, so all of them are tested, and only the one whose constant equals
	/// tableName acts.
	/// </summary>
	public bool getDBForName(bool isServerData, string tableName, ISFSObject dt){
		// Each branch sets this, but the line after the last branch overrides it.
		bool isOK = false;
		Debug.Log("loadBaseDataTabelFromLocal!:"+ tableName);
		try{
			// Holds the last byte array read; the write-back to local files near the end relies on
			// it.
			ByteArray checkByte = null;
			ISFSArray check = null;
			
			// Single-array pattern used by most tables: read the bytes under the table name,
			// deserialize them as an SFSArray, and pass it to the table's control. isOK is set
			// only when the array is not null.
			if(Questlist_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_Task_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			// Same pattern; npc rows go to Z_Npc_control.
			if(npc_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_Npc_control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			// Same pattern, into Channel_Data_Control through reciveFormServer.
			if(channel_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Channel_Data_Control.getInstance().reciveFormServer(check);
					isOK = true;
				}
			}
			if(item_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_Item_data_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			if(strengthen_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					StrenthEn_Data_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			if(improved_properties_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					improved_Data_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			if(hunchengzhang_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					hunchengzhang_Data_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			
			if(hunshuxing_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					hunshuxing_Data_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			
			if(jingjielv_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					jingjielv_Data_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}	
			
			if(jingyuanexp_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					jingyuanexp_Data_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}

		 
			if(jingyuanshengcheng_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					jingyuanshengcheng_Data_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}


			
			// Split pattern: the control is reset with initData, then fed each part in turn. isOK
			// starts true and any null part turns it false, but the remaining parts are still fed.
			if(equipment_table.Equals(tableName)){// full
				Z_Equip_data_Control.getInstants().initData();
				isOK = true;
				checkByte = dt.GetByteArray("Equip_List_Data_First");
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_Equip_data_Control.getInstants().reciveFormServer(check);
				}else{
					isOK = false;
				}
				checkByte = dt.GetByteArray("Equip_List_Data_Last");
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_Equip_data_Control.getInstants().reciveFormServer(check);
				}else{
					isOK = false;
				}
			}
			
			// All three parts go to the AI manager through getData with 0 as the second argument,
			// after one initData.
			if(enemyAi_table.Equals(tableName)){// full
				RENLETEC.RENLETEC_AIManager.getInstants().initData();
				isOK = true;
				checkByte = dt.GetByteArray("enemyAiFirst");
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					RENLETEC.RENLETEC_AIManager.getInstants().getData(check, 0);
				}else{
					isOK = false;
				}
				checkByte = dt.GetByteArray("enemyAiSecond");
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					RENLETEC.RENLETEC_AIManager.getInstants().getData(check, 0);
				}else{
					isOK = false;
				}
				checkByte = dt.GetByteArray("enemyAiThree");
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					RENLETEC.RENLETEC_AIManager.getInstants().getData(check, 0);
				}else{
					isOK = false;
				}
			}
			if(shop_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Shop_Data_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			if(actorlv_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_Actorlv_data_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			if(channelHalo_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_ChannelHalo_data_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			if(wenhao_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_Wenhao_data_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			if(channel_energy_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					ChannelEnergy_data_Control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			// Split pattern again, with the monster info keys.
			if(Monster_Info_table.Equals(tableName)){// full
				Monster_Info_Data_control.getInstants().initData();
				isOK = true;
				checkByte = dt.GetByteArray("monsterInfo_data_first");
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Monster_Info_Data_control.getInstants().reciveFormServer(check);
				}else{
					isOK = false;
				}
				checkByte = dt.GetByteArray("monsterInfo_data_Last");
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Monster_Info_Data_control.getInstants().reciveFormServer(check);
				}else{
					isOK = false;
				}
			}
			// Split pattern, with the monster attribute keys.
			if(Monster_Attribute_table.Equals(tableName)){// full
				Monster_Attribute_Data_control.getInstants().initData();
				isOK = true;
				checkByte = dt.GetByteArray("monsterAttribute_data_first");
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Monster_Attribute_Data_control.getInstants().reciveFormServer(check);
				}else{
					isOK = false;
				}
				checkByte = dt.GetByteArray("monsterAttribute_data_Last");
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Monster_Attribute_Data_control.getInstants().reciveFormServer(check);
				}else{
					isOK = false;
				}
			}

			// The district, level and some other controls take the array through reciveFromServer
			// rather than reciveFormServer. The method name depends on the control; the decoding
			// does not.
			if(districtbaseinfo_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					G_DistrictBaseInfoControl.getInstance().reciveFromServer(check);
					isOK = true;
				}
			}
			
			
			// resource_list goes to ResourceListControl through getData(check, 0).
			if(resourceList_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					ResourceListControl.GetInstance ().getData(check, 0);
					isOK = true;
				}
			}


			if(leveldistrictinfo_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					G_LevelDistrictInfoControl.getInstance().reciveFromServer(check);
					isOK = true;
				}
			}
			
			if(districtinfo_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					G_PortalBaseInfoControl.getInstance().reciveFromServer(check);
					isOK = true;
				}
			}
			
			if(actor_info_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_ActorInfo_data_control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			if(skillact_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_Skill_act_data_control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			if(skillbullet_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_Skill_bullet_data_control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			if(skillmain_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_Skill_main_data_control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}

			if(moving_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_Moveing_data_control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}

			// The four map tables pass the array alone to GetData.
			if(Map_level_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					C_Map_Level_Data_Control.getInstance().GetData(check);
					isOK = true;
				}
			}
			if(Map_monster_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					C_Map_Monster_Data_Control.getInstance().GetData(check);
					isOK = true;
				}
			}
			if(Map_monster_level_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					C_Map_MonsterLevel_Control.getInstance().GetData(check);
					isOK = true;
				}
			}
			if(Map_monster_skill_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					C_Map_MonsterSkill_Control.getInstance().GetData(check);
					isOK = true;
				}
			}
			if(level_monster_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					G_LevelMonsterInfoControl.getInstance().reciveFromServer(check);
					isOK = true;
				}
			}

			if(level_score_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					LevelScoreControl.getInstance().reciveFromServer(check);
					isOK = true;
				}
			}	
		
			if(Job_production_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					SL_JobProduction_Data_Control.GetInstance().reciveFormServer(check);
					isOK = true;
				}
			}
			if(Job_skill_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					SL_JobSkill_Data_Control.GetInstance().reciveFormServer(check);
					isOK = true;
				}
			}
			// The state table is passed through GetData with the array alone.
			if(state_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_State_data_control.getInstants().GetData(check);
					isOK = true;
				}
			}
			if(goal_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Z_Goal_control.getInstants().reciveFormServer(check);
					isOK = true;
				}
			}
			if(level_status_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					C_Level_Status_Control.getInstance().reciveFromServer(check);
					isOK = true;
				}
			}	
			if(level_information_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					G_LevelInformationControl.getInstance().reciveFromServer(check);
					isOK = true;
				}
			}
			// The control is reset with initData and then fed the two part keys, in the same way
			// as the other split tables.
			if(level_incident_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				G_LevelIncidentControl.getInstance().initData();
				isOK = true;
				checkByte = dt.GetByteArray("levelincident_data_first");
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					G_LevelIncidentControl.getInstance().reciveFromServer(check);
				}else{
					isOK = false;
				}
				checkByte = dt.GetByteArray("levelincident_data_last");
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					G_LevelIncidentControl.getInstance().reciveFromServer(check);
				}else{
					isOK = false;
				}
			}
			if(level_UIInformation_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					G_LevelUIInformationControl.getInstance().reciveFromServer(check);
					isOK = true;
				}
			}	
			
			
			// The three output tables use GetData with 0 as the second argument.
			if(output_world_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					C_Output_World_Control.getInstants().GetData(check, 0);
					isOK = true;
				}
			}	
			if(output_individuality_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					C_Output_Individuality_Control.getInstants().GetData(check, 0);
					isOK = true;
				}
			}	
			if(output_common_table.Equals(tableName)){// full
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					C_Output_Common_Control.getInstants().GetData(check, 0);
					isOK = true;
				}
			}		

			// From here to the end of the branches, each table calls getData or GetData with 0 as
			// the second argument, except dailyActivity below.
			if(func_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					FuncControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			if(guide_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					GuideControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(lingJiang_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					LingJiangDataControl.getInstance().reciveFromServer(check);
					isOK = true;
				}
			}
			// This control's getData takes the array alone.
			if(dailyActivity_table.Equals(tableName)){// 每天活动
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					dailyActivity_data_control.getInstants().getData(check);
					isOK = true;
				}
			}
			
			/*商店与背包*/
			if(store_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Store_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			/*商店与背包*/
			if(demon_store_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					DemonStore_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			if(bag_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					Bag_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			if(snpc_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){
					SNpc_control.getInstants().getData(check, 0);
					isOK = true;
				}
			}
			/*翻牌*/
			if(fanpai_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Fanpai_Data_Control.getInstants().GetData(check, 0);
					isOK = true;
				}
			}
			
			if(arena_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Arena_Data_Control.getInstance().getData(check, 0);;
					isOK = true;
				}
			}	
			
			if(activity_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Activity_Control.getInstants().getData(check, 0);;
					isOK = true;
				}
			}	
			
			if(match_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Match_Data_Control.getInstance().getData(check, 0);;
					isOK = true;
				}
			}
			
			if(fututaOutPut_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Fututa_OutPut_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}

			if(taozhuang_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					TaozhuangControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(chengjiu_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					ChengjiuControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(JGJJC_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					JGJJCControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(doushi_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					DoushiControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(dialog_text_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Dialog_Text_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(vip_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					VipControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}

			if(assistant_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					AssistantControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}

			if(transfer_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					TransferControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(sceneCoillder_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					SceneCoillderInfoManager.getInstants().getData(check, 0);
					isOK = true;
				}
			}
			
			if(dropItem_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Item_Drop_LevelListControl.getInstants().getData(check, 0);
					isOK = true;
				}
			}
			
			if(actorStateInfo_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					ActorStateInfo_data_control.getInstants().getData(check, 0);
					isOK = true;
				}
			}
			


			if(luandou_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Luandou_data_control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
	
			
			if(blackmarket_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					BlackMarket_Data_control.getInstance().getData(check, 0);
					isOK = true;
				}
			}

			
			if(choujiang_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Tianji_data_control.getInstance().getData(check, 0);
					isOK = true;
				}
			}


			if(qiandao_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					QiandaoDataControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(chenghao_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					ChenghaoDataControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}

			if(paoku_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Paoku_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(luandoufen_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					LuandouFen_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(bossroom_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					BossRoom_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}

			if(bossreward_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					BossReward_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(bosspaiming_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					BossPaiming_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}

			
			if(husong_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					HuSong_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(yugao_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					YugaoDataControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			if(paoku_new_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Paoku_New_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}

			
			if(paoku_model_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					PaoKu_Model_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(jiange_time_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Jiange_Time_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(chuancheng_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Chuancheng_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(chuancheng_xiaohao_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Chuancheng_Xiaohao_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			/*Level up*/
			if(tupo_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Tupo_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			/*造瑜Dialog信息*/
			if(zaoyu_dialog_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					ZaoYu_Dialog_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			if(zhangjieyugao_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					ZhangjieYugaoDataControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			/*工会*/
			if(gonghui_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Gonghui_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			if(gonghui_gongxian_level_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Gonghui_Gongxian_Level_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			if(gonghui_quanxian_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Gonghui_Quanxian_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			if(fengsheng_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Fengsheng_Data_Control.getInstance().getData(check, 0);
					isOK = true;
				}
			}

      /*--开服基金--*/
			if(open_award_task_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					openAwardTaskControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			if(open_award_time_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					openAwardTimeControl.getInstance().getData(check, 0);
					isOK = true;
				}
			}
			
			
			if(activity_template_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					ActivityTemplateControl.getInstants().getData(check, 0);;
					isOK = true;
				}
			}
			
			if(activity_condition_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					ActivityConditionTemplateControl.getInstants().getData(check, 0);;
					isOK = true;
				}
			}
			
			if(dakong_table.Equals(tableName)){
				checkByte = dt.GetByteArray(tableName);
				check = SFSArray.NewFromBinaryData(checkByte);
				if(check != null){		
					Dakong_Data_Control.getInstance().getData(check, 0);;
					isOK = true;
				}
			}

			// Runs only for server replies when isVerifyLocalData is "1". The raw bytes are
			// written under the same names the local loader reads, so a later start can decode
			// them from disk. WriteFileByte gets false as its third argument in every call.
			if(isServerData && "1".Equals(FileManager.getConfigInfoForKey("isVerifyLocalData"))){
				// Split tables are written one file per part key, read fresh from dt rather than
				// from checkByte.
				if(equipment_table.Equals(tableName)){// full
					checkByte = dt.GetByteArray("Equip_List_Data_First");
					SL_FileManager.GetInstance().WriteFileByte("Equip_List_Data_First", checkByte.Bytes, false);
					checkByte = dt.GetByteArray("Equip_List_Data_Last");
					SL_FileManager.GetInstance().WriteFileByte("Equip_List_Data_Last", checkByte.Bytes, false);
				}else if(enemyAi_table.Equals(tableName)){// full
					checkByte = dt.GetByteArray("enemyAiFirst");
					SL_FileManager.GetInstance().WriteFileByte("enemyAiFirst", checkByte.Bytes, false);
					checkByte = dt.GetByteArray("enemyAiSecond");
					SL_FileManager.GetInstance().WriteFileByte("enemyAiSecond", checkByte.Bytes, false);
					checkByte = dt.GetByteArray("enemyAiThree");
					SL_FileManager.GetInstance().WriteFileByte("enemyAiThree", checkByte.Bytes, false);
				}else if(Monster_Info_table.Equals(tableName)){// full
					checkByte = dt.GetByteArray("monsterInfo_data_first");
					SL_FileManager.GetInstance().WriteFileByte("monsterInfo_data_first", checkByte.Bytes, false);
					checkByte = dt.GetByteArray("monsterInfo_data_Last");
					SL_FileManager.GetInstance().WriteFileByte("monsterInfo_data_Last", checkByte.Bytes, false);
				}else if(Monster_Attribute_table.Equals(tableName)){// full
					checkByte = dt.GetByteArray("monsterAttribute_data_first");
					SL_FileManager.GetInstance().WriteFileByte("monsterAttribute_data_first", checkByte.Bytes, false);
					checkByte = dt.GetByteArray("monsterAttribute_data_Last");
					SL_FileManager.GetInstance().WriteFileByte("monsterAttribute_data_Last", checkByte.Bytes, false);
				}else if(level_incident_table.Equals(tableName)){// full
					checkByte = dt.GetByteArray("levelincident_data_first");
					SL_FileManager.GetInstance().WriteFileByte("levelincident_data_first", checkByte.Bytes, false);
					checkByte = dt.GetByteArray("levelincident_data_last");
					SL_FileManager.GetInstance().WriteFileByte("levelincident_data_last", checkByte.Bytes, false);
				}else if(checkByte != null){
					SL_FileManager.GetInstance().WriteFileByte(tableName, checkByte.Bytes, false);
				}
			}
			// Reaching this line sets isOK to true whatever the branches set. The method therefore
			// returns false only when an exception is caught, and a name with no matching branch
			// also returns true.
			isOK = true;
		
		}catch(Exception e){
			// Any exception thrown while decoding or writing is logged locally with the table name
			// and sent through LogSender. The result is then whatever isOK held at the throw, true
			// only if a branch had already set it.
			Z_Tools.DebugLogError("Exception handling response G_BaseTableHandler name: "+ tableName +" " + e.Message + " >>> " + e.StackTrace,null);
			LogSender.getInstants().sendLogError("Excption","G_BaseTableHandler: " + e.Message + " >>> " +e.StackTrace + " >>> tableName:" + tableName);
		}
		// getDBInfoResponse queues the table for a resend on false; the local loader ignores the
		// value.
		return isOK;
	}
	
	//旧的返回值，第一次登录回调，载入整个数据库
	public void getAllData(ISFSObject dt){
		// Decodes a reply that carries every table at once as ready-made SFSArrays, not byte
		// arrays, each under its own key such as Npc_list for the npc rows. Each array that is
		// present goes to its control, and missing keys are skipped.
		try{
			// The keys here are separate strings and mostly differ from the table-name constants.
			ISFSArray mainTask = dt.GetSFSArray("Main_Task_Data");
			if(mainTask != null){
				Z_Task_Control.getInstants().reciveFormServer(mainTask);
			}
			
			ISFSArray npcList = dt.GetSFSArray("Npc_list");
			if(npcList != null){
				Z_Npc_control.getInstants().reciveFormServer(npcList);
			}
			
			// 脉轮数据
			ISFSArray pulseListData = dt.GetSFSArray("pulse_List_Data");
			// Missing arrays leave the control's existing data untouched.
			if(pulseListData != null){
				Channel_Data_Control.getInstance().reciveFormServer(pulseListData);
			}
			//道具列表
			ISFSArray Item_Data_List = dt.GetSFSArray("Item_Data_List");
			if(Item_Data_List != null){
				Z_Item_data_Control.getInstants().reciveFormServer(Item_Data_List);
			}
			//强化列表
			ISFSArray StrengthEn_Data_List = dt.GetSFSArray("StrengthEn_Data_List");
			if(StrengthEn_Data_List != null){
				StrenthEn_Data_Control.getInstants().reciveFormServer(StrengthEn_Data_List);
			}
			//宝石镶嵌
			ISFSArray improved_Data_Llist = dt.GetSFSArray("improved_Data_Llist");
			if(improved_Data_Llist != null){
				improved_Data_Control.getInstants().reciveFormServer(improved_Data_Llist);
			}
			//魂系统
			ISFSArray hunchengzhang_Data_List = dt.GetSFSArray("hunchengzhang_Data_List");
			if(hunchengzhang_Data_List != null){
				hunchengzhang_Data_Control.getInstants().reciveFormServer(hunchengzhang_Data_List);
			}
			ISFSArray hunshuxing_Data_list = dt.GetSFSArray("hunshuxing_Data_list");
			if(hunshuxing_Data_list != null){
				hunshuxing_Data_Control.getInstants().reciveFormServer(hunshuxing_Data_list);
			}
			//精通系统
			ISFSArray jingjielv_Data_list = dt.GetSFSArray("jingjielv_Data_list");
			if(jingjielv_Data_list != null){
				jingjielv_Data_Control.getInstants().reciveFormServer(jingjielv_Data_list);
			}
			ISFSArray jingyuanexp_Data_list = dt.GetSFSArray("jingyuanexp_Data_list");
			if(jingyuanexp_Data_list != null){
				jingyuanexp_Data_Control.getInstants().reciveFormServer(jingyuanexp_Data_list);
			}
			ISFSArray jingyuanshengcheng_Data_list = dt.GetSFSArray("jingyuanshengcheng_Data_list");
			if(jingyuanshengcheng_Data_list != null){
				jingyuanshengcheng_Data_Control.getInstants().reciveFormServer(jingyuanshengcheng_Data_list);
			}

			//装备列表
			ISFSArray Equip_List_Data_First = dt.GetSFSArray("Equip_List_Data_First");
			ISFSArray Equip_List_Data_Last = dt.GetSFSArray("Equip_List_Data_Last");
			// initData runs even when both parts are missing, which leaves the equipment control
			// reset but empty.
			Z_Equip_data_Control.getInstants().initData();
			if(Equip_List_Data_First != null){
				Z_Equip_data_Control.getInstants().reciveFormServer(Equip_List_Data_First);
			}
			if(Equip_List_Data_Last != null){
				Z_Equip_data_Control.getInstants().reciveFormServer(Equip_List_Data_Last);
			}
			
			//商店列表
			ISFSArray shop_data_List = dt.GetSFSArray("shop_data_List");
			if(shop_data_List != null){
				Shop_Data_Control.getInstants().reciveFormServer(shop_data_List);
			}
			//角色等级列表
			ISFSArray actorlv_data_list = dt.GetSFSArray("actorlv_data_list");
			if(actorlv_data_list != null){
				Z_Actorlv_data_Control.getInstants().reciveFormServer(actorlv_data_list);
			}
			ISFSArray channelHalo_data_list = dt.GetSFSArray("channelHalo_data_list");
			if(channelHalo_data_list != null){
				Z_ChannelHalo_data_Control.getInstants().reciveFormServer(channelHalo_data_list);
			}
			// The decompose data, the two district-time lists, the job info, the level NPC info
			// and the zone list further down are loaded only in this method; getDBForName has no
			// branch for them.
			ISFSArray decompose_data_list = dt.GetSFSArray("decompose_data_list");
			if(decompose_data_list != null){
				Z_Decompose_data_Control.getInstants().reciveFormServer(decompose_data_list);
			}
			ISFSArray wenhao_data_list = dt.GetSFSArray("wenhao_data_list");
			if(wenhao_data_list != null){
				Z_Wenhao_data_Control.getInstants().reciveFormServer(wenhao_data_list);
			}
			
			ISFSArray channelEnergy_data_list = dt.GetSFSArray("channelEnergy_data_list");
			if(channelEnergy_data_list != null){
				ChannelEnergy_data_Control.getInstants().reciveFormServer(channelEnergy_data_list);
			}
			
			ISFSArray monsterInfo_data_first = dt.GetSFSArray("monsterInfo_data_first");
			ISFSArray monsterInfo_data_last = dt.GetSFSArray("monsterInfo_data_Last");
			// Reset before feeding, as in the split branches of getDBForName.
			Monster_Info_Data_control.getInstants().initData();
			if(monsterInfo_data_first != null){
				Monster_Info_Data_control.getInstants().reciveFormServer(monsterInfo_data_first);
			}
			if(monsterInfo_data_last != null){
				Monster_Info_Data_control.getInstants().reciveFormServer(monsterInfo_data_last);
			}
			ISFSArray monsterAttribute_data_first = dt.GetSFSArray("monsterAttribute_data_first");
			ISFSArray monsterAttribute_data_last = dt.GetSFSArray("monsterAttribute_data_Last");
			// Same reset-then-feed order for the monster attribute parts.
			Monster_Attribute_Data_control.getInstants().initData();
			if(monsterAttribute_data_first != null){
				Monster_Attribute_Data_control.getInstants().reciveFormServer(monsterAttribute_data_first);
			}
			if(monsterAttribute_data_last != null){
				Monster_Attribute_Data_control.getInstants().reciveFormServer(monsterAttribute_data_last);
			}
			
			ISFSArray districtBaseInfo_data = dt.GetSFSArray("districtBaseInfo_data_list");
			if(districtBaseInfo_data != null){
				G_DistrictBaseInfoControl.getInstance().reciveFromServer(districtBaseInfo_data);
			}
			ISFSArray districtTimeInfo_data = dt.GetSFSArray("districtTimeInfo_data_list");
			if(districtTimeInfo_data != null){
				G_DistrictTimeInfoControl.getInstance().reciveFromServer(districtTimeInfo_data);
			}
			ISFSArray levelDistrictInfo_data = dt.GetSFSArray("levelDistrictInfo_data_list");
			if(levelDistrictInfo_data != null){
				G_LevelDistrictInfoControl.getInstance().reciveFromServer(levelDistrictInfo_data);
			}
			
			ISFSArray districtInfo_data = dt.GetSFSArray("portalBaseInfoList");
			if(districtInfo_data != null){
				G_PortalBaseInfoControl.getInstance().reciveFromServer(districtInfo_data);
			}
			
			ISFSArray actorInfo_data = dt.GetSFSArray("z_ActorInfo_data_list");
			if(actorInfo_data != null){
				Z_ActorInfo_data_control.getInstants().reciveFormServer(actorInfo_data);
			}

			ISFSArray skillact = dt.GetSFSArray("Skill_Data_List");
			if(skillact != null){
				Z_Skill_act_data_control.getInstants().reciveFormServer(skillact);
			}
			ISFSArray skillbullet = dt.GetSFSArray("Skill_bullet_Data_List");
			if(skillbullet != null){
				Z_Skill_bullet_data_control.getInstants().reciveFormServer(skillbullet);
			}
			ISFSArray skillmain = dt.GetSFSArray("skill_main_Data_List");
			if(skillmain != null){
				Z_Skill_main_data_control.getInstants().reciveFormServer(skillmain);
			}
			ISFSArray moveData = dt.GetSFSArray("move_Data_List");
			if(moveData != null){
				Z_Moveing_data_control.getInstants().reciveFormServer(moveData);
			}
			ISFSArray map_level_list = dt.GetSFSArray("map_level_list");
			if(map_level_list != null){
				C_Map_Level_Data_Control.getInstance().GetData(map_level_list);
			}
			
			ISFSArray map_monster_list = dt.GetSFSArray("map_monster_list");
			if(map_monster_list != null){
				C_Map_Monster_Data_Control.getInstance().GetData(map_monster_list);
			}
			
			ISFSArray map_monsterlevel_list = dt.GetSFSArray("map_monsterlevel_list");
			if(map_monsterlevel_list != null){
				C_Map_MonsterLevel_Control.getInstance().GetData(map_monsterlevel_list);
			}
			
			ISFSArray map_monsterskill_list = dt.GetSFSArray("map_monsterskill_list");
			if(map_monsterskill_list != null){
				C_Map_MonsterSkill_Control.getInstance().GetData(map_monsterskill_list);
			}
			ISFSArray levelmonster_list = dt.GetSFSArray("levelmonster_list");
			if(levelmonster_list != null){
				G_LevelMonsterInfoControl.getInstance().reciveFromServer(levelmonster_list);
			}
			
			ISFSArray levelscore_list = dt.GetSFSArray("levelscore_list");
			if(levelscore_list != null){
				LevelScoreControl.getInstance().reciveFromServer(levelscore_list);
			}
			
			// Levels and Job
			ISFSArray jobinfo_list = dt.GetSFSArray("jobinfo_list");
			if(jobinfo_list != null){
				 SL_JobInfo_Data_Control.GetInstance().reciveFormServer(jobinfo_list);
			}   
			ISFSArray jobpro_list = dt.GetSFSArray("jobpro_list");
			if(jobpro_list != null){
				 SL_JobProduction_Data_Control.GetInstance().reciveFormServer(jobpro_list);
			}   
			ISFSArray jobskill_list = dt.GetSFSArray("jobskill_list");
			if(jobskill_list != null){
				 SL_JobSkill_Data_Control.GetInstance().reciveFormServer(jobskill_list);
			}   
			ISFSArray state_list = dt.GetSFSArray("state_list");
			if(state_list != null){
				Z_State_data_control.getInstants().GetData(state_list);
			}
			ISFSArray districtTimeInfoList = dt.GetSFSArray("districtTimeInfoList");
			if(districtTimeInfoList != null){
				G_DistrictTimeSettingControl.getInstance().reciveFromServer(districtTimeInfoList);
			}
			//平台基础数据
			ISFSArray goalInfo_list = dt.GetSFSArray("Z_Goal_control");
			if(goalInfo_list != null){
				Z_Goal_control.getInstants().reciveFormServer(goalInfo_list);
			}
			//平台基础数据2
			ISFSArray level_status_List = dt.GetSFSArray("level_status_List");
			if(level_status_List != null){
				C_Level_Status_Control.getInstance().reciveFromServer(level_status_List);
			}
			ISFSArray levelInformationList = dt.GetSFSArray("G_LevelInformation");
			if(levelInformationList != null){
				G_LevelInformationControl.getInstance().reciveFromServer(levelInformationList);
			}
			ISFSArray levelincident_data_first = dt.GetSFSArray("levelincident_data_first");
			ISFSArray levelincident_data_last = dt.GetSFSArray("levelincident_data_last");
			// initData runs whether or not the two incident parts are present.
			G_LevelIncidentControl.getInstance().initData();
			if(levelincident_data_first != null){
				G_LevelIncidentControl.getInstance().reciveFromServer(levelincident_data_first);
			}
			if(levelincident_data_last != null){
				G_LevelIncidentControl.getInstance().reciveFromServer(levelincident_data_last);
			}
			ISFSArray levelUIInformationList = dt.GetSFSArray("G_LevelUIInformationControl");
			if(levelUIInformationList != null){
				G_LevelUIInformationControl.getInstance().reciveFromServer(levelUIInformationList);
			}
			ISFSArray C_Output_World = dt.GetSFSArray("C_Output_World");
			if(C_Output_World != null){
				C_Output_World_Control.getInstants().GetData(C_Output_World, 0);
			}
			ISFSArray C_Output_Individuality = dt.GetSFSArray("C_Output_Individuality");
			if(C_Output_Individuality != null){
				C_Output_Individuality_Control.getInstants().GetData(C_Output_Individuality, 0);
			}
			ISFSArray C_Output_Common = dt.GetSFSArray("C_Output_Common");
			if(C_Output_Common != null){
				C_Output_Common_Control.getInstants().GetData(C_Output_Common, 0);
			}
			
			//平台基础3
			ISFSArray funcList = dt.GetSFSArray("funcList");
			if(funcList != null){
				FuncControl.getInstance().getData(funcList, 0);
			}
			ISFSArray guideList = dt.GetSFSArray("guideList");
			if(guideList != null){
				GuideControl.getInstance().getData(guideList, 0);
			}
			ISFSArray levelNPCInfoList = dt.GetSFSArray("levelNPCInfoList");
			if(levelNPCInfoList != null){
				// This control's GetData also takes 0 as the second argument.
				G_LevelNPCInfoControl.getInstance().GetData(levelNPCInfoList, 0);
			}
			ISFSArray zoneList = dt.GetSFSArray("zoneList");
			if(zoneList != null){
				ZoneControl.getInstance().getData(zoneList, 0);
			}
			ISFSArray lingJiangList = dt.GetSFSArray("lingJiangList");
			if(lingJiangList != null){
				LingJiangDataControl.getInstance().reciveFromServer(lingJiangList);
			}
			
			//玩家每日活动控制
			ISFSArray dailyActivityList = dt.GetSFSArray("dailyActivityList");
			if(dailyActivityList != null){
				dailyActivity_data_control.getInstants().getData(dailyActivityList);
			}
			//商店
			ISFSArray storeDataList = dt.GetSFSArray("storeDataList");
			if(storeDataList != null){
				Store_Data_Control.getInstance().getData(storeDataList, 0);
			}
			//商店
			ISFSArray demonStoreDataList = dt.GetSFSArray("demonStoreDataList");
			if(demonStoreDataList != null){
				DemonStore_Data_Control.getInstance().getData(demonStoreDataList, 0);
			}
			//背包
			ISFSArray bagDataList = dt.GetSFSArray("bagDataList");
			if(bagDataList != null){
				Bag_Data_Control.getInstance().getData(bagDataList, 0);
			}
			ISFSArray resourceList = dt.GetSFSArray("resourceList");
			if(resourceList != null){
				ResourceListControl.GetInstance ().getData(resourceList, 0);
			}
			//情节
			ISFSArray sNpcDataList = dt.GetSFSArray("sNpcDataList");
			if(sNpcDataList != null){
				SNpc_control.getInstants().getData(sNpcDataList, 0);
			}
			//翻牌
			ISFSArray fanpaiDataList = dt.GetSFSArray("fanpaiDataList");
			if(fanpaiDataList != null){
				Fanpai_Data_Control.getInstants().GetData(fanpaiDataList, 0);
			}
			ISFSArray arenaDataList = dt.GetSFSArray("arenaDataList");
			if(arenaDataList != null){
				Arena_Data_Control.getInstance().getData(arenaDataList, 0);
			}
			ISFSArray activityDataList = dt.GetSFSArray("activityDataList");
			if(activityDataList != null){
				Activity_Control.getInstants().getData(activityDataList, 0);
			}
			
			ISFSArray matchDataList = dt.GetSFSArray("matchDataList");
			if(matchDataList != null){
				Match_Data_Control.getInstance().getData(matchDataList, 0);
			}
			
			// Uses the table-name constant as its key, unlike the other keys in this method.
			ISFSArray fututaOutPutList = dt.GetSFSArray(fututaOutPut_table);
			if(fututaOutPutList != null){
				Fututa_OutPut_Data_Control.getInstance().getData(fututaOutPutList, 0);
			}
			
		}catch(Exception e){
		// One exception ends the whole method: arrays already handed over stay loaded, and the
		// remaining ones are skipped. The error is logged locally and sent through LogSender.
		Z_Tools.DebugLogError("Exception handling response: " + e.Message + " >>> " + e.StackTrace,null);
		LogSender.getInstants().sendLogError("Excption","G_BaseTableHandler: " + e.Message + " >>> " + e.StackTrace);
		}
	}
}
