/*
 * Keeps one client-side queue of outgoing SmartFox requests and routes every server response to a
 * handler that updates player managers, static flags and UI. Callers enqueue an ISFSObject through
 * addANewMessage, which stamps it with a rolling sendMessageID. updata adds Time.deltaTime on each
 * call; it sends pending packs and logs those left too long without a reply. Packs whose type has
 * bit 1 set and bit 8 clear go out one at a time behind the sendQueueState gate; the others go out
 * as soon as updata sees them. serverDidCallBack reads the echoed ID, dispatches on the cmd
 * string, then removes the matching pack and reopens the gate, also when a handler throws.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Sfs2X.Entities.Data;

public partial class ServerSendList
{
    /// <summary>
    /// Shared instance, created on first use by getInstants.
    /// </summary>
    public static ServerSendList Instants = null;
    /// <summary>
    /// Gate for one-at-a-time packs. 0 means free; 1 means such a pack was sent and its reply has
    /// not been processed yet. updata sets it and serverDidCallBack resets it.
    /// </summary>
    public int sendQueueState = 0;
    /// <summary>
    /// Next ID to stamp into a request. It runs from 1 to 1000000 and then wraps to 1, and the
    /// server echoes it as sendMessageID so the reply can find its pack.
    /// </summary>
    public int curMessageID = 1;
    /// <summary>
    /// Pending MessagePack objects in enqueue order. A pack stays here until its reply is handled
    /// or, for bit-4 packs, until updata has sent it.
    /// </summary>
    private ArrayList sendMessage = new ArrayList();
    public List<InfoCount> tmp_infoCountList = new List<InfoCount>();

    #region event declare
    public event System.Action onAgreeFriend;
    #endregion

    /// <summary>
    /// Creates the instance on the first call and returns that same object afterwards; clearMessage
    /// empties it rather than replacing it.
    /// </summary>
    public static ServerSendList getInstants()
    {
        if (ServerSendList.Instants == null)
        {
            ServerSendList.Instants = new ServerSendList();
        }
        return ServerSendList.Instants;
    }
	
	/// <summary>
	/// Describes only the head of the queue for diagnostics, and returns an empty string when
	/// nothing is queued.
	/// </summary>
	public string currentMessageInfo()
	{
		string outInfo = string.Empty;
			
		if( this.sendMessage.Count > 0 )
		{
			MessagePack tM = this.sendMessage[0] as MessagePack;
			
			outInfo = "MsgSend:"+tM.serverName+" type:"+tM.type+" sendType:"+this.sendQueueState+" id:"+tM.messageID+" state:"+tM.messageState +"\n";
		}
	
        return outInfo;
    }
	
	/// <summary>
	/// Drops every pending pack, reopens the gate and restarts IDs at 1. Replies to dropped
	/// requests are still dispatched by cmd.
	/// </summary>
	public void clearMessage()
	{
		this.sendQueueState = 0;
		this.curMessageID = 1;
		this.sendMessage.Clear();
	}
	
	/*从游戏内部向服务器发送消息，type定义了消息的状态，消息可以穿插发送和顺序发送*/
    public void addANewMessage(string serverName,ISFSObject sfso)
    {
		
			this.addANewMessage(1, serverName, sfso, null);
			
			return;
	}
	
	public void addANewMessage(int type, string serverName,ISFSObject sfso)
	{
		
			this.addANewMessage(type, serverName, sfso, null);
			
			return;
	}
	
	/// <summary>
	/// Writes the current ID into the payload before queuing, so the reply carries it back. The
	/// pack starts in state 0, which updata treats as not yet sent. Example: with curMessageID at
	/// 1000000 the pack gets 1000000; the counter then becomes 1000001, exceeds the limit and
	/// resets to 1.
	/// </summary>
	public void addANewMessage(int type, string serverName,ISFSObject sfso,object ob)
	{
		sfso.PutInt("sendMessageID",this.curMessageID);
		
		MessagePack tM = new MessagePack();
		
		tM.initMessagePack(type, 0, serverName, sfso, this.curMessageID);
		
		tM.ob = ob;
		
		int num = this.sendMessage.Add(tM);
		
        this.curMessageID++;

        if (this.curMessageID > 1000000)
        {
            this.curMessageID = 1;
        }
	}
	
	/// <summary>
	/// Makes one pass over the queue per call. Example: with three type-1 packs in state 0 and the
	/// gate at 0, the first is sent and closes the gate, so the other two wait for later passes
	/// after its reply reopens it.
	/// </summary>
	public void updata()
	{
		foreach(MessagePack tM in this.sendMessage)
		{
			// Bit 1 with bit 8 clear means one-at-a-time. Bit 1 with bit 8 set is never sent by
			// this loop.
			if( ( tM.type & 1 ) != 0)
			{
				if( ( tM.type & 8 ) == 0)
				{
					
					// Both checks are needed: the gate blocks a second such pack, and messageState
					// 0 keeps the same pack from being sent twice.
					if(this.sendQueueState == 0 && tM.messageState == 0)
					{
						tM.send(SConnectionGUI.smartFox);
						
						this.sendQueueState = 1;
					}
				}
			}
			else
			{
				// Packs without bit 1 ignore the gate and are sent as soon as they are seen in
				// state 0.
				if( tM.messageState == 0 )
				{
					tM.send(SConnectionGUI.smartFox);
					
					// Bit-4 packs leave the queue right after send reports state 1, instead of
					// waiting for a reply. The break is required because removing from the
					// ArrayList invalidates the running foreach enumerator.
					if(((tM.type & 4) != 0) && tM.messageState == 1)
					{
						this.sendMessage.Remove(tM);
						break;
					}
				}
			}
			
			// State 1 is read as sent and awaiting a reply. The wait time grows by each frame's
			// delta until the reply removes the pack.
			if( tM.messageState == 1 )
			{
				tM.sendTime += Time.deltaTime;
				
				// After 50 seconds without a reply the timeout is logged locally and remotely. The
				// pack stays queued, so the report repeats on later passes, and the break skips
				// the rest of the queue for this pass.
				if( tM.sendTime > 50.0f )
				{
					C_NewbieGuideManager.SetBreakLine(1,"1");
					
					Z_Tools.DebugLogError("send message time out!!"+"MsgSend:"+tM.serverName+" type:"+tM.type+" sendType:"+this.sendQueueState+" id:"+tM.messageID+" mstate:"+tM.messageState, null);
					
					LogSender.getInstants().sendLogError("Exception","MsgSend:"+tM.serverName+" type:"+tM.type+" sendType:"+this.sendQueueState+" id:"+tM.messageID+" mstate:"+tM.messageState);
					break;
				}
			}
		}
	}
	
    /// <summary>
    /// Response entry point. The handler runs first, and only afterwards is the pack with the
    /// echoed ID removed and the gate reopened, so during a handler sendQueueState is still 1 if
    /// its request was one-at-a-time.
    /// </summary>
    public void serverDidCallBack(Sfs2X.Core.BaseEvent evt)
	{
		// -1 marks a reply with no echoed ID. IDs from addANewMessage are at least 1, so -1
		// matches no pack.
		int tmpID = -1;
		
		try
		{
			string cmd = (string) evt.Params["cmd"];
			ISFSObject dt = (SFSObject) evt.Params["params"];

			if(dt.ContainsKey("sendMessageID"))
			{
				tmpID = dt.GetInt("sendMessageID");
			}
			
			MessagePack tMp = null;
			
			if(tmpID > 0)
			{
				foreach(MessagePack tM in this.sendMessage)
				{
					if(tM.messageID == tmpID)
					{
						tMp = tM;
		 				break;	
		 			}
				}
 			}

			// The DB table reply is forwarded only when m_result is positive.
			if(cmd == "getDBInfo")
			{
				if(dt.GetInt("m_result") > 0)
					HandleDb(dt);
			}
			else if(cmd == "PlayerInfo")
			{
				// Records the command on NetworkManager, loads the own player, and only then lets
				// the activity bonus manager read from the freshly loaded manager, so this order
				// must stay.
				NetworkManager.getInstants().getAServerMessage = cmd;
				
				HandlePlayerInfo(dt,true);
				
				Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().getData(Z_Player_Manager.getInstants());
			}
			else if(cmd == "Playersoul")
			{
				HandlePlayerSoul(dt);
			}
			else if(cmd == "playerUseItem")
			{
				HandleUseItemInfo(dt);
			}
            else if (cmd == "playerUseBattleItem")
            {
                HandleUseBattleItemInfo(dt);
            }
			else if(cmd == "PlayerEquip")
			{
				HandlePlayerEquip(dt);
			}
			else if(cmd == "playerJingJieInfo")
			{
				HandlePlayerJingjieInfo(dt);
			}
			else if(cmd == "ShopEvent")
			{
				HandleShopEvent(dt);
			}
			else if(cmd == "LoginIn")
			{
				HandleLoginInEvent(dt);
			}
			else if(cmd == "playerPulseInfo")
			{
				HandlePlayerPulseInfo(dt);
			}
			else if(cmd == "TaskInfo")
			{
				HandleTaskInfo(dt);
			}
			else if(cmd == "time")
			{
				HandleServerTime(dt);
			}
            else if (cmd == "paihang")
			{
                HandlePaihang(dt);
            }
            else if (cmd == "HangUp")
            {
                HandleHangUpEvent(dt);
            }
            else if (cmd == "playerChengjiu")
            {
                HandleGetChengjiu(dt);
            }
            else if (cmd == "playerDoushi")
            {
                HandleGetDouShi(dt);
            }
            else if (cmd == "equipItem")
            {
                HandleEquipItemEvent(dt);
            }
            else if (cmd == "playerOpenIcon")
            {
                HandleOpenIconEvent(dt);
            }
            else if (cmd == "playerSaveNewStep")
            {
                HandleSaveNewStepEvent(dt);
            }
            else if (cmd == "playerMail")
            {
                HandlePlayerMail(dt);
            }
            else if (cmd == "PlayerSceneInfo")
            {
                handlePlayerSceneInfo(dt);
            }
			else if(cmd == "PlayerLevelState")
			{
				Z_Player_Manager.getInstants().getLevelStateData().ReceiveCallBack(dt);
			}
			else if(cmd == "PlayerTradeLine")
			{
				Z_Player_Manager.getInstants().getPlayerTradeInfoManager().RecvServerCallBack(dt);
			}
			else if(cmd == "PlayerStateDiagram")
			{
				Z_Player_Manager.getInstants().getStateDiagramAllInfoManager().RecvServerCallBack(dt);
			}
			else if(cmd == "TransformInfo")
			{
				handlePlayerTransformInfo(dt);
			}
			else if(cmd == "playerSkillInfo")
			{
				handlePlayerSkill(dt);
			}
			else if(cmd == "getTheOtherPlayerInfo")
			{
				handleGetTheOtherPlayerInfo(dt);
			}
			else if(cmd == "SwichZone")
			{
				handleSwichZone(dt);
			}else if(cmd == "PlayerJoinCityInfoHandler")
			{
			}else if(cmd == "userLeaveRoom")
			{
				handleUserLeaveRoom(dt);
			}else if(cmd == "GameBounsSystem")
			{
				handleGameBounsSystem(dt);
			}else if(cmd == "uploadplayerTouXiangInfo")
			{
				handleUploadTouXiangInfo(dt);
			}else if(cmd == "userInfoSendHandler")
			{
				handleTeamUserInfoRecive(dt);
			}else if(cmd == "verfiyBuyIapStore")
			{
				handleVerfiyBuyIapStore(dt);
			}else if(cmd == "sendMsgToGM")
			{
				handleSendMsgToGM(dt);
			}else if(cmd.Equals("GMToolsHandler"))
			{
				ChatManager.getInstance().GMToolsHandler(dt);
			}else if(cmd == "ExchangeSystem")
			{
				SL_ExchangeManager.GetInstance().RecvServerCallBack(dt);
			}else if(cmd == "playerActivity")
			{
				handlePlayerActivity(dt);
			}else if (cmd == "playerFututa"){
				handlePlayerFututa(dt);
			}else if (cmd == "playerJiesuo"){
				handlePlayerJiesuo(dt);
			}else if(cmd.Equals("ClientGetInfomation")){
				SL_ClientGetInfomation.GetInstance().RecvServerCallBack(dt);
			}
			else if(cmd.Equals("sendPlayerStatusToOtherPlayer"))
			{
				handleSendPlayerStatusToOtherPlayer(dt);
			}
			else if(cmd == "playerRewardGift")
			{				
				HandlePlayerRewardGift(dt);		
			}else if(cmd == "levelOpenCheck")
			{
				G_SceneManager.handleLevelOpenCheck(dt);
			}
			else if(cmd=="updataPlayerInfo")
			{
				handleupdataPlayerInfo(dt);
			}
			else if(cmd=="ServerPushInfo")
			{
				handleServerPushInfoUpdata(dt);
			}
			else if(cmd == "activityNotify")
			{
				HandleActivityNotify(dt);
			}
			else if(cmd == "playerVipReward")
			{
				HandleVipReward(dt);
			}else if(cmd == "playerRefreshPower")
			{
				HandleRefreshPowerEvent(dt);
			}else if( cmd == "playerTanBao" )
			{
				handlePlayerTanBao(dt);
			}
			else if (cmd == "requestTableVersion")
			{
				handleRequestTableVersion(dt);
			}
			else if (cmd == "PlayerHireApcHandler") {
				handlePlayerHireApcHandler (dt);
			}
			else if (cmd == "cangbaoConsume") {
				handleCangbaoConsume(dt);
			}else if (cmd == "forceOffLine") {
				handleForceOffLine(dt);
			}
			else if(cmd == "cangbaoBuyTimes"){
				handleCangbaoBuyTimes(dt);
			}
			else if(cmd == "enterLevelNum" ){
				handleEnterLevelNumHandler(dt);
			}
			else if(cmd == "playerGetAward" ){
				handlegetlibao(dt);
			}
			else if(cmd == "getLevelAttribute") {
				handleGetLevelAttributeHandler(dt);
			}
			else if(cmd == "equipItemWhenRemove" ){
				handleEquipItemWhenRemove(dt);
			}else if(cmd == "everyDayTask"){
				handlezhiinfo(dt);
			}
			else if(cmd == "getLevelTotalScore") {
				handleGetLevelTotalScoreHandler(dt);
			}
			else if(cmd == "firstPayGift") {
				HandleFirstPayGift(dt);
			}
			else if(cmd == "downloadReward") {
				HandleDownloadReward(dt);
			}
			else if(cmd == "luandou") {
				HandleLuandou(dt);
			}
			else if(cmd == "blackmarket") {
				HandleBlackMarket(dt);
			}
			else if(cmd == "tianjiReward") {
				HandleTianjiReward(dt);
			}
			else if(cmd == "playerQiandao") {
				HandleQiandao(dt);
			}
			else if(cmd == "lianqige") {
				HandleLianqige(dt);
			}
			else if(cmd == "chenghao") {
				HandleChenghao(dt);
			}
			else if(cmd == "duanzao") {
				HandleDuanzao(dt);
			}
			else if(cmd == "worldBoss") {
				HandleWorldBoss(dt);
			}
			else if(cmd == "touzi") {
				HandleTouzi(dt);
			}
			else if(cmd == "tempVip") {
				HandleTempVip(dt);
			}
			else if(cmd == "scVipLibao"){
				HandleShouChongVipLibao(dt);
			}
			else if(cmd == "tupo"){
				HandleTupo(dt);
			}else if (cmd == "husong")
			{
				HandleHusong(dt);
			}else if(cmd == "functionData")
			{
				HandleFunctionData(dt);
			}
			else if (cmd.Equals("inviteFriend"))
			{
				HandleInviteFriend(dt);
			} else if (cmd.Equals("ACTIVITYMESSAGE")) {				
				ActivityMessageHandler.INSTANCE.ActivityTransition (dt);
			} else if (cmd.Equals ("playerUseItemCommon")) {
				BonusMessageHandler.INSTANCE.HandleplayerUseItemCommon (dt);
			} else if (cmd.Equals ("BMB_MSG_HANDLER")) {
				BonusMessageHandler.INSTANCE.execute (dt);
			}
			else if (cmd.Equals ("ServerOpenAwardHandler"))
			{
                ServerOpenAwardHandler.ServerOpenAwardCallBack(dt);
			}
			else 
			{
				// Unknown commands only log a warning; the queued pack carrying their ID is still
				// removed below.
				Debug.LogWarning("检查这个协议有没有用,cmd:"+cmd);
			}
			
			// Releases the pack this reply answers. One-at-a-time packs reopen the gate, and every
			// matched pack leaves the queue; the break stops the foreach over the changed list.
			if(tmpID > 0)
			{
				foreach(MessagePack tM in this.sendMessage)
				{
					if(tM.messageID == tmpID)
					{
						if( ( tM.type & 1 ) != 0)
						{
							if( ( tM.type & 8 ) == 0)
							{
								if(this.sendQueueState == 1)
								{

									this.sendQueueState = 0;
								}
							}
						}
						
						this.sendMessage.Remove(tM);
		 				break;	
		 			}
				}
 			}
		}
		catch(System.Exception exc)
		{
			// A throwing handler still has its pack released and the gate reopened, so one failing
			// reply does not hold the one-at-a-time queue closed.
			Debug.LogError("Exception handling response: "+ exc.Message + " >>> \n" + exc.StackTrace);
		    // When no sendMessageID arrived, tmpID is -1 here, no pack matches, and the exception
		    // is logged only locally. The remote log goes out on a match or when the echoed ID was
		    // 0.
		    if(tmpID != 0)
			{
				foreach(MessagePack tM in this.sendMessage)
				{
					if(tM.messageID == tmpID)
					{
						if( ( tM.type & 1 ) != 0)
						{
							if( ( tM.type & 8 ) == 0)
							{
								if(this.sendQueueState == 1)
								{

									this.sendQueueState = 0;
								}
							}
						}
						
						this.sendMessage.Remove(tM);
		 				
						LogSender.getInstants().sendLogError("Excption","Exception handling response: "+ exc.Message + " >>> " + exc.StackTrace);
						break;	
		 			}
				}
			}
			else
			{
				LogSender.getInstants().sendLogError("Excption","Exception handling response: "+ exc.Message + " >>> " + exc.StackTrace);
			}
		}
    }

	public void SavetoLocalData(ISFSArray sfsa)
	{

    }

    public void HandleDb(ISFSObject dt)
    {
        G_BaseTabelHandler.getInstance().getDBInfoResponse(dt);
    }

	/// <summary>
	/// Dispatches task replies on the method string. success is true only when Reslut equals 1,
	/// while FinishLogic also keeps the raw value.
	/// </summary>
	public void HandleTaskInfo(ISFSObject dt)
	{
		string methodname = dt.GetUtfString("method");
		int result = dt.GetInt("Reslut");
		bool success = false;
		if(result == 1)
		{
			success = true;
		}
		else
		{
			success = false;
		}
		if(methodname.Equals("SetTrack"))
		{
		}
		else if(methodname.Equals("PlayerAddTask"))
		{
			// The result and the received flag are left in static fields on
			// Z_TaskCompleteMonoManager rather than passed to a callback.
			Z_TaskCompleteMonoManager.g_result = success;
			Z_TaskCompleteMonoManager.g_reciveaddtask = true;
		}
		else if(methodname.Equals("PlayerGiveUpTask"))
		{
			Z_TaskCompleteMonoManager.g_result = success;
			Z_TaskCompleteMonoManager.g_recivegiveup = true;
		}
		else if(methodname.Equals("FinishLogic"))
		{
			int exp = 0;
			int money = 0;
			int diamond = 0;
			Z_TaskCompleteMonoManager.g_resulttype = result;
			Z_TaskCompleteMonoManager.g_result = success;
			Z_TaskCompleteMonoManager.g_recivefinishtask = true;
			// Exp, Money and Diamond are optional. A missing key leaves its amount at 0, and that
			// 0 is still passed to the tip.
			if(dt.ContainsKey("Exp"))
			{
				exp = dt.GetInt("Exp");
				Z_Player_Manager.getInstants().getPlayeInfo().AddExp(exp);
			}
			if(dt.ContainsKey("Money"))
			{
				money = dt.GetInt("Money");
				Z_Player_Manager.getInstants().getPlayeInfo().AddMoney(money);
			}
			if(dt.ContainsKey("Diamond"))
			{
				diamond = dt.GetInt("Diamond");
				Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(diamond);
			}
			// removeItem is a required key. Its ID is kept out of the reward display but is still
			// added to the package below.
			int removeItem = dt.GetInt("removeItem");
			int removeItemNum = dt.GetInt("removeItemNum");
			ISFSObject goodsNum = new SFSObject();
			ArrayList itemlist = new ArrayList();
			// Goods layout: a count, then that many items, each parsed by itemObject.GetData,
			// which returns the next index. After that come a second count and that many ID and
			// amount pairs. Example: a tail of 2, 101, 3, 205, 1 gives goodsNum entries 101→3 and
			// 205→1.
			ISFSArray goods = dt.GetSFSArray("Goods");
			if(goods != null)
			{
				int index = 0;
				int num = goods.GetInt(index++);
				for(int i=0;i<num;i++)
				{
					itemObject item = new itemObject();
					index = item.GetData(goods,index);
					if(item.basicID != removeItem)
					{
						itemlist.Add(item);
					}
					// Every parsed item, the removeItem one included, goes into the package.
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(item,Z_Player_Manager.getInstants(),true);
				}
				num = goods.GetInt(index++);
				for(int i=0;i<num;i++)
				{
					itemObject item = new itemObject();
					item.basicID = goods.GetInt(index++);
					item.num = goods.GetInt(index++);
					if(item.basicID != removeItem)
					{
						goodsNum.PutInt(item.basicID.ToString(), item.num);
					}
				}
			}
			// Result 2 still applies the rewards but shows no tip.
			if(result != 2)
			{
				Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), itemlist, goodsNum, money, 0, diamond, exp, 0, 0, true);
			}
		}
		else if(methodname.Equals("RequestDialyTask"))
		{
			// The flags are set before parsing. The array is read only on success, as a count
			// followed by that many task IDs.
			ISFSArray sfsa = dt.GetSFSArray("dailydata");
			C_DailyTaskManager.g_result = success;
			C_DailyTaskManager.g_dailychange = true;
			if(success)
			{
				int index = 0;
				int num = sfsa.GetInt(index++);
				ArrayList taskList = new ArrayList();
				for(int i=0;i<num;i++)
				{
					taskList.Add(sfsa.GetInt(index++));
				}
				Z_Player_Manager.getInstants().getPlayer_QuestInfo().RefreshTask(taskList);
			}
		}
		else if(methodname.Equals("debugTask"))
		{
		}
		else if(methodname.Equals("updataTaskState"))
		{
			if(result > 0)
			{
				Z_Player_Manager.getInstants().getPlayer_QuestInfo().SetTaskState();
			}
		}
		else if(methodname.Equals("updataTaskStates"))
		{
		}
		else if(methodname.Equals("refreshDailyTask"))
		{
			if(result > 0)
			{
				// Data holds a count, that many task IDs, then the refresh time as a long.
				// Example: 2, 11, 12, t refreshes tasks 11 and 12 and stores t.
				ISFSArray sfsa = dt.GetSFSArray("Data");
				int index = 0;
				int num = sfsa.GetInt(index++);
				ArrayList taskList = new ArrayList();
				for(int i=0;i<num;i++)
				{
					taskList.Add(sfsa.GetInt(index++));
				}
				long refreshTime = sfsa.GetLong(index++);
				Z_Player_Manager.getInstants().getPlayer_QuestInfo().RefreshTask(taskList);
				Z_Player_Manager.getInstants().getPlayer_QuestInfo().current_Daily_Quest_refreshtime = refreshTime;
				C_DailyTaskManager.g_result = true;
				C_DailyTaskManager.g_timerefreshdaily = true;
			}
			else
			{
				// Failure still raises g_timerefreshdaily, with g_result false.
				C_DailyTaskManager.g_result = false;
				C_DailyTaskManager.g_timerefreshdaily = true;
			}
		}
	}

	private void HandleServerTime(ISFSObject dt)
	{
		long serverTime = dt.GetLong("t");
		TimeManager.InstanceForMainZone.Synchronize(serverTime);
	}

	/// <summary>
	/// Loads a player from the payload and returns the manager holding it. With isSelf, the
	/// singleton is reused and Init is called first. A payload whose u_id matches the own player
	/// fills the singleton without Init. Any other u_id gets a fresh manager. Each section is
	/// optional and is parsed from index 0.
	/// </summary>
	public static Z_Player_Manager HandlePlayerInfo(ISFSObject dt, bool isSelf)
	{
		string uid = dt.GetUtfString("u_id");
		Z_Player_Manager manager = null;
		if(isSelf)
		{
			manager = Z_Player_Manager.getInstants();
			manager.Init();
		}
		else if(Z_Player_Manager.getInstants().getU_id().Equals(uid))
		{
			manager = Z_Player_Manager.getInstants();
		}
		else
		{
			manager = new Z_Player_Manager();
			manager.Init();
		}
		manager.setU_id(uid);
		if(dt.ContainsKey("BasicData"))
		{
			ISFSArray sfsa = dt.GetSFSArray("BasicData");
			// BasicData replaces the basic info object with a new one before parsing, rather than
			// updating the existing one.
			manager.setPlayeInfo(new Z_Player_basicInfo(manager));
			manager.getPlayeInfo().GetData(sfsa,0);
		}
		if(dt.ContainsKey("taskdata"))
		{
			ISFSArray sfsa = dt.GetSFSArray("taskdata");
			manager.getPlayer_QuestInfo().GetData(sfsa,0);
		}
		if(dt.ContainsKey("JingjieData"))
		{
			ISFSArray sfsa = dt.GetSFSArray("JingjieData");
			manager.getJingjieManager().GetData(sfsa,0);
		}
		if(dt.ContainsKey("PackageData"))
		{
			ISFSArray sfsa = dt.GetSFSArray("PackageData");
			manager.getPlayer_PackageInfo().GetData(sfsa,0);
		}
		if(dt.ContainsKey("itemData"))
		{
			ISFSArray sfsa = dt.GetSFSArray("itemData");
			manager.getPlayer_ItemInfo().GetData(sfsa,0);
		}
		if(dt.ContainsKey("pulseInfo"))
		{
			ISFSArray sfsa = dt.GetSFSArray("pulseInfo");
			manager.getGAcupointDynamicDataControl().getData(sfsa,0);
		}
		if(dt.ContainsKey("LevelStateInfo"))
		{
			ISFSArray sfsa = dt.GetSFSArray("LevelStateInfo");
			manager.getLevelStateData().GetData((SFSArray)sfsa,0);
		}
		if(dt.ContainsKey("skillInfo"))
		{
			ISFSArray sfsa = dt.GetSFSArray("skillInfo");
			manager.getSkillManager().getData((SFSArray)sfsa,0,manager);
		}
		if(dt.ContainsKey("InfoCountData"))
		{
			ISFSArray sfsa = dt.GetSFSArray("InfoCountData");
			manager.getPlayerinfoCount().getData(sfsa,0,manager);
		}
		if(dt.ContainsKey("chenghaoInfo"))
		{
			ISFSArray sfsa = dt.GetSFSArray("chenghaoInfo");
			manager.GetChengHaoManager().getData(sfsa,0);
		}
		// Own-player extras run after every section is parsed, so items loaded from itemData exist
		// before InitEquipInfo.
		if(isSelf)
		{
			bool passOneDay = dt.GetBool("passOneDay");
			// passOneDay is only ever set to true here, never cleared.
			if(passOneDay)
			{
				PlayerDevID.getInstants().passOnDay = passOneDay;
			}
			if(Z_Player_Manager.getInstants() != null)
			{
				ArrayList itemList = Z_Player_Manager.getInstants().getPlayer_ItemInfo().itemList;
				foreach(itemObject item in itemList)
				{
					if(item.type == 1)
					{
						item.InitEquipInfo();
					}
				}
				Z_Player_Manager.getInstants().getPlayer_GuideFunctionInfo().init(Z_Player_Manager.getInstants());
				Z_Player_Manager.getInstants().getPlayer_GuideInfo().init();
				if(dt.ContainsKey("playerDailyBouns"))
				{
					ISFSArray sfsa = dt.GetSFSArray("playerDailyBouns");
					playerDailyBouns.getInstants().getData(sfsa,0);
				}
			}
		}
		return manager;
	}
	
	public void HandlePlayerSoul(ISFSObject dt)
	{
		string methodname = dt.GetUtfString("method");
		if(methodname.Equals("SwallSoulEater"))
		{
			// A failed swallow only hides the wait dialog and returns, skipping material removal
			// and stats.
			if(!dt.GetBool("m_result"))
			{
				C_WaiteControl.HideDialog();
				return;
			}
			// Consumed materials go through getGoods one by one, using the same count-then-items
			// layout as the other payloads.
			if(dt.ContainsKey("usedCailiao"))
			{
				ISFSArray sfsa= dt.GetSFSArray("usedCailiao");
				int index=0;
				int num;
				num=sfsa.GetInt(index++);
				for(int i=0;i<num;i++)
				{
					itemObject item=new itemObject();
					index=item.GetData(sfsa,index);
					Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(item,Z_Player_Manager.getInstants(),true);
				}
				int usenum=dt.GetInt("useNum");
			}
			// Selection 0 reports the result, type, level and exp through static fields on
			// C_SoulEaterManager. Any other selection records world event TYPE15 and calls
			// finishxiangqian. Both paths then count one DailyActive_ShiHun action.
			if(C_ShiHunPanelManager.getInstance().m_selectindex==0)
			{
				C_SoulEaterManager.g_result = dt.GetBool("m_result");
				C_SoulEaterManager.g_type = dt.GetInt("m_type");
				C_SoulEaterManager.g_lv = dt.GetInt("m_lv");
				C_SoulEaterManager.g_exp = dt.GetInt("m_exp");
				
				C_SoulEaterManager.g_recivetushi = true;
			}
			else
			{
				Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15,4,1,0);
				C_ShiHunPanelManager.getInstance().m_xiangqianmanager.finishxiangqian();
			}
			Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_ShiHun, 0, 1);
		}
		else if(methodname.Equals("ReciveCheckinfo"))
		{
			bool ReciveCheck = dt.GetBool("ReciveCheck");
 		}
		else if(methodname.Equals("SoulRemove"))
		{
			bool result = dt.GetBool("m_result");
			C_ShiHunPanelManager.getInstance().m_xiangqianmanager.moveend(result);
			C_WaiteControl.HideDialog();
			
		}
	}
	/// <summary>
	/// The wait dialog is hidden for every result, including failures.
	/// </summary>
	public void HandlePlayerRewardGift(ISFSObject dt)
	{
		int result = dt.GetInt("result");
		if(result==1)
		{
			Z_Player_basicInfo playerinfo=Z_Player_Manager.getInstants().getPlayeInfo();
			// Flips every occurrence of @[0 to @[1 in the status string; for example, a@[0b@[0
			// becomes a@[1b@[1.
			string giftStatus=playerinfo.getGiftStatus().Replace("@[0","@[1");
			playerinfo.setGiftStatus(giftStatus);
			
			// Parsed items are handed only to G_Lv5AwardManager, and only when it exists; they are
			// not added to the package here.
			ISFSArray arr=dt.GetSFSArray("sfarry");
			List<itemObject> itemlist=new List<itemObject>();
			int index=0;
			int num=arr.GetInt(index++);
			for(int i=0;i<num;i++)
			{
				itemObject item=new itemObject();
				index=item.GetData(arr,index);
				itemlist.Add(item);
			}
			if(null!=G_Lv5AwardManager.instance)
			{
				G_Lv5AwardManager.instance.AcceptServerResponse(itemlist);
			}
		}
		else
		{
			
		}
		C_WaiteControl.HideDialog();
	}
	
	/// <summary>
	/// On result 1, items enter the package and a tip is built from the reward text of activity
	/// kind 6. Result 2 shows the bag-space tip. The dialog is hidden in all cases.
	/// </summary>
	public void HandleFirstPayGift(ISFSObject dt)
	{
		int result = dt.GetInt("result");
		if(result==1)
		{
			int gold=dt.GetInt("gold");
			ISFSArray arr=dt.GetSFSArray("sfarry");
			List<itemObject> itemlist=new List<itemObject>();
			int index=0;
			int num=arr.GetInt(index++);
			for(int i=0;i<num;i++)
			{
				itemObject item=new itemObject();
				index=item.GetData(arr,index);
				Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(item,Z_Player_Manager.getInstants(),true);
			}
			Activity_Data act = Activity_Control.getInstants().getActivityDataByKind(6);
			// Each colon-separated segment parses into ints: [0] is a goods ID, with 0 shown as
			// the tongqian label, and [1] is the count. Example: {0,500} and {1001,2} build
			// tongqian*500, then the name of 1001*2, before the last comma is cut.
			string[] rewardGoodsInfo = act.getReward1().Split(':');
			string tip = Z_Tools.ui_chars_get("huode") + ":";
			string propName = string.Empty;  
			int propCount = 0 ;
			for(int i=0;i<rewardGoodsInfo.Length;i++)
			{
				int[] goodsInfo = Z_Tools.SplitStringToIntArray(rewardGoodsInfo[i]);
				if(goodsInfo[0] != 0 )
				{
					propName = Z_Tools.GetGoodsNameByID(goodsInfo[0],true);
					propCount = goodsInfo[1] ;
					
				}else
				{
					propName = Z_Tools.ui_chars_get("tongqian");
					propCount = goodsInfo[1] ;
				}
				
				tip +=  propName + "*" + propCount +","; 
				
			}
			//^_^ 这里显示首次充值后领取时获得的道具信息列表 
			Z_Tip_Manager.getInstants().StartTipLabel(tip.Substring(0,tip.Length - 1) ,0.0f, false);
			Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(gold);
			// Marks gift status index 1 and raises the two static update flags.
			Z_Player_Manager.getInstants().getPlayeInfo().setGiftStatusByIndex(1,1);
			Z_ShouChongUIManager.isUpdateShouChongUI = true;
			Z_Hall_MonoManager.isUpdateShouChongBtn = true;
		}
		if(result==2)
		{	
			Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"),0.0f, false);
		}else
		{
			
		}
		C_WaiteControl.HideDialog();
	}
	
	public void HandleDownloadReward(ISFSObject dt)
	{
		Debug.LogError("XXXXXXXXXXXXX   HandleDownloadReward ");
		// The dialog is hidden before the result is checked, so failures also close it.
		C_WaiteControl.HideDialog();
		int result = dt.GetInt("result");
		if(result==1)
		{
			int type = dt.GetInt("type");
			ISFSArray arrayIndex=dt.GetSFSArray("addIndex");
			ISFSArray arrayDiamond=dt.GetSFSArray("addDiamond");
			Z_Player_basicInfo playerinfo=Z_Player_Manager.getInstants().getPlayeInfo();
			string str = string.Empty;
			// addIndex and addDiamond are read as parallel arrays by position. Example: indexes
			// 3,4 with diamonds 10,20 add 30 diamonds, set status indexes 3 and 4 to 1 and build
			// two lines.
			for(int i=0,count=arrayIndex.Size();i<count;i++)
			{
				int curIndex = arrayIndex.GetInt(i);
				int curDiamond = arrayDiamond.GetInt(i);
				playerinfo.AddActorDiamond(curDiamond);
				Debug.LogError("XXXXXXX "+curIndex);
				playerinfo.setGiftStatusByIndex(curIndex,1);
				str += Z_Tools.ui_chars_get("xuanshi") + "X"+curDiamond +"\n";
			}
			if(!string.IsNullOrEmpty(str))
			{
				// Cuts the trailing newline left by the loop.
				str = str.Substring(0,str.Length -1);
				Z_Tip_Manager.getInstants().StartTipLabel(str,0.0f,false);
			}
			if(G_AssetLoadPanelManager.isExist())
			{
				// The panel is told only when it exists, and gets each download award state as
				// true when it equals 1.
				G_AssetLoadPanelManager.getInstance().acceptServerResponse(playerinfo.startDownloadAwardState == 1,playerinfo.finishDownloadAwardState == 1);
			}
		}else
		{
			C_NewbieGuideManager.SetBreakLine(2,"21");
		}
	}

    //解析排行榜数据
    public void HandlePaihang(ISFSObject dt)
    {
        // When the rank panel does not exist, the reply data is dropped.
        if (G_RankListPanelManager.isExist())
        {
            G_RankListPanelManager.getInstance().acceptServerDataList(dt);
        }
    }

	//解析活动开启关闭数据
	public void HandleActivityNotify(ISFSObject dt)
	{
		ISFSArray datas = dt.GetSFSArray("data");
		G_GameDataCentre.updateActivityNumberForServer(datas);
	}
}
