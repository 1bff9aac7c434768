using UnityEngine;
using System.Collections;
using Sfs2X.Entities.Data;
/// <summary>
/// One row of the guild ranking list, read positionally from a server array.
/// </summary>
public class GuildRankInfo {
 
 	private int rank;
 	private int guildId;
 	private string guildName;
 	private int membersize;
 	private int maxMemberSize;
 	private int level;
 	private int battlePower;
	private C_Player_showInfo leader;
	
	public GuildRankInfo()
	{
		
	}
	
	public static ArrayList ranklist = new ArrayList();
	
	/// <summary>
	/// Returns index1 + 1 so the caller can step through the ranking list one row at a time.
	/// </summary>
	public int getData(ISFSArray sfsa,int index1)
	{
		ISFSArray array = sfsa.GetSFSArray(index1++);
		
		// Seven leading fields are read in this fixed order; the leader data is expected after
		// them.
		int index = 0;
		rank = array.GetInt(index++);
		guildId = array.GetInt(index++);
		guildName = array.GetUtfString(index++);
		membersize = array.GetInt(index++);
		maxMemberSize = array.GetInt(index++);
		level = array.GetInt(index++);
		battlePower = array.GetInt(index++);
		
		// The leader is read from the row sub-array at the position just past the seven fields
		// (index is 7 here).
		leader = new C_Player_showInfo();
		leader.getData(array,index);
		
      return index1;
	}
}
