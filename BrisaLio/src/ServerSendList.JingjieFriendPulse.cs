/*
 * Applies the game server's replies for three feature areas to the client's state: the jingjie
 * slots, friends and the pulse panel. Each public handler reads the "method" string from an
 * incoming SFS2X object and switches on it; a method value with no matching case does nothing. A
 * branch copies the reply's values into singletons reached through Z_Player_Manager and similar
 * getInstants()/getInstance() accessors. It then raises static flags that UI classes poll, shows
 * tip labels, and may send a log line through LogSender. Most branches that carry a "result" code
 * close the waiting dialog whether or not the request succeeded.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Sfs2X.Entities.Data;
using System.Linq;
using UnityEngine;

public partial class ServerSendList
{
    /// <summary>
    /// Entry point for jingjie replies. Every case keys on the "method" string, and most gate their
    /// state changes on an int "result" of 1.
    /// </summary>
    public void HandlePlayerJingjieInfo(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        switch (method)
        {
            case "innerButtonClick":
                {
                    // Only result 1 changes state. Any other value skips straight to closing the
                    // dialog.
                    int result = dt.GetInt("result");
                    if (result == 1)
                    {
                        
                        int actorGold = dt.GetInt("actorGold");
                        // The cost is the gap between the held gold and the server's new balance,
                        // so it must be taken before setActorgold overwrites the held value.
                        // Example: 5000 held and actorGold 4200 gives costgold 800. Swapping the
                        // two lines would always log 0.
                        int costgold = Z_Player_Manager.getInstants().getPlayeInfo().getActorgold() - actorGold;
                        Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(actorGold);

                        int actorDiamond = dt.GetInt("actorDiamond");
                        Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(actorDiamond);
                        int netbutton = dt.GetInt("netButton");

                        int kengIndex = dt.GetInt("kengIndex");

                        int hunId = dt.GetInt("hunId");

                        // netButton, kengIndex and hunId from the reply are passed through
                        // unchanged to the jingjie manager, in that order.
                        Z_Player_Manager.getInstants().getJingjieManager().setrecivehun(netbutton, kengIndex, hunId);
                        Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_TiQi, 0, 1);

                        // The log line combines the gold spent with the localized text for key
                        // "qixi_" plus hunId. For example, hunId 12 looks up "qixi_12".
                        string journallog = "shenmu;tiqu;tongqian;" + costgold + ";jingyuan;" + Z_Tools.ui_chars_get("qixi_" + hunId);
                        LogSender.getInstants().sendLog(journallog);

                        // Passes 10 as the second argument here. The chongXue success path makes
                        // the same call with 5.
                        Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 10, 1, 0);
                    }
                    // Outside the result check, so the waiting dialog closes on failure too.
                    C_WaiteControl.HideDialog();
               
                }
                break;
            case "outterButtonClick":
                {
                    int result = dt.GetInt("result");
                    if(result == 1){
                        // A single button id goes to setxishou. oneButtonGetExp below calls the
                        // list overload instead.
                        int buttonID = dt.GetInt("buttonID");
                        Z_Player_Manager.getInstants().getJingjieManager().setxishou(buttonID);

                    }
                    C_WaiteControl.HideDialog();
                    
                }
                break;
            // This reply has no result check and does not close the waiting dialog. It overwrites
            // gold and records the daily-active event every time it arrives.
            case "oneButtonGenerateJingYuan":
                {
                    int actorGold = dt.GetInt("actorGold");
                    Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(actorGold);

                    Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_TiQi, 0, 1);
                    break;
                }
            case "oneButtonGetExp":
                {
                    int result = dt.GetInt("result");
                    if (result == 1)
                    {
                        // Copies the SFS int array into a List in index order, so setxishou
                        // receives slot indexes in the order the server sent them. An empty array
                        // yields an empty list.
                        ISFSArray addKengIndex = dt.GetSFSArray("addKengIndex");
                        List<int> list = new List<int>();

                        for (int i = 0; i < addKengIndex.Size(); i++)
                        {
                            list.Add(addKengIndex.GetInt(i));
                        }

                        Z_Player_Manager.getInstants().getJingjieManager().setxishou(list);
                    }
                    C_WaiteControl.HideDialog();
                }
                break;
            case "composeJingYuan":
                {
                    // The outcome is stored before the received flag is raised. Whoever sees
                    // g_reciveconver set can therefore read the matching g_result.
                    C_ConverManager.g_result = dt.GetBool("composeResult");
                    C_ConverManager.g_reciveconver = true;
                }
                break;
            case "oneKeySell":
                {
                    int result=dt.GetInt("result");
                    if (result == 1)
                    {
                        // sellGold is only displayed. The balance comes from actorGold, which
                        // overwrites the held value instead of adding to it.
                        int sellgold = dt.GetInt("sellGold");
                        int actorgold = dt.GetInt("actorGold");
                        Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(actorgold);
                        Z_Player_Manager.getInstants().getJingjieManager().maichu();
                        // The tip is a localized prefix, the sold amount and a localized suffix
                        // joined together. For example, sellGold 350 gives prefix + "350" +
                        // suffix.
                        string resy = Z_Tools.ui_chars_get("nihuodelewupin") + sellgold + Z_Tools.ui_chars_get("jinbi");
                        Z_Tip_Manager.getInstants().StartTipLabel(resy, 0f, false);
                    }
                    C_WaiteControl.HideDialog();
                }
                break;
            case "lightTombstone":
                {
                    int result = dt.GetInt("result");
                    if (result == 1)
                    {
                        int index = dt.GetInt("index");
                        // The key here is lower-case "actordiamond", unlike "actorDiamond" in
                        // innerButtonClick. Each key string must match the reply's key exactly.
                        int actordiamond = dt.GetInt("actordiamond");
                        // Derived the same way as costgold: old balance minus new balance, read
                        // before the setter runs. Example: 300 held and 260 returned gives 40.
                        int costdiamond =Z_Player_Manager.getInstants().getPlayeInfo().getActordiamond()-actordiamond;
                        Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(actordiamond);
                        Z_Player_Manager.getInstants().getJingjieManager().dianliang(index);
                        // The log is skipped when nothing was spent. For example, a balance that
                        // stays at 300 gives costdiamond 0 and sends no log.
                        if(costdiamond >0){
                   
                            LogSender.getInstants().sendLog("shenmu;dianliang;xuanshi;"+costdiamond);
                        }
                        // Right after the slot is marked lit, the client issues an
                        // innerButtonClick request with argument 2.
                        NetworkManager.getInstants().sendJingJieInfo("innerButtonClick", 2);
                    }
                    else if (result == 0)
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("vipdengjibuzu"), 0f, false);
                    }
                    else if (result == 3)
                    {
                        Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"), 0f, false);
                    }
                    C_WaiteControl.HideDialog();
                }
                break;
        }
    }


    /// <summary>
    /// Entry point for friend replies. Several cases only store values and raise flags for friend
    /// UI classes to pick up.
    /// </summary>
    public void handlePlayerFriendInfo(ISFSObject dt)
    {
        string method=dt.GetUtfString("method");
        switch (method)
        {
            case "getFriendList":
                {
                    ISFSArray friendlist = dt.GetSFSArray("friendList");
                    // The max size and online count are overwritten only when their keys are
                    // present. Otherwise the friend manager keeps its previous values.
                    if (dt.ContainsKey("maxFrendSize"))
                    {
                        Z_Player_Manager.getInstants().getFriendManager().m_maxcount = dt.GetInt("maxFrendSize");
                    }
                    if (dt.ContainsKey("onlineNumbers"))
                    {
                        Z_Player_Manager.getInstants().getFriendManager().Onlinecount = dt.GetInt("onlineNumbers");
                    }
                    // The whole friend list array is handed to getData with 0 as the second
                    // argument.
                    Z_Player_Manager.getInstants().getFriendManager().getData(friendlist, 0);
            
                    C_FriendMonoManager.g_refreshfriend = true;

                    // The presence of "agree" adds the outcome of a friend request to the list
                    // reply. The f_id is removed with DeleteUserId whether the request was
                    // accepted or refused.
                    if (dt.ContainsKey("agree"))
                    {
                        string f_id = dt.GetUtfString("f_id");
                        Z_Player_Manager.getInstants().getFriendManager().DeleteUserId(f_id);

                        bool agree = dt.GetBool("agree");
                        string agree_name = dt.GetUtfString("agree_name");
                        if (agree)
                        {
                            string addsuccess = Z_Tools.ui_chars_get("tongguolenidehaoyouqingqiugongxiniyutachengweilehaoyou");
                            // The name is put in front of the localized text, so the tip reads as
                            // the other player's name followed by the message.
                            addsuccess = agree_name + addsuccess;
                            Z_Tip_Manager.getInstants().StartTipLabel(addsuccess, 0f, false);
                            // Only an accepted request is logged.
                            LogSender.getInstants().sendLog("haoyou;tianjiahaoyou;" + agree_name);
                        }
                        else
                        {
                            string addunsuccess = Z_Tools.ui_chars_get("jujuelenidehaoyouqingqiu");
                            addunsuccess = agree_name + addunsuccess;
                            Z_Tip_Manager.getInstants().StartTipLabel(addunsuccess, 0f, false);
                        }
                        // Runs after either outcome, and only when a handler is attached to
                        // onAgreeFriend.
                        if (null != onAgreeFriend)
                        {
                            onAgreeFriend();
                        }
                    }  
                }
                break;
            case "addFriend":
                {
                    string f_id = dt.GetUtfString("f_id");
                    bool agree = dt.GetBool("agree");
                    string f_name = dt.GetUtfString("f_name");
                    int result = dt.GetInt("result");
                    // Results 1 to 4 each show their own tip and skip the success branch. The
                    // success branch runs only when no such code matched and agree is true.
                    if (result==1)
                    {
                        string zijiyishangxian = Z_Tools.ui_chars_get("zijihaoyouyidashangxian");
                        Z_Tip_Manager.getInstants().StartTipLabel(zijiyishangxian, 0f, false);
                    }
                    else if (result == 2)
                    {
                        string duifangyidabijishangxian = Z_Tools.ui_chars_get("duifanghaoyouyidashangxian");
                        Z_Tip_Manager.getInstants().StartTipLabel(duifangyidabijishangxian, 0f, false);
                    }
                    else if (result == 3)
                    {
                        string deletemy = Z_Tools.ui_chars_get("ninbunengzengjiazijiweizijidehaoyou");
                        Z_Tip_Manager.getInstants().StartTipLabel(deletemy, 0f, false);

                    }
                    else if (result == 4)
                    {
                        string ninsuozengjiadehaoyouicunzaiyunindehaoyouliebiao = Z_Tools.ui_chars_get("ninsuozengjiadehaoyouyicunzaiyunindehaoyouliebiao");
                        Z_Tip_Manager.getInstants().StartTipLabel(ninsuozengjiadehaoyouicunzaiyunindehaoyouliebiao, 0f, false);
                    }
                    else if (agree)
                    {
                        // The "[XXX]" placeholder in the localized text is replaced by f_name. The
                        // same string goes both to the system message list and to the tip.
                        string addfriendsuccess = Z_Tools.ui_chars_get("gongxininiyuxxchengweilehaoyou").Replace("[XXX]", f_name);
                        string txt = addfriendsuccess;
                        MessageManager.getInstants().AddSystemMessage(txt, 1);
                        Z_Tip_Manager.getInstants().StartTipLabel(addfriendsuccess, 0f, false);
                        Z_Player_Manager.getInstants().getFriendManager().AddUserId(f_id);
                    } 
                    // These four lines run for every result code. The UI flag, the sound and the
                    // add-button refresh fire even when a tip above reported a failure.
                    C_MessageListManager.g_result = agree;
                    C_MessageListManager.g_recived = true;
                    G_MusicManager.playEffectMusic("sys03");
                    Const.g_refresh_addFriendBtn = true;
                }
                break;
            case "deleteFriend":
                {
                    string userId = dt.GetUtfString("f_id");
                    // f_id may pack several ids joined by '|'. For example, "a|b" removes "a" and
                    // then "b", each through both DeleteUserId and deleteFriend, just like the
                    // single-id path.
                    if (userId.Contains("|"))
                    {
                        string[] friendidlist = userId.Split('|');
                        for (int i = 0; i < friendidlist.Length; i++)
                        {
                            Z_Player_Manager.getInstants().getFriendManager().DeleteUserId(friendidlist[i]);
                            Z_Player_Manager.getInstants().getFriendManager().deleteFriend(friendidlist[i]);
                        }
                    }
                    else
                    {
                        Z_Player_Manager.getInstants().getFriendManager().DeleteUserId(userId);
                        Z_Player_Manager.getInstants().getFriendManager().deleteFriend(userId);
                    }

                    // The delete is reported as successful for every reply of this kind.
                    C_FriendMonoManager.g_result = true;
                    C_FriendMonoManager.g_recivedelete = true;
                }
                break;
            case "applyMessage":
                {
                    string userId = dt.GetUtfString("f_id");
                    bool callback = dt.GetBool("callBack");
                    // Without callBack, the reply carries friend data. A fresh FriendManager is
                    // filled from "friendInfo" and replaces the one held by Z_Player_Manager, so
                    // later getFriendManager() calls return the new instance.
                    if (!callback)
                    {
                        FriendManager managerTemp = new FriendManager();
                        managerTemp.getData(dt.GetSFSArray("friendInfo"),0);
                        Z_Player_Manager.getInstants().setFriendManager(managerTemp);
                        Const.g_refresh_addFriendBtn = true;

                    }
                    else
                    {
                        int result = dt.GetInt("result");
                        // Results 1 and 2 are the two failure outcomes. Every other value,
                        // including 0, takes the success branch at the bottom.
                        if (result == 1)
                        {
                            // g_resultadd is set before g_reciveadd in each branch, so the
                            // received flag never comes up ahead of its result.
                            C_AddFriendMonoManager.g_resultadd = false;
                            C_AddFriendMonoManager.g_reciveadd = true;

                            string zijiyishangxian = Z_Tools.ui_chars_get("zijihaoyouyidashangxian");
                            Z_Tip_Manager.getInstants().StartTipLabel(zijiyishangxian, 0f, false);

                            // getInstance is called only after isExist reports an instance. The
                            // fast-add manager is told of the failure only when one exists.
                            if(G_FastAddFriendManager.isExist()){
                                G_FastAddFriendManager.getInstance().applyFailer(userId);
                            }
                        }
                        else if (result == 2)
                        {
                            C_AddFriendMonoManager.g_resultadd = false;
                            C_AddFriendMonoManager.g_reciveadd = true;

                            string duifangyidabijishangxian = Z_Tools.ui_chars_get("duifanghaoyouyidashangxian");
                            Z_Tip_Manager.getInstants().StartTipLabel(duifangyidabijishangxian, 0f, false);

                            if(G_FastAddFriendManager.isExist()){
                                G_FastAddFriendManager.getInstance().applyFailer(userId);
                            }

                        }
                        else
                        {
                            C_AddFriendMonoManager.g_resultadd = true;
                            C_AddFriendMonoManager.g_reciveadd = true;

                            string addfriendsuccess = Z_Tools.ui_chars_get("haoyouyaoqingyifasongchenggong");
                            Z_Tip_Manager.getInstants().StartTipLabel(addfriendsuccess, 0f, false);
                            // On success the id is recorded with AddUserId. The fast-add manager,
                            // if present, gets the invite response for the same id.
                            Z_Player_Manager.getInstants().getFriendManager().AddUserId(userId);
                            if(G_FastAddFriendManager.isExist()){
                                G_FastAddFriendManager.getInstance().sendInviteFriendResponse(userId);
                            }
                        }
                    }
                 
                }
                break;
            case "addEnemy":
                {
      
                }
                break;
            case "setFriendMessageHandle":
                {
                    // Only the add-button refresh flag is acted on for this reply.
                    bool setFriendMessageHandle = dt.GetBool("setFriendMessageHandle");
                    Const.g_refresh_addFriendBtn = true;
                }
                break;
            case "verifyIfExist":
                {
                    bool result = dt.GetBool("verifyResult");
                    string userid = dt.GetUtfString("f_id");
                    // The checked id and the outcome are stored before g_recivecheckuser is
                    // raised, so they are available once the flag is seen.
                    C_AddFriendMonoManager.g_exiteuserid = userid;
                    C_AddFriendMonoManager.g_userexited = result;
                    C_AddFriendMonoManager.g_recivecheckuser = true;
                }
                break;
            case "addTmpFriend":
                {

                }
                break;
            case "sendFlower":
                {
               
                }
                break;
            case "buyFlower":
                {
                    int result = dt.GetInt("result");
                }
                break;
            case "addAllTmpOnce":
                {
                    C_FindFriendMonoManager.g_result = dt.GetBool("result");
                    C_FindFriendMonoManager.g_yjadd = true;
                }
                break;
            case "showTmpFriendList":
                {
                    // The whole reply object goes to the friend manager, which reads its own keys
                    // from it. The same holds for showMoreTmpFriend below.
                    Z_Player_Manager.getInstants().getFriendManager().showTmpFriend(dt);
                }
                break;
            case "showMoreTmpFriend":
                {
                    Z_Player_Manager.getInstants().getFriendManager().showMoreTmpFriend(dt);
               
                }
                break;
            case "friendLoginRemind":
                {
                    // The key "frinedName" is read exactly as written here. It must match the key
                    // in the reply.
                    string friendname = dt.GetUtfString("frinedName");
                    string userid = dt.GetUtfString("u_id");
                    int type = dt.GetInt("type");
                    int vipnum = dt.GetInt("vipnum");
                    // The status "type" is applied to the friend before the notice is built, and
                    // g_refreshfriend is raised last so a refresh sees it.
                    Z_Player_Manager.getInstants().getFriendManager().SetFriendStatus(userid, type);
                    string vipStr = string.Empty;
                    // A positive vipnum puts "VIP" plus the number in front of the name. For
                    // example, vipnum 3 and the name Abc give "VIP3Abc". Zero or a negative number
                    // adds nothing.
                    if(vipnum > 0){
                        vipStr = "VIP"+vipnum;
                    }
                    G_MusicManager.playEffectMusic("sys34");
                    string messstr= Z_Tools.ui_chars_get("nidehaoyouxxxyishangxian").Replace("[XXX]", vipStr+friendname);
                    MessageManager.getInstants().AddSystemMessage(messstr, 1);
                    Z_Tip_Manager.getInstants().StartTipLabel(messstr, 0f, false);
                    C_FriendMonoManager.g_refreshfriend = true;
                }
                break;

        }
    }


    /// <summary>
    /// Entry point for pulse replies. The pulse data list reached through m_gpBaseDataControl is
    /// the shared state. Energy is always written to its first entry, while times are written to
    /// every entry.
    /// </summary>
    public void HandlePlayerPulseInfo(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        switch (method)
        {
            case "chongXue":
                {
                   
                    int result = dt.GetInt("result");
                    // The raw result is published before the switch, so it is available whichever
                    // branch runs. g_recive is raised after the switch for every result.
                    G_PulsePanelManager.g_chongxueresult = result;
                    switch (result)
                    {
                        // Results 3 to 7 are failures. Each shows its own tip at offset (60, 0, 0)
                        // and then resyncs gold and energy from "playerActorgold" and
                        // "playerEnergy". The five blocks are identical apart from the tip key and
                        // must be changed together.
                        case 3:

                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqianxueweiyiman"), new Vector3(60, 0, 0));
                            int actorGold3 = dt.GetInt("playerActorgold");
                            int actorEnergy3 = dt.GetInt("playerEnergy");
                            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(actorGold3);
                            // GetPluseBaseDataList()[0] needs at least one entry. An empty
                            // ArrayList throws ArgumentOutOfRangeException at index 0.
                            G_PulseBaseData pulseBaseData3 = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList()[0] as G_PulseBaseData;
                            pulseBaseData3.setEnergy(actorEnergy3);
                            break;
                        case 4:

                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("xueweiweikaiqi"), new Vector3(60, 0, 0));
                            int actorGold4 = dt.GetInt("playerActorgold");
                            int actorEnergy4 = dt.GetInt("playerEnergy");
                            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(actorGold4);
                            G_PulseBaseData pulseBaseData4 = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList()[0] as G_PulseBaseData;
                            pulseBaseData4.setEnergy(actorEnergy4);
                            break;
                        case 5:

                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("zhenqibuzubunengjinxingchongxue"), new Vector3(60, 0, 0));
                            int actorGold5 = dt.GetInt("playerActorgold");
                            int actorEnergy5 = dt.GetInt("playerEnergy");
                            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(actorGold5);
                            G_PulseBaseData pulseBaseData5 = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList()[0] as G_PulseBaseData;
                            pulseBaseData5.setEnergy(actorEnergy5);
                            break;
                        case 6:

                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("jinbibuzubunengjinxingchongxue"), new Vector3(60, 0, 0));
                            int actorGold6 = dt.GetInt("playerActorgold");
                            int actorEnergy6 = dt.GetInt("playerEnergy");
                            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(actorGold6);
                            G_PulseBaseData pulseBaseData6 = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList()[0] as G_PulseBaseData;
                            pulseBaseData6.setEnergy(actorEnergy6);
                            break;
                        case 7:
                        {

                            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("xuanshibuzu"), new Vector3(60, 0, 0));
                            int actorGold7 = dt.GetInt("playerActorgold");
                            int actorEnergy7 = dt.GetInt("playerEnergy");
                            Z_Player_Manager.getInstants().getPlayeInfo().setActorgold(actorGold7);
                            G_PulseBaseData pulseBaseData7 = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList()[0] as G_PulseBaseData;
                            pulseBaseData7.setEnergy(actorEnergy7);
                          
                            break;
                        }
                        // Every other result value lands here and is treated as success. It reads
                        // different keys from the failure cases: "gold", "energy" and
                        // "actorDiamond".
                        default:

                            int actorGold = dt.GetInt("gold");
                            Const.JINGMAI_TotalTime = dt.GetLong("chongXueTotalTime");
                            int actorEnergy = dt.GetInt("energy");
                            int actorDiamond =dt.GetInt("actorDiamond");
                            Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(actorDiamond);
                            // Gold is the amount spent and is subtracted, while the failure cases
                            // overwrite the balance. For example, a reply with gold 200 lowers the
                            // held balance by 200. Diamonds, by contrast, are overwritten.
                            Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(-actorGold);
                            G_PulseBaseData pulseBaseData = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList()[0] as G_PulseBaseData;
                            // The total time from Const.JINGMAI_TotalTime is set on the first
                            // entry here and again on every entry in the loop below. Energy goes
                            // to the first entry only.
                            pulseBaseData.setTotalTime(Const.JINGMAI_TotalTime);
                            pulseBaseData.setEnergy(actorEnergy);
                            // The spent amount is also kept on the panel manager as g_mingold.
                            G_PulsePanelManager.g_mingold = actorGold;
                            int curXueRank = dt.GetInt("curXueRank");
                            int chongXueRand = dt.GetInt("chongXueRand");
                            Const.Random_ChongXue = chongXueRand;
                            
                            bool chongXueTimeOut = dt.GetBool("chongXueTimeOut");
                
                            ArrayList gacupointList = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList();
                            // A foreach with a typed variable over an ArrayList casts each
                            // element. Any element that is not a G_PulseBaseData would throw
                            // InvalidCastException.
                            foreach(G_PulseBaseData gacupoint in gacupointList)
                            {
                             
                                gacupoint.setTotalTime(Const.JINGMAI_TotalTime);
                                gacupoint.setTimeOut(chongXueTimeOut);
                            }
                    
					        // Logs the gold spent and the resulting energy, each after its label,
					        // separated by semicolons.
					        LogSender.getInstants().sendLog("chongxue;tongqian;"+actorGold+";zhenqi;"+actorEnergy); 
                            // Same world event call as in innerButtonClick, with 5 as the second
                            // argument here.
                            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 5, 1, 0);
                            break;
                    }
                    G_PulsePanelManager.g_recive = true;
                }
                break;
            case "freshEnergy":
                {
                    int result = dt.GetInt("result");
                    // Any nonzero result applies the refresh. A result of 0 leaves every value
                    // untouched.
                    if (result != 0)
                    {
                        int curEnergy = dt.GetInt("curEnergy");
                        long energyFixTime = dt.GetLong("energyFixTime");
                        long energyFreshTime = dt.GetLong("energyFreshTime");
                        long passTime = dt.GetLong("passTime");
                        // passTime goes straight into the panel's current time, with no
                        // conversion.
                        G_PulsePanelManager.m_currenttime = passTime;
                        ArrayList gacupointList = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList();
                        foreach (G_PulseBaseData gacupoint in gacupointList)
                        {
                            gacupoint.setEnergyFixTime(energyFixTime);
                            gacupoint.setEnergyFreshTime(energyFreshTime);
                            // Assigned inside the loop with the same value each time. After the
                            // loop it equals energyFixTime whenever the list has at least one
                            // entry.
                            G_PulsePanelManager.temp_EnergyFixTime = energyFixTime;
                        }
                        G_PulseBaseData pulseBaseData = Z_Player_Manager.getInstants().getGAcupointDynamicDataControl().m_gpBaseDataControl.GetPluseBaseDataList()[0] as G_PulseBaseData;
                        // Only the first entry receives the current energy, matching the chongXue
                        // branches.
                        pulseBaseData.setEnergy(curEnergy);
                            // The update flag is raised last, after the times and energy are in
                            // place.
                            G_PulsePanelManager.IsUpdateLeftEnergy = true;
                    }
                }
                break;
        }
    }
}
