/*
 * Holds one table name and time string pair. It writes both as UTF strings and reads them back
 * from an index, also recording them in a Hashtable the caller supplies.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
using Sfs2X.Util;

public class Version_Data {

	private int TimeOfInt;
	private int size;
	private string TableName = string.Empty;
	private string s_Time = string.Empty;

	public Version_Data()
	{

	}

	public string getTableName()
	{
		return TableName;
	}

	public void setTableName(string tableName)
	{
		TableName = tableName;
	}

	public string getTime()
	{
		return s_Time;
	}

	public void setTime(string time)
	{
		s_Time = time;
	}



	public void SaveData(ISFSArray sfsa){
		sfsa.AddUtfString( TableName);
		sfsa.AddUtfString (s_Time);
	}

	public int GetData(ISFSArray sfsa , int index , Hashtable map){

		TableName = sfsa.GetUtfString (index++);
		s_Time = sfsa.GetUtfString (index++);

		// Hashtable.Add throws on a duplicate key, so two entries with the same table name in one
		// read stop the load.
		map.Add (TableName, s_Time);
		return index;
	}
}
