using UnityEngine;

/// <summary>
/// item对应的信息
/// </summary>
public class SL_StateDiagram_HunPuInfo
{
    /// <summary>
    /// 物品
    /// </summary>
    public itemObject m_cItemObject;
    /// <summary>
    /// 数量
    /// </summary>
    public int m_nCount;
    public int m_nMonsterID;
}
