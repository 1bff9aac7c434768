/*
 * Compares the client's table versions with the server's to decide which tables must be refreshed.
 * GetData_Server and GetData_Client each read a count and that many Version_Data entries from
 * index 0, filling a list and, respectively, the server or local Hashtable. Table_NeedTochange
 * compares the two lists and fills Table_NeedToChange_List. GetNeedChange compares the two
 * Hashtables and fills NeedChange and NoChange, so both reads must come first.
 */
using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
public class Version_Data_Control {

	public ArrayList Version_Server_List=new ArrayList();
	public ArrayList Version_Client_List = new ArrayList();
	public ArrayList Table_NeedToChange_List = new ArrayList();
	public ArrayList NeedChange = new ArrayList ();
	public ArrayList NoChange = new ArrayList ();
	public Hashtable local = new Hashtable ();
	public Hashtable server = new Hashtable ();
	public Version_Data_Control()
	{

	}

	//单例
	private static Version_Data_Control Instance = null;
	public static Version_Data_Control GetInstance()
	{
		if (Instance == null) 
		{
			Instance= new Version_Data_Control();		
		}
		return Instance;
	}
	//对比本地和服务器表单版本差异
	public bool Table_NeedTochange()
	{
		Table_NeedToChange_List.Clear();
		foreach(Version_Data serverData in Version_Server_List)
		{
			// A server table is marked if it is absent from the client list or present with a
			// different time string; tables that only the client has are ignored.
			bool isNotInClient = true;

			foreach(Version_Data clientData in Version_Client_List)
			{
				if(serverData.getTableName().Equals(clientData.getTableName()))
				{
					isNotInClient = false;

					if(serverData.getTime().Equals(clientData.getTime()))
					{

						// Times are compared as plain strings, so any difference, even in
						// formatting alone, counts as a change.
						break;
					}else{
						
						Table_NeedToChange_List.Add(serverData.getTableName());
						break;

					}

				}
				
				
			}
			if(isNotInClient)
			{

				Table_NeedToChange_List.Add(serverData.getTableName());
			}
		}
		if (Table_NeedToChange_List.Count > 0) {
			return true;
		}
		else return false;
	}



	public int GetData_Server(ISFSArray sfsa)
	{
		int index=0;
		int ListSize= sfsa.GetInt(index++);
		Version_Server_List.Clear();
		server.Clear ();
		for(int i=0;i<ListSize;i++)
		{
			Version_Data Version_StructData=new Version_Data();
			index=Version_StructData.GetData(sfsa,index,server);
			Version_Server_List.Add(Version_StructData);

		}

		return index;

	}

	public void SaveData_Server(ISFSArray sfsa){
		int size = Version_Server_List.Count;
		sfsa.AddInt( size);

		foreach(Version_Data vData in Version_Server_List)
		{
			vData.SaveData(sfsa);
		}
	}

	//客户端hash
	public int GetData_Client(ISFSArray sfsa){
		int index = 0;
		int ListSize = sfsa.GetInt (index++);
		Version_Client_List.Clear ();
		local.Clear ();
		for(int i=0;i < ListSize ; i ++){
			Version_Data Version_StructData = new Version_Data();
			index = Version_StructData.GetData(sfsa,index,local);
			Version_Client_List.Add(Version_StructData);
		}
		return index;
	}
	
	
	public void SaveNeedToChangeData(ISFSArray sfsa){
		int size = Table_NeedToChange_List.Count;
		// The count is written only when non-zero, so an empty list leaves the array untouched and
		// a reader gets no leading zero.
		if (size > 0) {
			sfsa.AddInt (size);
		}
		
		foreach(string tName in Table_NeedToChange_List)
		{
			sfsa.AddUtfString(tName);
		}
		
	}

	public void GetNeedChange()
	{
		NeedChange.Clear ();
		NoChange.Clear ();
		// With no local versions, every server table goes to NeedChange. Otherwise, e.g. server
		// {a, b} and local {a} with equal times gives NeedChange {b} and NoChange {a}.
		if (local == null || local.Count <= 0) 
		{
			foreach(object obj in server.Keys)
			{
				NeedChange.Add(obj);
			}


		}
		else{

			foreach(object obj in server.Keys)
			{
				if(local.ContainsKey(obj))
				{

					if(!local[obj].Equals(server[obj]))
					{

						NeedChange.Add(obj);
						
					}else{
						NoChange.Add(obj);
						
					}
					
				}else{

					NeedChange.Add(obj);

				}
			}
		}
		

	}

	public void SaveNeedChangeToArray(ISFSArray sfsa)
	{
		// Writes only the names, with no leading count.
		foreach(string str in NeedChange)
		{
			sfsa.AddUtfString(str);
		}

	}
	
	public string[] getNeedChangeArray()
	{
		string[] needChange = new string[NeedChange.Count];
		int i = 0;
		foreach(string str in NeedChange)
		{
			needChange[i++] = str;
			
		}
		
		
		return needChange;
	}

	public ArrayList getNoChangeList (){

		return NoChange;
	}
	public ArrayList getChangeList (){
		
		return NeedChange;
	}
	public void setNoChangeList (ArrayList infoList){

		NoChange =infoList;
	}
	public void setNeedChangeList (ArrayList infoList){
		
		NeedChange =infoList;
	}
}
