/*
 * Tracks, per map ID and chapter number, which award points have been claimed, stored as one text
 * list per record. JiaShangRecordControl rebuilds its records from a count-prefixed server array,
 * with each JiaShangRecord.getData consuming three slots. Its lookup, update and check each act on
 * the first record that matches both map ID and chapter.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Z_damaoxian数据类
/// </summary>
public class JiaShangRecord
{
	public int mapId;				//地图ID号
	public int mapZhang;				//章数
	public string hasGetAwardIndex;		//第几杰奖励已领取

	public JiaShangRecord ()
	{
	}

	public int getMapId ()
	{
		return this.mapId;
	}

	public void setMapId (int mapId)
	{
		this.mapId = mapId;
	}

	public int getMapZhang ()
	{
		return this.mapZhang;
	}

	public void setMapZhang (int mapZhang)
	{
		this.mapZhang = mapZhang;
	}

	public string getHasGetAwardIndex ()
	{
		return this.hasGetAwardIndex;
	}

	public void setHasGetAwardIndex (string hasGetAwardIndex)
	{
		this.hasGetAwardIndex = hasGetAwardIndex;
	}

	/// <summary>
	/// Writes the same three values in the same order that getData reads them, so getData can read
	/// a saved record back.
	/// </summary>
	public void saveData (Sfs2X.Entities.Data.ISFSArray sfsa)
	{ 
		sfsa.AddInt (mapId);
		sfsa.AddInt (mapZhang);
		sfsa.AddUtfString(hasGetAwardIndex);
	}

	public int getData (Sfs2X.Entities.Data.ISFSArray sfa, int index)
	{
		setMapId(sfa.GetInt (index++));
		setMapZhang(sfa.GetInt (index++));
		setHasGetAwardIndex(sfa.GetUtfString (index++));
		return index;
	}
}


public class JiaShangRecordControl
{
	public List<JiaShangRecord> jiaShangRecordList = new List<JiaShangRecord> ();
	
	private static JiaShangRecordControl instance=null;
	public static JiaShangRecordControl getInstance(){
		if (instance == null) {
			instance=new JiaShangRecordControl();		
		}
		return instance;
	} 
	public List<JiaShangRecord> getTaskList ()
	{
		return this.jiaShangRecordList;
	}

	/// <summary>
	/// 读取服务器数据
	/// </summary>
	public void reciveFormServer (Sfs2X.Entities.Data.ISFSArray dt)
	{ 
		// The list is cleared in place, so a list previously returned by getTaskList sees the new
		// records.
		jiaShangRecordList.Clear();
		int index = 0;
		int count = dt.GetInt (index++);
		for (int i=0; i<count; i++) { 
			JiaShangRecord record = new JiaShangRecord();
			index = record.getData(dt,index);
			jiaShangRecordList.Add(record);
		}
	}
	
	/// <summary>
	/// Returns null when no record matches; otherwise returns the parsed claimed points of the
	/// first match.
	/// </summary>
	public int[] getAlreadyGetAwardPointByPortalID(int portalID,int zhang)
	{
		int[] result=null;
		for(int i=0,l=jiaShangRecordList.Count;i<l;i++)
		{ 
			JiaShangRecord record= jiaShangRecordList[i];
			if(portalID==record.getMapId()&&zhang==record.getMapZhang())
			{
				result=Z_Tools.SplitStringToIntArray(record.getHasGetAwardIndex());
				break;
			}
		}
		 return result;
	}
	
	/// <summary>
	/// Appends to the first matching record. Example: an empty string with point 3 becomes "3", and
	/// "1;2" becomes "1;2;3". Nothing is created when no record matches, and a point already listed
	/// is appended again.
	/// </summary>
	public void setAwardPointbyPortalID(int portalID,int zhang,int awardPoint)
	{
		for(int i=0,l=jiaShangRecordList.Count;i<l;i++)
		{ 
			JiaShangRecord record= jiaShangRecordList[i];
			if(portalID==record.getMapId()&&zhang==record.getMapZhang())
			{
				string tempStr=record.getHasGetAwardIndex();
				if(tempStr.Length>0)
				{
					tempStr+=";"+awardPoint;
				}else
				{
					tempStr=awardPoint+"";
				}
				record.setHasGetAwardIndex(tempStr);
				break;
			}
		}
	}
	
	/// <summary>
	/// 根据地图ID和杰数判断是否可以领取加奖奖励
	/// </summary>
	public bool IsCanLingQuAwardPoint(int portalID,int zhang,int awardPoint)
	{
		// Defaults to true, so a map and chapter with no record counts as claimable.
		bool result=true;
		for(int i=0,l=jiaShangRecordList.Count;i<l;i++)
		{ 
			JiaShangRecord record= jiaShangRecordList[i];
			if(portalID==record.getMapId()&&zhang==record.getMapZhang())
			{
				string tempStr=record.getHasGetAwardIndex();
				int[] alreadyGetShuZhu1=Z_Tools.SplitStringToIntArray(tempStr);
				foreach(int alGetIndex in alreadyGetShuZhu1)
				{ 
					if(alGetIndex==awardPoint)
					{
						result=false;
						break;
					} 
				} 
				break;
			}
		}
		return result;
	}
}
