/*
 * Requests item objects by pid from the server and caches the equipment among them.
 * GetItemObjectByPidArray hands a pid list to SendToServerMessage, which adds the u_id and a
 * Method name and queues the message on ServerSendList. The reply enters RecvServerCallBack, which
 * routes it by Method to GetItemObjectByPidCallBack, and that method writes into the shared
 * Const.Other_ItemObject dictionary.
 */
using System;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
public class SL_ClientGetInfomation
{
	public  SL_ClientGetInfomation()
	{
	}
	private static SL_ClientGetInfomation s_Instance = null;
	/// <summary>
	/// Created on the first call; every later call returns the same instance.
	/// </summary>
	public static SL_ClientGetInfomation GetInstance()
	{
		if(s_Instance == null)
		{
			s_Instance = new SL_ClientGetInfomation();
		}
		return s_Instance;
	}
	//发送消息到服务器
	public void SendToServerMessage(string strMethod, SFSObject objData)
	{
		ISFSObject _sfsobj = new SFSObject();
		string u_id = Z_Player_Manager.getInstants().getU_id();
		_sfsobj.PutUtfString("u_id", u_id);
		_sfsobj.PutUtfString("Method", strMethod);
		_sfsobj.PutSFSObject("Data", objData);
		
		ServerSendList.getInstants().addANewMessage("ClientGetInfomation", _sfsobj);
	}
	//内部服务器回调
	public void RecvServerCallBack(ISFSObject dt)
	{
		string method = dt.GetUtfString("Method");
		
		// Any other Method value is ignored.
		if(method.Equals("getitemobjectbypid"))
		{
			GetItemObjectByPidCallBack(dt);
		}
	}

	public void GetItemObjectByPidArray(List<string> listpid)
	{
		SFSObject _sfsobj = new SFSObject();
		SFSArray _arr = new SFSArray();
		foreach(string i in listpid)
		{
			_arr.AddUtfString(i);
		}
		_sfsobj.PutSFSArray("sfsapid",_arr);
		SendToServerMessage("getitemobjectbypid", _sfsobj);
	}

	public void GetItemObjectByPidCallBack(ISFSObject dt)
	{
		int pidcount = dt.GetInt("pidcount");
		int index;
		for(index=0;index< pidcount; index++)
		{
			// Entries are keyed by their index as a string, and an index in 0..pidcount-1 with no
			// entry is skipped, so pidcount 3 with keys "0" and "2" yields two items.
			if(dt.ContainsKey(index.ToString() ))
			{
				itemObject _item = new itemObject();
				ISFSArray _temparr = dt.GetSFSArray(index.ToString() );
				// The read offset restarts at zero for each entry array.
				_item.GetData(_temparr,0);
				//添加到字典
				if(_item.type == 3)//若为装备
				{
					//是否包含key
					if(Const.Other_ItemObject.ContainsKey( _item.propID) )
					{//包含
						// Only type 3 items are kept, and a repeated propID overwrites the earlier
						// object rather than reaching Add, which would throw on a duplicate key.
						Const.Other_ItemObject[_item.propID] = _item;
					}
					else
					{//不包含
						Const.Other_ItemObject.Add(_item.propID, _item);
					}
				}
			}
		}
	}

}
