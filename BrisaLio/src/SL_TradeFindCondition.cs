/*
 * Holds one search condition as three strings, a variable, a comparison flag and a value to
 * compare against. It moves them into and out of an SFS array in that fixed order.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
using System;

public class SL_TradeFindCondition
{

    private String m_strVariable = String.Empty;
    private String m_strCompareFlag = String.Empty;
    private String m_strCompareValue = String.Empty;

    public SL_TradeFindCondition()
    {

    }

    public SL_TradeFindCondition(String variable, String flag, String comparevalue)
    {
        m_strVariable = variable;
        m_strCompareFlag = flag;
        m_strCompareValue = comparevalue;
    }

    /// <summary>
    /// Appends three UTF strings; a reader must call GetData at the matching position to get them
    /// back in the same order.
    /// </summary>
    public void SaveData(ISFSArray sfsa)
    {
        sfsa.AddUtfString(m_strVariable);
        sfsa.AddUtfString(m_strCompareFlag);
        sfsa.AddUtfString(m_strCompareValue);
    }

    /// <summary>
    /// Reads three consecutive strings from index and returns the next index, so starting at 5 it
    /// returns 8 for whatever reads next.
    /// </summary>
    public int GetData(ISFSArray sfsa, int index)
    {
        m_strVariable = sfsa.GetUtfString(index++);
        m_strCompareFlag = sfsa.GetUtfString(index++);
        m_strCompareValue = sfsa.GetUtfString(index++);

        return index;
    }

    public String getM_strVariable()
    {
        return m_strVariable;
    }

    public void setM_strVariable(String m_strVariable)
    {
        this.m_strVariable = m_strVariable;
    }

    public String getM_strCompareFlag()
    {
        return m_strCompareFlag;
    }

    public void setM_strCompareFlag(String m_strCompareFlag)
    {
        this.m_strCompareFlag = m_strCompareFlag;
    }

    public String getM_strCompareValue()
    {
        return m_strCompareValue;
    }

    public void setM_strCompareValue(String m_strCompareValue)
    {
        this.m_strCompareValue = m_strCompareValue;
    }


}
