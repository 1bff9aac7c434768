/*
 * Keeps the shared list of ServerNotice entries, created on first call to getInstants. The list is
 * refilled from an ISFSArray holding a count followed by five values per notice.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class ServerNoticeControl
{

    private List<ServerNotice> serverNoticeList = new List<ServerNotice>();
    public static ServerNoticeControl Instants = null;

    public ServerNoticeControl()
    {
    }

    public static ServerNoticeControl getInstants()
    {
        if (Instants == null)
        {
            Instants = new ServerNoticeControl();
        }    
        return Instants;
    }

    public List<ServerNotice> getServerNoticeList()
    {
        return serverNoticeList;
    }

    public void setServerNoticeList(List<ServerNotice> serverNoticeList)
    {
        this.serverNoticeList = serverNoticeList;
    }

    /// <summary>
    /// Clears the list in place first, so notices read earlier are dropped. A count of 3 from slot
    /// 0 reads slots 1 to 15 and returns 16.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        serverNoticeList.Clear();

        int size = sfsa.GetInt(index++);
        for (int i = 0; i < size; i++)
        {
            ServerNotice vo = new ServerNotice();
            index = vo.getData(sfsa, index);
            serverNoticeList.Add(vo);

        }
        return index;
    }

}
