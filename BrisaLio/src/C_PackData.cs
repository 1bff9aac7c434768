/*
 * Plain data for one slot, filled by callers and read by C_CommPackManage for sprites, count,
 * level and click handling.
 */
using UnityEngine;

// 一个物件的数据
public class C_PackData
{
    public string m_PID;
    public int m_Type;                  // 物件类型。默认是空的0 1是装备。2是道具。3是魂兽
    public int m_Number;
    public string m_IcoName;
    public string m_StatusName;
	
	public string m_atlasname;
	public PackageBox m_packbox;
	
	public itemObject m_itemobj;
    public int m_EnhancedLevel;
    public int m_itemlv = -1;		// 物件等级
}
