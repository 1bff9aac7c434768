/*
 * Handles server responses for the partial ServerSendList class, each method taking an ISFSObject
 * and usually branching on its "method" string. Parsed data is written into long-lived singletons
 * such as Z_Player_Manager and into static fields on UI manager classes. Many branches store a
 * result value first and then set a matching "recive" flag to true, so a UI class that checks the
 * flag already finds the result in place. Several handlers read variable-length SFS arrays with a
 * cursor: a getData or GetData call gets the current index and returns the index just past the
 * record it consumed.
 */
using UnityEngine;
using System;
using System.Collections;
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using Sfs2X.Entities;

public partial class ServerSendList {

    #region 活动领取返回

    /// <summary>
    /// On "getActivityInfo" builds and sorts two lists and hands them to the daily award panel. On
    /// "acceptReward" credits gold, diamonds and items to the local player before telling the panel
    /// the outcome. Any other method string does nothing.
    /// </summary>
    public void handlePlayerActivity(ISFSObject dt)
    {

        string method = dt.GetUtfString("method");
        if (method.Equals("getActivityInfo"))
        {
            int result = dt.GetInt("result");

            List<ActivityInGame> activeInGames = new List<ActivityInGame>();
            List<Activity> activities = new List<Activity>();
            // When result is not 1 both lists stay empty, yet they are still sorted and passed on
            // below, so the panel gets two empty lists.
            if (result == 1)
            {
                ISFSArray dEdata = dt.GetSFSArray("activity");
                int nnn = 0;
                // The loop has no increment step. ActivityInGame.getData returns the next unread
                // index, so a record can span any number of slots: a record of 4 slots moves i
                // from 0 to 4.
                for (int i = 0; i < dEdata.Size();)
                {
                    ActivityInGame inforeturn = new ActivityInGame();
                    i = inforeturn.getData(dEdata, i);
                    activeInGames.Add(inforeturn);
                    nnn++;
                }

                // The display order of activeInGames comes entirely from the cmpareActiveInGame
                // comparer.
                cmpareActiveInGame activeInGame = new cmpareActiveInGame();
                activeInGames.Sort(activeInGame);

                // The "activityTime" array is read with the same cursor pattern, one Activity per
                // record.
                ISFSArray arr = dt.GetSFSArray("activityTime");

                nnn = 0;
                for (int j = 0; j < arr.Size();)
                {
                    Activity inforeturn = new Activity();
                    j = inforeturn.getData(arr, j);
                    activities.Add(inforeturn);
                    nnn++;
                }

            }
            else
            {

            }

            // The sort runs on both result paths. On the failure path the list is empty and the
            // sort does nothing.
            cmpareActive ca = new cmpareActive();
            activities.Sort(ca);

            // If no award panel exists the parsed lists are dropped. No player state changes on
            // this path.
            if (G_EvertDayAwardManager.isExist())
            {
                G_EvertDayAwardManager.getInstance().showResponse(activeInGames,activities);
            }
        }else if(method.Equals("acceptReward"))
        {
            // index is passed back to the panel unchanged, so the panel can tell which reward the
            // reply is for.
            int result = dt.GetInt("result");
            int index = dt.GetInt("index");

            // Each entry is credited separately: a goldArray of [100, 50] adds 150 gold in two
            // calls.
            ISFSArray gold = dt.GetSFSArray("goldArray");
            for (int i = 0; i < gold.Size(); i++)
            {
                int g_g = gold.GetInt(i);
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(g_g);
            }

            ISFSArray dia = dt.GetSFSArray("diamondArray");
            for (int i = 0; i < dia.Size(); i++)
            {
                int g_g = dia.GetInt(i);
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(g_g);
            }

            ISFSArray dEdata = dt.GetSFSArray("itemList");
            // Items are read with the cursor pattern and each one goes straight into the package
            // through getGoods.
            for (int i = 0; i < dEdata.Size();)
            {
                itemObject inforeturn = new itemObject();
                i = inforeturn.GetData(dEdata, i);
                Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(inforeturn,Z_Player_Manager.getInstants(),true);
            }

            // Gold, diamonds and items are applied before this check and whatever the result code
            // is. Only the panel's notice depends on result == 1.
            if (G_EvertDayAwardManager.isExist())
            {
                G_EvertDayAwardManager.getInstance().getResponse(1==result,index);
            }
        }
    }
    #endregion


    #region 新手引导返回
    /// <summary>
    /// Reads the result flag. Both outcomes lead to no further action.
    /// </summary>
    public void HandleSaveNewStepEvent(ISFSObject dt)
    {
        
        bool result = dt.GetBool("result");
        if (result)
        {
        }
    }
    /// <summary>
    /// Reads the result flag. Both outcomes lead to no further action.
    /// </summary>
    public void HandleOpenIconEvent(ISFSObject dt)
    {
        bool result = dt.GetBool("result");
        if (result)
        {
        }
    }


    #endregion


    #region 登陆返回
    /// <summary>
    /// Receives the login reply and performs no action on it.
    /// </summary>
    public void HandleLoginInEvent(ISFSObject dt)
    {

    }
    #endregion

    #region 社交返回

