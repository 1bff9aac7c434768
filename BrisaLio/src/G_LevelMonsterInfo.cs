/*
 * Holds one server-sent record of which monsters appear in a level district at a given difficulty.
 * The list fields are kept as raw strings and parsed again on every read. init fills the eight
 * fields from consecutive slots of an ISFSArray and returns the next free slot, so
 * G_LevelMonsterInfoControl can read records back to back. The ID getters turn their strings into
 * integer lists through Z_Tools, and the position getters group a parsed float list into
 * fixed-size tuples.
 */
using System.Collections;
using Sfs2X.Entities.Data;
using UnityEngine;

public class G_LevelMonsterInfo
{
    private int m_LevelID;   
    private int m_DistrictID;
    private string m_EliteMonsterID;
    private string m_LocalPosition;
    private string m_CommonMonsterID;
    private string m_Number;
    private string m_BundOfPosition;
    private int levelDifficulty;
    public G_LevelMonsterInfo()
    {
        
    }

    public int getLevelID()
    {
        return m_LevelID;
    }
    public void setLevelID(int levelID)
    {
        this.m_LevelID = levelID;
    }
    public int getDistrictID()
    {
        return m_DistrictID;
    }
    public void setDistrictID(int districtID)
    {
        this.m_DistrictID = districtID;
    }
    public ArrayList getEliteMonsterID()
    {
        return Z_Tools.createIntListFromString(m_EliteMonsterID);
    }
    public void setEliteMonsterID(string eliteMonsterID)
    {
        this.m_EliteMonsterID = eliteMonsterID;
    }

    public int getLevelDifficulty()
    {
        return this.levelDifficulty;
    }
    public void setLevelDifficulty(int levelDifficulty)
    {
        this.levelDifficulty = levelDifficulty; 
    }

    /// <summary>
    /// Each call reparses the stored string and groups the floats into 3-element lists; for
    /// example, six floats give two triples. If the count is zero or not a multiple of 3, the
    /// result is an empty list rather than a partial one.
    /// </summary>
    public ArrayList getLocalPosition()
    {
        ArrayList list = new ArrayList();
        ArrayList array = Z_Tools.createFloatListFromString(m_LocalPosition);
        int size = array.Count;
        if (size > 0 && size % 3 == 0)
        {
            int index = 0;
            while (index < size)
            {
                ArrayList tmp = new ArrayList();
                tmp.Add(array[index++]);
                tmp.Add(array[index++]);
                tmp.Add(array[index++]);
                list.Add(tmp);
            }
        }
        return list;
    }
    public void setLovalPosition(string localPosition)
    {
        this.m_LocalPosition = localPosition;
    }

    public ArrayList getCommonMonsterID()
    {
        return Z_Tools.createIntListFromString(m_CommonMonsterID);
    }
    public void setCommonMonsterID(string commonMonsterID)
    {
        this.m_CommonMonsterID = commonMonsterID;
    }

    public ArrayList getNumber()
    {
        return Z_Tools.createIntListFromString(m_Number);
    }
    public void setNumber(string number)
    {
        this.m_Number = number;
    }

    /// <summary>
    /// Uses the same grouping as getLocalPosition but in groups of four: eight floats give two
    /// 4-element lists, while seven floats give an empty list.
    /// </summary>
    public ArrayList getBundOfPosition()
    {
        ArrayList list = new ArrayList();
        ArrayList array = Z_Tools.createFloatListFromString(m_BundOfPosition);
        int size = array.Count;
        if (size > 0 && size % 4 == 0)
        {
            int index = 0;
            while (index < size)
            {
                ArrayList tmp = new ArrayList();
                tmp.Add(array[index++]);
                tmp.Add(array[index++]);
                tmp.Add(array[index++]);
                tmp.Add(array[index++]);
                list.Add(tmp);
            }
        }
        return list;
    }
    public void setBundOfPosition(string bundOfPosition)
    {
        this.m_BundOfPosition = bundOfPosition;
    }

    /// <summary>
    /// The field order here is the wire order. The caller passes the returned index to the next
    /// record, so reading one field too many or too few shifts every later record. Eight slots are
    /// consumed; for example, index 1 returns 9.
    /// </summary>
    public int init(ISFSArray sfsa, int index)
    {
        setLevelID(sfsa.GetInt(index++));
        setDistrictID(sfsa.GetInt(index++));
        setEliteMonsterID(sfsa.GetUtfString(index++));
        setLovalPosition(sfsa.GetUtfString(index++));
        setCommonMonsterID(sfsa.GetUtfString(index++));
        setNumber(sfsa.GetUtfString(index++));
        setBundOfPosition(sfsa.GetUtfString(index++));
        setLevelDifficulty(sfsa.GetInt(index++));
        return index;
    }
}
