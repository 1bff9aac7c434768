using System;
using Sfs2X.Entities.Data;

/// <summary>
/// One game server (zone) of the server list: its id and name, load and state for the list, and
/// the "host:port" address and SmartFox zone name of each of its four servers (login, main,
/// battle, chat); G_GameDataCentre splits the addresses.
/// </summary>
public class Zone
{
    private string id = string.Empty;//服务器编号
    private string name = string.Empty;//服务器名字
    private int load;//负载 0良好 1拥挤 2火爆 3维护
    private int state;//状态 0新开
    private string loginserver = string.Empty;//登录服 host:port
    private string loginname = string.Empty;//登录zone名
    private string mainserver = string.Empty;//主服 host:port
    private string mainname = string.Empty;//主zone名
    private string battleserver = string.Empty;//战斗服 host:port
    private string battlename = string.Empty;//战斗zone名
    private string chatserver = string.Empty;//聊天服 host:port
    private string chatname = string.Empty;//聊天zone名

    public Zone()
    {
    }

    /// <summary>
    /// Reads id, name, load, state, loginserver, loginname, mainserver, mainname, battleserver,
    /// battlename, chatserver, chatname in that order; returns the next index.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        id = sfsa.GetUtfString(index++);
        name = sfsa.GetUtfString(index++);
        load = sfsa.GetInt(index++);
        state = sfsa.GetInt(index++);
        loginserver = sfsa.GetUtfString(index++);
        loginname = sfsa.GetUtfString(index++);
        mainserver = sfsa.GetUtfString(index++);
        mainname = sfsa.GetUtfString(index++);
        battleserver = sfsa.GetUtfString(index++);
        battlename = sfsa.GetUtfString(index++);
        chatserver = sfsa.GetUtfString(index++);
        chatname = sfsa.GetUtfString(index++);
        return index;
    }

    public string getId()
    {
        return id;
    }

    public string getName()
    {
        return name;
    }

    public int getLoad()
    {
        return load;
    }

    public int getState()
    {
        return state;
    }

    public string getLoginserver()
    {
        return loginserver;
    }

    public string getLoginname()
    {
        return loginname;
    }

    public string getMainserver()
    {
        return mainserver;
    }

    public string getMainname()
    {
        return mainname;
    }

    public string getBattleserver()
    {
        return battleserver;
    }

    public string getBattlename()
    {
        return battlename;
    }

    public string getChatserver()
    {
        return chatserver;
    }

    public string getChatname()
    {
        return chatname;
    }
}
