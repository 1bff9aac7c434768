/*
 * Parses level object lists from an SFSArray read in order by index. Each getData reads its fields
 * starting at index and returns the index just past them, so nested readers share one cursor.
 */
using UnityEngine;

using System.Collections;
using Sfs2X.Entities.Data;

public class GL_PaoKu_GuanQiaObjectData     {

	private int type = 0;
	private UnityEngine.Vector3 point ;

	public GL_PaoKu_GuanQiaObjectData()
	{

	}


	/// <summary>
	/// Layout is an int type followed by three floats x, y and z, four elements in all.
	/// </summary>
	public int getData(ISFSArray sfsa ,int index)    {
		type = sfsa.GetInt(index++);
		
		point.x = sfsa.GetFloat(index++);
		point.y = sfsa.GetFloat(index++);
		point.z = sfsa.GetFloat(index++);
		
		return index;
	}
	
	public void getData(string data)
	{

	}
}

//管卡数据列表
public class GL_Paoku_GuanQiaDataList 
{
	public string name = string.Empty;
	public ArrayList datalist = new ArrayList();
	
	public GL_Paoku_GuanQiaDataList()	{
		
	}
	
	/// <summary>
	/// Layout is a UTF string name, an int count, then that many objects.
	/// </summary>
	public int getData(ISFSArray sfsa, int index)
	{
		name = sfsa.GetUtfString(index++);
		
		int count = sfsa.GetInt(index++);
		
		for (int i = 0; i < count; i++)
		{
			GL_PaoKu_GuanQiaObjectData temp =new GL_PaoKu_GuanQiaObjectData();
			 
			index = temp.getData(sfsa,index);
			
			datalist.Add(temp);
		}
		
		
		return index;
	}
	
	public void getData(string data)
	{

	}
}

//管卡数据列表集合
public class GL_Paoku_GuanQiaDataControl 
{
	public ArrayList paokuGuanKaList = new ArrayList();
	
	public GL_Paoku_GuanQiaDataControl()
	{
		
	}
	
	public static GL_Paoku_GuanQiaDataControl Instance = null ;
	
	public void getDataByTxt()
	{
	}


	public GL_Paoku_GuanQiaDataList getGuanqiaDataByName(string name)
	{
		return null;
	}

	
	/// <summary>
	/// Layout is an int count followed by that many named lists.
	/// </summary>
	public int getData(ISFSArray sfsa, int index)
	{
		int count = sfsa.GetInt(index++);
		
		for (int i = 0; i < count; i++)
		{
			GL_Paoku_GuanQiaDataList temp = new GL_Paoku_GuanQiaDataList();
			index = temp.getData(sfsa,index);
		}
		
		return  index;
	}


}
