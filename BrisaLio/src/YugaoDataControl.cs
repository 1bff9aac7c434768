/*
 * A lazily created shared holder of YugaoData records. getData reads a count int at index, decodes
 * that many records back to back, and returns the index after the last one.
 */
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class YugaoDataControl
{
	public static YugaoDataControl instance;
	private List<YugaoData> yugaoList = new List<YugaoData>();
	
	public List<YugaoData> getYugaoList() {
		return yugaoList;
	}
	
	public void setYugaoList(List<YugaoData> yugaoList) {
		this.yugaoList = yugaoList;
	}
	
	public static YugaoDataControl getInstance() {	
		if (instance == null) {
			instance = new YugaoDataControl ();
		}		
		return instance;
	}
	
	public int getData(ISFSArray sfsa, int index)
	{
		// Clears the list in place, so a list from getYugaoList sees the new contents.
		yugaoList.Clear();
		int cnt = sfsa.GetInt (index++);
		for (int i = 0; i < cnt; i++) {
			YugaoData yd = new YugaoData();
			index = yd.getData(sfsa, index);
			yugaoList.Add(yd);
		}
		return index;
	}
}
