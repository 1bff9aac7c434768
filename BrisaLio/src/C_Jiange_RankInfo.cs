/*
 * One ranking row read from an SFS array; m_prize and m_isgetaward keep their defaults because
 * getData does not set them.
 */
using Sfs2X.Entities.Data;
public class C_Jiange_RankInfo
{

    public int m_rank = 0;
    public int m_prize = 0;
    public string m_uid;
    public string m_name;
    public int m_actorlv;
    public int m_profession;
    public int m_jifen;
    public int m_arenapoint;
    public bool m_isgetaward = false;
    public C_Jiange_RankInfo()
    {

    }

    /// <summary>
    /// Field order is uid, rank, level, profession, name, jifen, arenapoint; returns index plus
    /// seven.
    /// </summary>
    public int getData(ISFSArray sfsa, int index)
    {
        m_uid = sfsa.GetUtfString(index++);
        m_rank = sfsa.GetInt(index++);
        m_actorlv = sfsa.GetInt(index++);
        m_profession = sfsa.GetInt(index++);
        m_name = sfsa.GetUtfString(index++);
        m_jifen = sfsa.GetInt(index++);
        m_arenapoint = sfsa.GetInt(index++);
        return index;

    }
}
