using Sfs2X.Entities.Data;

/// <summary>
/// One entry of the zone server list that SConnectionGUI.getData reads; entries are looked up by
/// pid (SConnectionGUI.getServerBaseInfo).
/// </summary>
public class ZoneServerBaseInfo
{
    public string pid = string.Empty;

    public ZoneServerBaseInfo()
    {
    }

    /// <summary>
    /// Reads pid; returns the next index.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        pid = sfsa.GetUtfString(index++);
        return index;
    }
}
