using System;
using System.Collections;
using Sfs2X.Entities.Data;

/// <summary>
/// Singleton holding the server list (Zone) the login server sends, the servers played on lately
/// (newest first) and the server the list marks as default.
/// </summary>
public class ZoneControl
{
    public static ZoneControl instance = null;

    private ArrayList zoneList = new ArrayList();//服务器列表
    private ArrayList histroyList = new ArrayList();//最近登录的服务器
    private Zone defaultZone;//默认服务器

    public ZoneControl()
    {
    }

    public static ZoneControl getInstance()
    {
        if (instance == null)
        {
            instance = new ZoneControl();
        }
        return instance;
    }

    /// <summary>
    /// Reads the list (see getDataForReset), then shows it on the main menu's server panel when
    /// that panel exists.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        index = getDataForReset(sfsa, index);
        if (MainMenuManager.getInstance() != null && MainMenuManager.getInstance().m_servermanager != null)
        {
            MainMenuManager.getInstance().m_servermanager.refresh(zoneList, histroyList, defaultZone);
        }
        return index;
    }

    /// <summary>
    /// Reads a zone count, that many zones (Zone.getData), then the id of the default zone
    /// (empty or unknown: none, and the panel takes the first). The list is replaced; servers of
    /// the history that are no longer listed are dropped. Returns the next index.
    /// </summary>
    public int getDataForReset(ISFSArray sfsa, int index)
    {
        if (sfsa == null)
        {
            return index;
        }
        int count = sfsa.GetInt(index++);
        zoneList = new ArrayList();
        for (int i = 0; i < count; i++)
        {
            Zone zone = new Zone();
            index = zone.getData(sfsa, index);
            zoneList.Add(zone);
        }
        string defaultId = sfsa.GetUtfString(index++);
        defaultZone = getZoneById(defaultId);
        ArrayList newHistroy = new ArrayList();
        foreach (Zone old in histroyList)
        {
            Zone now = getZoneById(old.getId());
            if (now != null)
            {
                newHistroy.Add(now);
            }
        }
        histroyList = newHistroy;
        return index;
    }

    public ArrayList getZoneList()
    {
        return zoneList;
    }

    private Zone getZoneById(string id)
    {
        if (string.IsNullOrEmpty(id))
        {
            return null;
        }
        foreach (Zone zone in zoneList)
        {
            if (id.Equals(zone.getId()))
            {
                return zone;
            }
        }
        return null;
    }

    /// <summary>
    /// The first listed zone with this name, or null.
    /// </summary>
    public Zone getZoneForName(string name)
    {
        foreach (Zone zone in zoneList)
        {
            if (zone.getName().Equals(name))
            {
                return zone;
            }
        }
        return null;
    }

    /// <summary>
    /// Puts the zone just logged into at the front of the history (once).
    /// </summary>
    public void updateHistroyList(Zone zone)
    {
        if (zone == null)
        {
            return;
        }
        for (int i = histroyList.Count - 1; i >= 0; i--)
        {
            if (((Zone)histroyList[i]).getId().Equals(zone.getId()))
            {
                histroyList.RemoveAt(i);
            }
        }
        histroyList.Insert(0, zone);
    }
}
