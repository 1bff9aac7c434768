/*
 * A lazily created shared list of ZhangjieYugaoData records. getData refills it in place from a
 * count-prefixed run in an ISFSArray, and lookups scan the list linearly.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class ZhangjieYugaoDataControl
{
	public static ZhangjieYugaoDataControl instance;
	private List<ZhangjieYugaoData> zjyugaoList = new List<ZhangjieYugaoData>();
	
	public List<ZhangjieYugaoData> getZjyugaoList() {
		return zjyugaoList;
	}
	
	public void setZjyugaoList(List<ZhangjieYugaoData> zjyugaoList) {
		this.zjyugaoList = zjyugaoList;
	}
	
	public static ZhangjieYugaoDataControl getInstance() {	
		if (instance == null) {
			instance = new ZhangjieYugaoDataControl ();
		}		
		return instance;
	}
	
	/// <summary>
	/// Returns the first record whose chapter_id equals id, or null when none matches or the list
	/// is empty.
	/// </summary>
	public ZhangjieYugaoData getDataByID(int id) {
		for(int i = 0; i < zjyugaoList.Count; i++) {
			ZhangjieYugaoData zjyd = zjyugaoList[i];
			if (zjyd.getChapter_id() == id) {
				return zjyd;
			}
		}
		return null;
	}


	/// <summary>
	/// Scans the whole list, so if several records share open_level_id the last one's chapter_id is
	/// returned; -1 means no match.
	/// </summary>
	public int getWillOpenZhang(int open_level_id) {
		int result = -1;
		for(int i = 0; i < zjyugaoList.Count; i++) {
			ZhangjieYugaoData zjyd = zjyugaoList[i];
			if (zjyd.getLevel_id() == open_level_id) {
				result = zjyd.getChapter_id();
			}
		}
		return result;
	}
	
	public int getData(ISFSArray sfsa, int index)
	{
		// Clears the list in place, so a list from getZjyugaoList sees the new records.
		zjyugaoList.Clear();
		int cnt = sfsa.GetInt (index++);
		for (int i = 0; i < cnt; i++) {
			ZhangjieYugaoData zjyd = new ZhangjieYugaoData();
			index = zjyd.getData(sfsa, index);
			zjyugaoList.Add(zjyd);
		}
		return index;
	}
}
