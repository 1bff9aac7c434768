/*
 * Keeps the client's copy of the player's trade-line state and exchanges it with the server: the
 * player's own consignments, own bids, and the results of the last search. Each request method
 * packs its parameters into an SFSObject and passes it to SendToServerMessage, which wraps it with
 * the user id and a method name, queues it and locks the UI with a waiting dialog.
 * RecvServerCallBack unlocks the UI and dispatches on the returned method name to a matching
 * callback. The callbacks rebuild or edit the lists, move items into the player's package, change
 * gold, and set static flags or tip text that UI managers read. Search conditions must be added
 * with AddFindTradeCondition before FindTradeInfo, which sends them and then clears them.
 */
using UnityEngine;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
/*交易管理类 目前运作方式为 从服务器查询到自己的交易数据  items对象集合  物品对象  物品基础表数据
 */
public class SL_Player_TradeInfoManager
{
    /// <summary>
    /// Default page size for FindTradeInfo when the caller passes no record count.
    /// </summary>
    public const int SHOWPERPAGE = 10;
    /// <summary>
    /// 代购上限
    /// </summary>
    private int m_nSaleMaxSize;
    /// <summary>
    /// 自己的 正在代售的交易数据
    /// </summary>
    public List<SL_SaleTradeInfo> m_listSaleTradeInfo;
    /// <summary>
    /// 自己的 正在竞拍的交易数据
    /// </summary>
    public List<SL_BuyTradeInfo> m_listBuyTradeInfo;

	/// <summary>
	/// 交易查询条件队列
	/// </summary>
	private List<SL_TradeFindCondition> m_listTradeFindCondition;

	/// <summary>
	/// 交易查询结果队列
	/// </summary>
	public List<SL_TradeInfo> m_listFindTradeInfo;
    /// <summary>
    /// 交易查询结果对应的 物品对象集合
    /// </summary>
    public List<itemObject> m_listFindTradeItemObject;
    /// <summary>
    /// 自己代售的交易物品的 物品对象集合
    /// </summary>
    public List<itemObject> m_listFindOwnTradeItemObject;
    /// <summary>
    /// Overwritten from the reply's "currenttime" value by the search and own-item callbacks.
    /// </summary>
    public int m_nCurrentTime;
    /// <summary>
    /// 当前查询的商品的查询 页码 默认为第一页 
    /// </summary>
    public int m_nCurrentPage=1;
    /// <summary>
    /// 该次查询的总页数
    /// </summary>
    public int m_nTotalPage=1;
    /// <summary>
    /// All six lists are created up front so callbacks can call Clear, RemoveAll and Add before any
    /// data has arrived.
    /// </summary>
    public SL_Player_TradeInfoManager()
    {
        m_listSaleTradeInfo = new List<SL_SaleTradeInfo>();
        m_listBuyTradeInfo = new List<SL_BuyTradeInfo>();
        m_listFindTradeItemObject = new List<itemObject>();
        m_listFindOwnTradeItemObject = new List<itemObject>();
		m_listTradeFindCondition = new List<SL_TradeFindCondition>();
		m_listFindTradeInfo = new List<SL_TradeInfo>();
    }

    public int getM_nSaleMaxSize() { return m_nSaleMaxSize; }
    public void setM_nSaleMaxSize(int m_nSaleMaxSize) { this.m_nSaleMaxSize = m_nSaleMaxSize; }
    /// <summary>
    /// Layout: sale limit, sale count, each sale record, buy count, each buy record. GetData must
    /// read in this same order or every later value shifts.
    /// </summary>
    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddInt(m_nSaleMaxSize);
        sfsa.AddInt(m_listSaleTradeInfo.Count);
        foreach (SL_SaleTradeInfo sti in m_listSaleTradeInfo)
        {
            sti.SaveData(sfsa);
        }
        sfsa.AddInt(m_listBuyTradeInfo.Count);
        foreach (SL_BuyTradeInfo bti in m_listBuyTradeInfo)
        {
            bti.SaveData(sfsa);
        }
    }
    /// <summary>
    /// Reads the SaveData layout starting at index and returns the position just past the last
    /// value, so the caller can keep reading the same array. With no sales and no bids it reads
    /// three ints; starting at 0 it returns 3.
    /// </summary>
    public int GetData(ISFSArray sfsa, int index)
    {
        m_nSaleMaxSize = sfsa.GetInt(index++);
        // Clearing first makes a reload replace the list instead of appending to it.
        m_listSaleTradeInfo.Clear();
        int m_nSaleTradeInfoCount = sfsa.GetInt(index++);
        for (int i = 0; i < m_nSaleTradeInfoCount; i++)
        {
            SL_SaleTradeInfo sti = new SL_SaleTradeInfo();
            // Each record's GetData returns the next unread position, and chaining it keeps the
            // cursor aligned across records of any size.
            index = sti.GetData(sfsa, index);
            m_listSaleTradeInfo.Add(sti);
        }
        m_listBuyTradeInfo.Clear();
        int m_nBuyTradeInfoCount = sfsa.GetInt(index++);
        for (int i = 0; i < m_nBuyTradeInfoCount; i++)
        {
            SL_BuyTradeInfo bti = new SL_BuyTradeInfo();
            index = bti.GetData(sfsa, index);
            m_listBuyTradeInfo.Add(bti);
        }
        return index;
    }

