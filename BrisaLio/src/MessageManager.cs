/*
 * A lazily created singleton that keeps the chat history and two marquee queues. Each message is a
 * list of strings. AddMessage keeps only lists with more than three entries, plays a sound outside
 * the teaching level, and appends to its own history and to C_MessagelistManager.g_addmesslist,
 * each capped at 50. AddSystemMessage builds such a list from the player's own data. System and
 * user marquee texts are held in parallel type and text lists that are bubble-sorted by type after
 * every add, and GetShowZouMaDeng dequeues the lowest type, with system winning ties.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessageManager {

	public static MessageManager Instants = null;
		/// <summary>
	/// 所有消息
	/// </summary>
	List<List<string>> m_allmessages = new List<List<string>>();

	/// <summary>
	/// Parallel to the text list: the type at index i belongs to the text at index i, so both lists
	/// must always change together.
	/// </summary>
	List<int> m_systemzoumadeng_type = new List<int>();
	List<string> m_systemzoumadeng = new List<string>();

	List<int> m_userzoumadeng_type = new List<int>();
	List<string> m_userzoumadeng = new List<string>();

	private MessageManager()
	{

	}

	public static MessageManager getInstants()
	{
		if(Instants == null)
		{
			Instants = new MessageManager();
		}
		return Instants;
	}

	public void AddMessage(List<string> addmess)
	{
		// Lists with three or fewer entries are dropped silently.
		if(addmess.Count > 3)
		{
			if(!G_GameDataCentre.IsTeachLevel())
			{
				G_MusicManager.playEffectMusic("sys03",true);
			}
			m_allmessages.Add(addmess);
			// The 51st message removes index 0, which keeps the count at 50.
			if(m_allmessages.Count > 50)
			{
				m_allmessages.RemoveAt(0);
			}
			C_MessagelistManager.g_addmesslist.Add(addmess);
			if(C_MessagelistManager.g_addmesslist.Count > 50)
			{
				C_MessagelistManager.g_addmesslist.RemoveAt(0);
			}
		}
	}

	public List<List<string>> GetMessages()
	{
		return m_allmessages;
	}

	public void AddSystemMessage(string showstr,int type = 1)
	{
		if(showstr.Equals(string.Empty))
		{
			Debug.LogError("shou dao kong xiao xi");
			return;
		}
		// Newlines are stripped so the text stays on one line.
		showstr = showstr.Replace("\n",string.Empty);
		List<string> addlist = new List<string>();
		addlist.Add("1" + showstr);
		// The Insert(0) calls run in reverse, giving [type, profession, "vip;0", name, uid, "",
		// "", "1"+text]. Those eight entries pass AddMessage's check.
		addlist.Insert(0,string.Empty);
		addlist.Insert(0,string.Empty);
		addlist.Insert(0,Z_Player_Manager.getInstants().getU_id());
		addlist.Insert(0,Z_Player_Manager.getInstants().getPlayeInfo().getName(true));
		addlist.Insert(0,Z_Player_Manager.getInstants().GetVIPManager().GetVipNum().ToString() + ";0");
		addlist.Insert(0,Z_Player_Manager.getInstants().getPlayeInfo().getProfession().ToString());
		addlist.Insert(0,type.ToString());
		AddMessage(addlist);
	}

	public void AddACTIVITYmess(int num)
	{
		string showstr = Z_Tools.ui_chars_get ("huodexingdonglixx").Replace ("[XXX]", num.ToString ());
		AddSystemMessage (showstr, 1);
	}

	public void AddSystemZouMaDeng(int type, string addmess)
	{
		m_systemzoumadeng_type.Add(type);
		m_systemzoumadeng.Add(addmess);
		AddSystemMessage(addmess, 2);
		paixusystemzoumadeng();
		C_ZouMaDengMonoManager.g_refreshzoumadeng = true;
	}

	public void paixusystemzoumadeng()
	{
		int tempnum = 0;
		string tempstr = string.Empty;
		// Sorts ascending by type and swaps each text along with its type. Only strictly smaller
		// values swap, so equal types keep their insertion order; for example, [3,1,2] becomes
		// [1,2,3].
		for (int i = 0; i < m_systemzoumadeng_type.Count - 1; i++)
		{
			for (int j = 0; j < m_systemzoumadeng_type.Count - 1 - i; j++)
			{
				 if (m_systemzoumadeng_type[j + 1] < m_systemzoumadeng_type[j])
				 {
					tempnum = m_systemzoumadeng_type[j + 1];
					m_systemzoumadeng_type[j + 1] = m_systemzoumadeng_type[j];
					m_systemzoumadeng_type[j] = tempnum;

					tempstr = m_systemzoumadeng[j + 1];
					m_systemzoumadeng[j + 1] = m_systemzoumadeng[j];
					m_systemzoumadeng[j] = tempstr;

				}
			}
		}
	}

	public void AddUserZouMaDeng(int type, string addmess)
	{
		m_userzoumadeng_type.Add(type);
		m_userzoumadeng.Add(addmess);
		AddSystemMessage(addmess,1);
		paixusyuserzoumadeng();
		C_ZouMaDengMonoManager.g_refreshzoumadeng = true;
	}

	public void paixusyuserzoumadeng()
	{
		int tempnum = 0;
		string tempstr = string.Empty;
		for (int i = 0; i < m_userzoumadeng_type.Count - 1; i++)
		{
			for (int j = 0; j < m_userzoumadeng_type.Count - 1 - i; j++)
			{
				 if (m_userzoumadeng_type[j + 1] < m_userzoumadeng_type[j])
				 {
					tempnum = m_userzoumadeng_type[j + 1];
					m_userzoumadeng_type[j + 1] = m_userzoumadeng_type[j];
					m_userzoumadeng_type[j] = tempnum;
					
					tempstr = m_userzoumadeng[j + 1];
					m_userzoumadeng[j + 1] = m_userzoumadeng[j];
					m_userzoumadeng[j] = tempstr;
					
				}
			}
		}
	}

	public string GetShowZouMaDeng()
	{
		if(m_systemzoumadeng.Count > 0 && m_userzoumadeng.Count > 0)
		{
			// User wins only with a strictly lower type; equal types go to the system queue.
			if(m_systemzoumadeng_type[0] > m_userzoumadeng_type[0])
			{
				string respont1 = m_userzoumadeng[0];
				m_userzoumadeng.RemoveAt(0);
				m_userzoumadeng_type.RemoveAt(0);
				return respont1;
			}
			else
			{
				string respont1 = m_systemzoumadeng[0];
				m_systemzoumadeng.RemoveAt(0);
				m_systemzoumadeng_type.RemoveAt(0);
				return respont1;
			}
		}
		else
		{
			if(m_systemzoumadeng.Count > 0)
			{
				string respont1 = m_systemzoumadeng[0];
				m_systemzoumadeng.RemoveAt(0);
				m_systemzoumadeng_type.RemoveAt(0);
				return respont1;
			}
			else
			{
				if(m_userzoumadeng.Count > 0)
				{
					string respont1 = m_userzoumadeng[0];
					m_userzoumadeng.RemoveAt(0);
					m_userzoumadeng_type.RemoveAt(0);
					return respont1;
				}
			}
		}
		// Both queues are empty.
		return string.Empty;
	}

	public void SendWordMessage(string senmmess, int type = 3)
	{
		ChatManager.getInstance().SendSystemWorldMsg(type,senmmess);
	}

	public static string GetColorSelfName()
	{
		// Wraps the player's name in NGUI yellow color tags.
		return "[ffff00]" + Z_Player_Manager.getInstants().getPlayeInfo().getName(true) + "[-]";
	}
}
