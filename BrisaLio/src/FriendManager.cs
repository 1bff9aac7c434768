/*
 * Keeps the client's friend state and sends friend commands to the server through
 * NetworkManager.sendPlayerFriendInfo. That state is the main friends list, a pool of candidate
 * players (tmpFriends) with its displayed subset (tmpShowFriends), incoming friend requests, and
 * charm and flower counters. getData rebuilds the lists from an SFS array in a fixed order. The
 * clickShow methods send requests, and server replies are applied by showTmpFriend and
 * showMoreTmpFriend. Those two methods fill tmpShowFriends, page through tmpFriends using
 * m_selectindex, and then raise a flag that the finder UI polls. A set of user ids is also stored
 * in player prefs as one string joined with ';'.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sfs2X.Entities.Data;

public class FriendManager
{
    /// <summary>
    /// Friends, enemies and temporary friends share this list and are told apart by type: 0, 1 and
    /// 2.
    /// </summary>
    public List<Friend> friends = new List<Friend>();
    /// <summary>
    /// Candidate players, kept unique by u_id by the addTmpFriendList overloads.
    /// </summary>
    public List<Friend> tmpFriends = new List<Friend>();

    //仙缘中 随机显示的好友
    public List<Friend> tmpShowFriends = new List<Friend>();

    /// <summary>
    /// Holds FriendApplyMessage objects. friendApplyMessageLength is stored separately, and
    /// saveData and setFriendMessageHandle loop up to it rather than up to Count, so the two must
    /// be kept in step.
    /// </summary>
    public  ArrayList friendApplyMessageList = new ArrayList();
    public int friendApplyMessageLength = 0;
    private int charmValue; // charmValue;
    private int flowerNum; // flower count
    private int receivedFlowerNum; // flower received
    public int m_maxcount = 10;
    /// <summary>
    /// Number of friends currently online; deleteFriend lowers it and stops it at 0.
    /// </summary>
    private int m_onlinecount;   // 好友中在线的个数
    /// <summary>
    /// Page number used when filling tmpShowFriends from tmpFriends; a page starts at m_selectindex
    /// * (TMP_FRIEND_SHOW_COUNT_PERLAYER + 1), which is a step of 9.
    /// </summary>
    private int m_selectindex;
    /// <summary>
    /// Player-prefs key under which the ';'-joined user id string is stored.
    /// </summary>
    private string adduserid = "adduserid";
    // 仙缘里 每次点击刷新按钮时 显示8个好友
    public const int TMP_FRIEND_SHOW_COUNT_PERLAYER   = 8;

    public FriendManager()
    {
    }

    public int Onlinecount
    {
        get
        {
            return m_onlinecount;
        }
        set
        {
            m_onlinecount = value;
        }
    }
    //获取已添加的好友
    public ArrayList getFriends()
    {
        ArrayList al = new ArrayList();
        for (int i = 0; i < friends.Count; i++) {
            Friend temp = friends[i];
            if(temp.getType() == 0)
            {
                al.Add(temp);
            }
        }
        
        return al;
    }
    //获取已添加的仇敌
    public ArrayList getEnemyFriends()
    {
        ArrayList al = new ArrayList();
        for (int i = 0; i < friends.Count; i++) {
            Friend temp = friends[i];
            if(temp.getType() == 1)
            {
                al.Add(temp);
            }
        }
        
        return al;
    }
    //获取已添加的临时好友
    public ArrayList getTempFriends()
    {
        ArrayList al = new ArrayList();
        for (int i = 0; i < friends.Count; i++) {
            Friend temp = friends[i];
            if(temp.getType() == 2)
            {
                al.Add(temp);
            }
        }
        
        return al;
    }

    public void setFriends(List<Friend> friends) {
        // Stores the caller's list by reference, so later changes through either reference affect
        // both.
        this.friends = friends;
    }

    public int getFriendApplyMessageLength() {
        return friendApplyMessageLength;
    }

    public void setFriendApplyMessageLength(int friendApplyMessageLength) {
        this.friendApplyMessageLength = friendApplyMessageLength;
    }

    public ArrayList getFriendApplyMessageList() {
        return friendApplyMessageList;
    }

    public void setFriendApplyMessageList(ArrayList friendApplyMessageList) {
        this.friendApplyMessageList = friendApplyMessageList;
    }
    
    /// <summary>
    /// Writes the friend count and then one nested slot per friend, then friendApplyMessageLength
    /// and then five flat slots per message.
    /// </summary>
    public bool saveData(ISFSArray sfsa){
        sfsa.AddInt(friends.Count);
        for(int i=0;i<friends.Count;i++){
            friends[i].saveData(sfsa);
        }
        
        sfsa.AddInt(friendApplyMessageLength);
        for(int i=0;i<getFriendApplyMessageLength();i++){
            (friendApplyMessageList[i] as FriendApplyMessage).saveData(sfsa);
        }
        return true;
    }

    /// <summary>
    /// Worked example from index 0 with 2 friends and 1 request: the count is at slot 0 and the
    /// friends at 1 and 2. The request count is at 3 and the request fills 4 to 8. Charm is at 9,
    /// flowers at 10 and received flowers at 11, so the method returns 12.
    /// </summary>
    public int getData(ISFSArray sfsa, int index){
        int friendLength = sfsa.GetInt(index++);
        // Clears in place, so any list that setFriends installed is emptied and refilled rather
        // than replaced.
        friends.Clear();
        for (int i = 0; i < friendLength; i++) {
            Friend temp = new Friend();
            index = temp.getData(sfsa, index);
            friends.Add(temp);
        }
        
        friendApplyMessageLength = sfsa.GetInt(index++);
        // A new ArrayList is created here, so references obtained earlier from
        // getFriendApplyMessageList keep the old requests.
        friendApplyMessageList = new ArrayList();
        for (int i = 0; i < friendApplyMessageLength; i++) {
            FriendApplyMessage temp = new FriendApplyMessage();
            index = temp.getData(sfsa, index);
            friendApplyMessageList.Add(temp);           
        }
        
        charmValue = sfsa.GetInt(index++);
        flowerNum = sfsa.GetInt(index++);
        receivedFlowerNum = sfsa.GetInt(index++);
        return index;
    }

    /// <summary>
    /// Ignores a null or empty id and the local player's own id. An existing pool entry gets its
    /// name and type overwritten; otherwise a new entry is appended. This overload does not check
    /// the friends list.
    /// </summary>
    public void addTmpFriendList(string uID, string name, int type)
    {
        if (uID == null || uID.Length == 0 || uID.Equals(Z_Player_Manager.getInstants().getU_id()))
        {
            return;
        }

        Friend newFriend = findTmpFriend(uID);
        bool addFlag = false;
        if (null == newFriend)
        {
            newFriend = new Friend();
            addFlag = true;
        }
        newFriend.setU_id(uID);
        newFriend.setName(name);
        newFriend.setType(type);

        // add new friend to temp friend list
        if (addFlag)
        {
            tmpFriends.Add(newFriend);
        }
    }

    /// <summary>
    /// Returns null for a missing or empty id, for the player's own id, or when the id is already
    /// in friends under any type. In those cases an existing pool entry is left unchanged.
    /// Otherwise it copies name, profession, sex, level and type and returns the entry, whether it
    /// was just added or already present.
    /// </summary>
    public Friend addTmpFriendList(C_Player_showInfo showInfo, int type)
    {
        if (showInfo == null || showInfo.getM_uid() == null || showInfo.getM_uid().Length == 0 || showInfo.getM_uid().Equals(Z_Player_Manager.getInstants().getU_id()))
        {
            return null;
        }

        Friend newFriend = findTmpFriend(showInfo.getM_uid());
        bool addFlag = false;
        if (null == newFriend)
        {
            newFriend = new Friend();
            addFlag = true;
        }

        // 已经是好友液不添加了
        if ( isFriend(showInfo.getM_uid()) )
        {
            return null;
        }

        newFriend.setU_id(showInfo.getM_uid());
        newFriend.setName(showInfo.getM_username(true));
        newFriend.setProfession(showInfo.getM_profession());
        newFriend.setSex(showInfo.getSex());
        newFriend.setType(type);
        newFriend.setLevel(showInfo.getM_actorlv());


        // add new friend to temp friend list
        if (addFlag)
        {
            tmpFriends.Add(newFriend);
            return newFriend;
        }
        return newFriend;
    }

    /// <summary>
    /// Same rules as the C_Player_showInfo overload, with the values read from a PlayerApcPageInfo
    /// instead.
    /// </summary>
    public Friend addTmpFriendList(PlayerApcPageInfo showInfo, int type)
    {
        if (showInfo == null || showInfo.getU_id() == null || showInfo.getU_id().Length == 0 || showInfo.getU_id().Equals(Z_Player_Manager.getInstants().getU_id()))
        {
            return null;
        }

        Friend newFriend = findTmpFriend(showInfo.getU_id());
        bool addFlag = false;
        if (null == newFriend)
        {
            newFriend = new Friend();
            addFlag = true;
        }

        if (isFriend(showInfo.getU_id()))
        {
            return null;
        }

        newFriend.setU_id(showInfo.getU_id());
        newFriend.setName(showInfo.getName());
        newFriend.setProfession(showInfo.getProfession());
        newFriend.setSex(showInfo.getSex());
        newFriend.setType(type);
        newFriend.setLevel(showInfo.getActorlv());


        // add new friend to temp friend list
        if (addFlag)
        {
            tmpFriends.Add(newFriend);
            return newFriend;
        }
        return newFriend;
    }

    /// <summary>
    /// Linear search that returns the first entry whose id equals u_id exactly, or null if there is
    /// none.
    /// </summary>
    public Friend findTmpFriend(string u_id)
    {
        for (int i = 0; i < tmpFriends.Count; i++)
        {
            Friend f = tmpFriends[i];
            if (f.getU_id().Equals(u_id))
            {
                return f;
            }
        }

        return null;
    }

    /// <summary>
    /// Checks every entry regardless of type; ismyfriend is the stricter check that counts only
    /// type 0.
    /// </summary>
    public bool isFriend(string u_id)
    {
        for (int i = 0; i < friends.Count; i++)
        {
            Friend f = friends[i];
            if (f.getU_id().Equals(u_id))
            {
                return true;
            }
        }

        return false;
    }

    // 排序好友 把个人信息的往后排
    private int sortFriend(Friend x, Friend y)
    {
        if (x == null || y == null)
        {
            return 0;
        }

        if (x == null && y != null)
        {
            return -1;
        }

        if (y == null && x != null)
        {
            return 1;
        }

        if (x.type == y.type)
        {
            return 0;
        }
        else if (x.type > y.type)
        {
            return 1;
        }

        return -1;
    }

    // 获取没有完整信息的 tmpfriend 成员
    public List<Friend> getNotFullInfoTmpFriend()
    {
        List<Friend> notFullInfoTmpFriend = new List<Friend>();

        for (int i = 0; i < tmpFriends.Count; i++)
        {
            Friend f = tmpFriends[i];
            if (f.type == Friend.TMP_FRIEND_TYPE_PRIVATE_MSG)    // 个人信息
            {
                if (f.getAvatar_hd() == null)
                {
                    notFullInfoTmpFriend.Add(f);
                }
                else
                {
                    tmpShowFriends.Add(f);
                }
            }
        }

        // 从临时队列里干掉没有用的信息
        for (int removeIndex = 0; removeIndex < notFullInfoTmpFriend.Count; ++removeIndex)
        {
            tmpFriends.Remove(notFullInfoTmpFriend[removeIndex]);
        }

        return notFullInfoTmpFriend;
    }

    /// <summary>
    /// Collects the type 0 entries first and removes them afterwards, so the loop never walks a
    /// list that is shrinking.
    /// </summary>
    public void refreshTmpFriendList()
    {
        // 删除临时好友列表中类型为0的成员
        List<Friend> tempDeleteFriend = new List<Friend>();
        for (int i = 0; i < tmpFriends.Count; ++i)
        {
            if (tmpFriends[i].type == 0)
            {
                tempDeleteFriend.Add(tmpFriends[i]);
            }
        }

        for (int i = 0; i < tempDeleteFriend.Count; ++i)
        {
            tmpFriends.Remove(tempDeleteFriend[i]);
        }
    }

    // 显示好友
    public void clickShowTmpFriend()
    {
        tmpShowFriends.Clear();

        // 取出要显示的好友
        // 没有足够的好友补充缺少的
        // 显示的好友数是在0-8 如果超过8 下次显示
        int needFriendCount = tmpFriends.Count;
        if (needFriendCount >= TMP_FRIEND_SHOW_COUNT_PERLAYER)
        {
            needFriendCount = 0;
        }
        else
        {
            needFriendCount = TMP_FRIEND_SHOW_COUNT_PERLAYER - needFriendCount;
        }

        // Sorting first means the complete entries that getNotFullInfoTmpFriend moves into
        // tmpShowFriends arrive in type order.
        tmpFriends.Sort(sortFriend);

        // Despite the variable name, this holds the entries that lack an avatar, and they are sent
        // so their details can be requested.
        List<Friend> fullInfoTmpFriend = getNotFullInfoTmpFriend();

        NetworkManager.getInstants().sendPlayerFriendInfo("showTmpFriendList", fullInfoTmpFriend, needFriendCount, tmpFriends);
    }

    // 显示好友
    public void clickShowMoreTmpFriend()
    {
        // Clears the visible set and asks for a full page of 8 more players.
        tmpShowFriends.Clear();
        NetworkManager.getInstants().sendPlayerFriendInfo("showMoreTmpFriend", null, TMP_FRIEND_SHOW_COUNT_PERLAYER, tmpFriends);
    }

    public void clickEnemyList()
    {
    }

    /// <summary>
    /// The data array holds two sections, each a count followed by nested Friend records. Both
    /// sections are added to tmpShowFriends and to tmpFriends. The UI flag is set at the end.
    /// </summary>
    public void showTmpFriend(ISFSObject dt)
    {
        ISFSArray friendData = dt.GetSFSArray("data");// 新传过来的全员信息
        int dataIndex = 0;

        int actorLength = friendData.GetInt(dataIndex++);
        for (int i = 0; i < actorLength; i++)
        {
            Friend tempFriend = new Friend();
            dataIndex = tempFriend.getData(friendData, dataIndex);
            tmpShowFriends.Add(tempFriend);
            tmpFriends.Add(tempFriend);
        }

        //先把补充好友加上，
        actorLength = friendData.GetInt(dataIndex++);

        for (int i = 0; i < actorLength; i++)
        {
            Friend tempFriend = new Friend();
            dataIndex = tempFriend.getData(friendData, dataIndex);

            tmpShowFriends.Add(tempFriend);
            tmpFriends.Add(tempFriend);
        }

        // Count is zero only if neither getNotFullInfoTmpFriend nor this reply added anyone. In
        // that case the first page is taken from the pool.
        if (tmpShowFriends.Count == 0)
        {
            //init
            m_selectindex = 0;

            int beginindex = m_selectindex * (TMP_FRIEND_SHOW_COUNT_PERLAYER + 1);
            if (beginindex > tmpFriends.Count)
            {
                m_selectindex = 0;
                beginindex = m_selectindex * (TMP_FRIEND_SHOW_COUNT_PERLAYER + 1);
            }
            if (beginindex > tmpFriends.Count) {
                return;
            }
            // Adds at most 9 entries. For example, with a pool of 12 it adds indices 0 to 8, and
            // m_selectindex becomes 1.
            while (tmpShowFriends.Count < TMP_FRIEND_SHOW_COUNT_PERLAYER + 1 && tmpFriends.Count > beginindex)
            {
                tmpShowFriends.Add(tmpFriends[beginindex]);
                beginindex++;
            }
            m_selectindex++;
        }

        tmpShowFriends.Sort(sortFriend);

        C_FindFriendMonoManager.g_showrecive = true;
    }

    /// <summary>
    /// Reads only one section. If it is empty, the next page is taken from tmpFriends; otherwise
    /// the received players are added to both lists.
    /// </summary>
    public void showMoreTmpFriend(ISFSObject dt)
    {
        ISFSArray friendData = dt.GetSFSArray("data"); // 新传过来的全员信息
        int dataIndex = 0;

        int actorLength = friendData.GetInt(dataIndex++);

        if (actorLength == 0)//说明没有新的人了，就先取一下 玩家的
        {
            // Example with 20 pool entries and m_selectindex 2: beginindex is 18, entries 18 and
            // 19 are added, and m_selectindex becomes 3. On the next call 27 exceeds 20, so it
            // wraps back to page 0.
            int beginindex = m_selectindex * (TMP_FRIEND_SHOW_COUNT_PERLAYER + 1);
            // The test is strictly greater than, so a beginindex equal to Count does not wrap. The
            // loop then adds nothing and the page number still advances.
            if (beginindex > tmpFriends.Count)
            {
                m_selectindex = 0;
                beginindex = m_selectindex * (TMP_FRIEND_SHOW_COUNT_PERLAYER + 1);
            }
            if (beginindex > tmpFriends.Count)  //判断传回玩家NULL时返回
            {
                return;
            }
            while (tmpShowFriends.Count < TMP_FRIEND_SHOW_COUNT_PERLAYER + 1 && tmpFriends.Count > beginindex)
            {
                tmpShowFriends.Add(tmpFriends[beginindex]);
                beginindex++;
            }
            m_selectindex++;
        }
        else
        {
            for (int i = 0; i < actorLength; i++)
            {
                Friend tempFriend = new Friend();
                dataIndex = tempFriend.getData(friendData, dataIndex);

                tmpShowFriends.Add(tempFriend);
                tmpFriends.Add(tempFriend);
            }
        }

        C_FindFriendMonoManager.g_showrecive = true;
    }

    public void showEnemyList()
    {
        // Only raises the flag that the enemy UI reads; no data changes here.
        C_EnemyMonoManager.g_refresh = true;
    }

    //初始化好友列表
    public void init() {
    }

    //加好友
    public bool addFriend(string uID, bool agree, int type = 0, string name="") {
        // Marks every matching request as 1 when agree is true and 2 otherwise, then sends the
        // request. The friends list is not changed locally, and the method always returns true.
        setFriendMessageHandle(uID, agree ? 1 : 2);
        NetworkManager.getInstants().sendPlayerFriendInfo("addFriend", uID, type, agree, null, 0, name, 0, 0);

        return true;
    }
    
    //删除好友的处理
    public bool deleteFriend(string uID) {
        // Removes the first entry whose id matches. If its status is 1, it lowers the online count
        // on the FriendManager held by Z_Player_Manager, never going below 0. The delete flag is
        // set even when no entry matched.
        Friend temp = new Friend();
        for(int i = 0; i < friends.Count; i++)
        {
            temp = friends[i];
            if (temp.getU_id() == uID)
            {
                if(temp.getStatus() == 1)
                {
                     Z_Player_Manager.getInstants().getFriendManager().Onlinecount--;
                     if (Z_Player_Manager.getInstants().getFriendManager().Onlinecount < 0)
                     {
                         Z_Player_Manager.getInstants().getFriendManager().Onlinecount = 0;
                     }
                }
                friends.RemoveAt(i);
                break;
            }
        }

        G_GameDataCentre.isDeleteFriend = true;

        return true;
    }
    //加仇敌
    public bool addEnemy(string uID) {
        // An existing entry keeps its data and has its type changed to 1. Otherwise a new entry is
        // added with only id and type set, leaving name and every other field at its default.
        Friend temp= new Friend();
        for(int i = 0; i < friends.Count; i++)
        {
            temp = friends[i];
            if (temp.getU_id() == uID)
            {//已存在好友列表中
                friends[i].setType(1);
                return true;
            }
        }
        temp = new Friend();
        temp.setU_id(uID);
        temp.setType(1);
        friends.Add(temp);

        return true;
    }

    //某人加我的时候，我需要回应，刷新好友列表
    public void sendFriendApplyMessage(string uID) {
        NetworkManager.getInstants().sendPlayerFriendInfo("applyMessage", uID, 0, true, null, 0, string.Empty, 0, 0);
    }
    //回应
    public void sendFriendRepplyMessage(string uID, int type){
        NetworkManager.getInstants().sendPlayerFriendInfo("repplyMessage", uID, type, true, null, 0, string.Empty, 0, 0);
    }
    
    //得到未处理的请求加好友的玩家信息
    public ArrayList getNoHandleMessage() {
        ArrayList noHandleMessage = new ArrayList();
        for (int i = 0; i < friendApplyMessageList.Count; i++) {
            if ((((FriendApplyMessage)friendApplyMessageList[i])).getIsHandle() == 0
                && !ismyfriend(((FriendApplyMessage)friendApplyMessageList[i]).getU_id())) {
                noHandleMessage.Add(((FriendApplyMessage)friendApplyMessageList[i]));
            } else if (((FriendApplyMessage)friendApplyMessageList[i]).getIsHandle() == 3
                || ((FriendApplyMessage)friendApplyMessageList[i]).getIsHandle() == 4) {
                noHandleMessage.Add(((FriendApplyMessage)friendApplyMessageList[i]));
            }
            
        }
        
        return noHandleMessage;
    }
    
    //处理好友
    public void setFriendMessagesHandle(ArrayList al, int type){
        ISFSArray isfsa = new SFSArray();
        for (int i = 0; i < al.Count; i++) {
            setFriendMessageHandle(((FriendApplyMessage)al[i]).getU_id(), type);
            isfsa.AddUtfString(((FriendApplyMessage)al[i]).getU_id());
        }
        
        NetworkManager.getInstants().sendPlayerFriendInfo("setFriendMessageHandle", string.Empty, 0, true, isfsa, type, string.Empty, 0, 0);
    }
    //回应完之后设置为已处理
    public void setFriendMessageHandle(string uID, int type){
        for(int i = 0; i < getFriendApplyMessageLength(); i++){
            if((getFriendApplyMessageList()[i] as FriendApplyMessage).getU_id().Equals(uID)){
                (getFriendApplyMessageList()[i] as FriendApplyMessage).setIsHandle(type);
            }
        }
    }
    
    //验证玩家名字是否ok
    public int verifyUID(string name) {

        if (Z_Player_Manager.getInstants().getPlayeInfo().getName(true).Equals(name))
        {
            return 1;
        }
        ArrayList friendList = getFriends();
        for (int i = 0; i < friendList.Count; i++)
        {
            if (((Friend)friendList[i]).getName().Equals(name))
            {
                return 2;
            }
        }

        NetworkManager.getInstants().sendPlayerFriendInfo("verifyIfExist", name, 0, true, null, 0, string.Empty, 0, 0);

        return 0;
    }

    // 获得好友
    public Friend GetFriendByName(string username)
    {
        for (int i = 0; i < friends.Count; i++)
        {
            Friend temp = friends[i];
            if (temp.getName().Equals(username))
            {
                return temp;
            }
        }
        return null;
    }
    
    /// <summary>
    /// Counts only type 0 entries, unlike isFriend.
    /// </summary>
    public bool ismyfriend(string uid) {
        ArrayList friendList = getFriends();
        for (int i = 0; i < friendList.Count; i++) {
            if(((Friend)friendList[i]).getU_id().Equals(uid)){
                return true;
            }
        }
        return false;
    }
    
    //加载好友信息
    //全新版好友加载信息
    public void freshFriendList() {
        //--------------下面的代码是 直接加载所有的信息------------------------------//

        NetworkManager.getInstants().sendPlayerFriendInfo("getFriendList", string.Empty, 0, true, null, 0, string.Empty, 0, 0);
    }
    
    /**
    * @return the charmValue
    */
    public int getCharmValue() {
        return charmValue;
    }
    
    
    /**
    * @param charmValue the charmValue to set
    */
    public void setCharmValue(int charmValue) {
        this.charmValue = charmValue;
    }
    
    
    /**
    * @return the flowerNum
    */
    public int getFlowerNum() {
        return flowerNum;
    }
    
    
    /**
    * @param flowerNum the flowerNum to set
    */
    public void setFlowerNum(int flowerNum) {
        this.flowerNum = flowerNum;
    }
    
    
    /**
    * @return the receivedFlowerNum
    */
    public int getReceivedFlowerNum() {
        return receivedFlowerNum;
    }
    
    
    /**
    * @param receivedFlowerNum the receivedFlowerNum to set
    */
    public void setReceivedFlowerNum(int receivedFlowerNum) {
        this.receivedFlowerNum = receivedFlowerNum;
    }

    public void addFlowers(int num) {
        // Adds num to flowerNum with no range check, so a negative num lowers it.
        setFlowerNum(this.getFlowerNum() + num);
    }

    // 获得类型相同的
    public List<Friend> getTmpFriendList(int type)
    {
        List<Friend> temp = new List<Friend>();
        foreach (Friend f in tmpFriends)
        {
            if (f.getType() == type)
            {
                temp.Add(f);
            }
        }

        return temp;
    }

    /// <summary>
    /// The break is required: removing an item while a foreach is running makes the next step of
    /// the enumeration throw.
    /// </summary>
    public void removeTmpFriendList(string u_id)
    {
        foreach (Friend f in tmpFriends)
        {
            if (f.getU_id().Equals(u_id))
            {
                tmpFriends.Remove(f);
                break;
            }
        }
    }
    
    /// <summary>
    /// Looks only at type 0 friends and updates every match. Onlinecount is not adjusted here.
    /// </summary>
    public void SetFriendStatus(string uid, int status)
    {
        ArrayList friendList = getFriends();
        for(int i = 0; i < friendList.Count; i++)
        {
            Friend temp = friendList[i] as Friend;
            if (temp.getU_id().Equals(uid))
            {
                temp.setStatus(status);
            }
        }
    }

    /// <summary>
    /// Returns early if userid is already stored; otherwise it appends ';' plus the id. For
    /// example, an empty value becomes ";a", and adding b then gives ";a;b".
    /// </summary>
    public void AddUserId(string userid)
    {
        string ssstr = G_PlayerPrefsHandler.getInstance().getStringValue(adduserid);
        if (string.IsNullOrEmpty(ssstr))
        {
            ssstr = string.Empty;
        }
        else
        {
            string[] strs = Z_Tools.SplitStringToArray(ssstr);
            for (int i = 0; i < strs.Length; i++)
            {
                if (strs[i].Equals(userid))
                {
                    // 已经有了
                    return;
                }
            }
        }
        ssstr = ssstr + ";" + userid;
        G_PlayerPrefsHandler.getInstance().updateStringValue(adduserid, ssstr);
    }

    /// <summary>
    /// Rebuilds the string from the remaining non-empty pieces, each followed by ';'. It writes
    /// nothing back when nothing was stored.
    /// </summary>
    public void DeleteUserId(string userid)
    {
        string ssstr = G_PlayerPrefsHandler.getInstance().getStringValue(adduserid);
        if (string.IsNullOrEmpty(ssstr))
        {
            ssstr = string.Empty;
        }
        else
        {
            string[] strs = Z_Tools.SplitStringToArray(ssstr);
            ssstr = string.Empty;
            for (int i = 0; i < strs.Length; i++)
            {
                if ((!strs[i].Equals(userid)) && !strs[i].Equals(string.Empty))
                {
                    ssstr = ssstr + strs[i] + ";";
                }
            }
            G_PlayerPrefsHandler.getInstance().updateStringValue(adduserid, ssstr);
        }
    }

    /// <summary>
    /// True only if some stored piece equals userid exactly; an empty or missing value gives false.
    /// </summary>
    public bool CheckUserId(string userid)
    {
        string ssstr = G_PlayerPrefsHandler.getInstance().getStringValue(adduserid);
        if (!string.IsNullOrEmpty(ssstr))
        {
            string[] strs = Z_Tools.SplitStringToArray(ssstr);
            for (int i = 0; i < strs.Length; i++)
            {
                if (strs[i].Equals(userid))
                {
                    // 已经有了
                    return true;
                }
            }
        }
        return false;
    }
}
