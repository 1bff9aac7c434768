/*
 * Z_Equip_Atrribute holds one equipment item's slot, id, type, surface and enchant level, and
 * writes or reads them to an ISFSArray in that fixed order. Z_Equip_Atrribute_Control is a lazily
 * created single instance holding a list of these items. Its SaveData writes the count followed by
 * each item, and its GetData reads the same layout into a new list without touching Z_Equip_List.
 */
using System;
using System.Collections;

using UnityEngine;
using AssemblyCSharp;
using Sfs2X.Entities.Data;
public class Z_Equip_Atrribute
{
	private int part;//装备位置
	
	private int id;//装备编号
	
	private int type;//0 武器 1防具，2鞋
	
	private String surface;//装备外裹皮


	private int equip_enchantLv;

	public int getEquip_enchantLv() {
		return equip_enchantLv;
	}

	public void setEquip_enchantLv(int equip_enchantLv) {
		this.equip_enchantLv = equip_enchantLv;
	}

	public String getSurface() {
		return surface;
	}

	public void setSurface(String surface) {
		this.surface = surface;
	}

	public int getPart() {
		return part;
	}

	public void setPart(int part) {
		this.part = part;
	}

	public int getId() {
		return id;
	}

	public void setId(int id) {
		this.id = id;
	}

	public int getType() {
		return type;
	}

	public void setType(int type) {
		this.type = type;
	}

	/// <summary>
	/// Writes five entries, in the same order GetData reads them.
	/// </summary>
	public void SaveData(ISFSArray sfsa)
	{
		sfsa.AddInt (part);
		sfsa.AddInt (id);
		sfsa.AddInt (type);
		sfsa.AddUtfString (surface);
		sfsa.AddInt (equip_enchantLv);

	}
	/// <summary>
	/// Reads five consecutive entries and returns the next index; for example, starting at 3 it
	/// returns 8.
	/// </summary>
	public int GetData(ISFSArray sfsa,int index){
		part=sfsa.GetInt (index++);
		id=sfsa.GetInt (index++);
		type=sfsa.GetInt (index++);
		surface=sfsa.GetUtfString (index++);
		equip_enchantLv = sfsa.GetInt (index++);
		return index;
	}
}
	

//当前正在低掉的装备控制器

public class Z_Equip_Atrribute_Control{

	public ArrayList  Z_Equip_List = new ArrayList();

	private static Z_Equip_Atrribute_Control Instance=null;
	/// <summary>
	/// Created on the first call; every later call returns that same object.
	/// </summary>
	public static Z_Equip_Atrribute_Control GetInstance()
	{
		if(Instance==null)
		{
            Instance = new Z_Equip_Atrribute_Control();
		}
		return Instance; 
	}
	
	public void SaveData(ISFSArray sfsa){
		sfsa.AddInt (Z_Equip_List.Count);
		for(int i=0;i<Z_Equip_List.Count;i++)
		{
			// The cast throws if the list holds anything other than Z_Equip_Atrribute.
			Z_Equip_Atrribute Z_Equip = (Z_Equip_Atrribute)Z_Equip_List[i];
			Z_Equip.SaveData(sfsa);
		}
	}
	public ArrayList GetData(ISFSArray sfsa,int index)
	{
		ArrayList equip_list = new ArrayList ();
		// A null array yields an empty list without reading anything.
		if (sfsa == null) {
						return equip_list;
				}
		int equip_count = sfsa.GetInt (index++);
		
		// The parsed list is only returned; Z_Equip_List changes only through setZ_Equip_List or
		// direct assignment.
		for (int i=0;i<equip_count;i++) {
			Z_Equip_Atrribute equip_att = new Z_Equip_Atrribute();
			index = equip_att.GetData(sfsa,index);
			equip_list.Add(equip_att);
		}
		return equip_list;
	}

	public ArrayList getZ_Equip_List() {
		return Z_Equip_List;
	}

	/// <summary>
	/// Stores the given list reference itself, so later changes to that list show through
	/// Z_Equip_List.
	/// </summary>
	public void setZ_Equip_List(ArrayList z_Equip_List) {
		Z_Equip_List = z_Equip_List;
	}
}//控制类end