//代售物交易数据的管理模块
    /// <summary>
    /// 增加自己代售的 还未出结果的交易物品的交易数据
    /// </summary>
    public void AddPlayerSaleTradeInfo(SL_SaleTradeInfo sti)
    {
        // No duplicate check, so the same record can be added twice.
        m_listSaleTradeInfo.Add(sti);
    }
    /// <summary>
    /// 移除自己代售的 还未出结果的交易物品的交易数据
    /// </summary>
    public void RemovePlayerSaleTradeInfo(SL_SaleTradeInfo sti)
    {
        // A record that is not in the list, including a null from a failed lookup, leaves the list
        // unchanged. Only the first equal entry is removed.
        if (m_listSaleTradeInfo.Contains(sti))
        {
            m_listSaleTradeInfo.Remove(sti);
        }
    }
    /// <summary>
    /// 根据交易ID获取对应 自己代售的 还未出结果的交易物品的交易数据
    /// </summary>
    public SL_SaleTradeInfo GetPlayerSaleTradeInfoByTradeID(string tradeid)
    {
        // Linear scan. The first record whose trade id equals tradeid wins, and null is returned
        // when none matches.
        foreach (SL_SaleTradeInfo sti in m_listSaleTradeInfo)
        {
            if (sti.getTradeID().Equals(tradeid))
            {
                return sti;
            }
        }
        // Callers in this class pass the null result straight to RemovePlayerSaleTradeInfo, where
        // it has no effect.
        return null;
    }
//自己竞拍交易数据的管理模块

    /// <summary>
    /// 增加自己的 还未出结果的竞拍交易数据
    /// </summary>
    public void AddPlayerBuyTradeInfo(SL_BuyTradeInfo bti)
    {
        // No duplicate check. BuyItemCallBack avoids duplicates for auction bids by looking the
        // trade id up first.
        m_listBuyTradeInfo.Add(bti);
    }
    /// <summary>
    /// 移除自己的 还未出结果的竞拍交易数据
    /// </summary>
    public void RemovePlayerBuyTradeInfo(SL_BuyTradeInfo bti)
    {
        // An absent or null record leaves the list unchanged.
        if (m_listBuyTradeInfo.Contains(bti))
        {
            m_listBuyTradeInfo.Remove(bti);
        }
    }
    /// <summary>
    /// 根据交易ID获取对应 自己的 还未出结果的竞拍交易数据
    /// </summary>
    public SL_BuyTradeInfo GetPlayerBuyTradeInfoByTradeID(string tradeid)
    {
        // First match by trade id, or null when the player holds no bid record for that trade.
        foreach (SL_BuyTradeInfo bti in m_listBuyTradeInfo)
        {
            if (bti.getTradeID().Equals(tradeid))
            {
                return bti;
            }
        }
        return null;
    }
    /*交易查询 住逻辑处理
     
     * 相应的查询方法为：
     * 1.设置条件查询方法 （先清空原来的条件） 多次添加
     * 2.使用条件查询方法 来生成相应的条件数据结构并查询相应的交易数据
     * 此模块响应的改变数据为
     * m_listFindTradeInfo  交易返回的交易数据
     * m_listFindTradeItemObject 交易返回数据的物品对象
     * 
     * 3.交易数据的消息返回更新也都存储在这里
     
     */


