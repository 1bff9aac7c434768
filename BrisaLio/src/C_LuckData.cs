/*
 * One flip-card slot: its item, mapped id, label and opened flag.
 */
using System.Runtime;
using System.Xml.Serialization;

public class C_LuckData
{
    public int m_basid;
    public itemObject m_itemobj;
    public string m_uid;
    public string m_showname;
    public bool m_isopen;
	public C_LuckData()
	{
	}
}
