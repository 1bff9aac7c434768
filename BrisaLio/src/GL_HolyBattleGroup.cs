/*
 * Parses one battle group from a flat ISFSArray: group number, status, match count, then that many
 * matches read one after another. It returns the index after the last match so a caller can keep
 * reading the same array.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;

public class GL_HolyBattleGroup
{
	public enum HolyBattleGroupStutes
	{
		NONE,//空
		NOTSTART,//未开始
		DOING,//进行中
		FINISH//已完成
	}
	private int groupNo; //第几组
	private HolyBattleGroupStutes groupStutes;//组状态
	private List<GL_HolyBattleMatch> holyBattleMatchs = new List<GL_HolyBattleMatch>();

	public int GetData(ISFSArray sfsa,int index)
	{
		groupNo = sfsa.GetInt(index++);
		// The integer is cast straight to the enum, so 0 to 3 map to NONE through FINISH and any
		// other value is stored as an unnamed enum value.
		groupStutes = (HolyBattleGroupStutes)sfsa.GetInt(index++);
		int mask = sfsa.GetInt(index++);
		for(int i=0; i<mask; ++i)
		{
			GL_HolyBattleMatch match = new GL_HolyBattleMatch();
			// Each match returns the index after its own fields, which becomes the start of the
			// next match.
			index = match.GetData(sfsa,index);
			holyBattleMatchs.Add(match);
		}
		return index;
	}

	public int GetGroupID()
	{
		return groupNo;
	}

	public int GetGroupStutes()
	{
		return (int)groupStutes;
	}

	public List<GL_HolyBattleMatch> GetHolyBattleMatchs()
	{
		return holyBattleMatchs;
	}

}