    /// <summary>
    /// 玩家信件返回
    /// </summary>
    /// <param name="dt"></param>
    public void HandlePlayerMail(ISFSObject dt)
    {
        // Every branch keys off "method". An unknown method, and "HasRead", fall through with no
        // effect.
        string method = dt.GetUtfString("method");
       
        if (method.Equals("getPlayerMail"))
        {
         
            ISFSArray dEdata = dt.GetSFSArray("mailData");
            // The server's mailbox limit is stored on the mail manager before the mail list is
            // loaded from index 0 of "mailData".
            Z_Player_Manager.getInstants().getPlayer_mail_manager().m_maxcount = dt.GetInt("maxMailSize");
            Z_Player_Manager.getInstants().getPlayer_mail_manager().getData(dEdata, 0);
            // GetHasNotReadCount is called after loading. Its return value is not used here.
            Z_Player_Manager.getInstants().getPlayer_mail_manager().GetHasNotReadCount();
            // Static flag polled by the social UI so that it refreshes its counters.
            C_SocialMonoManager.g_refreshnum = true;
        }
        else if (method.Equals("SendMail"))
        {
            // Codes 1 to 4 each show a tip and report failure. Every other code counts as success
            // here, while the debug log below treats only 0 as success. So a code of 5 sets
            // g_result true and still logs "send mail failed".
            int mresult = dt.GetInt("m_result");
         

            if (mresult == 3)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duifangyoujianyidashangxian"), 0.0f, false);
                // g_result is set before g_recivesend in every branch, so the send panel always
                // reads a result that matches this reply.
                C_SendMailManager.g_result = false;
                C_SendMailManager.g_recivesend = true;
            }
            else if (mresult == 1)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughgold"), 0.0f, false);
                C_SendMailManager.g_result = false;
                C_SendMailManager.g_recivesend = true;
            }else if (mresult == 2)
            {

                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("wupinbuzu"), 0.0f, false);
                C_SendMailManager.g_result = false;
                C_SendMailManager.g_recivesend = true;
            }
            else if (mresult == 4)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("duifangyoujianyidashangxian"), 0.0f, false);
                C_SendMailManager.g_result = false;
                C_SendMailManager.g_recivesend = true;
            }
            else
            {
                C_SendMailManager.g_result = true;
                C_SendMailManager.g_recivesend = true;

                // The usage log entry is sent only on the success branch.
                LogSender.getInstants().sendLog("mail;sendmail");

            }
      

            if (mresult == 0)
            {
                Z_Tools.DebugLog("send mail success", null);
            }
            else
            {
                Z_Tools.DebugLog("send mail failed", null);
            }
         
        }else if (method.Equals("removeMail"))
        {
            // The removal outcome is stored before g_recivedelete is raised, in the same order as
            // the send branch.
            bool result = dt.GetBool("m_result");
            C_ShowMailManager.g_result = result;
        
            C_ShowMailManager.g_recivedelete = true;
            if (result)
            {
                Z_Tools.DebugLog("remove mail success",null);
                // As with sending, a log entry is sent only when removal succeeds.
                LogSender.getInstants().sendLog("mail;removemail");
            }
            else
            {

                Z_Tools.DebugLog("remove mail failed",null);
            }
        }
        else if (method.Equals("recieveItem"))
        {
            // mail_id is read before the result so that the debug line can name the mail even when
            // the claim fails.
            string mail_id = dt.GetUtfString("mail_id");
            Z_Tools.DebugLog("recieveItem====== + " + mail_id, null);
             int result = dt.GetInt("m_result");
           
            

            // Const.ZERO is the only success code. Codes 1, 2 and 3 show specific tips, and any
            // other nonzero code shows no tip but still reports failure below.
            if (result == Const.ZERO)
            {
                ISFSArray dEdata = dt.GetSFSArray("mailItemList");
                List<itemObject> objects = new List<itemObject>();
                int nnn = 0;
                // "mailItemList" starts with a count, followed by the item records. nnn begins at
                // 0, reads the count and moves to 1. For [2, rec1…, rec2…] the loop runs twice,
                // and each GetData moves nnn past one record.
                int count = dEdata.GetInt(nnn++);
                for (int j = 0; j < count; j++)
                {
                    itemObject sendersShowInfo = new itemObject();
                    nnn = sendersShowInfo.GetData(dEdata, nnn);
                    objects.Add(sendersShowInfo);
                }
                // The parsed items and the mail id go to the mail manager together, so it can
                // apply both for the local player.
                Z_Player_Manager.getInstants().getPlayer_mail_manager().receiveItemFromMail(mail_id,Z_Player_Manager.getInstants(),objects);
            }else if (result == 1)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("youjianbucunzai"), 0.0f, false);
            }
            else if (result == 2)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("youjianwupinyishouqu"), 0.0f, false);
            }
            else if (result == 3)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), 0.0f, false);
            }

            // g_result mirrors success as a bool before g_recive is raised.
            if (result == Const.ZERO) {
                C_ShowDetail.g_result = true;
            }
            else {
                C_ShowDetail.g_result = false;
            }
            // These flags are raised on every outcome, so the detail view, the hall button count
            // and the social counters refresh even after a failed claim.
            C_ShowDetail.g_recive = true;
            Const.isUpdateHallFuncBtnNum = true;
            C_SocialMonoManager.g_refreshnum = true;
        }else if (method.Equals("HasRead"))
        {

        }else if (method.Equals("updateMail"))
        {

            // A message without "isRemove" is handled as a new or updated mail, not a removal.
            bool isRemove = false;
            if (dt.ContainsKey("isRemove"))
            {
                isRemove = dt.GetBool("isRemove");
            }
            if (isRemove)
            {
               

                // mail_id holds either one id or several ids joined by ';'. "a;b" removes a and
                // then b. A trailing ';' also yields an empty id, which is passed on like the
                // others.
                string mail_id = dt.GetUtfString("mail_id");
                if (!mail_id.Contains(";"))
                {
                    Z_Player_Manager.getInstants().getPlayer_mail_manager().removePlayerMail(mail_id);
                }
                else
                {
                    string[] strs = mail_id.Split(';');
                    for (int i = 0; i < strs.Length; i++)
                    {
                        Z_Player_Manager.getInstants().getPlayer_mail_manager().removePlayerMail(strs[i]);
                    }
                }
                // The counters are flagged after all removals, whether or not any mail matched.
                Const.isUpdateHallFuncBtnNum = true;
                C_SocialMonoManager.g_refreshnum = true;
            }
            else
            {
                // A single mail is parsed from index 0 of "mail_data".
                PlayerMail mail = new PlayerMail();
                ISFSArray dEdata = dt.GetSFSArray("mail_data");
                mail.getData(dEdata, 0);
                // addMail reports whether the mail was taken in. The unread count and refresh
                // flags are touched only when it returns true.
                if (Z_Player_Manager.getInstants().getPlayer_mail_manager().addMail(mail))
                {
                    Z_Player_Manager.getInstants().getPlayer_mail_manager().GetHasNotReadCount();
                    Const.isUpdateHallFuncBtnNum = true;
                    C_SocialMonoManager.g_refreshnum = true;
                }
            }
            
        }
        
    }
    #endregion

    #region 玩家个人信息返回
    /// <summary>
    /// 玩家个人信息返回
    /// </summary>
    /// <param name="dt"></param>
    public void HandlePlayerSimpleInfo(ISFSObject dt)
    {
        // Only "RequestPlayerInfo" is handled. Any other method is ignored.
        string method = dt.GetUtfString("method");
       
        if (method.Equals("RequestPlayerInfo"))
        {
            ISFSArray dEdata = dt.GetSFSArray("playerinfo");

            C_Player_showInfo sShowInfo = new C_Player_showInfo();
            // The profile is parsed from index 0 of "playerinfo".
            sShowInfo.getData(dEdata, 0);


            // The profile is added to the shared cache and is also handed directly to the button
            // panel.
            C_Player_showInfoManager.getInstants().Addshowinfo(sShowInfo);

            // The result object is assigned before g_reciveuser is raised, so the panel never sees
            // the flag with a stale profile.
            C_BtnPanelManager.g_resultuser = sShowInfo;
            C_BtnPanelManager.g_reciveuser = true;
        }

    }
    #endregion

    #region 场景信息返回
    /// <summary>
    /// 场景信息返回
    /// </summary>
    /// <param name="dt"></param>
    public void handlePlayerSceneInfo(ISFSObject dt)
    {
        // "ChangeScene" needs no work here. Only "verifyEnterBattle" acts.
        string method = dt.GetUtfString("method");
        if (method.Equals("ChangeScene"))
        {
        }else if (method.Equals("verifyEnterBattle"))
        {
            int levelID = dt.GetInt("levelID");
            int difficulty = dt.GetInt("difficulty");

            string uidStr = dt.GetUtfString("uidStr");

            // isEmployVerify chooses between the entry check result and the hire check result,
            // which arrive as separate strings.
            bool isEmployVerify = dt.GetBool("isEmployVerify");

            string employResult = dt.GetUtfString("employResult");


            // result, uidStr and the two max strings are encoded lists that Z_Tools turns into
            // ArrayLists below.
            string result = dt.GetUtfString("result");
            string canEnterMaxLevelString = dt.GetUtfString("canEnterMaxLevelString");
            string canEnterMaxDifficultyString = dt.GetUtfString("canEnterMaxDifficultyString");

            if (isEmployVerify)
            {
                // canEnterMaxDifficultyString is not part of this emptiness check. When any
                // checked string is empty, SetBreakLine gets code "5" and no level is loaded.
                if (string.IsNullOrEmpty(result) || string.IsNullOrEmpty(uidStr) || string.IsNullOrEmpty(canEnterMaxLevelString))
                {
                    C_NewbieGuideManager.SetBreakLine(1, "5");
                }else
                {
                    ArrayList resultlist = Z_Tools.createIntListFromString(result);
                    ArrayList uidlist = Z_Tools.createStringListFromString(uidStr);
                    ArrayList canEnterMaxLevelStringlist = Z_Tools.createStringListFromString(canEnterMaxLevelString);
                    ArrayList canEnterMaxDifficultyStringlist = Z_Tools.createStringListFromString(canEnterMaxDifficultyString);

                    // flag ends true only if every entry equals Const.ZERO. For [0, 0, 1] the loop
                    // stops at index 2 with flag false. For an empty list flag stays true and the
                    // level loads.
                    bool flag = true;
                    for (int i = 0; i < resultlist.Count; i++)
                    {
                        // The cast needs each element to be a boxed int, which is what
                        // createIntListFromString is used for.
                        flag = Const.ZERO == (int)resultlist[i];
                        if (!flag)
                            break;
                    }
                    if (flag)
                    {
                        // The level type string decides which side counters change before the
                        // level loads.
                        G_LevelInformation levelInformation = G_LevelInformationControl.getInstance().getLevelInformationForID(levelID);
                        bool isFuTuLevel = ("fututaguanqia").Equals(levelInformation.getLevelType());
                        if (isFuTuLevel)
                        {
                            // The daily challenge count goes up by one on entry, before loading,
                            // not when the level is finished.
                            G_FuTuTaBaseData.getInstants().addChallengeNumForDay(1);
                        }

                        bool isZhenHunLevel = ("zhenhunguanqia").Equals(levelInformation.getLevelType());
                        if (isZhenHunLevel)
                        {
                            // Records a world event for the quest system when the level type
                            // matches.
                            Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 12, 1, 0);
                        }

                        // The load comes last, after the counters above have been updated.
                        G_SceneManager.loadLevelHandler(levelID);
                    }else
                    {
                        // All four lists are passed together so the scene manager can report which
                        // entry failed.
                        G_SceneManager.chargebackFailure(resultlist, uidlist, canEnterMaxLevelStringlist, canEnterMaxDifficultyStringlist);
                    }


                }


            }else
            {
                // This hire-check path never loads a level. It either calls SetBreakLine with code
                // "6" or passes the parsed codes to chargebackApcEmployFailure.
                if(string.IsNullOrEmpty(employResult)){
                    C_NewbieGuideManager.SetBreakLine(1, "6");
                }else
                {
                    ArrayList employResultlist = Z_Tools.createIntListFromString(employResult);
                    G_SceneManager.chargebackApcEmployFailure(employResultlist);
                }


            }
        }
    }
    #endregion
    #region 场景变换信息返回
    /// <summary>
    /// 场景变化信息返回
    /// </summary>
    /// <param name="dt"></param>
    public void handlePlayerTransformInfo(ISFSObject dt)
    {
       // Messages are handled only while BattleZoneManager.state is 0. In any other state movement
       // and join updates are dropped without being stored.
       if (BattleZoneManager.getInstants().state == 0)
        {
            string method = dt.GetUtfString("method");
            switch (method)
            {
                //获取新加入用户数据
                case "getJoinedPlayerShowInfo":
                    ISFSArray dEdata = dt.GetSFSArray("joinedPlayerShowInfo");
                    // The casts to SFSArray need the concrete SFSArray type. Any other ISFSArray
                    // implementation would throw InvalidCastException.
                    PlayerShowInfo.newALoginedPlayer((SFSArray)dEdata, 0);
                    break;
                //获取本房间内所有用户数据
                case "getAllPlayerShowInfo":
                    ISFSArray sdEdata = dt.GetSFSArray("ShowInfoList");
                    PlayerShowInfo.initAllLoginedPlayers((SFSArray)sdEdata);
                    break;
                //移动
                case "touch":
                    string u_id = dt.GetUtfString("u_id");
                    ISFSArray curTransformArray = dt.GetSFSArray("curTransform");
                    ISFSArray desTransformArray = dt.GetSFSArray("desTransform");
                    // "touch" carries a current and a destination transform, each read from index
                    // 0 of its own array, so the player can be moved from one toward the other.
                    NetworkTransform curTransform = NetworkTransform.FromSFSArray((SFSArray)curTransformArray, 0);
                    NetworkTransform desTransform = NetworkTransform.FromSFSArray((SFSArray)desTransformArray, 0);
                    PlayerShowInfo.freshTouchPlayerShowInfo(u_id, curTransform, desTransform);

                    break;
                //停留
                case "stick":
                    string u_ids = dt.GetUtfString("u_id");
                    ISFSArray curTransformArrays = dt.GetSFSArray("curTransform");
                    // "stick" has no destination. The stickState integer is passed through
                    // unchanged with the current transform.
                    int sticktype = dt.GetInt("stickState");
                    NetworkTransform curTransforms = NetworkTransform.FromSFSArray((SFSArray)curTransformArrays, 0);
                    PlayerShowInfo.freshStickPlayerShowInfo(u_ids, curTransforms,sticktype);

                    break;
                default:

                    break;
            }
        }
    }
    #endregion

    #region 
    /// <summary>
    /// result is read once before the switch and used by both cases.
    /// </summary>
    public void handlePlayerSkill(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        
       
        int result = dt.GetInt("result");
        switch (method)
        {
            case "resetWuXue":
                // The current skill point count is overwritten from the server whatever the result
                // is.
                int cpoint = dt.GetInt("currentPoint");
                Z_Player_Manager.getInstants().getSkillManager().m_currentpoint = cpoint;
                // 1 means success, 2 means the package is full and shows a tip, and any other
                // value is a plain failure.
                if(result == 1)
                {
                    C_SkilMonolManager.g_result = true;
                }else if(result == 2)
                {
                    Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"), 0.0f, false);
                    C_SkilMonolManager.g_result = false;
                }
                else
                {
                    C_SkilMonolManager.g_result = false;
                }
                // Raised after g_result is set, so the skill panel reads the matching outcome.
                C_SkilMonolManager.g_recivereset = true;
               break;
            case "saveWuXueSkill":
                int cpoint1 = dt.GetInt("currentPoint");
                // As with reset, the point count is taken from the server before the result is
                // looked at.
                Z_Player_Manager.getInstants().getSkillManager().m_currentpoint = cpoint1;
                if (result == 1)
                {
                    C_SkilMonolManager.g_result = true;
                }
                else
                {
                    C_SkilMonolManager.g_result = false;
                }
                C_SkilMonolManager.g_recivesave = true;
                break;
            default:

                break;
        }

    }
    #endregion

    #region 查看其他玩家信息返回

    /// <summary>
    /// Each case builds player views from "showInfo" and "battleValue" data and places them where a
    /// different UI expects them.
    /// </summary>
    public void handleGetTheOtherPlayerInfo(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        switch (method)
        {
            case "all":
                ISFSArray dEdata = dt.GetSFSArray("battleValue");
                ISFSArray showedata = dt.GetSFSArray("showInfo");
                C_Player_showInfo sShowInfo = new C_Player_showInfo();
                sShowInfo.getData(showedata, 0);
                Player_BattleValue_Manager m_BattleValue_User = new Player_BattleValue_Manager();
                m_BattleValue_User.getData(dEdata, 0);
                // The battle value object takes total_score from the show info, so both objects
                // report the same score.
                m_BattleValue_User.total_score = sShowInfo.total_score;

                C_Player_showInfoManager.getInstants().Addshowinfo(sShowInfo);

                // The team panel statics are filled before g_reciveuser is raised at the end of
                // the case.
                C_TeamPanelManager.g_recivebata = m_BattleValue_User;
                C_TeamPanelManager.g_showinfo = sShowInfo;

                if (G_RankListPanelManager.isExist())
                {
                    G_RankListPanelManager.getInstance().isUpdateRightPlayer = true;
                }

                C_TeamPanelManager.g_reciveuser = true;
                break;
            case "all_luandou":
                // The list is cleared first, so after this case it holds only the players from
                // this reply.
                Z_LuanDouUIManager.other_player_managers.Clear();

                string pids = dt.GetUtfString("pids");
                // pids is split into ids. Each id is a key into the three keyed objects read
                // below.
                string[] id = Z_Tools.SplitStringToArray(pids);

                ISFSObject dEdatass = dt.GetSFSObject("battleValue");
                ISFSObject showedatass = dt.GetSFSObject("showInfo");
                ISFSObject jiangpaiObject = dt.GetSFSObject("jiangpaiNum");
      
                for (int i = 0; i < id.Length; i++)
                {
                    string p_id = id[i];
                    // Battle value data, show info and the medal count for one player are all
                    // looked up under the same p_id.
                    ISFSArray dEdatas = dEdatass.GetSFSArray(p_id);
                    ISFSArray showedatas = showedatass.GetSFSArray(p_id);
                    int jiangpai = jiangpaiObject.GetInt(p_id);

                    C_Player_showInfo sShowInfoa = new C_Player_showInfo();
                    sShowInfoa.getData(showedatas, 0);
                    Player_BattleValue_Manager m_BattleValue_Usera = new Player_BattleValue_Manager();
                    m_BattleValue_Usera.getData(dEdatas, 0);
                    m_BattleValue_Usera.total_score = sShowInfoa.total_score;

                    // A new Z_Player_Manager is built for each player rather than reusing the
                    // global instance. This keeps the local player's state apart from the one
                    // being viewed.
                    Z_Player_Manager p_m = new Z_Player_Manager();
                    p_m.setPlayer_fight_battleValue(m_BattleValue_Usera);
                    for (int num = 0; num < sShowInfoa.itemList.Count; num++)
                    {
                        // Each entry of itemList is added as an equipped item. Entries that are
                        // not itemObject become null through the 'as' cast.
                        p_m.AddTmpEquipItemObject(sShowInfoa.itemList[num] as itemObject);
                    }

                    // The basic info object needs the manager it belongs to, so it is created only
                    // after the manager exists.
                    p_m.setPlayeInfo(new Z_Player_basicInfo(p_m));

                    p_m.getPlayeInfo().setProfession(sShowInfoa.m_profession);
                    p_m.getPlayeInfo().saveEquip(sShowInfoa.m_equipList);
                    p_m.getPlayeInfo().saveEquip(sShowInfoa.getM_equipList());
                    p_m.getPlayeInfo().setArenaPoint(sShowInfoa.getArenaExp());
                    p_m.getPlayeInfo().setCurrent_jingmai(sShowInfoa.getPlus_lv());
                    p_m.setU_id(sShowInfoa.getM_uid());
                    p_m.getPlayeInfo().setName(sShowInfoa.getM_username(true));

                    p_m.getPlayeInfo().setActorlv(sShowInfoa.getM_actorlv());
                    p_m.setJingjieManager(new Z_Jingjie_Manager());

                    p_m.setPlayer_ItemInfo(new Player_ItemInfo());
                    p_m.getPlayer_ItemInfo().itemList = sShowInfoa.itemList;
                    // CalculateValue runs after items, profession, equipment and level are set.
                    // total_score is then overwritten with the server's value, so the server's
                    // figure is what stays.
                    p_m.getPlayer_fight_battleValue().CalculateValue(p_m);
                    p_m.getPlayer_fight_battleValue().total_score = sShowInfoa.getTotal_score();
                    p_m.getPlayeInfo().other_luandou_jiangpai_num = jiangpai;
                    p_m.GetVIPManager().SetVipNum(sShowInfoa.getVipLevel());

                    // This is overwritten on each pass, so after the loop it holds the last player
                    // in pids.
                    Z_LuanDouUIManager.other_player_manager = p_m;


                    // A player is added only if no entry with the same uid is already in the list.
                    // A pid repeated in pids therefore keeps only its first manager.
                    bool flags = true;
                    for (int num = 0; num < Z_LuanDouUIManager.other_player_managers.Count; num++)
                    {
                        Z_Player_Manager p__m_this = (Z_Player_Manager)Z_LuanDouUIManager.other_player_managers[num];
                        if (p__m_this.getU_id().Equals(p_m.getU_id()))
                        {
                            flags = false;

                        }
                    }
                    if (flags)
                    {
                        Z_LuanDouUIManager.other_player_managers.Add(p_m);
                    }
                }

                // Both update flags are raised, and the waiting dialog is hidden only after every
                // player has been built.
                Z_LuanDouUIManager.isUpdateOtherPlayer = true;

                Z_LuanDouUIManager.isUpdateOtherPlayerInfos = true;
                C_WaiteControl.HideDialog();
                break;
            // Same flow as HandlePlayerSimpleInfo: cache the profile and hand it to the button
            // panel.
            case "simple":
                ISFSArray showedatae = dt.GetSFSArray("showInfo");
                C_Player_showInfo sShowInfoe = new C_Player_showInfo();
                sShowInfoe.getData(showedatae, 0);

                C_Player_showInfoManager.getInstants().Addshowinfo(sShowInfoe);

                C_BtnPanelManager.g_resultuser = sShowInfoe;
                C_BtnPanelManager.g_reciveuser = true;

                break;
            case "alls":
                // Element 0 holds the count. Player i is at element i + 1, so count 2 reads
                // elements 1 and 2.
                ISFSArray dEdataf = dt.GetSFSArray("battleValue");
                int count = dEdataf.GetInt(0);
                for (int i = 0; i < count; i++)
                {
                    ISFSArray idArrays = dEdataf.GetSFSArray(i + 1);
                    int d = 0;
                    // In each nested array the uid comes first, and the battle value record starts
                    // at the following index.
                    string p_id = idArrays.GetUtfString(d++);
                    Player_BattleValue_Manager m_BattleValue_Users = new Player_BattleValue_Manager();
                    m_BattleValue_Users.getData(idArrays, d);
                    // Each battle value is stored in ChatManager under its uid, then one refresh
                    // flag covers all of them.
                    ChatManager.getInstance().SetPlayer_BattleValue_Manager(p_id, m_BattleValue_Users);
                }
                C_MyTeamPanelManager.g_refreshplayer = true;
                break;
            case "lianqige":
                ISFSArray dEdata1 = dt.GetSFSArray("battleValue");
                ISFSArray showedata1 = dt.GetSFSArray("showInfo");
                C_Player_showInfo sShowInfo1 = new C_Player_showInfo();
                sShowInfo1.getData(showedata1, 0);
                Player_BattleValue_Manager m_BattleValue_User1 = new Player_BattleValue_Manager();
                m_BattleValue_User1.getData(dEdata1, 0);
                // Builds a temporary player in the same way as the all_luandou case, but without
                // the medal count or VIP level. The result is passed to the display rather than
                // stored in a list.
                Z_Player_Manager p_m1 = new Z_Player_Manager();
                p_m1.setPlayer_fight_battleValue(m_BattleValue_User1);
                for (int i = 0; i < sShowInfo1.itemList.Count; i++)
                {
                    p_m1.AddTmpEquipItemObject(sShowInfo1.itemList[i] as itemObject);
                }

                p_m1.setPlayeInfo(new Z_Player_basicInfo(p_m1));

                p_m1.getPlayeInfo().setProfession(sShowInfo1.m_profession);
                p_m1.getPlayeInfo().saveEquip(sShowInfo1.m_equipList);
                p_m1.getPlayeInfo().saveEquip(sShowInfo1.getM_equipList());
                p_m1.getPlayeInfo().setArenaPoint(sShowInfo1.getArenaExp());
                p_m1.getPlayeInfo().setCurrent_jingmai(sShowInfo1.getPlus_lv());
                p_m1.setU_id(sShowInfo1.getM_uid());
                p_m1.getPlayeInfo().setName(sShowInfo1.getM_username(true));
                p_m1.getPlayeInfo().setActorlv(sShowInfo1.getM_actorlv());
                p_m1.setJingjieManager(new Z_Jingjie_Manager());

                p_m1.setPlayer_ItemInfo(new Player_ItemInfo());
                p_m1.getPlayer_ItemInfo().itemList = sShowInfo1.itemList;
                // Here too the server total_score replaces the field after CalculateValue.
                p_m1.getPlayer_fight_battleValue().CalculateValue(p_m1);
                p_m1.getPlayer_fight_battleValue().total_score = sShowInfo1.getTotal_score();
                C_LianQiGeManager.getInstance().m_mylianqige.showplayer(p_m1);
 
             
                break;

            case "paihang_single":
                // The show info is cached and the rank list is flagged to refresh its right-hand
                // player. The battle value built here is not stored.
                ISFSArray dEdatass1 = dt.GetSFSArray("battleValue");
                ISFSArray showedatass1 = dt.GetSFSArray("showInfo");
                C_Player_showInfo sShowInfoa1 = new C_Player_showInfo();
                sShowInfoa1.getData(showedatass1, 0);
                Player_BattleValue_Manager m_BattleValue_Usera1 = new Player_BattleValue_Manager();
                m_BattleValue_Usera1.getData(dEdatass1, 0);
                m_BattleValue_Usera1.total_score = sShowInfoa1.total_score;

                C_Player_showInfoManager.getInstants().Addshowinfo(sShowInfoa1);

                if (G_RankListPanelManager.isExist())
                {
                    G_RankListPanelManager.getInstance().isUpdateRightPlayer = true;
                }
                break;
            default:

                break;
        }
    }
    #endregion

    #region 切换服务器返回
    public void handleSwichZone(ISFSObject dt)
    {
        // If the move is from "MainZone" nothing happens and the target zone is not checked. The
        // leave-fight step runs only when the move is into "MainZone" from another zone.
        string fromZoneName = dt.GetUtfString("fromZoneName");
        string toZoneName = dt.GetUtfString("toZoneName");
        if (fromZoneName.Equals("MainZone"))
        {
        }
        else if (toZoneName.Equals("MainZone"))
        {
            G_SceneManager.excuteLeaveFight();
        }
    }
    #endregion

    #region 游戏奖励系统返回

    /// <summary>
    /// Handles bonus and sign-in replies. Every branch reads its result from the "reslut" key.
    /// </summary>
    public void handleGameBounsSystem(ISFSObject dt) {
        string method = dt.GetUtfString("method");
        if (method.Equals("dailyLoginInBouns"))
        {
            // 1 grants the reward, 2 reports a full package, and any other value calls
            // SetBreakLine with code "7".
            int result = dt.GetInt("reslut");
            if (result == 1)
            {
                string moneyType = dt.GetUtfString("moneyType");
                int moneyCount = dt.GetInt("moneyCount");

                // Money is credited only when moneyType is not null and moneyCount is not zero.
                // moneyType "0" adds gold, "1" adds diamonds, and any other type string credits
                // nothing. Items are still granted in that case.
                if (null != moneyType && 0 != moneyCount)
                {
                    Z_Player_Manager player_manager = Z_Player_Manager.getInstants();
                    if (moneyType.Equals("0"))
                    {
                        player_manager.getPlayeInfo().AddActorGold(moneyCount);
                    }
                    else if (moneyType.Equals("1"))
                    {
                        player_manager.getPlayeInfo().AddActorDiamond(moneyCount);
                    }
                }
                // "itemData" starts with a count and then holds the item records, read with the
                // same cursor as the mail items.
                ISFSArray dEdata = dt.GetSFSArray("itemData");
                int nnn = 0;
                int count = dEdata.GetInt(nnn++);
                for (int j = 0; j < count; j++)
                {
                    itemObject sendersShowInfo = new itemObject();
                    nnn = sendersShowInfo.GetData(dEdata, nnn);
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(sendersShowInfo, Z_Player_Manager.getInstants(), true);
                }
                // The success branch does not hide the waiting dialog here, unlike the other two
                // branches.
                if (G_EvertDayAwardManager.isExist())
                {
                    G_EvertDayAwardManager.getInstance().acceptForLoginAward(true);
                }
            }else if (result == 2)
            {
                C_WaiteControl.mInstance.hide();
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0.0f, false);

            }else
            {
                C_WaiteControl.mInstance.hide();
                C_NewbieGuideManager.SetBreakLine(2, "7");
                
            }

        }else if (method.Equals("signIn"))
        {
            // "signIn" only reads the result and takes no action.
            int result = dt.GetInt("reslut");
        }else if (method.Equals("fixSignIn"))
        {
            int result = dt.GetInt("reslut");
            if (result > Const.ZERO)
            {
                int diamondsize = dt.GetInt("diamond");
                // The diamond total is set directly from the server's value, where the other
                // branches call AddActorDiamond.
                Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(diamondsize);
                if (G_EvertDayAwardManager.isExist()) {
                    G_EvertDayAwardManager.getInstance().acceptForFixSingIn(true);
                }
            }
        }else if (method.Equals("updataAcitivityTask"))
        {
            // "updataAcitivityTask" only reads the result and takes no action.
            bool result = dt.GetBool("reslut");
        }else if (method.Equals("getAcitivityBouns"))
        {
            int result = dt.GetInt("reslut");
            if (result == 1)
            {
                int position = dt.GetInt("position");
                ISFSArray dEdata = dt.GetSFSArray("itemData");
                ArrayList items = new ArrayList();
                int nnn = 0;
                int count = dEdata.GetInt(nnn++);
                // A reply with zero items returns early. The waiting dialog is hidden,
                // SetBreakLine gets code "12", and acceptActiveAward is never called.
                if (count == Const.ZERO)
                {
                    C_WaiteControl.mInstance.hide();
                    C_NewbieGuideManager.SetBreakLine(2, "12");
                    return;
                }


                for (int j = 0; j < count; j++)
                {
                    itemObject sendersShowInfo = new itemObject();
                    nnn = sendersShowInfo.GetData(dEdata, nnn);
                    // A negative basicID marks a currency entry. Type 8 adds gold, 9 adds bonds
                    // and 10 adds diamonds. Any other type with a negative basicID is neither
                    // credited nor packaged.
                    if ( 0 > sendersShowInfo.basicID)
                    {
                        Z_Player_Manager playerManager = Z_Player_Manager.getInstants();
                        switch (sendersShowInfo.type)
                        {
                            case 8:
                                playerManager.getPlayeInfo().AddActorGold(sendersShowInfo.num);
                                break;
                            case 9:
                                playerManager.getPlayeInfo().AddActorBonds(sendersShowInfo.num);
                                break;
                            case 10:
                                playerManager.getPlayeInfo().AddActorDiamond(sendersShowInfo.num);
                                break;
                        }
                    }else
                    {
                        // Entries with a basicID of zero or more go into the package.
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(sendersShowInfo, Z_Player_Manager.getInstants(), true);
                    }

                    // Every parsed entry, currency or not, goes into items, so the panel lists the
                    // whole reward.
                    items.Add(sendersShowInfo);
                }

                // position tells the activity manager which reward slot was claimed.
                C_JiangsManager.getInstance().m_gactivemanager.acceptActiveAward(position, items);
                C_WaiteControl.mInstance.hide();
               
            }else if (result == 2)
            {
                C_WaiteControl.mInstance.hide();
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"), 0.0f, false);

            }
            else
            {
                C_WaiteControl.mInstance.hide();
                C_NewbieGuideManager.SetBreakLine(2, "13");
        
            }
        }
    }


    #endregion

    #region 上传头像返回

    public void handleUploadTouXiangInfo(ISFSObject dt)
    {
        // This handler branches on "type", and "method" matters only inside the "sinaWeiBo"
        // branch.
        string type = dt.GetUtfString("type");
        string method = dt.GetUtfString("method");
        if (type.Equals("changeTouXiangIndex"))
        {
            string weibo = dt.GetUtfString("weibo");
            Z_Player_Manager.getInstants().getPlayeInfo().setWeibo(weibo);
        }else if (type.Equals("sinaWeiBo")) {
            if (method.Equals("users/show.json")) {
                // The weibo value is stored only when the lookup succeeded. The open avatar view,
                // if any, is told the outcome either way.
                bool result = dt.GetBool("reslut");
                if (result) {
                    string weibo = dt.GetUtfString("weibo");
                    Z_Player_Manager.getInstants().getPlayeInfo().setWeibo(weibo);
                }
                if (null != C_ChangeTouXiang.instance) {
                    C_ChangeTouXiang.instance.getWeiboInfoSuccess(result);
                }
             } 
        }
    }

    #endregion

    #region 有玩家退出队伍
    public void handleUserLeaveRoom(ISFSObject dt)
    {
        // "method" is optional. Without it, only the reconnect check below runs.
        if (dt.ContainsKey("method"))
        {
            string method = dt.GetUtfString("method");

            if (method.Equals("removeUser"))
            {
                string u_id = dt.GetUtfString("removeUid");
                PlayerShowInfo.destroyPlayershowInfo(u_id);
            }
        }

        // The reconnect check runs on every call, whatever method was sent.
        if (BattleZoneManager.getInstants().state == 1)
        {
            BattleZoneManager.getInstants().StartConnect();
        }
    }
    #endregion
    #region 队伍成员信息返回
    public void handleTeamUserInfoRecive(ISFSObject dt)
    {
        string u_id = dt.GetUtfString("u_id");
        string method = dt.GetUtfString("method");
        if (method.Equals("LevelUP"))
        {
            // "para1" carries the new level of the team member named by u_id.
            int job_level = dt.GetInt("para1");
            PlayerShowInfo.TeamPlayerlevelUp(u_id,job_level);
        }
    }
    #endregion

    #region 内购返回
    public void handleVerfiyBuyIapStore(ISFSObject dt)
    {
        string method = dt.GetUtfString("method");
        // "VerifyIAP" goes to LocalApi together with the full ISFSObject. Every other method goes
        // to HandlergetOrderInfo.
        if (method.Equals("VerifyIAP"))
        {
            int result = dt.GetInt("reslut");
            string storeid = dt.GetUtfString("storeID");
            string orderid = dt.GetUtfString("order_id");
            LocalApi.getInstants().iAPverfiySuccess(result, storeid, orderid,dt);
        }else
        {
            HandlergetOrderInfo(dt);
        }

    }
    #endregion
    

    public void HandlergetOrderInfo(ISFSObject dt)
    {


        // Handles order messages. The method name is logged at the end of every call.
        string method = dt.GetUtfString("method");
        if (method.Equals("saveOrderID"))
        {

            // When "orderData" is present, one new OrderCheck is appended to the control's list.
            // The count is logged afterward.
            if (dt.ContainsKey("orderData"))
            {
                Debug.Log("dt.ContainsKey(orderData)");
                ISFSArray details = dt.GetSFSArray("orderData");
                OrderCheck orcheck = new OrderCheck();
                orcheck.getData(details, 0);
                OrderCheckControl.getInstance().getOrderCheckList().Add(orcheck);
                Debug.Log("dt.ContainsKey(orderData):" + OrderCheckControl.getInstance().getOrderCheckList().Count);
            }

            // Only the "ronghe_android" channel clears the current purchase info after saving.
            if (PlayerDevID.getInstants().channelID.Equals("ronghe_android"))
            {
                LocalApi.getInstants().clearCurrentBuyInfo();
            }

        }
        else if (method.Equals("getOrderInfo"))
        {

            if (dt.ContainsKey("orderData"))
            {
                ISFSArray details = dt.GetSFSArray("orderData");
                // Here the whole "orderData" array goes to the control's getData, not to a single
                // new entry.
                OrderCheckControl.getInstance().getData(details, 0);
            }


            // The presence of "saveOrder" alone triggers clearing the current purchase info. Its
            // value is only logged.
            if (dt.ContainsKey("saveOrder"))
            {
                string saveOrder = dt.GetUtfString("saveOrder");
                Debug.LogError("getOrderInfo callBack:saveOrder!!:" + saveOrder);
                LocalApi.getInstants().clearCurrentBuyInfo();
            }
        }else if (method.Equals("cancelOrderID"))
        {

        }else if (method.Equals("requestOrderID"))
        {
            string orderinfo = dt.GetUtfString("orderinfo");
            string roleInfo = dt.GetUtfString("roleInfo");

            // orderinfo must hold at least 6 ';'-separated fields and roleInfo at least 8, or the
            // indexing below throws IndexOutOfRangeException.
            string[] order_one = orderinfo.Split(';');
            string[] role_one = roleInfo.Split(';');

            quicksdk.OrderInfo to = new quicksdk.OrderInfo();
            // Fields are used by position. For "g1;Pack;6;1;ext;o9", goodsID is "g1", amount is 6,
            // count is 1, extrasParams is "ext" and cpOrderID is "o9". Field 5 maps to cpOrderID
            // and field 4 to extrasParams.
            to.goodsID = order_one[0];
            to.goodsName = order_one[1];
            // Convert.ToSingle and Convert.ToInt32 throw FormatException on non-numeric text, and
            // ToSingle parses using the current culture.
            to.amount = Convert.ToSingle(order_one[2]);
            to.count = Convert.ToInt32(order_one[3]);
            to.cpOrderID = order_one[5];
            to.extrasParams = order_one[4];
            // Description, quantifier, price and callback URL are fixed literals and do not come
            // from the server.
            to.goodsDesc = "无用";
            to.quantifier = "个";
            to.price = 0.1f;
            to.callbackUrl = string.Empty;


            quicksdk.GameRoleInfo gameRoleInfo = new quicksdk.GameRoleInfo();
            // The role fields are copied as strings in their order in roleInfo. partyName is
            // always left empty.
            gameRoleInfo.gameRoleBalance = (role_one[0]);
            gameRoleInfo.gameRoleID = (role_one[1]);
            gameRoleInfo.gameRoleLevel = (role_one[2]);
            gameRoleInfo.gameRoleName = (role_one[3]);
            gameRoleInfo.partyName = string.Empty;
            gameRoleInfo.serverID = (role_one[4]);
            gameRoleInfo.serverName = (role_one[5]);
            gameRoleInfo.vipLevel = (role_one[6]);
            gameRoleInfo.roleCreateTime = (role_one[7]);

            // The payment call starts only after both the order and the role info are filled.
            quicksdk.QuickSDK.getInstance().pay(to, gameRoleInfo);
        }

        Debug.Log("HandlergetOrderInfo:"+method);

    }

    #region 投诉GM返回


    public void handleSendMsgToGM(ISFSObject dt)
    {

        // The result is read but not passed on. The settings manager is notified whenever it
        // exists, whatever the outcome.
        int result = dt.GetInt("reslut");
        if (G_SettingManager.isExist())
        {
            G_SettingManager.getInstance().acceptServerSendInfoToGMResponse();
        }
    }

    #endregion
}
