/*
 * One opponent record of arena history, written to and read from an SFS array as opponent id,
 * name, winner id and profession; u_id is not part of that layout.
 */
using Sfs2X.Entities.Data;

public class C_ArenaInfo
{
    public string u_id;
    public string oppentu_id;
    public string oppentu_name;
    public string winnerid;
    public int oppent_profession;
    public C_ArenaInfo()
    {

    }

    public void saveData(ISFSArray sfsa)
    {
        sfsa.AddUtfString(this.oppentu_id);
        sfsa.AddUtfString(this.oppentu_name);
        sfsa.AddUtfString(this.winnerid);
        sfsa.AddInt(this.oppent_profession);
    }

    /// <summary>
    /// Returns the index after the four fields read.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        this.oppentu_id = sfsa.GetUtfString(index++);
        this.oppentu_name = sfsa.GetUtfString(index++);
        this.winnerid = sfsa.GetUtfString(index++);
        this.oppent_profession = sfsa.GetInt(index++);
        return index;
    }
}
