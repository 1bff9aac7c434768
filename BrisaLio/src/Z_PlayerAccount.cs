/*
 * Holds the account records parsed from SmartFox arrays, plus a few small network data types.
 * PlayerAccountList.GetData clears and refills its list of per-server PlayerAccountOfOneZone
 * entries. Each entry reads its own characters into AccSmallPlayerInfo and attaches their
 * equipment from one shared ISFSObject keyed by character u_id. The texture list, lookup by server
 * name and removal then work on that parsed state. Every reader walks arrays with a running index,
 * so field order must match the writer exactly. MessagePack wraps one extension request with the
 * bit-flag send options from S_Const, while NetworkStateInfo and NetworkTransform pack and unpack
 * fixed-order field sequences.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using System;
using System.Collections;
using Sfs2X.Entities;
using UnityEngine;
using Sfs2X;
using Sfs2X.Requests;
using System.Linq;

/// <summary>
/// One character entry of an account on one server, filled by GetData; equipList stays null unless
/// the owning zone had an equipment object when it parsed.
/// </summary>
public class AccSmallPlayerInfo
{
    public string u_id = string.Empty;
    public string name = string.Empty;
    public int level;
    public int type = 1;

    public int postion;//第n个账号
    public int jingjieLv;//境界等级	

    public int plusLv;//*阶
    public System.Collections.ArrayList equipList;//穿的衣服
    public int deleteTime;

    public int zhuanzhiNum;

    /// <summary>
    /// Reads the nested array at indexA as nine positional fields in this order: u_id, level, name,
    /// type, postion, jingjieLv, plusLv, deleteTime, zhuanzhiNum. It returns indexA + 1, so the
    /// caller moves past exactly one slot of the outer array however many fields the nested one
    /// holds; e.g. called with 2 it reads slot 2 and returns 3.
    /// </summary>
    public int GetData(ISFSArray thisAccount, int indexA)
    {
        ISFSArray item = thisAccount.GetSFSArray(indexA++);
        int i = 0;
        u_id = (item.GetUtfString(i++));
        level = item.GetInt(i++);
        name = item.GetUtfString(i++);
        type = item.GetInt(i++);
        postion = item.GetInt(i++);
        jingjieLv = item.GetInt(i++);
        plusLv = item.GetInt(i++);
        deleteTime = item.GetInt(i++);
        zhuanzhiNum = item.GetInt(i++);

        return indexA;
    }
}
//玩家的账号信息 
public class PlayerAccountList
{
    /// <summary>
    /// Set from the long that follows the zone list in GetData; a null or empty input array leaves
    /// both timestamps unchanged.
    /// </summary>
    private long lastLoginTime;
    private long registerTime;
    public const int BOUNS_STATE_LOCKED = 0;//锁住
    public const int BOUNS_STATE_CANBEGET = 1;//能领取
    public const int BOUNS_STATE_GETTED = 2;//已经领取

    public const int DAILY_STATE_NOTSIGNIN = 0;//未签到
    public const int DAILY_STATE_SIGNIN = 1;

    private string dev_id=string.Empty;
    /// <summary>
    /// Holds PlayerAccountOfOneZone objects, one per server; setPlayerAccountList swaps the
    /// reference, so anyone holding the old list keeps the old contents.
    /// </summary>
    public ArrayList playerAccountList = new ArrayList();

    public  PlayerAccountList()
    {
   
    }
    public long getRegisterTime()
    {
        return registerTime;
    }
    public void setRegisterTime(long registerTime)
    {
        this.registerTime = registerTime;
    }


    public ArrayList getPlayerAccountList()
    {
        return playerAccountList;
    }

    public  void setPlayerAccountList(ArrayList playerAccountList)
    {
        this.playerAccountList = playerAccountList;
    }
    
    public string getDev_id()
    {
        return dev_id;
    }
    public void setDev_id(string dev_id)
    {
        this.dev_id = dev_id;
    }

    public long getLastLoginTime()
    {
        return lastLoginTime;
    }

    public void setLastLoginTime(long lastLoginTime)
    {
        this.lastLoginTime = lastLoginTime;
    }
    private static PlayerAccountList instance;
    /// <summary>
    /// Created on first call and reused afterwards; the constructor itself does nothing.
    /// </summary>
    public static PlayerAccountList GetInstance()
    {
        if (instance == null)
        {
            instance = new PlayerAccountList();
        }
        return instance;
    }
    /// <summary>
    /// Rebuilds playerAccountList from sfsa, clearing it first, so a null sfsa leaves it empty.
    /// Slot index holds an array laid out as [zone count, zone array, zone array, ...]; each
    /// PlayerAccountOfOneZone.GetData consumes one slot and returns the next, e.g. count 2 reads
    /// slots 1 and 2. The slot after that nested array is the last login time. m_sfo is handed to
    /// every zone as its shared equipment source.
    /// </summary>
    public void GetData(ISFSArray sfsa, int index, ISFSObject m_sfo)
    {
        playerAccountList.Clear();
        if (sfsa == null)
        {
            return;
        }
        if (sfsa.Size() > 0)
        {
            ISFSArray accList = sfsa.GetSFSArray(index++);
            int i = 0;
            int playerCount = accList.GetInt(i++);
            for (int j = 0; j < playerCount; j++)
            {
                //取得一个帐号的信息
                PlayerAccountOfOneZone oneAcc = new PlayerAccountOfOneZone();
                i = oneAcc.GetData(accList, i, m_sfo);
                playerAccountList.Add(oneAcc);
            }
            //得到上一次登录的时光
            setLastLoginTime(sfsa.GetLong(index++));
        
            // Register time is optional: starting from index 0, the zone list is slot 0 and login
            // time slot 1, so Size 2 skips the register time and Size 3 reads it from slot 2.
            if (sfsa.Size() > index)
            {
                setRegisterTime(sfsa.GetLong(index++));
            }
            
        }
    }

    /// <summary>
    /// Gathers the texture paths needed by every equipped character across all zones into one list
    /// without repeats, in first-seen order, since each zone appends to the same list.
    /// </summary>
    public System.Collections.Generic.List<string> getPlayerNeedTextureList()
    {
        List<string> texturePathList = new System.Collections.Generic.List<string>();
        foreach (PlayerAccountOfOneZone oneZone in playerAccountList)
        {
            oneZone.getTextureList(texturePathList);
        }
        return texturePathList;
    }
    /// <summary>
    /// Linear search by the server name each zone read from its array, not by a numeric id; returns
    /// the first match, or null when none matches, because p is reset after each miss.
    /// </summary>
    public PlayerAccountOfOneZone getPlayerAccountById(string zoneId)
    {
        PlayerAccountOfOneZone p = null;
        int len = playerAccountList.Count;
        string tmpstr = string.Empty;
        for (int i = 0; i < len; ++i)
        {
            p = (PlayerAccountOfOneZone)playerAccountList[i];
            if (zoneId == p.getServerName())
            {
                break;
            }
            p = null;
        }
        return p;


    }
    /// <summary>
    /// Removes from one zone each character whose u_id and postion both equal playerInfo's, and
    /// shifts every other character with a higher postion down by one, e.g. positions 0,1,2 with 1
    /// removed leave 0,1. The local playerAccountList shadows the field and is the zone's own
    /// character list, so the change is made in place. Nothing happens when no zone has that server
    /// name.
    /// </summary>
    public void removePlayerAccountByIDAndPlayerInfo(string zoneID, AccSmallPlayerInfo playerInfo)
    {
        PlayerAccountOfOneZone oneZone = getPlayerAccountById(zoneID);
        if (oneZone != null)
        {
            ArrayList playerAccountList = oneZone.getPlayerList();
            // Walking from the end keeps the indexes of entries not yet visited valid after Remove
            // shortens the list.
            for (int i = playerAccountList.Count - 1; i > -1; --i)
            {
                AccSmallPlayerInfo uSPI = playerAccountList[i] as AccSmallPlayerInfo;
                if (uSPI.u_id.Equals(playerInfo.u_id) && uSPI.postion == playerInfo.postion)
                {
                    playerAccountList.Remove(uSPI);
                    
                }
                else
                {
                    if (uSPI.postion > playerInfo.postion)
                    {
                        uSPI.postion--;
                    }
                }
            }
        }
    }
}
/// <summary>
/// One server's characters for the account; the shared Instance from GetInstance is a separate
/// object from the ones PlayerAccountList creates per zone.
/// </summary>
public class PlayerAccountOfOneZone
{
    private int playerCount;//玩家数量
    private ISFSObject equipSfo;//通过这个来保存装备信号
    private string dev_id = string.Empty;//登录账号
    private string serverName = "10000";//服务器编号
    private ArrayList playerList = new ArrayList();//有几个玩家
    
    
    public static PlayerAccountOfOneZone Instance = null;
    public static PlayerAccountOfOneZone GetInstance()
    {
        if (Instance == null)
        {
            Instance = new PlayerAccountOfOneZone();
        }
        return Instance;
    }

    /// <summary>
    /// Returns playerCount, the same value as getPlayerCount.
    /// </summary>
    public int getPlayerPostion()
    {
        return playerCount;
    }
   
    //获取单个账户的图片
    public void getTextureList(System.Collections.Generic.List<string> rlist)
    {
       

        // For each character with equipment, asks Z_Tools for the texture paths of each item by
        // item id and the character's type, and appends each path not already present; Contains is
        // a linear scan, so rlist keeps first-seen order. Characters whose equipList is null are
        // skipped.
        foreach (AccSmallPlayerInfo uSPI in playerList)
        {
             if (uSPI.equipList == null)
             {
                 continue;
             }
             foreach (Z_Equip_Atrribute q in uSPI.equipList)
            {
                System.Collections.Generic.List<string> texList= Z_Tools.GetEquipTexResByID(q.getId(), uSPI.type);
                for (int i = 0; i < texList.Count; ++i)
                {
                    string p = texList[i];
                    if (!rlist.Contains(p))
                    {
                        rlist.Add(p);
                    }
                }
                }
        }


    }
  
    //得到一个帐号的信息
    
    public int GetData(ISFSArray sfsa, int index, ISFSObject m_sfo)
    { 
        // Keeps m_sfo for later GetPlayerEquip calls. Reads the array at slot index laid out as
        // [playerCount, serverName, character array, ...], clearing playerList before refilling
        // it. Each character's equipment is looked up in m_sfo by its u_id; with a null m_sfo,
        // equipList stays null. Returns index + 1, so the caller advances one slot per zone.
        equipSfo = m_sfo;
        ISFSArray accList = sfsa.GetSFSArray(index++);
        int i = 0;
        playerCount = accList.GetInt(i++);
        serverName = accList.GetUtfString(i++);
        playerList.Clear();
        for (int j = 0; j < playerCount; ++j)
        {
            AccSmallPlayerInfo uSPI = new AccSmallPlayerInfo();
            i=uSPI.GetData(accList, i);
            if (equipSfo != null)
            {
                Sfs2X.Entities.Data.ISFSArray equipSfa = equipSfo.GetSFSArray(uSPI.u_id);
                uSPI.equipList = Z_Equip_Atrribute_Control.GetInstance().GetData(equipSfa, 0);
            } 
           playerList.Add(uSPI);
        }
        return index;
    }
    /// <summary>
    /// Looks up the equipment array stored under u_id and passes it to Z_Equip_Atrribute_Control,
    /// discarding the returned list; equipSfo is set only by GetData, so calling this before
    /// GetData dereferences null.
    /// </summary>
    public void GetPlayerEquip(string u_id)
    {
        ISFSArray sfa = equipSfo.GetSFSArray(u_id);
        Z_Equip_Atrribute_Control.GetInstance().GetData(sfa, 0);
    }
    public int getPlayerCount()
    {
        return playerCount;
    }

    public void setPlayerCount(int playerCount)
    {
        this.playerCount = playerCount;
    }

    public string getServerName()
    {
        return serverName;
    }

    public void setServerName(string serverName)
    {
        this.serverName = serverName;
    }

    public ArrayList getPlayerList()
    {
        return playerList;
    }

    public void setPlayerList(ArrayList playerList)
    {
        this.playerList = playerList;
    }
}
/// <summary>
/// A separate singleton with the same per-zone fields, but it parses nothing itself; its values
/// come only through the setters, and playerList is null until setPlayerList is called.
/// </summary>
public class PlayerAccountSystem
{
    private string dev_id;//登录账号
    private int playerCount;//玩家数量
    private string serverName;//服务器编号
    private ArrayList playerList;//有几个玩家
    private ISFSObject equipSfo;//通过这个来保存装备信号


    public static PlayerAccountSystem Instants = null;
    public static PlayerAccountSystem getInstants()
    {
        if (Instants == null)
        {
            Instants = new PlayerAccountSystem();
        }
        return Instants;
    }
    /// <summary>
    /// Returns the first character whose postion equals the argument, or null; playerList must
    /// already be set, because foreach over a null list throws.
    /// </summary>
    public AccSmallPlayerInfo getPlayerAccout(int postion)
    {
        foreach (AccSmallPlayerInfo uSPI in playerList)
        {
            if (uSPI.postion == postion)
            {
                return uSPI;
            }
        }
        return null;
    }

    public int getPlayerPostion()
    {
        return playerCount;
    }
        
    //得到一个玩家的装备穿着情况
    public void GetPlayerEquip(string u_id)
    {
        
        // Same lookup as PlayerAccountOfOneZone.GetPlayerEquip with the result discarded; equipSfo
        // must be non-null here, and this class has no setter for it.
        ISFSArray sfa = equipSfo.GetSFSArray(u_id);
        Z_Equip_Atrribute_Control.GetInstance().GetData(sfa, 0);
    }
    public int getPlayerCount()
    {
        return playerCount;
    }

    public void setPlayerCount(int playerCount)
    {
        this.playerCount = playerCount;
    }

    public string getServerName()
    {
        return serverName;
    }

    public void setServerName(string serverName)
    {
        this.serverName = serverName;
    }

    public ArrayList getPlayerList()
    {
        return playerList;
    }

    public void setPlayerList(ArrayList playerList)
    {
        this.playerList = playerList;
    }
}
/// <summary>
/// Shared device and login identity. Assigning zone raises onZoneChange and then copies the battle,
/// chat and main server addresses and ports from G_GameDataCentre into BattleZoneManager,
/// ChatManager and SConnectionGUI.
/// </summary>
public class PlayerDevID
{
    private Zone _zone;

    public string tmpLoginInfo = string.Empty;//UI自己的临时参数
    public string session = string.Empty;//账号保存时的临时字符
    public string token = string.Empty;//文件校验
    public string sign = string.Empty;//区分是否正确
    private string devID = string.Empty;
    public string realDevID = string.Empty;//区分是否正确
    public string gameCenterID = string.Empty;//gamecenterId
    public string channelID = "debug";
    public string sdkid = string.Empty;
    public string u_id = string.Empty;
    
    public string version = "1.0.10";

    public string idfaId = string.Empty;
    
    public int alreadyBeenSyn;//区分是否正确

    public bool fristStage;//已经创建角色
    public int player_dev_model;//手机的模型
    public static PlayerDevID Instants = null;
    public event OnZone onZoneChange;
    public delegate void OnZone(Zone zone);



    //两天之内的情况
    public bool passOnDay = false;



    public string DevID {
        get {
            return devID;
        }
        set {
            devID = value;
        }
    }

    public Zone zone
    {
        get
        {
            return this._zone;
        }
        set
        {
            Zone oldValue = this._zone;
            this._zone = value;

            // Passes when the reference changes or the new value is null; for the same non-null
            // reference the ids are equal, so nothing happens. Short-circuiting keeps
            // oldValue.getId() from running on a null oldValue, since that case is already decided
            // by the first or second test. Endpoints are refreshed only when at least one handler
            // is subscribed, and only after the handlers run, so handlers still see the previous
            // static addresses.
            if (this._zone != oldValue || this._zone == null || this._zone.getId() != oldValue.getId())
            {
                if (onZoneChange != null)
                {
                    this.onZoneChange(value);
                    BattleZoneManager.serverName = G_GameDataCentre.getBattleZoneServer();
                    BattleZoneManager.serverPort = G_GameDataCentre.getBattleZonePort();
                    ChatManager.m_strServerIP = G_GameDataCentre.getChatServer();
                    ChatManager.m_nPort = G_GameDataCentre.getChatZonePort();
                    SConnectionGUI.serverName = G_GameDataCentre.getMainZoneServer();
                    SConnectionGUI.serverPort = G_GameDataCentre.getMainZonePort();
                }

            }
        }
    }
    //得到手机的类型

    public string dev_model
    {
        //iPhone4  iPhone3GS
        get
        {
            // Read from Unity on every access, never cached.
            return SystemInfo.deviceModel;
        }
    }
    public static PlayerDevID getInstants()
    {
        if (Instants == null)
        {
            Instants = new PlayerDevID();
        }
        return Instants;
    }
    
    /// <summary>
    /// Appends four values in fixed order: DevID, realDevID, gameCenterID, alreadyBeenSyn; a reader
    /// must take them back in the same order.
    /// </summary>
    public void saveData(SFSArray sfsa)
    {
        sfsa.AddUtfString(DevID);
        sfsa.AddUtfString(realDevID);
        sfsa.AddUtfString(gameCenterID);
        sfsa.AddInt(alreadyBeenSyn);
    }
    public void updataGameCenterID(string gamecenterID1)
    {
    }
    internal bool IsNorrenorChannel()
    {
        // True only for the three listed channel ids; the default "debug" channel returns false.
        return channelID == "apple_ios" || channelID == "hr_android" ||channelID== "hrpc_android";
    }
    // The same own-channel test under the name Z_ZhuXiao calls.
    internal bool IsHanruiChannel()
    {
        return IsNorrenorChannel();
    }
}
/// <summary>
/// One outgoing extension request: serverName is passed as the extension command name and sfsob as
/// its parameters, while messageState moves from waiting to send to waiting for receipt.
/// </summary>
public class MessagePack
{
    public int type;
    public int messageState = S_Const.SEND_STATE_WAITSEND;
    public  string serverName;
    public ISFSObject sfsob;
    public int messageID;
    public bool udpMode;
    public Room roomID;
    public object ob;
    public float sendTime = 0;
    public void initMessagePack(int type1, int messageState1, string server, ISFSObject ob, int ind)
    {
        type = type1;
        messageState = messageState1;
        serverName = server;
        sfsob = ob;
        messageID = ind;
        // type1 is a bit set of S_Const.SEND_TYPE_* flags, and only the UDP bit (16) is tested
        // here, e.g. 17 (queue plus UDP) turns UDP on and 9 does not; a clear bit leaves udpMode
        // as it was.
        if ((type1 & S_Const.SEND_TYPE_UDP) != 0)
        {
            udpMode = true;
        }
    }
    public void send(SmartFox sf)
    {
        if (sf != null)
        {
            ExtensionRequest request = null;
            // The UDP form uses the constructor that also takes a room, null here, and the UDP
            // flag; otherwise the two-argument form is used.
            if (udpMode)
            {
                request = new ExtensionRequest(serverName, sfsob, null, udpMode);
            }
            else
            {
                request = new ExtensionRequest(serverName, sfsob);
            }
            sf.Send(request);
        }
        // The state moves to waiting for receipt even when sf is null and nothing was sent.
        messageState = S_Const.SEND_STATE_WAITRECIVED;
    }
}
public class NetworkCoillderInfo
{
    public SFSObject so;
    public int messageID;
    private double timeStamp;
    public double TimeStamp
    {
        get { return timeStamp; }
        set { timeStamp = value; }
    }
}
/// <summary>
/// Snapshot of one character's action state, written and read as nine array values in a fixed order
/// by toSFSArray and formSFSArray.
/// </summary>
public class NetworkStateInfo
{
    public int state;
    public int flag;
    public string actionName;
    public double timeStamp = 0;
    public int normal_attack_index;
    public bool dirction;
    public int keyState = 0;
    public int messageID;
    public int click_skill_keyState = 0;
    public int State
    {
        get { return state; }
        set { state = value; }
    }
    public double TimeStamp
    {
        get { return timeStamp; }
        set { timeStamp = value; }
    }

    public void init(int state1, int flag1, string actionName1, int normal_attack_index1, bool dir, int keyState1, int messageID1, int skillkey)
    {
        state = state1;
        flag = flag1;
        actionName = actionName1;
        normal_attack_index = normal_attack_index1;
        dirction = dir;
        // Only the low four bits are kept, e.g. 18 becomes 2 and 31 becomes 15; isSame masks its
        // argument the same way, so comparisons match what was stored.
        keyState = keyState1 & 15;
        messageID = messageID1;
        click_skill_keyState = skillkey;
    }

    public void toSFSArray(SFSArray sfsa)
    {
        sfsa.AddInt(state);
        sfsa.AddInt(flag);
        sfsa.AddUtfString(actionName);
        sfsa.AddInt(normal_attack_index);
        // The double timestamp is cast to long, dropping any fraction toward zero, e.g. 1234.9 is
        // sent as 1234.
        sfsa.AddLong((long) this.TimeStamp);

        sfsa.AddBool(dirction);
        sfsa.AddInt(keyState);
        sfsa.AddInt(messageID);
        sfsa.AddInt(click_skill_keyState);
    }

    /// <summary>
    /// Reads the nine values written by toSFSArray starting at index; index is a copy, so the
    /// caller must add 9 itself to read past them.
    /// </summary>
    public void formSFSArray(SFSArray sfsa, int index)
    {
        state = sfsa.GetInt(index++);
        flag = sfsa.GetInt(index++);
        actionName = sfsa.GetUtfString(index++);
        normal_attack_index = sfsa.GetInt(index++);
        this.TimeStamp = sfsa.GetLong(index++);
        dirction = sfsa.GetBool(index++);
        keyState = sfsa.GetInt(index++);
        messageID = sfsa.GetInt(index++);
        click_skill_keyState = sfsa.GetInt(index++);
    }

    public bool isSame(int state1, int flag1, string actionName1, int normal_attack_index1, bool dir, int keyState1, int skillKeyState)
    {
        keyState1 &= 15;
        // messageID and timeStamp are not compared, and actionName must be non-null because Equals
        // is called on it.
        return state == state1 && flag1 == flag && actionName.Equals(actionName1) && normal_attack_index == normal_attack_index1 && dirction == dir && keyState == keyState1 && click_skill_keyState == skillKeyState;
    }
}
//作为一个数据结构
//实现网络传输的数据封装转换
//作为序列化的数据结构
public class NetworkTransform
{
    /// <summary>
    /// Vector3 is a struct, so position and localScale hold copies and never share state with a
    /// Unity Transform.
    /// </summary>
    public UnityEngine.Vector3 position;
    public UnityEngine.Vector3 localScale;
    private double timeStamp;
    public NetworkTransform()
    {

    }



    public NetworkTransform(float x, float y, float z, float rx, float ry, float rz, double timeStamp = 0)
    {
        position = new Vector3(x, y, z);
        localScale = new Vector3(rx, ry, rz);
        this.timeStamp = timeStamp;
    }

    public UnityEngine.Vector3 Position
    {
        get { return position; }
    }

    public string ToString()
    {
        return "postion:" + position.ToString() + "   scale:" + localScale.ToString();
    }

    public double TimeStamp
    {
        get { return timeStamp; }
        set { timeStamp = value; }
    }

    //工具查看是否发生了变化
    public bool IsDifferent(UnityEngine.Transform transform, float accuracy)
    {
        // Position and scale distances are each checked against the same accuracy, e.g. a 0.3 move
        // with accuracy 0.2 returns true even when scale is unchanged.
        float xD = UnityEngine.Vector3.Distance(this.position, transform.position);
        float yD = UnityEngine.Vector3.Distance(this.localScale, transform.localScale);
        return xD > accuracy || yD > accuracy;
    }

    /// <summary>
    /// Nests seven values under the key "transform", with rx, ry, rz holding localScale.
    /// Convert.ToInt64 rounds the timestamp to the nearest integer, ties to even, unlike the
    /// truncating cast in toSFSArray: 7.6 becomes 8 here but 7 there.
    /// </summary>
    public void ToSFSObject(ISFSObject data)
    {
        ISFSObject transformSfo = new SFSObject();
        transformSfo.PutFloat("x", position.x);
        transformSfo.PutFloat("y", position.y);
        transformSfo.PutFloat("z", position.z);
        transformSfo.PutFloat("rx", localScale.x);
        transformSfo.PutFloat("ry", localScale.y);
        transformSfo.PutFloat("rz", localScale.z);
        transformSfo.PutLong("t", System.Convert.ToInt64(this.timeStamp));

        data.PutSFSObject("transform", transformSfo);
    }

    public void Load(NetworkTransform ntransform)
    {
        position = ntransform.position;
        localScale = ntransform.localScale;
        timeStamp = ntransform.timeStamp;
    }


    public void Update(UnityEngine.Transform trans)
    {
        trans.position = this.Position;
        trans.localScale = localScale;
    }

    /// <summary>
    /// Reverses ToSFSObject; a missing "t" gives timestamp 0, while the "transform" object itself
    /// is read without a check.
    /// </summary>
    public static NetworkTransform FromSFSObject(ISFSObject data)
    {
        NetworkTransform nt = new NetworkTransform();
        ISFSObject postSfs = data.GetSFSObject("transform");
        float x = postSfs.GetFloat("x");
        float y = postSfs.GetFloat("y");
        float z = postSfs.GetFloat("z");

        float rx = postSfs.GetFloat("rx");
        float ry = postSfs.GetFloat("ry");
        float rz = postSfs.GetFloat("rz");

        nt.position = new Vector3(x, y, z);
        nt.localScale = new Vector3(rx, ry, rz);

        if (postSfs.ContainsKey("t"))
        {
            nt.TimeStamp = System.Convert.ToDouble(postSfs.GetLong("t"));
        }
        else
        {
            nt.TimeStamp = 0f;
        }
        return nt;
    }

    /// <summary>
    /// Reads seven slots from index but does not return the next index, so the caller must add 7
    /// itself.
    /// </summary>
    public static NetworkTransform FromSFSArray(SFSArray sfsa, int index)
    {
        NetworkTransform nt = new NetworkTransform();
        //从SFSArray里面提取位置信息
        float x = sfsa.GetFloat(index++);
        float y = sfsa.GetFloat(index++);
        float z = sfsa.GetFloat(index++);

        float rx = sfsa.GetFloat(index++);
        float ry = sfsa.GetFloat(index++);
        float rz = sfsa.GetFloat(index++);

        nt.position = new Vector3(x, y, z);
        nt.localScale = new Vector3(rx, ry, rz);

        nt.timeStamp = sfsa.GetLong(index++);

        return nt;
    }

    /// <summary>
    /// Returns index + 7, e.g. starting at 3 it returns 10.
    /// </summary>
    public int fromSFSArray(SFSArray sfsa, int index)
    {
        float x = sfsa.GetFloat(index++);
        float y = sfsa.GetFloat(index++);
        float z = sfsa.GetFloat(index++);
        float rx = sfsa.GetFloat(index++);
        float ry = sfsa.GetFloat(index++);
        float rz = sfsa.GetFloat(index++);
        position = new Vector3(x, 0, z);
        localScale = new Vector3(rx, ry, rz);

        timeStamp = sfsa.GetLong(index++);
        return index;
    }
    /// <summary>
    /// Same copy as Load, built field by field.
    /// </summary>
    public void fromNetworkTransform(NetworkTransform fromTransform)
    {
        this.position = new Vector3(fromTransform.position.x, fromTransform.position.y, fromTransform.position.z);
        this.localScale = new Vector3(fromTransform.localScale.x, fromTransform.localScale.y, fromTransform.localScale.z);
        this.timeStamp = fromTransform.timeStamp;
    }

    /// <summary>
    /// Copies position and scale from a Unity Transform; the timestamp stays 0.
    /// </summary>
    public static NetworkTransform FromTransform(UnityEngine.Transform transform)
    {
        return new NetworkTransform()
        {
            position = transform.position,
            localScale = transform.localScale
        };
    }


    public static NetworkTransform Clone(NetworkTransform ntransform)
    {
        NetworkTransform nt = new NetworkTransform();
        nt.Load(ntransform);
        return nt;
    }

    /// <summary>
    /// Writes seven values: position x, y, z, then scale x, y, z, then the truncated timestamp as a
    /// long; formSFSArray reads them back in this order.
    /// </summary>
    public void toSFSArray(SFSArray sfsa)
    {

        sfsa.AddFloat(position.x);
        sfsa.AddFloat(position.y);
        sfsa.AddFloat(position.z);
        sfsa.AddFloat(localScale.x);
        sfsa.AddFloat(localScale.y);
        sfsa.AddFloat(localScale.z);
        sfsa.AddLong((long)this.TimeStamp);
    }

    /// <summary>
    /// Returns index + 7, so several transforms can be read back to back from one array.
    /// </summary>
    public int formSFSArray(ISFSArray sfsa, int index)
    {
        float x = sfsa.GetFloat(index++);
        float y = sfsa.GetFloat(index++);
        float z = sfsa.GetFloat(index++);

        float rx = sfsa.GetFloat(index++);
        float ry = sfsa.GetFloat(index++);
        float rz = sfsa.GetFloat(index++);

        this.position = new Vector3(x, y, z);
        this.localScale = new Vector3(rx, ry, rz);

        this.TimeStamp = sfsa.GetLong(index++);

        return index;
    }

}
/// <summary>
/// The SEND_TYPE values are distinct powers of two, so they can be OR-ed into one int and tested
/// with &amp;, as MessagePack does for the UDP bit; the state values are plain codes.
/// </summary>
public class S_Const
{

    //发送数据的方式
    public const int SEND_TYPE_QUEUEMODE = 1;//队列方式
    public const int SEND_TYPE_MAX_COUNT_LIMIT = 2;//最大数量限制
    public const int SEND_TYPE_NOT_LIMIT = 4;//不限制发送数量
    public const int SEND_TYPE_NOT_NEED_CHECK_RECIVE = 8;//不需要判断是否收到 一定专心接收确认
    public const int SEND_TYPE_UDP = 16;//UDP方式发送

    public const int SEND_STATE_WAITSEND = 0;//等待发送
    public const int SEND_STATE_WAITRECIVED = 1;//等待接收确认

    public const int SEND_QUEUE_STATE_IDLE = 0;//队列空闲状态
    public const int SEND_QUEUE_STATE_WAITRECIVE = 1;//队列等待接收

}
