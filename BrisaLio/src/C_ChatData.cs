/*
 * Record of one chat entry: sender and receiver ids and names, sender profession, direction and
 * chat type.
 */
using UnityEngine;
using System.Collections.Generic;

public class C_ChatData  {

	
	/// <summary>
	/// 1 发送
	/// 2 接收
	/// </summary>
	public int m_type;
	public string m_send_userid;
	public string m_send_username;
	public int m_send_userprofession;
	public string m_recive_userid;
	public string m_recive_username;
	public int m_chat_type;

	List<string> m_sendmessages = new List<string>();


}
