/*
 * Builds placeholder equipment lists for display. GetEquipment and its filtered overload fill the
 * shared static m_equipment with items of m_Type 1. Getluokes and its overload fill m_luokes with
 * items of m_Type 2. Every call replaces the list with new items whose level is random from 1 to
 * 29, and Getname turns each index into an icon name. When both filters are "quanbu", the
 * overloads defer to the parameterless versions and return the field those just set; otherwise
 * they build a shorter list.
 */
using UnityEngine;
using System.Collections;
public class C_EquipmentData  {
	/*m_Type==1已装备，==2锻造
	 */
	public int m_ID;
	public string m_Name;
	public int m_Type;
	public int m_level;
	public string m_IcoName;
	public string m_TypeOne;
	public string m_TypeTwo;
}
class C_EquipmentDataManage
{
	/// <summary>
	/// Each builder assigns a new ArrayList here, so a list returned earlier is left as it was and
	/// the field always points at the latest list.
	/// </summary>
	private static ArrayList m_equipment;
	private static ArrayList m_luokes;
	public static ArrayList GetEquipment()
	{
		m_equipment=new ArrayList ();
		// Builds 21 items with ids 0 to 20. Getname gives a specific icon only for 1 to 11 and 14,
		// so ids 0, 12, 13 and 15 to 20 get the default icon.
		for (int i=0;i<21;i++) {
			C_EquipmentData _data=new C_EquipmentData();
			_data.m_ID=i;
			_data.m_Name="naem"+i;
			// The integer Random.Range excludes its upper bound, so levels fall between 1 and 29.
			_data.m_level=Random.Range(1,30);
			_data.m_Type=1;
			_data.m_IcoName=Getname(i);
			_data.m_TypeOne="zhuangbei";
			m_equipment.Add(_data);
		}
		return m_equipment;
	}
	public static ArrayList GetEquipment(string typeone,string typetwo)
	{
		if ("quanbu" == typeone && "quanbu" == typetwo) {
			// The result is discarded; this works only because GetEquipment reassigns m_equipment,
			// which the return below then hands back.
			GetEquipment();
		} else {
			m_equipment=new ArrayList ();
			// The filtered list has 6 items (ids 0 to 5) and leaves m_TypeOne null, unlike the
			// full list.
			for (int i=0;i<6;i++) {
				C_EquipmentData _data=new C_EquipmentData();
				_data.m_ID=i;
				_data.m_Name="naem"+i;
				_data.m_level=Random.Range(1,30);
				_data.m_Type=1;
				_data.m_IcoName=Getname(i);
				m_equipment.Add(_data);
			}
		}
		return m_equipment;
	}
	public static ArrayList Getluokes()
	{
		m_luokes=new ArrayList ();
		for (int i=0;i<16;i++) {
			C_EquipmentData _data=new C_EquipmentData();
			_data.m_ID=i;
			_data.m_Name="naem"+i;
			_data.m_level=Random.Range(1,30);
			_data.m_Type=2;
			_data.m_IcoName=Getname(i);
			m_luokes.Add(_data);
		}
		return m_luokes;
	}
//         1--神
//         2--妖
//         3--技能
//         4--脉穴
//         5--属性
//         6--物品
//         7--卷轴

    public static string Getname(int index)
    {
       
        // Indices 11 and 14 reuse the icons of 6 and 7. Index 0, 12, 13, negatives and anything
        // above 14 fall through to the default.
        switch (index)
        {
            case 1:
                return "ss";

            case 2:
                return "zhuanhuan-jiantou";
            case 3:
                return "jineng";
            case 4:
                return "maichu";
            case 5:
                return "shuxing";
            case 6:
                return "wupin";
            case 7:
                return "juanzhou";
            case 8:
                return "background";
            case 9:
                return "xiaokuang";
            case 10:
                return "backGround3";
            case 11:
                return "wupin";
            case 14:
                return "juanzhou";
            default:
                return "zhuangbei.";
        }
    }
	public static ArrayList Getluokes(string typeone,string typetwo)
	{
		if ("quanbu" == typeone && "quanbu" == typetwo) {
			// Same pattern as the equipment overload: Getluokes reassigns m_luokes, and that field
			// is what gets returned.
			Getluokes();
		} else {
			m_luokes=new ArrayList ();
			
			// The filtered list has 8 items (ids 0 to 7), against 16 in the full list.
			for (int i=0;i<8;i++) {
				C_EquipmentData _data=new C_EquipmentData();
				_data.m_ID=i;
				_data.m_Name="naem"+i;
				_data.m_level=Random.Range(1,30);
				_data.m_Type=2;
				_data.m_IcoName=Getname(i);
				m_luokes.Add(_data);
			}
		}
		return m_luokes;
	}
}
