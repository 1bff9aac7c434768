/*
 * Holds one job-skill record made of an ID, name, description, added-attribute string, item
 * quality int and a float. It travels through an ISFSArray as six consecutive slots in the order
 * int, string, string, string, int, float. GetData and SaveData keep that order so a saved record
 * reads back field for field, and the control class reads many records back to back from one
 * array.
 */
using System;
using Sfs2X.Entities.Data;
public class SL_JobSkill_Data
{
    /// <summary>
    /// ID
    /// </summary>
    private int m_nID;

    /// <summary>
    /// 名称
    /// </summary>
    private String m_strName;

    /// <summary>
    /// 技能描述
    /// </summary>
    private String m_strDescribe;

    /// <summary>
    /// 增加属性
    /// </summary>
    private String m_strPro;

    /// <summary>
    /// 物品品质
    /// </summary>
    private int m_nQuality;

    /// <summary>
    /// 技能提升
    /// </summary>
    private float m_fGetPro;

    public SL_JobSkill_Data(){ }
    public int getM_nID()
    {
        return m_nID;
    }

    public void setM_nID(int m_nID)
    {
        this.m_nID = m_nID;
    }

    public String getM_strName()
    {
        return m_strName;
    }

    public void setM_strName(String m_strName)
    {
        this.m_strName = m_strName;
    }

    public String getM_strDescribe()
    {
        return m_strDescribe;
    }

    public void setM_strDescribe(String m_strDescribe)
    {
        this.m_strDescribe = m_strDescribe;
    }

    public String getM_strPro()
    {
        return m_strPro;
    }

    public void setM_strPro(String m_strPro)
    {
        this.m_strPro = m_strPro;
    }
    public int getM_nQuality()
    {
        return m_nQuality;
    }

    public void setM_nQuality(int m_nQuality)
    {
        this.m_nQuality = m_nQuality;
    }
    public float getM_fGetPro()
    {
        return m_fGetPro;
    }

    public void setM_fGetPro(float m_fGetPro)
    {
        this.m_fGetPro = m_fGetPro;
    }


    /// <summary>
    /// Reads six slots from index onward and returns index plus six. The last slot is read with
    /// GetFloat, so the server must place a float there, not an int.
    /// </summary>
    public int GetData(ISFSArray sfsa, int index)
    {
        m_nID = sfsa.GetInt(index++);
        m_strName = sfsa.GetUtfString(index++);
        m_strDescribe = sfsa.GetUtfString(index++);
        m_strPro = sfsa.GetUtfString(index++);
        m_nQuality = sfsa.GetInt(index++);
        m_fGetPro = sfsa.GetFloat(index++);

        return index;
    }
    /// <summary>
    /// Appends the fields in exactly GetData's order, including the float in the last slot, so the
    /// array reads back unchanged.
    /// </summary>
    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddInt(m_nID);
        sfsa.AddUtfString(m_strName);
        sfsa.AddUtfString(m_strDescribe);
        sfsa.AddUtfString(m_strPro);
        sfsa.AddInt(m_nQuality);
        sfsa.AddFloat(m_fGetPro);

    }
    
}
