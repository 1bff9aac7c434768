/*
 * Holds one claimed award goal as a cheng_kind and awardGoal_index pair, stored as its own two-int
 * sub-array; getData reads the sub-array at index and returns index plus one.
 */
using UnityEngine;
using Sfs2X.Entities.Data;

public class Z_Player_ChengJiu_AwardGoal {
	public int cheng_kind=0;
	public int awardGoal_index=0;
	public Z_Player_ChengJiu_AwardGoal(){

	}

	public void Init(int chengk,int index){
		cheng_kind=chengk;
		awardGoal_index=index;
	}
	public int getData(ISFSArray sfsa,int index){
		ISFSArray chengjiuSFSA=sfsa.GetSFSArray(index++);
		int n=0;
		cheng_kind=chengjiuSFSA.GetInt(n++);
		awardGoal_index=chengjiuSFSA.GetInt(n++);
		return index;
	}
	public void saveData(ISFSArray sfsa){
		ISFSArray chengjiuSFSA=new SFSArray();
		chengjiuSFSA.AddInt(cheng_kind);
		chengjiuSFSA.AddInt(awardGoal_index);
		sfsa.AddSFSArray(chengjiuSFSA);
	}
}