//消息验证和响应模块
    public void SendToServerMessage(string strMethod, SFSObject objData)
    {
        // Envelope layout: "u_id" from the player manager, "Method" naming the operation, and
        // "Data" carrying the payload when there is one.
        ISFSObject data = new SFSObject();

        string u_id = Z_Player_Manager.getInstants().getU_id();
        data.PutUtfString("u_id", u_id);
        data.PutUtfString("Method", strMethod);
        // Requests without parameters pass null, so their envelope carries only the id and the
        // method.
        if (objData != null)
        {
            data.PutSFSObject("Data", objData);
        }
        // The envelope goes to ServerSendList under the "PlayerTradeLine" key. The waiting dialog
        // shown next stays up until RecvServerCallBack hides it, so each request expects a reply.
        ServerSendList.getInstants().addANewMessage("PlayerTradeLine", data);
        //界面锁死
        C_WaiteControl.ShowDialog();
    }
    public void RecvServerCallBack(ISFSObject dt)
    {
        // The reply echoes the request's method name. That name selects the branch below, and
        // bSuccess selects the success or failure handling inside it.
        string strMethod = dt.GetUtfString("Method");
        bool blsSuccess = dt.GetBool("bSuccess");
        //界面解锁
        C_WaiteControl.HideDialog();
        // Set on every reply, before branching, so the hall's function-button counts refresh
        // whatever the method or outcome. The dialog is also hidden before branching, so an
        // unmatched method name still unlocks the UI.
        Const.isUpdateHallFuncBtnNum=true;
        //逻辑处理
        if (strMethod.Equals("RegisterPlayerInfo"))
        {
            //玩家代售历史最高值 考虑转移到玩家自身信息WINDOWS消息内容中发送
            if (blsSuccess)
            {
               
            }
            else
            {
                
            }
        }
        else if (strMethod.Equals("SaleItem"))
        {
            //物品代售
            if (blsSuccess)
            {
                // On success the callback handles items, deposit and the follow-up refresh. The
                // tip fields set next are what SL_UITradeLineManager displays.
                SaleItemCallBack(dt);

                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("shangjiasuccess");
                SL_UITradeLineManager.s_colorTipInfo = Color.green;
            }
            else
            {
                //逻辑重置，将 从玩家背包里移除的物品 重新放回背包

                int itemCount = dt.GetInt("itemcount");
                // On failure the items listed under "removeitemobjects" are decoded one after
                // another, with each GetData returning the next position, and each is passed to
                // getGoods.
                ISFSArray itemobjects = dt.GetSFSArray("removeitemobjects");
                int index = 0;
                for (int i = 0; i < itemCount; i++)
                {
                    itemObject io = new itemObject();
                    index = io.GetData(itemobjects, index);
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(io, Z_Player_Manager.getInstants(), true);
                }

                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("shangjiafailed");
                SL_UITradeLineManager.s_colorTipInfo = Color.red;
            }
        }
        else if (strMethod.Equals("CancelSaleItem"))
        {
            //取消代售物品
            if (blsSuccess)
            {
                // Both outcomes fall through to FindOwnSaleItem. That sends a new request, shows
                // the dialog again, and rebuilds the sale list from the server.
                CancelSaleItemCallBack(dt);

                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("wupinyijiaxia");
                SL_UITradeLineManager.s_colorTipInfo = Color.green;
            }
            else
            {
                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("wupinxiajiafailed");
                SL_UITradeLineManager.s_colorTipInfo = Color.red;
            }
            //刷新自己的代售物品
            FindOwnSaleItem();
        }
        else if (strMethod.Equals("FindTradeInfo"))
        {
            //清除上次查询缓存
            m_listFindTradeInfo.Clear();
            // Both result lists are emptied before parsing, so the search result always reflects
            // only this reply.
            m_listFindTradeItemObject.Clear();
            
            //分页参数
            m_nCurrentPage = dt.GetInt("currentpage");
            // Page numbers are taken from the reply regardless of bSuccess.
            m_nTotalPage = dt.GetInt("totalpage");
            if (blsSuccess)
            {
                FindTradeInfoCallBack(dt);
            }
            else
            {
                //查询失败 错误提示 
            }
            // The goods UI refreshes after both outcomes, which shows either the new results or an
            // empty list.
            SL_UITradeLine_GoodsTradeInfoManager.s_bRefresh = true;
        }
        else if(strMethod.Equals("FindOwnTradeInfo"))
        {
            // On failure nothing changes, so the lists keep their previous contents.
            if (blsSuccess)
            {
                FindOwnTradeInfoCallBack(dt);
            }
        }
        else if (strMethod.Equals("FindOwnSaleItem"))
        {
            

            // Processed without checking bSuccess; the callback reads its arrays unconditionally.
            FindOwnSaleItemCallBack(dt);
        }
        else if (strMethod.Equals("FindOwnBuyItem"))
        {
            // Also processed without checking bSuccess.
            FindOwnBuyItemCallBack(dt);
        }
        else if (strMethod.Equals("BuyItem"))
        {
            if (blsSuccess)
            {
                // On success the callback charges gold and records the bid locally. The search UI
                // refresh below runs after both outcomes.
                BuyItemCallBack(dt);
            }
            else
            {
                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("buygoodsfailed");
                SL_UITradeLineManager.s_colorTipInfo = Color.red;
            }
            SL_UITradeLine_SearchManager.s_bRefresh = true;
        }
        else if (strMethod.Equals("HandleOwnSaleItem"))
        {
            if (blsSuccess)
            {
                // Both outcomes end with FindOwnSaleItem, so the sale list is re-fetched even
                // after the callback has edited it locally.
                HandleOwnSaleItemCallBack(dt);
            }
            else
            {
                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("wucijiaoyixinxi");
                SL_UITradeLineManager.s_colorTipInfo = Color.red;
            }
            //刷新自己的交易物品
            FindOwnSaleItem();
        }
        else if (strMethod.Equals("HandleOwnBuyItem"))
        {
            if (blsSuccess)
            {
                // Both outcomes end with FindOwnBuyItem, which re-fetches the bid list from the
                // server.
                HandleOwnBuyItemCallBack(dt);
            }
            else
            {
                SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("wucijiaoyixinxi");
                SL_UITradeLineManager.s_colorTipInfo = Color.red;
            }
            //刷新自己的交易物品
            FindOwnBuyItem();
        }
        else if (strMethod.Equals("saleAndBuyNum"))
        {
            // The completed sell and buy counts go into Const, and the refresh flag is raised
            // again so the hall buttons pick them up.
            Const.Trade_Complete_SellNum = dt.GetInt("number1");
            Const.Trade_Complete_BuyNum = dt.GetInt("number2");
            Const.isUpdateHallFuncBtnNum = true;
        }
    }
    public void RegisterPlayerTradeInfo() 
    {
        // Sent with no payload; the success and failure branches for this reply do nothing.
        SendToServerMessage("RegisterPlayerInfo", null);
    }
    /// <summary>
    /// 代售物统一调用接口 大部分必须携带 物品ID 交易类型 单拍价格 竞拍价格 出售数量 参数
    /// </summary>
    /// <param name="propid">物品ID</param>
    /// <param name="tradetype">交易类型</param>
    /// <param name="onceprice">单拍价格</param>
    /// <param name="auctionprice">竞拍价格</param>
    /// <param name="itemcount">出售数量</param>
    public void SaleItem(string propid, int tradetype, int onceprice, int auctionprice,int itemcount=1)
    {
        // The server receives all five values. itemcount defaults to 1, and the prices are sent as
        // given, without checks here.
        SFSObject data = new SFSObject();
        data.PutUtfString("propid", propid);
        data.PutInt("tradetype", tradetype);
        data.PutInt("onceprice", onceprice);
        data.PutInt("auctionprice", auctionprice);
        data.PutInt("itemcount", itemcount);
        SendToServerMessage("SaleItem", data);
    }
    /// <summary>
    /// 玩家代售物品回复的交互
    /// </summary>
    /// <param name="dt"></param>
    private void SaleItemCallBack(ISFSObject dt)
    {
        string tradeid = dt.GetUtfString("tradeid");
        // The deposit reported by the server is subtracted from the player's gold below. For
        // example, a deposit of 200 lowers gold by 200.
        int deposit = dt.GetInt("Deposit");
        
        //物品从包件中移除出去的
        int itemCount = dt.GetInt("itemcount");
        // The item objects in "removeitemobjects" are packed back to back in one array, and
        // itemcount says how many to decode.
        ISFSArray itemobjects = dt.GetSFSArray("removeitemobjects");
        int index = 0;
        // Each decoded item is passed to getGoods with the same arguments as in the failure branch
        // of RecvServerCallBack.
        for (int i = 0; i < itemCount; i++)
        {
            itemObject io = new itemObject();
            index = io.GetData(itemobjects, index);
            Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(io, Z_Player_Manager.getInstants(),true);
        }

        //使用绑定金币
        Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(-deposit);

        //刷新自己代售的物品
        FindOwnSaleItem();

        // The tip text uses bracketed hex colour codes closed by "[-]": the deposit is shown in
        // red and the two hints in green. FindOwnSaleItem has already been sent by this point, so
        // the sale list refreshes independently of the tip.
        string str = Z_Tools.ui_chars_get("shangjiasuccess") + "\n";
        str += Z_Tools.ui_chars_get("kouchu")+Z_Tools.ui_chars_get("yajin")+":" + "[ff0000]" + deposit.ToString() + "[-]" + Z_Tools.ui_chars_get("tongqian")+"\n"+"\n";
        str += "[00ff00]" + Z_Tools.ui_chars_get("shangjiatishi1") + "[-]\n";
        str += "[00ff00]" + Z_Tools.ui_chars_get("shangjiatishi2") + "[-]";
        Z_Tip_Manager.getInstants().StartTipLabel(str, 0.0f, false);

        // Tells the goods UI to redraw the gold display after the deposit has been charged.
        SL_UITradeLine_GoodsTradeInfoManager.s_bGoldRefresh = true;
    }

    public void CancelSaleItem(SL_SaleTradeInfo sti)
    {
        SFSObject data = new SFSObject();

        ISFSArray sfsa = new SFSArray();
        // The whole sale record is serialized, so the server can identify the trade from its own
        // fields.
        sti.SaveData(sfsa);
        data.PutSFSArray("saletradeinfo", sfsa);
        
        SendToServerMessage("CancelSaleItem", data);
    }
    /// <summary>
    /// Public, but only reached through the successful CancelSaleItem branch of RecvServerCallBack.
    /// </summary>
    public void CancelSaleItemCallBack(ISFSObject dt)
    {
        ISFSArray sfsa = dt.GetSFSArray("saletradeinfo");
        SL_SaleTradeInfo sti = new SL_SaleTradeInfo();
        // The echoed record is decoded from index 0 only to obtain its trade id.
        sti.GetData(sfsa, 0);

        // The state is changed on the locally held instance found by trade id, not on the freshly
        // decoded copy, because the UI reads the local list.
        SL_SaleTradeInfo playersti = GetPlayerSaleTradeInfoByTradeID(sti.getTradeID());

        // The record is marked -2 and kept in place. It leaves the list only when the
        // FindOwnSaleItem reply rebuilds the list.
        playersti.setM_nTradeState(-2);//设置下架交易状态

    }
    /// <summary>
    /// 新增查找条件 可连续多次新增 使用后会清除此处缓存
    /// 当设置条件查禁例物品后 需要使用 FindTradeInfo()方法来查找交易数据
    /// </summary>
    /// <param name="variable">查询变量</param>
    /// <param name="flag">符号</param>
    /// <param name="comparevalue">值</param>
    public void AddFindTradeCondition(string variable, string flag, string comparevalue)
    {
        // Conditions accumulate in call order with no merging, so two conditions on the same
        // variable are both sent.
        SL_TradeFindCondition tfc = new SL_TradeFindCondition(variable, flag, comparevalue);
        m_listTradeFindCondition.Add(tfc);
    }
    /// <summary>
    /// 按条件查询交易数据 
    /// 当设置条件查禁例物品后 需要使用 FindTradeInfo()方法来查找交易数据
    /// </summary>
    /// <param name="sortvariable">排序变量</param>
    /// <param name="sortflag"> 0降序 1升序</param>
    /// <param name="showpage">显示页</param>
    /// <param name="recordcount">单页显示的条目</param>
    public void FindTradeInfo(string sortvariable=null, int sortflag = 0, int showpage = 0,int recordcount = SHOWPERPAGE) 
    {
        // The payload holds the conditions, the optional sort variable, the sort flag and the page
        // parameters.
        SFSObject data = new SFSObject();
        
        //查找条件
        SFSArray sfsa = new SFSArray();
        // The count goes first so the server knows how many condition records follow. Each
        // condition then appends its own fields.
        sfsa.AddInt(m_listTradeFindCondition.Count);
        foreach (SL_TradeFindCondition tfc in m_listTradeFindCondition)
	    {
		    tfc.SaveData(sfsa);
	    }
        data.PutSFSArray("findcondition", sfsa);
        
        //排序变量
        if (sortvariable != null)
        {
            // When sortvariable is null the key is left out entirely instead of sent empty.
            data.PutUtfString("sortvariable", sortvariable);
        }
        // Always sent. The summary documents 0 as descending and 1 as ascending, and 0 is the
        // default.
        data.PutInt("sortflag", sortflag); ;

        //分页参数
        data.PutInt("showpage", showpage);
        // With the defaults, page 0 is requested with SHOWPERPAGE (10) records.
        data.PutInt("recordcount", recordcount);
        
       
        // The conditions are cleared right after the request is handed off, so a repeated search
        // must add its conditions again.
        SendToServerMessage("FindTradeInfo", data);

        //查找条件缓存清空
        m_listTradeFindCondition.Clear();

    }
    /// <summary>
    /// Only reached on success, after RecvServerCallBack has cleared both result lists.
    /// </summary>
    private void FindTradeInfoCallBack(ISFSObject dt)
    {
        ISFSArray sfsa = dt.GetSFSArray("findtradeinfo");
        ISFSArray items = dt.GetSFSArray("itemobjects");
        int index = 0;
        // Position 0 holds the record count and the records start at position 1, each advancing
        // the shared cursor.
        int tradeCount = sfsa.GetInt(index++);
        // The server time that comes with the results is stored for the UI.
        m_nCurrentTime = dt.GetInt("currenttime");
        List<string> gs_propid_list = new List<string>();
        for (int i = 0; i < tradeCount; i++)
        {
            SL_TradeInfo ti = new SL_TradeInfo();
            // Trade record i pairs with item sub-array i. When "itemobjects" is absent, only the
            // trade records are stored.
            index = ti.GetData(sfsa, index);
            m_listFindTradeInfo.Add(ti);
            if (items != null)
            {
                // Each item is a separate sub-array decoded from index 0. The own-item replies
                // instead use one flat array with a running cursor.
                ISFSArray itemobject = items.GetSFSArray(i);
                itemObject io = new itemObject();
                io.GetData(itemobject, 0);
                // A basicID from 100000 up to but not including 200000 is handled as equipment:
                // the item is cast to Z_Equip and its groove and soul id list is collected.
                if (io.basicID >= 100000 && io.basicID < 200000)
                {
                    //装备需要获取宝石和魂魄
                    Z_Equip equip = io.Item as Z_Equip;
                    // The ids from all equipment in the reply are gathered into one list, so a
                    // single request fetches them all.
                    List<string> wantGetGsIds = equip.GetGroove_Soul_List();
                    foreach (string wantGetGsId in wantGetGsIds)
                    {
                        gs_propid_list.Add(wantGetGsId);
                    }
                }
                m_listFindTradeItemObject.Add(io);
            }
   
        }

        // The request is made only when at least one id was collected.
        if( gs_propid_list.Count>0 )
            SL_ClientGetInfomation.GetInstance().GetItemObjectByPidArray(gs_propid_list);
    }
    /// <summary>
    /// 根据物品ID获取查询结果中缓存的物品对象
    /// </summary>
    public itemObject GetTradeItemObjectByPropID(string propid)
    {
        // First match by propID, or null. The list also holds the player's own sale or bid items
        // appended by the own-item callbacks.
        foreach (itemObject io in m_listFindTradeItemObject)
        {
            if (io.propID.Equals(propid))
            {
                return io;
            }
        }
        return null;
    }

    /// <summary>
    /// 查找玩家 既在代售 又在竞拍的物品信息 
    /// </summary>
    public void FindOwnTradeInfo()
    {
        // Sent with no payload. The reply carries both own lists in SaveData layout.
        SendToServerMessage("FindOwnTradeInfo", null);
    }
    /// <summary>
    /// Public, but only reached through a successful FindOwnTradeInfo reply.
    /// </summary>
    public void FindOwnTradeInfoCallBack(ISFSObject dt)
    {
        ISFSArray searchresult = dt.GetSFSArray("owntradeinfo");
        // GetData replaces the sale limit and both own lists in one pass, starting at position 0.
        GetData(searchresult, 0);

        // A null refresh type hands control back to the My Trade UI; the own-item callbacks
        // instead set "MySale" or "MyBuy".
        SL_UITradeLine_MyTradeManager.s_strRefreshType = null;
    }
    /// <summary>
    /// 查找玩家当前正在代售的物品数据
    /// </summary>
    public void FindOwnSaleItem()
    {
        SendToServerMessage("FindOwnSaleItem", null);
    }
    /// <summary>
    /// Rebuilds the sale list and swaps the previous own-item objects in the shared cache for the
    /// new ones, keeping search-result objects intact.
    /// </summary>
    private void FindOwnSaleItemCallBack(ISFSObject dt)
    {
        // The list is rebuilt from scratch rather than merged.
        m_listSaleTradeInfo.Clear();
        // Every shared-cache entry that equals an object from the previous own-item reply is
        // removed, using itemObject.Equals. Objects from search results that match none stay.
        m_listFindTradeItemObject.RemoveAll(delegate(itemObject io1) //消除返回数据中排除含有自己代售物品的数据
        {
            foreach (itemObject io2 in m_listFindOwnTradeItemObject)
            {
                if (io1.Equals(io2))
                {
                    return true;
                }
            }
            return false;
        });
        // Emptied only after the strip above, which still needed the old contents.
        m_listFindOwnTradeItemObject.Clear();
        ISFSArray sfsa = dt.GetSFSArray("ownsaleitem");
        ISFSArray items = dt.GetSFSArray("ownsaleitemobject");
        int index = 0, itemindex = 0;
        // The count sits at the head of "ownsaleitem" and the records follow. The item objects
        // come from a separate flat array with their own cursor, one per record.
        int tradeCount = sfsa.GetInt(index++);
        m_nCurrentTime = dt.GetInt("currenttime");

        List<string> gs_propid_list = new List<string>();

        for (int i = 0; i < tradeCount; i++)
        {
            SL_SaleTradeInfo sti = new SL_SaleTradeInfo();
            itemObject io = new itemObject();
            index = sti.GetData(sfsa, index);
            // The two cursors advance independently, so record i and item i stay paired only while
            // both arrays list the trades in the same order.
            itemindex = io.GetData(items, itemindex);

            // The same equipment range as in the search callback triggers collection of groove and
            // soul ids.
            if (io.basicID >= 100000 && io.basicID < 200000)
            {
                //装备需要获取宝石和魂魄
                Z_Equip equip = io.Item as Z_Equip;

                List<string> wantGetGsIds = equip.GetGroove_Soul_List();
                foreach (string wantGetGsId in wantGetGsIds)
                {
                    gs_propid_list.Add(wantGetGsId);
                }
            }

            m_listSaleTradeInfo.Add(sti);
            // Recorded here so the next own-item reply, sale or bid, can strip these objects from
            // the shared cache again.
            m_listFindOwnTradeItemObject.Add(io);//新出现的物品对象全部缓存到自己拍卖物缓存中
        }

        // One batch request for all collected ids, made only when there are any. The own objects
        // are then appended to the shared cache, so GetTradeItemObjectByPropID finds them too.
        if (gs_propid_list.Count > 0)
            SL_ClientGetInfomation.GetInstance().GetItemObjectByPidArray(gs_propid_list);

        //刷新我的交易
        SL_UITradeLine_MyTradeManager.s_strRefreshType = "MySale";
        //增加物品对象缓存
        m_listFindTradeItemObject.AddRange(m_listFindOwnTradeItemObject);//玩家自己的交易中可能会匹配到其他玩家的交易 无法做列表合并 
    }


    /// <summary>
    /// 查找玩家自己这正在竞拍的物品数据
    /// </summary>
    public void FindOwnBuyItem()
    {
        SendToServerMessage("FindOwnBuyItem", null);
    }
    /// <summary>
    /// Mirrors FindOwnSaleItemCallBack for bids. The own-object cache holds only one reply's items,
    /// so this strip also removes sale items added by an earlier FindOwnSaleItem reply.
    /// </summary>
    private void FindOwnBuyItemCallBack(ISFSObject dt)
    {
        // The bid list is rebuilt from scratch.
        m_listBuyTradeInfo.Clear();
        // Same strip-by-Equals step as in the sale callback.
        m_listFindTradeItemObject.RemoveAll(delegate(itemObject io1) //消除返回数据中排除含有自己代售物品的数据
        {
            foreach (itemObject io2 in m_listFindOwnTradeItemObject)
            {
                if (io1.Equals(io2))
                {
                    return true;
                }
            }
            return false;
        });
        // Cleared after the strip, then refilled with this reply's objects.
        m_listFindOwnTradeItemObject.Clear();
        ISFSArray sfsa = dt.GetSFSArray("ownbuyitem");
        ISFSArray items = dt.GetSFSArray("ownsaleitemobject");
        int index = 0, itemindex = 0;
        // The count is at position 0 of "ownbuyitem". Bid records and item objects then advance on
        // separate cursors.
        int tradeCount = sfsa.GetInt(index++);
        m_nCurrentTime = dt.GetInt("currenttime");

        List<string> gs_propid_list = new List<string>();

        for (int i = 0; i < tradeCount; i++)
        {
            SL_BuyTradeInfo bti = new SL_BuyTradeInfo();
            itemObject io = new itemObject();
            index = bti.GetData(sfsa, index);
            itemindex = io.GetData(items, itemindex);
            if (io.basicID >= 100000 && io.basicID < 200000)
            {
                //装备需要获取宝石和魂魄
                Z_Equip equip = io.Item as Z_Equip;

                List<string> wantGetGsIds = equip.GetGroove_Soul_List();
                foreach (string wantGetGsId in wantGetGsIds)
                {
                    gs_propid_list.Add(wantGetGsId);
                }
            }
            m_listBuyTradeInfo.Add(bti);
            m_listFindOwnTradeItemObject.Add(io);//新出现的物品对象全部缓存到自己拍卖物缓存中
        }

        // The batch request for groove and soul ids is made only when equipment was found. "MyBuy"
        // then tells the My Trade UI which tab to refresh.
        if (gs_propid_list.Count > 0)
            SL_ClientGetInfomation.GetInstance().GetItemObjectByPidArray(gs_propid_list);

        //刷新我的交易
        SL_UITradeLine_MyTradeManager.s_strRefreshType = "MyBuy";
        //增加物品对象缓存
        m_listFindTradeItemObject.AddRange(m_listFindOwnTradeItemObject);//玩家自己的交易中可能会匹配到其他玩家的交易 无法做列表合并 

    }

    /// <summary>
    /// 统一处理 购买请求方法 必须携带的参数 有 购买的物品或代售信息  购买物品类型     购买物品方式 单拍/竞拍  单拍价格 竞拍价格
    /// </summary>
    /// <param name="ti">购买的物品或代售信息</param>
    /// <param name="tradetype">购买物品类型</param>
    /// <param name="auctionprice">竞拍价格</param>
    public void BuyItem(SL_TradeInfo ti, int tradetype, int auctionprice=0)
    {

        SFSObject data = new SFSObject();
        SFSArray sfsa = new SFSArray();
        // The whole trade record is serialized so the server can identify the trade.
        ti.SaveData(sfsa);

        data.PutSFSArray("buyiteminfo", sfsa);
        data.PutInt("tradetype", tradetype);
        // auctionprice defaults to 0, which suits a once-price purchase where no bid amount
        // applies.
        data.PutInt("auctionprice", auctionprice);
        SendToServerMessage("BuyItem", data);
    }
    private void BuyItemCallBack(ISFSObject dt)
    {
        // The reply echoes the trade record and the purchase type chosen in BuyItem.
        ISFSArray sfsa = dt.GetSFSArray("buyiteminfo");
        int tradetype = dt.GetInt("tradetype");

        SL_TradeInfo ti = new SL_TradeInfo();
        ti.GetData(sfsa, 0);

        // Type 1 always creates a new bid record. The once price is charged, the buyer is set to
        // this player, and the record is appended.
        if (tradetype == 1) //如果是单拍购买
        {
            int onceprice = dt.GetInt("onceprice");
            // The second constructor argument matches the purchase type: 1 here, 2 for auction
            // bids below.
            SL_BuyTradeInfo bti = new SL_BuyTradeInfo(ti, 1);
            //使用绑定金币
            Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(-onceprice);

            bti.setBuyPlayerID(Z_Player_Manager.getInstants().getU_id());
            
            m_listBuyTradeInfo.Add(bti);

            string str = Z_Tools.ui_chars_get("huodewupin")+":" + Const.item_rank_colors[ti.getItemRank()] + ti.getItemName() + "[-]\n";
            str+=Z_Tools.ui_chars_get("kouchu")+Z_Tools.ui_chars_get("tongqian") + ":" + "[ff0000]" + onceprice.ToString() + "[-]\n";
            str+=Z_Tools.ui_chars_get("paimaisuccesstips");
            Z_Tip_Manager.getInstants().StartTipLabel(str, 0.0f, false);
        }
        else if (tradetype == 2)//如果是竞拍购买
        {
            // Type 2 reuses the player's existing bid record for this trade, so a raised bid
            // updates one record instead of adding a second.
            int auctionprice = dt.GetInt("auctionprice");
            SL_BuyTradeInfo bti = GetPlayerBuyTradeInfoByTradeID(ti.getTradeID());
            // First bid on this trade: a new record is created and appended before the shared
            // updates below.
            if (bti == null)
            {

                bti = new SL_BuyTradeInfo(ti, 2);
                m_listBuyTradeInfo.Add(bti);
            }
            //使用绑定金币
            Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(-auctionprice);

            // These updates apply to either the reused or the new record: state 2, this player as
            // buyer, and the bid as the current maximum.
            bti.setM_nTradeState(2);
            bti.setBuyPlayerID(Z_Player_Manager.getInstants().getU_id());
            // The full auction price is charged each time. A raise from 100 to 150 charges 150
            // again; any return of the earlier 100 is not handled here.
            bti.setCurMaxAuctionPrice(auctionprice);
            string str = Z_Tools.ui_chars_get("kouchu")+Z_Tools.ui_chars_get("tongqian") + ":" + "[ff0000]" + auctionprice.ToString() + "[-]";
            Z_Tip_Manager.getInstants().StartTipLabel(str, 0.0f, false);

        }

        // Runs for every tradetype. A tradetype other than 1 or 2 only triggers this refresh.
        SL_UITradeLine_GoodsTradeInfoManager.s_bGoldRefresh = true;
    }

    /// <summary>
    /// 处理自己有交易结果的物品 要明确处理的物品信息
    /// </summary>
    /// <param name="sti"></param>
    public void HandleOwnSaleItem(SL_SaleTradeInfo sti)
    {
        // The whole sale record is sent, so the server can settle that specific trade.
        SFSObject data = new SFSObject();
        SFSArray sfsa = new SFSArray();
        sti.SaveData(sfsa);

        data.PutSFSArray("saletradeinfo", sfsa);
        SendToServerMessage("HandleOwnSaleItem", data);
    }
    public void HandleOwnSaleItemCallBack(ISFSObject dt)
    {
        
        // Public, but only reached through a successful HandleOwnSaleItem reply.
        string tradeid = dt.GetUtfString("tradeid");
        // tradeflag selects the outcome: 2 sold, -1 unsold, -2 package full, -3 cancelled. Any
        // other value only raises the gold refresh flag.
        int tradeflag = dt.GetInt("tradeflag");
        if (tradeflag == 2) //玩家代售物品 成功交易卖出 玩家获取金币
        {
            
            // Only totalprice is credited. tradeprice and poundage are just displayed, and
            // poundage is also logged.
            int tradeprice=dt.GetInt("tradeprice");
            int poundage=dt.GetInt("poundage");//手续费
            int totalprice = dt.GetInt("totalprice");
            // Looked up before the list is changed. A missing id yields null, and the removal
            // below then does nothing.
            SL_SaleTradeInfo sti = GetPlayerSaleTradeInfoByTradeID(tradeid);
            //加钱
            Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(totalprice);

            //处理自己的交易数据缓存
            RemovePlayerSaleTradeInfo(sti);
            
            string str = Z_Tools.ui_chars_get("bencijiaoyi") + Z_Tools.ui_chars_get("nin")+Z_Tools.ui_chars_get("huode")+":"+"[ff0000]" + tradeprice.ToString() +"[-]"+Z_Tools.ui_chars_get("tongqian") + "\n";
	        str+=Z_Tools.ui_chars_get("kouchu")+Z_Tools.ui_chars_get("shouxufei")+":"+"[ff0000]" + poundage.ToString() +"[-]"+Z_Tools.ui_chars_get("tongqian")+"\n";
	        str+=Z_Tools.ui_chars_get("zuihou") + Z_Tools.ui_chars_get("huode")+":"+"[ff0000]" + totalprice.ToString() +"[-]"+Z_Tools.ui_chars_get("tongqian");
            Z_Tip_Manager.getInstants().StartTipLabel(str, 0.0f, false);
            // Logs the fee amount with the "paimaishouxufei;" prefix.
            LogSender.getInstants().sendLog("paimaishouxufei;"+poundage);

        }
        else if (tradeflag == -1)//玩家代售物品 没人买  退回手续费 返还物品
        {
            // Unsold path: the returned items go back into the package and the deposit is
            // refunded.
            int deposit = dt.GetInt("deposit");
            int itemObjectcount = dt.GetInt("itemobjectcount");
            ISFSArray itemobjects = dt.GetSFSArray("itemobject");
            // First pass: decodes the items only to detect any basicID greater than 100000 and up
            // to 200000, and stops at the first one found.
            bool hasequip=false;//是否含有装备
            int index = 0;
            for (int i = 0; i < itemObjectcount; i++)
            {
                itemObject io = new itemObject();
                index = io.GetData(itemobjects, index);
                if (io.basicID > 100000 && io.basicID <= 200000)
                {
                    hasequip = true;
                    break;
                }
            }
            // The cursor is reset so the second pass decodes the same items again from the start.
            index = 0;
            // If equipment was found, items with basicID greater than 300000 and up to 400000 go
            // to getGoods with false, and all others with true. Without equipment every item gets
            // true.
            if (hasequip)
            {
                for (int i = 0; i < itemObjectcount; i++)
                {
                    itemObject io = new itemObject();
                    index = io.GetData(itemobjects, index);
                    if (io.basicID > 300000 && io.basicID <= 400000)
                    {
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(io, Z_Player_Manager.getInstants(), false);
                    }
                    else
                    {
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(io, Z_Player_Manager.getInstants(), true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < itemObjectcount; i++)
                {
                    itemObject io = new itemObject();
                    index = io.GetData(itemobjects, index);
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(io, Z_Player_Manager.getInstants(), true);
                }
            }

            //退回押金
            SL_SaleTradeInfo sti = GetPlayerSaleTradeInfoByTradeID(tradeid);
            // The deposit from the reply is added back to gold. For example, a deposit of 200
            // raises gold by 200.
            Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(deposit);

            //处理自己的交易数据缓存
            RemovePlayerSaleTradeInfo(sti);
            // The tip shows that nobody bought the item and lists the refunded deposit in red.
            string str = Z_Tools.ui_chars_get("bencijiaoyi") +Z_Tools.ui_chars_get("wurengoumai")+"\n"+Z_Tools.ui_chars_get("tuihuan")+Z_Tools.ui_chars_get("yajin")+":" + "[ff0000]" + deposit.ToString() + "[-]"+Z_Tools.ui_chars_get("tongqian");
            Z_Tip_Manager.getInstants().StartTipLabel(str, 0.0f, false);


        }
        else if (tradeflag == -2) //背包空间不足
        {
            // Package full: nothing changes locally. The record stays, so the player can retry
            // after freeing space.
            SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("packageisfull");
            SL_UITradeLineManager.s_colorTipInfo = Color.red;
        }
        else if (tradeflag == -3) //取消代售物品
        {
            
            // Cancelled path: items are returned with the same two-pass rule as the unsold path,
            // and no gold changes.
            int itemObjectcount = dt.GetInt("itemobjectcount");
            ISFSArray itemobjects = dt.GetSFSArray("itemobject");
            bool hasequip = false;//是否含有装备
            int index = 0;
            for (int i = 0; i < itemObjectcount; i++)
            {
                itemObject io = new itemObject();
                index = io.GetData(itemobjects, index);
                if (io.basicID > 100000 && io.basicID <= 200000)
                {
                    hasequip = true;
                    break;
                }
            }
            index = 0;
            if (hasequip)
            {
                for (int i = 0; i < itemObjectcount; i++)
                {
                    itemObject io = new itemObject();
                    index = io.GetData(itemobjects, index);
                    if (io.basicID > 300000 && io.basicID <= 400000)
                    {
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(io, Z_Player_Manager.getInstants(), false);
                    }
                    else
                    {
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(io, Z_Player_Manager.getInstants(), true);
                    }
                }
            }
            else
            {
                for (int i = 0; i < itemObjectcount; i++)
                {
                    itemObject io = new itemObject();
                    index = io.GetData(itemobjects, index);
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(io, Z_Player_Manager.getInstants(), true);
                }
            }

            // The local record is looked up before removal. Removal only drops it from the list,
            // so the variable can still supply rank and name for the tip.
            SL_SaleTradeInfo sti = GetPlayerSaleTradeInfoByTradeID(tradeid);
            //处理自己的交易数据缓存
            RemovePlayerSaleTradeInfo(sti);
            
            // Const.item_rank_colors is indexed by the record's item rank to colour the item name.
            SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("huodewupin")+Const.item_rank_colors[sti.getItemRank()] + sti.getItemName()+"[-]";
            SL_UITradeLineManager.s_colorTipInfo = Color.white;
        }
        // Runs for every tradeflag, including ones handled by no branch.
        SL_UITradeLine_GoodsTradeInfoManager.s_bGoldRefresh = true;

    }

    /// <summary>
    /// 处理自己有交易结果的物品
    /// </summary>
    /// <param name="bti"></param>
    public void HandleOwnBuyItem(SL_BuyTradeInfo bti)
    {
        // The whole bid record is sent, so the server can settle that specific bid.
        SFSObject data = new SFSObject();
        SFSArray sfsa = new SFSArray();
        bti.SaveData(sfsa);

        data.PutSFSArray("buytradeinfo", sfsa);
        SendToServerMessage("HandleOwnBuyItem", data);
    }
    public void HandleOwnBuyItemCallBack(ISFSObject dt)
    {
        
        // tradeflag selects the outcome: 1 won, -1 lost, -2 package full. Other values only raise
        // the refresh flag.
        string tradeid = dt.GetUtfString("tradeid");
        int tradeflag = dt.GetInt("tradeflag");
        if (tradeflag == 1)//竞拍竞标成功
        {
            // Won path: the items are delivered with the same two-pass equipment rule as the sale
            // results, and no gold changes because the bid was charged when placed.
            int itemObjectcount = dt.GetInt("itemobjectcount");
            ISFSArray itemobjects = dt.GetSFSArray("itemobject");
            bool hasequip = false;//是否含有装备
            int index = 0;
            for (int i = 0; i < itemObjectcount; i++)
            {
                itemObject io = new itemObject();
                index = io.GetData(itemobjects, index);
                if (io.basicID > 100000 && io.basicID <= 200000)
                {
                    hasequip = true;
                    break;
                }
            }
            index = 0;
            if (hasequip)
            {
                for (int i = 0; i < itemObjectcount; i++)
                {
                    itemObject io = new itemObject();
                    index = io.GetData(itemobjects, index);
                    if (io.basicID > 300000 && io.basicID <= 400000)
                    {
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(io, Z_Player_Manager.getInstants(), false);
                    }
                    else
                    {
                        Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(io, Z_Player_Manager.getInstants(), true);
                    }

                }
            }
            else
            {

                for (int i = 0; i < itemObjectcount; i++)
                {
                    itemObject io = new itemObject();
                    index = io.GetData(itemobjects, index);
                    Z_Player_Manager.getInstants().getPlayer_PackageInfo().getGoods(io, Z_Player_Manager.getInstants(), true);

                }
            }

            // Looked up before removal. The removed record is still referenced, and its rank and
            // name are used in the tip.
            SL_BuyTradeInfo bti = GetPlayerBuyTradeInfoByTradeID(tradeid);

            RemovePlayerBuyTradeInfo(bti);

            // The tip text is coloured by rank through Const.item_rank_colors, as in the
            // sale-cancel path.
            SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("huodewupin")+Const.item_rank_colors[bti.getItemRank()] + bti.getItemName()+"[-]";
            SL_UITradeLineManager.s_colorTipInfo = Color.white;
               

        }
        else if (tradeflag == -1)//竞拍竞标失败
        {
            // Lost path: totalprice from the reply is credited back and the local bid record is
            // dropped.
            int totalprice = dt.GetInt("totalprice");
            SL_BuyTradeInfo bti = GetPlayerBuyTradeInfoByTradeID(tradeid);
            //退款
            Z_Player_Manager.getInstants().getPlayeInfo().AddActorGold(totalprice);
            
            RemovePlayerBuyTradeInfo(bti);
            string str = Z_Tools.ui_chars_get("bencijiaoyi")+Z_Tools.ui_chars_get("jingpaifailed")+"\n"+Z_Tools.ui_chars_get("tuihuan")+Z_Tools.ui_chars_get("jingpaijine")+":" + "[ff0000]" + totalprice.ToString() + "[-]"+Z_Tools.ui_chars_get("tongqian");
            Z_Tip_Manager.getInstants().StartTipLabel(str, 0.0f, false);
        }
        else if (tradeflag == -2)//玩家背包空间不足
        {
            // Package full: the bid record stays, so settlement can be retried after space is
            // freed.
            SL_UITradeLineManager.s_strTipInfo = Z_Tools.ui_chars_get("packageisfull");
            SL_UITradeLineManager.s_colorTipInfo = Color.red;

        }
        // Raised after every outcome so the goods UI redraws gold.
        SL_UITradeLine_GoodsTradeInfoManager.s_bGoldRefresh = true;
    }
}
