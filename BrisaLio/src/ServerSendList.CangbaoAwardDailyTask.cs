/// <summary>
/// 服务器发送过来的
/// </summary>
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public partial class ServerSendList
{
	#region cangbao

    /// <summary>
    /// 处理藏宝阁消耗
    /// </summary>
    public void handleCangbaoConsume(ISFSObject dt)
    {
        // The four ints are read before any branching. result picks the outcome, index picks which
        // of the three cangbao counters receives num, and xiaohao is passed to AddActorDiamond
        // exactly as the server sent it.
        int result = dt.GetInt("result");
        int index = dt.GetInt("index");
        int num = dt.GetInt("cangbaonum");
        int xiaohao = dt.GetInt("xiaohaoXuanshi");

        // result 1 updates a counter, applies the diamond change and loads the level. Any result
        // other than 1 or 2 skips both branches and only hides the wait dialog at the end.
        if (result == 1)
        {
            // Index 1 and 2 also report a TYPE15 world event, with 8 and 9 respectively. Index 3
            // updates its counter with no world event. Any other index updates no counter but
            // still applies the diamond change and loads the level.
            if (index == 1)
            {
                // num replaces the stored count rather than being added to it; the same holds for
                // the other two counters.
                Z_Player_Manager.getInstants().getPlayeInfo().setCangbao01_times(num);
                //世界任务
                Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 8);
            }
            else if (index == 2)
            {
                Z_Player_Manager.getInstants().getPlayeInfo().setCangbao02_times(num);
                //世界任务
                Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 9);
            }
            else if (index == 3)
            {
                Z_Player_Manager.getInstants().getPlayeInfo().setCangbao03_times(num);
            }

            // xiaohao is added unchanged, so its sign decides the direction. For example, -50
            // lowers the diamond total by 50 and 50 raises it by 50.
            Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(xiaohao);

            // Both statics are written before loadLevel is called, so they already hold difficulty
            // 1 and a hidden cangbao UI when the load starts.
            G_GameDataCentre.currentDifficulty = 1;
            Z_CangBao_UIManager.isShow = false;

            // The level is loaded from the two level_infos values held on Z_CangBao_Game, with 0
            // as the third argument.
            G_SceneManager.loadLevel(Z_CangBao_Game.level_infos0, Z_CangBao_Game.level_infos1, 0);
        }
        else if (result == 2)
        {
            // result 2 shows the "notenoughxuanshi" tip and opens the buy-diamond panel under
            // promptRoot, without touching any counter.
            Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"));
            G_BuyDiamondComponent.getInstance().show(G_PanelRoot.instance.promptRoot);

            // This early return skips the HideDialog call below, so on this path the wait dialog
            // is left as it is.
            return;
        }

        // Reached after result 1 or after any result value other than 1 and 2.
        C_WaiteControl.HideDialog();
    }

    /// <summary>
    /// 藏宝阁购买次数
    /// </summary>
    public void handleCangbaoBuyTimes(ISFSObject dt)
    { }
    #endregion

    /// <summary>
    /// Only offLine equal to 1 does anything. It shows a confirm dialog with the login notice text
    /// and hands it logoutGame as the callback. Any other value is ignored.
    /// </summary>
    public void handleForceOffLine(ISFSObject dt)
    {
        int offLine = dt.GetInt("offLine");
        if (offLine == 1)
        {
            // getLoginGongGaoMSG is called with an empty string to get the dialog text.
            C_AffirmManager.ShowAffirm(G_GameDataCentre.getLoginGongGaoMSG(string.Empty), G_SceneManager.logoutGame);
        }
    }
    #region daogu
    /// <summary>
    /// 处理礼包，返回的对象
    /// </summary>
    public void handlegetlibao(ISFSObject dt)
    {
        // method selects one of four sub-replies by exact string match. A method name matching
        // none of them leaves the handler without any effect.
        string method = dt.GetUtfString("method");

        // The five arrays are read and passed, in a fixed order, to getData1 through getData5,
        // each starting at index 0. After all five, both g_recive flags are raised and the wait
        // dialog is hidden.
        if (method.Equals("getAwardDataByType")) // 领取详细函数
        {
            ISFSArray qiandao_type = dt.GetSFSArray("qiandao_type");

            C_LiBaoDataManager.getInstants().getData1(qiandao_type, 0);

            ISFSArray zaixian_type = dt.GetSFSArray("zaixian_type");

            C_LiBaoDataManager.getInstants().getData2(zaixian_type, 0);

            ISFSArray jingjichang_type = dt.GetSFSArray("jingjichang_type");

            C_LiBaoDataManager.getInstants().getData3(jingjichang_type, 0);

            ISFSArray vip_type = dt.GetSFSArray("vip_type");

            C_LiBaoDataManager.getInstants().getData4(vip_type, 0);

            ISFSArray yueka_type = dt.GetSFSArray("yueka_type");

            C_LiBaoDataManager.getInstants().getData5(yueka_type, 0);

            // These flags are set only after all five getData calls have returned, so anything
            // polling them sees the five lists already loaded.
            C_LiBaomonomanager.g_recive = true;
            C_ZhenwuInfo.g_recive = true;

            C_WaiteControl.HideDialog();
        }
        else if (method.Equals("getAwardByType")) //领取奖励函数的返回值
        {
            // On success the type's claim slot is cleared, gold, diamonds and items are added, and
            // a popup plus a tip are shown. On failure only the "baoguokongjianbuzu" tip appears.
            // Both outcomes set the result and reciveling flags below.
            bool bsuccess = dt.GetBool("isSuccess");
            if (bsuccess)
            {
                int type = dt.GetInt("type");

                // type is 1-based here: type 1 clears m_canling[0] and type 5 clears m_canling[4].
                // A type of 0, or one past the array length, would index out of range.
                C_LiBaoDataManager.getInstants().m_canling[type - 1] = false;

                // name collects the tip text. The first entry is written with no separator and
                // each later entry is prefixed with the "dunhao" string. For example, gold 100 and
                // then diamond 20 give tongqian x100, then dunhao, then xuanshi x20.
                string name = string.Empty;

                int addgold = dt.GetInt("addActorGold");

                if (addgold > 0)
                {
                    name = Z_Tools.ui_chars_get("tongqian") + "x" + addgold;

                    Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(addgold);
                }

                int adddiamond = dt.GetInt("addActorDiamond");

                if (adddiamond > 0)
                {
                    if (name.Equals(string.Empty))
                    {
                        name = Z_Tools.ui_chars_get("xuanshi") + "x" + adddiamond;
                    }
                    else
                    {
                        name += Z_Tools.ui_chars_get("dunhao") + Z_Tools.ui_chars_get("xuanshi") + "x" + adddiamond;
                    }

                    Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(adddiamond);
                }

                #region data
                // data_id gathers every parsed itemObject and data_num maps an item id, written as
                // a string, to its count. Both are passed to ShowBaoHeTip.
                ArrayList data_id = new ArrayList();

                SFSObject data_num = new SFSObject();

                // sfarry starts with an item count, followed by each item's fields.
                // itemObject.GetData reads one item and returns the index where the next item
                // begins, so the items must be read strictly in order.
                ISFSArray data = dt.GetSFSArray("sfarry");

                if (data != null)
                {
                    int index = 0;

                    int len = data.GetInt(index++);

                    for (int x = 0; x < len; x++)
                    {
                        itemObject _ai = new itemObject();

                        index = _ai.GetData(data, index);

                        data_id.Add(_ai);

                        // Each item is put into the package as soon as it is parsed, before any
                        // text is built.
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(_ai, Z_Player_Manager.getInstants());
                    }

                    // The index is reset because ionum is a separate array with its own layout: a
                    // count, then id/count pairs. For example, [2, 20,1, 35,3] gives tids [20,35]
                    // and tnums [1,3].
                    index = 0;
                    // ionum is only read while sfarry is present; when sfarry is null, neither
                    // items nor ionum pairs appear in the tip.
                    ISFSArray ionums = dt.GetSFSArray("ionum");
                    int tlen = ionums.GetInt(index++);
                    List<int> tids = new List<int>();
                    List<int> tnums = new List<int>();

                    for (int a = 0; a < tlen; a++)
                    {
                        tids.Add(ionums.GetInt(index++));
                        tnums.Add(ionums.GetInt(index++));
                    }

                    for (int i = 0; i < tids.Count; i++)
                    {
                        // Only ids above 10 are named in the tip and added to data_num. With ids
                        // [1,20], only 20 is listed, and gold and diamond text comes from the
                        // addActorGold and addActorDiamond fields instead.
                        if (tids[i] > 10)
                        {
                            int tmprank = Z_Tools.GetGoodsRankByID(tids[i]);

                            if (name.Equals(string.Empty))
                            {
                                name += Z_Tools.GetGoodsNameByID(tids[i]) + "x" + tnums[i];
                            }
                            else
                            {
                                name += Z_Tools.ui_chars_get("dunhao") + Z_Tools.GetGoodsNameByID(tids[i]) + "x" + tnums[i];
                            }
                            data_num.PutInt(tids[i].ToString(), tnums[i]);
                        }
                    }
                }

                #endregion

                // leftTime is optional; m_refreshtime changes only when the key is present.
                if (dt.ContainsKey("leftTime"))
                {
                    C_LiBaoDataManager.getInstants().m_refreshtime = dt.GetInt("leftTime");
                }

                // The popup receives the gold and diamond amounts in their own argument slots,
                // alongside the item list and the id-to-count object.
                Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), data_id, data_num, addgold, 0, adddiamond, 0, 0, 0, true);

                // The "nihuodelewupin" prefix is added even when name is still empty.
                name = Z_Tools.ui_chars_get("nihuodelewupin") + name;

                Z_Tip_Manager.getInstants().StartTipLabel(name);

            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("baoguokongjianbuzu"));
            }

            // 月卡
            C_LiBaomonomanager.g_result = bsuccess;
            // The result and reciveling flags are set for both the success and failure outcomes,
            // so both panels see a reply either way.
            C_LiBaomonomanager.g_reciveling = true;

            // 斩妖除魔
            C_ZhenwuInfo.g_result = bsuccess;
            C_ZhenwuInfo.g_reciveling = true;

        }
        else if (method.Equals("getJiaShangAward"))
        {

            // The wait dialog is hidden before result is checked, so both outcomes close it.
            C_WaiteControl.HideDialog();
            int result = dt.GetInt("result");
            // In this branch 0 means success, whereas the other handlers in this file treat 1 as
            // success.
            if (result == 0)
            {
                int portalID = dt.GetInt("portalID");
                int awardIndex = dt.GetInt("awardIndex");
                int rewardPoint = dt.GetInt("rewardPoint");

                int zhang = dt.GetInt("zhang");
                // The award at awardIndex is recorded for this portal and zhang before the point
                // total is raised.
                JiaShangRecordControl.getInstance().setAwardPointbyPortalID(portalID, zhang, awardIndex);
                // rewardPoint is added straight into m_currentpoint, with no upper bound checked
                // here.
                Z_Player_Manager.getInstants().getSkillManager().m_currentpoint += rewardPoint;

                // The panel is notified only when an instance exists, but isUpdateBaoxiangBtn is
                // set either way.
                if (null != G_BaoXiangPanelManager.instance)
                {
                    G_BaoXiangPanelManager.instance.acceptServerResponse(zhang, awardIndex, rewardPoint);
                }
                G_BaoXiangPanelManager.isUpdateBaoxiangBtn = true;
                // 世界任务
                Z_Player_Manager.getInstants().getPlayer_QuestInfo().updataWorldEvent(WorldEventType.TYPE15, 13);
            }
            else
            {
                // Any non-zero result calls SetBreakLine(2, "8") and changes nothing else.
                C_NewbieGuideManager.SetBreakLine(2, "8");
            }

        }
        else if (method.Equals("initJiaShangTimes"))
        {
            // The whole jiaShang array is handed to reciveFormServer, which does the parsing.
            ISFSArray jiashang = dt.GetSFSArray("jiaShang");
            JiaShangRecordControl.getInstance().reciveFormServer(jiashang);
        }
    }
    #endregion

    #region zhiinfo

    /// <summary>
    /// 指引信息更新
    /// </summary>
    public void handlezhiinfo(ISFSObject dt)
    {
        // method selects one of eight sub-replies by exact match; unknown names are ignored. Most
        // branches hide the wait dialog, but initArenaTaskInfo and updateHuanTask do not.
        string method = dt.GetUtfString("method");

        if (method.Equals("initArenaTaskInfo")) // 竞技场任务信息
        {
            // data is a flat array read by position: six ints, one bool, then one int. If the
            // server changes this order, the values land in the wrong fields.
            ISFSArray aa = dt.GetSFSArray("data");

            int index = 0;

            int meiri_type = aa.GetInt(index++);
            int meiri_zhiye = aa.GetInt(index++);
            int meiri_nownum = aa.GetInt(index++);
            int meiri_allnum = aa.GetInt(index++);
            int meiri_goodsid = aa.GetInt(index++);
            int meiri_jianglinum = aa.GetInt(index++);
            bool draw = aa.GetBool(index++);
            int dialyfinishtime = aa.GetInt(index++);

            // All eight values are copied into the arena info object, and only after that is
            // g_refresinfo raised.
            Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_type = meiri_type;
            Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_zhiye = meiri_zhiye;
            Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_nownum = meiri_nownum;
            Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_allnum = meiri_allnum;
            Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_goodsid = meiri_goodsid;
            Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_jianglinum = meiri_jianglinum;
            Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_canling = draw;
            Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_dialyfinishtime = dialyfinishtime;

            C_ZhenwuInfo.g_refresinfo = true;
        }
        else if (method.Equals("getArenaTaskAward")) // 领取领取每日奖励
        {

            // result 1 grants the reward, 2 shows "packageisfull", and 3 shows "yilingqu" and also
            // clears the claim flag. Any other value shows no tip. Every result hides the dialog
            // and raises g_refresinfo.
            int result = dt.GetInt("result");

            if (result == 1)
            {
                // The claim flag is cleared before any reward is parsed.
                Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_canling = false;
                // 获得奖励-通用的阿
                ISFSArray data = dt.GetSFSArray("sfarry");

                if (data != null)
                {
                    int index = 0;

                    int len = data.GetInt(index++);

                    for (int x = 0; x < len; x++)
                    {
                        itemObject _ai = new itemObject();

                        index = _ai.GetData(data, index);

                        // Items with basicID below 10 are applied by type: 8 to gold, 10 to
                        // diamonds and 7 to exp. Other types with basicID below 10 are dropped,
                        // and basicID 10 or above go into the package. For example, basicID 2,
                        // type 10, num 30 adds 30 diamonds.
                        if (_ai.basicID < 10)
                        {
                            if (_ai.type == 8)
                            {
                                Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(_ai.num);
                            }
                            else if (_ai.type == 10)
                            {
                                Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(_ai.num);
                            }
                            else if (_ai.type == 7)
                            {
                                Z_Player_Manager.getInstants().getPlayeInfo().AddExp(_ai.num);
                            }
                        }
                        else
                        {
                            Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(_ai, Z_Player_Manager.getInstants());
                        }
                    }
                }

                // ionum only drives the tip text here; its layout is a count followed by id/count
                // pairs.
                ISFSArray ionum = dt.GetSFSArray("ionum");

                if (data != null)
                {
                    int index = 0;
                    int tlen = ionum.GetInt(index++);

                    List<int> tids = new List<int>();
                    List<int> tnums = new List<int>();

                    for (int i = 0; i < tlen; i++)
                    {
                        tids.Add(ionum.GetInt(index++));
                        tnums.Add(ionum.GetInt(index++));
                    }

                    if (tids.Count > 0)
                    {
                        string str = string.Empty;

                        for (int i = 0; i < tids.Count; i++)
                        {
                            // Ids 1, 2 and 3 map to the "tongqian", "xuanshi" and "jingyan"
                            // strings, and every other id uses GetGoodsNameByID, with no above-10
                            // filter. For example, [2, 1,500, 40,1] produces tongqian x500, then
                            // dunhao, then the name of goods 40 x1.
                            if (tids[i] == 1)// jinbi
                            {
                                if (str.Equals(string.Empty))
                                {
                                    str += Z_Tools.ui_chars_get("tongqian") + "x" + tnums[i];
                                }
                                else
                                {
                                    str += Z_Tools.ui_chars_get("dunhao") + Z_Tools.ui_chars_get("tongqian") + "x" + tnums[i];
                                }
                            }
                            else if (tids[i] == 2)//xuanshi
                            {
                                if (str.Equals(string.Empty))
                                {
                                    str += Z_Tools.ui_chars_get("xuanshi") + "x" + tnums[i];
                                }
                                else
                                {
                                    str += Z_Tools.ui_chars_get("dunhao") + Z_Tools.ui_chars_get("xuanshi") + "x" + tnums[i];
                                }
                            }
                            else if (tids[i] == 3)//jinyan
                            {
                                if (str.Equals(string.Empty))
                                {
                                    str += Z_Tools.ui_chars_get("jingyan") + "x" + tnums[i];
                                }
                                else
                                {
                                    str += Z_Tools.ui_chars_get("dunhao") + Z_Tools.ui_chars_get("jingyan") + "x" + tnums[i];
                                }
                            }
                            else
                            {
                                if (str.Equals(string.Empty))
                                {
                                    str += Z_Tools.GetGoodsNameByID(tids[i]) + "x" + tnums[i];
                                }
                                else
                                {
                                    str += Z_Tools.ui_chars_get("dunhao") + Z_Tools.GetGoodsNameByID(tids[i]) + "x" + tnums[i];
                                }
                            }
                        }

                        // The tip is shown only when at least one pair was read.
                        str = Z_Tools.ui_chars_get("nihuodelewupin") + str;
                        Z_Tip_Manager.getInstants().StartTipLabel(str);
                    }
                }
            }
            else if (result == 2)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"));
            }
            else if (result == 3)
            {
                // result 3 also clears m_meiri_canling, so the client stops treating the award as
                // claimable.
                Z_Player_Manager.getInstants().getPlayer_ArenaInfo().m_meiri_canling = false;
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yilingqu"));
            }

            C_WaiteControl.HideDialog();
            C_ZhenwuInfo.g_refresinfo = true;
        }
        else if (method.Equals("initHuanTaskInfo"))
        {
            // The dialog is hidden first. Task data is parsed from index 0 by GetEverytaskData
            // only when present, while both refresh flags below are set even when data is null.
            C_WaiteControl.HideDialog();

            int index = 0;

            ISFSArray aa = dt.GetSFSArray("data");

            if (aa != null)
            {
                Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetEverytaskData(aa, index);
            }
          
            Const.HALL_LEFT_RW_UPDATE = true;
            
            C_HuanTaskManager.g_reresh = true;  //刷新声望活动
        }
        else if (method.Equals("getHuanAward"))
        {
            C_WaiteControl.HideDialog();

            // ret 1 grants the reward, 2 shows "packageisfull" and 3 shows "yilingqu". Any other
            // value shows nothing, though the dialog was already hidden.
            int ret = dt.GetInt("result");

            if (ret == 1)
            {
                bool isquanbuwancheng = dt.GetBool("quanbuWancheng");

                // The round-award flag and draw count change only when the server reports all
                // tasks done and CheckHuan also passes. Only huanlist[0] is updated.
                if (isquanbuwancheng && Z_Player_QuestInfo.CheckHuan())
                {
                    List<HuanTask> huanlist = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanlist();

                    huanlist[0].setCurrentLunIsCanGetAward(true);

                    int tcishu = dt.GetInt("choujiangcishu");

                    huanlist[0].setcurrentLunChouJiangCiShu(tcishu);

                    C_HuanTaskManager.g_reresh = true;
                }

                ////获得奖励-通用的阿

                int addgold = dt.GetInt("addActorGold");
                int addexp = dt.GetInt("addActorExp");
                int adddiamond = dt.GetInt("addActorDiamond");

                // Exp, gold and diamond amounts are applied without a positive check; gold goes
                // through AddMoney here. The text below lists only the amounts that are positive.
                Z_Player_Manager.getInstants().getPlayeInfo().AddExp(addexp);
                Z_Player_Manager.getInstants().getPlayeInfo().AddMoney(addgold);
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(adddiamond);

                string str = string.Empty;

                if (addgold > 0)
                {
                    // The first listed amount is assigned, and each later amount is joined with
                    // the "dunhao" string.
                    str = Z_Tools.ui_chars_get("jinbi") + "x" + addgold;
                }

                if (addexp > 0)
                {
                    if (str.Equals(string.Empty))
                    {
                        str += Z_Tools.ui_chars_get("jingyan") + "x" + addexp;
                    }
                    else
                    {
                        str += Z_Tools.ui_chars_get("dunhao") + Z_Tools.ui_chars_get("jingyan") + "x" + addexp;
                    }
                }

                if (adddiamond > 0)
                {

                    if (str.Equals(string.Empty))
                    {
                        str += Z_Tools.ui_chars_get("xuanshi") + "x" + adddiamond;
                    }
                    else
                    {
                        str += Z_Tools.ui_chars_get("dunhao") + Z_Tools.ui_chars_get("xuanshi") + "x" + adddiamond;
                    }
                }

                // Items from sfarry go into the package but do not reach the text; only the ionum
                // pairs name goods.
                ISFSArray data = dt.GetSFSArray("sfarry");

                if (data != null)
                {
                    int index = 0;

                    int len = data.GetInt(index++);

                    for (int x = 0; x < len; x++)
                    {
                        itemObject _ai = new itemObject();

                        index = _ai.GetData(data, index);

                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(_ai, Z_Player_Manager.getInstants());
                    }
                }

                ISFSArray ionum = dt.GetSFSArray("ionum");

                if (data != null)
                {
                    int index = 0;
                    int tlen = ionum.GetInt(index++);

                    List<int> tids = new List<int>();
                    List<int> tnums = new List<int>();

                    for (int i = 0; i < tlen; i++)
                    {
                        tids.Add(ionum.GetInt(index++));
                        tnums.Add(ionum.GetInt(index++));
                    }

                    if (tids.Count > 0)
                    {
                        for (int i = 0; i < tids.Count; i++)
                        {
                            string name = string.Empty;
                            
                            // Ids map the same way as in the arena branch, except that id 1 uses
                            // the "jinbi" string. For example, [1, 3,200] appends jingyan x200.
                            if (tids[i] == 1)// jinbi
                            {
                                name = Z_Tools.ui_chars_get("jinbi");
                            }
                            else if (tids[i] == 2)//xuanshi
                            {
                                name = Z_Tools.ui_chars_get("xuanshi");
                            }
                            else if (tids[i] == 3)//jinyan
                            {
                                name = Z_Tools.ui_chars_get("jingyan");
                            }
                            else
                            {
                                name = Z_Tools.GetGoodsNameByID(tids[i]);
                            }

                            if (str.Equals(string.Empty))
                            {
                                str += name + "x" + tnums[i];
                            }
                            else
                            {
                                str += Z_Tools.ui_chars_get("dunhao") + name + "x" + tnums[i];
                            }
                        }
                    }
                }

                str = Z_Tools.ui_chars_get("nihuodelewupin") + str;

                Z_Tip_Manager.getInstants().StartTipLabel(str);

                // Reports one completed huan task to the daily activity manager, using
                // DailyActive_WanChengHuanRenWu with 0 and 1.
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_WanChengHuanRenWu, 0, 1);
                 //领取声望奖励 ,刷新左侧活动标记
                Const.HALL_LEFT_RW_UPDATE = true; 
            }
            else if (ret == 2)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"));
            }
            else if (ret == 3)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yilingqu"));
            }

        }
        else if (method.Equals("getLunAward"))
        {
            // The draw count below is applied before ret is checked, so it is updated on failure
            // as well, as long as CheckHuan passes.
            C_WaiteControl.HideDialog();

            int ret = dt.GetInt("result");

            int cis = dt.GetInt("chouJiangCiShu");

            if (Z_Player_QuestInfo.CheckHuan())
            {
                List<HuanTask> huanlist = Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanlist();
                
                var huan = huanlist[0];

                huan.setcurrentLunChouJiangCiShu(cis);
            }

            // ret 1 grants and shows a popup, 2 shows "packageisfull", and 3 shows
            // "choujiangcishubuzu" and refreshes the draw view.
            if (ret == 1)
            {
                int ramaward = dt.GetInt("ramAward");
                int addgold = dt.GetInt("addActorGold");
                int addexp = dt.GetInt("addActorExp");
                int adddiamond = dt.GetInt("addActorDiamond");

                // Exp, gold and diamonds are applied as sent, including zero values.
                Z_Player_Manager.getInstants().getPlayeInfo().AddExp(addexp);
                Z_Player_Manager.getInstants().getPlayeInfo().AddMoney(addgold);
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(adddiamond);

                string str = string.Empty;

                if (addgold > 0)
                {
                    str = Z_Tools.ui_chars_get("jinbi") + "x" + addgold;
                }

                if (addexp > 0)
                {
                    if (str.Equals(string.Empty))
                    {
                        str += Z_Tools.ui_chars_get("jingyan") + "x" + addexp;
                    }
                    else
                    {
                        str += Z_Tools.ui_chars_get("dunhao") + Z_Tools.ui_chars_get("jingyan") + "x" + addexp;
                    }
                }

                if (adddiamond > 0)
                {
                    if (str.Equals(string.Empty))
                    {
                        str += Z_Tools.ui_chars_get("xuanshi") + "x" + adddiamond;
                    }
                    else
                    {
                        str += Z_Tools.ui_chars_get("dunhao") + Z_Tools.ui_chars_get("xuanshi") + "x" + adddiamond;
                    }
                }

                // Only items with a positive num are kept for the popup list, but every parsed
                // item, including zero counts, is passed to getGoods.
                ArrayList data_id = new ArrayList();
                SFSObject data_num = new SFSObject();
                ISFSArray data = dt.GetSFSArray("sfarry");

                if (data != null)
                {
                    int index = 0;

                    int len = data.GetInt(index++);

                    for (int x = 0; x < len; x++)
                    {
                        itemObject _ai = new itemObject();

                        index = _ai.GetData(data, index);

                        if (_ai.num > 0)
                        {
                            data_id.Add(_ai);
                        }

                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(_ai, Z_Player_Manager.getInstants());
                    }
                }

                ISFSArray ionum = dt.GetSFSArray("ionum");

                if (data != null)
                {
                    int index = 0;
                    int tlen = ionum.GetInt(index++);

                    List<int> tids = new List<int>();
                    List<int> tnums = new List<int>();

                    for (int i = 0; i < tlen; i++)
                    {
                        tids.Add(ionum.GetInt(index++));
                        tnums.Add(ionum.GetInt(index++));
                    }

                    // data_num is filled by position: pair i is keyed by tids[i] for each i below
                    // data_id.Count. For example, with two listed items and ionum [3, 20,1, 21,2,
                    // 22,5], it holds "20"→1 and "21"→2. This requires ionum to have at least as
                    // many pairs as data_id has items.
                    for (int i = 0; i < data_id.Count; i++)
                    {
                        data_num.PutInt(tids[i].ToString(), tnums[i]);
                    }

                    if (tids.Count > 0)
                    {
                        for (int i = 0; i < tids.Count; i++)
                        {
                            // Every id here is named through GetGoodsNameByID, with no special
                            // case for ids 1 to 3.
                            if (str.Equals(string.Empty))
                            {
                                str += Z_Tools.GetGoodsNameByID(tids[i]) + "x" + tnums[i];
                            }
                            else
                            {
                                str += Z_Tools.ui_chars_get("dunhao") + Z_Tools.GetGoodsNameByID(tids[i]) + "x" + tnums[i];
                            }

                        }
                    }
                }

                str = Z_Tools.ui_chars_get("nihuodelewupin") + str;

                // g_refreshchoujiang is raised on success here and again on ret 3.
                C_HuanTaskManager.g_refreshchoujiang = true;

                // The popup receives gold, diamonds and exp in their own argument slots, next to
                // the filtered item list and the id-to-count object.
                Z_BaoHeTip.ShowBaoHeTip(Z_Tools.ui_chars_get("huode"), data_id, data_num, addgold, 0, adddiamond, addexp, 0, 0, true);
            }
            else if (ret == 2)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"));
            }
            else if (ret == 3)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("choujiangcishubuzu"));
                C_HuanTaskManager.g_refreshchoujiang = true;
            }
        }
        //updateHuanTask
        else if (method.Equals("updateHuanTask"))
        {
            // The data is parsed from index 0 when present, and g_reresh is set regardless. This
            // branch does not hide the wait dialog.
            int index = 0;

            ISFSArray data = dt.GetSFSArray("data");
            {
                if (data != null)
                {
                    Z_Player_Manager.getInstants().getPlayer_QuestInfo().GetHuanData(data, index);
                }
            }

            C_HuanTaskManager.g_reresh = true;
        }
        else if (method.Equals("refreshHuan"))
        {
            C_WaiteControl.HideDialog();

            // In refreshHuan, ret 2 is the success case. ret 3 shows the top-level tip, and every
            // other value, including 1, shows "notenoughxuanshi".
            int ret = dt.GetInt("result");

            if (ret == 2)
            {
                int adddiamond = dt.GetInt("ActorDiamond");

                // ActorDiamond replaces the stored total through setActordiamond rather than being
                // added to it.
                Z_Player_Manager.getInstants().getPlayeInfo().setActordiamond(adddiamond);

                // Sends a fixed log line through LogSender after a successful refresh.
                LogSender.getInstants().sendLog("huanrenwu;tishengxingji;xuanshi;500");
            }
            else if (ret == 3)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("dangqianyidaozuigaoxingji"));
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"));
            }

            // Both refresh flags are set for every ret value.
            Const.HALL_LEFT_RW_UPDATE = true;
            C_HuanTaskManager.g_reresh = true;
        }
        else if (method.Equals("oneKeyComplete")) // 一键完成
        {
            C_WaiteControl.HideDialog();

            // ret 1 applies the cost and rewards, 2 shows "notenoughxuanshi", 3 shows
            // "packageisfull", and anything else shows "yiwancheng".
            int ret = dt.GetInt("result");
            //在socket挤下来的时候，这个消息应该先进来，这个时候，数据还没有被初始化

            if (ret == 1)
            {
                int needdiamond = dt.GetInt("needActorDiamond");
                // The cost is removed by passing its negative, so needActorDiamond 100 becomes
                // AddActorDiamond(-100).
                Z_Player_Manager.getInstants().getPlayeInfo().AddActorDiamond(-needdiamond);

                //获得奖励-通用的阿
                int addgold = dt.GetInt("addActorGold");

                string str = string.Empty;

                if (addgold > 0)
                {
                    // Gold and exp are added only when positive; getHuanAward, by contrast,
                    // applies its amounts unconditionally.
                    str = Z_Tools.ui_chars_get("tongqian") + "x" + addgold;
                    Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(addgold);
                }

                int addexp = dt.GetInt("addActorExp");

                if (addexp > 0)
                {
                    if (str.Equals(string.Empty))
                    {
                        str = Z_Tools.ui_chars_get("jingyan") + "x" + addexp;
                    }
                    else
                    {
                        str += Z_Tools.ui_chars_get("dunhao") + Z_Tools.ui_chars_get("jingyan") + "x" + addexp;
                    }
                    Z_Player_Manager.getInstants().getPlayeInfo().AddExp(addexp);
                }

                ISFSArray data = dt.GetSFSArray("sfarry");

                if (data != null)
                {
                    int index = 0;

                    int len = data.GetInt(index++);

                    for (int x = 0; x < len; x++)
                    {
                        itemObject _ai = new itemObject();

                        index = _ai.GetData(data, index);

                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(_ai, Z_Player_Manager.getInstants());
                    }

                    // The ionum pairs are read exactly as in getAwardByType, and only ids above 10
                    // are named in the text.
                    index = 0;
                    ISFSArray ionums = dt.GetSFSArray("ionum");
                    int tlen = ionums.GetInt(index++);
                    List<int> tids = new List<int>();
                    List<int> tnums = new List<int>();

                    for (int i = 0; i < tlen; i++)
                    {
                        tids.Add(ionums.GetInt(index++));
                        tnums.Add(ionums.GetInt(index++));
                    }

                    for (int i = 0; i < tids.Count; i++)
                    {
                        if (tids[i] > 10)
                        {
                            int tmprank = Z_Tools.GetGoodsRankByID(tids[i]);

                            if (str.Equals(string.Empty))
                            {
                                str += Z_Tools.GetGoodsNameByID(tids[i]) + "x" + tnums[i];
                            }
                            else
                            {
                                str += Z_Tools.ui_chars_get("dunhao") + Z_Tools.GetGoodsNameByID(tids[i]) + "x" + tnums[i];
                            }
                        }
                    }
                }

                str = Z_Tools.ui_chars_get("nihuodelewupin") + str;

                Z_Tip_Manager.getInstants().StartTipLabel(str);

                // Counts one huan task completion toward daily activity, the same event that
                // getHuanAward reports.
                Z_Player_Manager.getInstants().getPlayer_Activiybouns_Manager().recivedEvent(Const.DailyActive_WanChengHuanRenWu, 0, 1);

            }
            else if (ret == 2)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("notenoughxuanshi"));
            }
            else if (ret == 3)
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("packageisfull"));
            }
            else
            {
                Z_Tip_Manager.getInstants().StartTipLabel(Z_Tools.ui_chars_get("yiwancheng"));
            }
        }
    }
    #endregion



}
