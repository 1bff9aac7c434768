/*
 * Loads a named cutscene clip, keeps only the time lines that match the manager's player type, and
 * reports completion once every kept time line has finished. A new-system "anim" clip is handed to
 * T_trailerManager instead of being updated here.
 */
using UnityEngine;
using System.Xml;

public class T_trailerClip
{
	public string name;
	public string type;
	//clip state -1: running; 0: waitting; 1:finish
	public int state= 0;
	T_timeLine[] timeLineList;

	public T_trailerClip ()
	{
	}
	
	//加载数据
	public void loadFormXml (XmlNode node)
	{
		name = node.Attributes ["name"].Value;
		type = node.Attributes ["type"].Value;

		//处理多次
		XmlNodeList xn1s = node.SelectNodes ("TimeLine");
		if (xn1s.Count > 0) {
			T_timeLine[] tempSum = new T_timeLine[xn1s.Count];
			int idx = 0;
			foreach (XmlNode xn1 in xn1s) {
				T_timeLine timeLine = new T_timeLine ();
				timeLine.loadFromXml (xn1, type);
				// A time line is kept if it is unrestricted, if its playerType equals the
				// manager's, or if its exceptPlayerType differs from it. For example, with player
				// type 2, playerType 2 is kept and exceptPlayerType 2 is dropped.
				if (timeLine.playerType == -1 && timeLine.exceptPlayerType == -1) {
					tempSum [idx] = timeLine;
					idx++;
				} else if (timeLine.playerType != -1 && timeLine.playerType == T_trailerManager.Instants.playerType) {
					tempSum [idx] = timeLine;
					idx++;
				} else if (timeLine.exceptPlayerType != -1 && timeLine.exceptPlayerType != T_trailerManager.Instants.playerType) {
					tempSum [idx] = timeLine;
					idx++;
				}
			}
			// Copies the kept entries into an array trimmed to their count.
			timeLineList = new T_timeLine[idx];
			for (int i = 0; i < idx; i++) {
				timeLineList [i] = tempSum [i];
			}
		}
	}
	
	//初始化
	public void init (bool newTrailerSystem)
	{
		if (type.Equals ("anim")) {
			foreach (T_timeLine timeLine in timeLineList) {
				timeLine.init ();
			}
		} else {
			
		}
	}
	
	//更新
	public int update (bool newSystem)
	{
		if (newSystem) {
			if (type.Equals ("anim")) {
				// The handoff happens once; afterwards this returns state, which stays -1 here.
				if (state == 0) {
					T_trailerManager.Instants.startNewTrailerSystem (name);
					state = -1;
				}
				return state;
			}
			int runningSize = 0;
			// The clip finishes only when every time line returns 1 in the same pass; time lines
			// that have already finished are still updated.
			foreach (T_timeLine timeLine in timeLineList) {
				int result = timeLine.update ();
				if (result != 1) {
					runningSize++;
				}
			}
			if (runningSize == 0) {
				return 1;
			}
		} else {
			int runningSize = 0;
			foreach (T_timeLine timeLine in timeLineList) {
				int result = timeLine.update ();
				if (result != 1) {
					runningSize++;
				}
			}
			if (runningSize == 0) {
				return 1;
			}
		}
		return 0;
	}
}
