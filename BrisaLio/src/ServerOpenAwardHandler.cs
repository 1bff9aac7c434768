/*
 * Builds outgoing request objects for a server-opening award feature and routes the server's
 * replies back to playerServerOpenAwardManager. Each request method puts an integer "method" code,
 * plus any arguments, into a new SFSObject and queues it on the shared ServerSendList under the
 * handler name "ServerOpenAwardHandler". ServerOpenAwardCallBack reads the same "method" key from
 * a reply to choose which manager method receives it.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class ServerOpenAwardHandler
{
    public const int SERVEROPENAWARD_GETINFO = 1;                  //获取信息
    public const int SERVEROPENAWARD_FINSIHTASK = 2;                //完成任务
    public const int SERVEROPENAWARD_GETBONUS = 3;                      //领取任务奖励
    public const int SERVEROPENAWARD_GETFINISHBONUS = 4;                //领取任务数量奖励

    public static void getInfo()
    {
        SFSObject obj = new SFSObject();
        obj.PutInt("method", SERVEROPENAWARD_GETINFO);
        ServerSendList.getInstants().addANewMessage("ServerOpenAwardHandler", obj);
    }

    //领取任务奖励
    public static void getBouns(int taskId)
    {
        SFSObject obj = new SFSObject();
        obj.PutInt("method", SERVEROPENAWARD_GETBONUS);
        obj.PutInt("taskId", taskId);

        ServerSendList.getInstants().addANewMessage("ServerOpenAwardHandler", obj);
    }

    //领取任务完成数量的奖励
    public static void getFinishBons(int finishCount, int totalCount)
    {
        SFSObject obj = new SFSObject();
        obj.PutInt("method", SERVEROPENAWARD_GETFINISHBONUS);
        obj.PutInt("finishCount", finishCount);
        obj.PutInt("totalCount", totalCount);

        ServerSendList.getInstants().addANewMessage("ServerOpenAwardHandler", obj);
    }

    /// <summary>
    /// Dispatches on the reply's "method" code. Codes 1, 3 and 4 each go to their own manager
    /// method, and any other code falls through with no action.
    /// </summary>
    public static void ServerOpenAwardCallBack(ISFSObject dt)
    {
        int method = dt.GetInt("method");

        if (method == SERVEROPENAWARD_GETINFO)
        {
            playerServerOpenAwardManager.getDataInfo(dt);
        }
        else if (method == SERVEROPENAWARD_GETBONUS)
        {
            playerServerOpenAwardManager.getTaskAward(dt);
        }
        else if (method == SERVEROPENAWARD_GETFINISHBONUS)
        {
            playerServerOpenAwardManager.getFinishBouns(dt);
        }
    }
}
