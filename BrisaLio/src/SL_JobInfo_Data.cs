/*
 * Holds one job-info record that is read from and written to a SmartFoxServer ISFSArray as six
 * consecutive slots: int, string, string, string, int, string. GetData and SaveData use the same
 * slot order, so a record written by SaveData reads back through GetData at the same offset. The
 * control class calls GetData again and again on one flat array, passing each returned index to
 * the next call. GetMaxSkillByLevel then answers per-level lookups from the semicolon-separated
 * skill string.
 */
using System;
using Sfs2X.Entities.Data;

/// <summary>
/// 制造列表数据
/// </summary>
public class SL_JobInfo_Data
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
    /// 描述
    /// </summary>      
    private String m_strDescrible;
    /// <summary>
    /// 制作要求
    /// </summary>    
    private String m_strProduction;
    /// <summary>
    /// 最大等级
    /// </summary>  
    private int m_strMaxLevel;
    /// <summary>
    /// 技能
    /// </summary>       
    private String m_strSkill;

    public SL_JobInfo_Data() { }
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

    public String getM_strDescrible()
    {
        return m_strDescrible;
    }

    public void setM_strDescrible(String m_strDescrible)
    {
        this.m_strDescrible = m_strDescrible;
    }

    public String getM_strProduction()
    {
        return m_strProduction;
    }

    public void setM_strProduction(String m_strProduction)
    {
        this.m_strProduction = m_strProduction;
    }
    public int getM_strMaxLevel()
    {
        return m_strMaxLevel;
    }

    public void setM_strMaxLevel(int m_strMaxLevel)
    {
        this.m_strMaxLevel = m_strMaxLevel;
    }
    public String getM_strSkill()
    {
        return m_strSkill;
    }

    public void setM_strSkill(String m_strSkill)
    {
        this.m_strSkill = m_strSkill;
    }



    /// <summary>
    /// Reads six slots starting at index and returns the index just past them. For example, index 1
    /// returns 7, which is where the next record starts.
    /// </summary>
    public int GetData(ISFSArray sfsa, int index)
    {
        m_nID = sfsa.GetInt(index++);
        m_strName = sfsa.GetUtfString(index++);
        m_strDescrible = sfsa.GetUtfString(index++);
        m_strProduction = sfsa.GetUtfString(index++);
        m_strMaxLevel = sfsa.GetInt(index++);
        m_strSkill = sfsa.GetUtfString(index++);

        return index;
    }
    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddInt(m_nID);
        sfsa.AddUtfString(m_strName);
        sfsa.AddUtfString(m_strDescrible);
        sfsa.AddUtfString(m_strProduction);
        sfsa.AddInt(m_strMaxLevel);
        sfsa.AddUtfString(m_strSkill);

    }

    /// <summary>
    /// Treats the skill string as a 1-based list of integers. For "5;8;12", level 2 returns 8,
    /// while level 0, a negative level or any level above 3 returns 0.
    /// </summary>
    public int GetMaxSkillByLevel(int level) {
        string[] v_strList = m_strSkill.Split(';');
        // The test level < Length + 1 means level <= Length, so the last entry can be reached.
        if (level > 0 && level < v_strList.Length+1)
        {
            // int.Parse throws if the selected entry is not a plain integer.
            return int.Parse(v_strList[level - 1]);
        }
        else {
            return 0;
        }
    }

}
