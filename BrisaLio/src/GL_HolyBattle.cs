/*
 * Holds the client-side state of one holy battle, read from SmartFox ISFSArray data. GetData reads
 * the battle type and its groups, and GetDataMap reads the members into a dictionary keyed by UID.
 * The lookups and status accessors then work on those two collections, so they find nothing until
 * the matching reader has run. An unknown UID reads as NO_READY, and setting its status does
 * nothing.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using AssemblyCSharp;


public class GL_HolyBattle
{
	private int battleType;

	private List<GL_HolyBattleGroup> holyBattleGroup = new List<GL_HolyBattleGroup>();

	private Dictionary<string,GL_HolyBattleMember> holyBattlePlayer = new Dictionary<string,GL_HolyBattleMember>();

	public GL_HolyBattleMember FindHolyBattleMemberByUID(string u_id)
	{
		if (holyBattlePlayer.ContainsKey (u_id)) 
		{
			return holyBattlePlayer[u_id];
		}

		return null;
	}
	public bool ReplaceHolyBattleMemberByUID(GL_HolyBattleMember member)
	{
		if (holyBattlePlayer.ContainsKey (member.GetUID ())) 
		{
			holyBattlePlayer[member.GetUID ()] = member;
			return true;
		}
		return false;
	}


	/// <summary>
	/// Linear scan that returns the first match in the first group with the given ID whose
	/// position, cast to int, equals pos. It returns null if nothing matches.
	/// </summary>
	public GL_HolyBattleMatch FindHolyBattleMatcByID(int groupID,int pos)
	{
		foreach (GL_HolyBattleGroup group in holyBattleGroup) 
		{
			if(group.GetGroupID () == groupID)
			{
				foreach(GL_HolyBattleMatch holyBattleMatch in group.GetHolyBattleMatchs ())
				{
					if((int)holyBattleMatch.GetMatchPosition () == pos)
					{
						return holyBattleMatch;
					}
				}
			}
		}
		return null;
	}

	private int m_groupid;

	public void GetData(ISFSArray sfsa,int index)
	{
		// Layout: battle type, group count, then one nested array per group. Each nested array is
		// parsed from its own index 0.
		battleType = sfsa.GetInt(index++);
		int mask = sfsa.GetInt (index++);
		for(int i=0;i<mask;++i)
		{
			GL_HolyBattleGroup group = new GL_HolyBattleGroup();
			ISFSArray groupInfo = sfsa.GetSFSArray(index++);
			group.GetData(groupInfo,0);
			// Groups are appended, so a second call to GetData adds to the groups already held.
			holyBattleGroup.Add(group);
		}
	}

	//一圈圈返回的数据,单个人，数据结构错了也不会相应做处理
	
	public void GetDataMap(ISFSArray sfsa,int index)
	{
		// Layout: a member count, then each member's fields laid out flat in the same array. Each
		// member's GetData returns the index after its fields, so members have to be read in
		// order.
		int mask = sfsa.GetInt (index++);
		
		for(int i=0;i<mask;++i)
		{
			GL_HolyBattleMember member = new GL_HolyBattleMember();
			
			index = member.GetData(sfsa,index);
			
			// Members with a null or empty UID are skipped. Dictionary.Add throws if the UID is
			// already present, so a repeated UID stops the loop.
			if (member.GetUID () != string.Empty && member.GetUID() != null) 
			{
				holyBattlePlayer.Add(member.GetUID (),member);
			}
		}
	}
		/// <summary>
	/// 进入战场后设置组ID
	/// </summary>
	public void SetGroupId(int id)
	{
		m_groupid = id;
	}

	public int GetGroupId()
	{
		return m_groupid;
	}

	public int GetBattleType()
	{
		return battleType;
	}
	
	public List<GL_HolyBattleGroup> GetGrops()
	{
		return holyBattleGroup;
	}

	public GL_HolyBattleMember.MemberType GetUserStatus (string uid)
	{
		if (holyBattlePlayer.ContainsKey (uid)) 
		{
			return holyBattlePlayer [uid].GetMemberType ();
		}
		return GL_HolyBattleMember.MemberType.NO_READY;
	}

	public void SetUserStatus(string uid,GL_HolyBattleMember.MemberType settype)
	{
		if (holyBattlePlayer.ContainsKey (uid)) 
		{
			holyBattlePlayer[uid].SetMemberType(settype);
		}
	}
	
	public string GetWinName()
	{
		// Dictionary value order is not defined, so if several members are WIN the one returned is
		// arbitrary. If none is WIN, the result is the empty string.
		foreach (GL_HolyBattleMember member  in holyBattlePlayer.Values) 
		{
			if (member.GetMemberType () == GL_HolyBattleMember.MemberType.WIN) 
			{
				return member.GetName();
			}
		}
		return string.Empty;
	}
}
