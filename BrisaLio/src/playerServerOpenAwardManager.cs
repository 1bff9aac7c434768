/*
 * Keeps the client-side copy of a server-driven award activity: the activity's timing, its overall
 * state and a list of award tasks. getDataInfo parses a server payload through getData and
 * registers the new manager with Z_Player_Manager. The static reply handlers later fetch that same
 * instance from Z_Player_Manager to mark a task collected or to move the activity into its
 * finish-bonus state. The remaining methods count, group or filter the task list for display.
 * State changes raise static UI flags so other screens redraw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;

public class playerServerOpenAwardManager
{
	/// <summary>
	/// Result codes compared with the "result" field of server replies; the handlers act only on
	/// RESULT_SUCC and RESULT_PACKAGEFULL, so any other value, RESULT_NULLBONUS included, is
	/// ignored.
	/// </summary>
	public const int RESULT_SUCC = 1;
	public const int RESULT_PACKAGEFULL = 0;
	public const int RESULT_NULLBONUS = -1;
	/// <summary>
	/// Activity state values stored in state; setState accepts any int without checking it against
	/// these.
	/// </summary>
	public const int STATE_WAIT_UNLOCKTASK = 0;
	public const int STATE_ACTIVE_STEP1 = 1;
	public const int STATE_ACTIVE_STEP2 = 2;
	public const int STATE_GETFINISHBONUS = 3;
	public const int STATE_CLOSED = 4;
	/// <summary>
	/// Untyped list that must hold only serverOpenAwardTask objects, because every loop below casts
	/// each element to that type.
	/// </summary>
	private System.Collections.ArrayList awardtaskList = new System.Collections.ArrayList();
	private int currentDay = 2;
	public int open_award_time_data_id = 1;
	private long openPageTime;
	private long activityFinsihTime;
	private long timeLeft;
	private int state;

	/// <summary>
	/// Parses the "data" array from index 0 before registering, so the object Z_Player_Manager
	/// receives is already filled. The static handlers later fetch it from there with
	/// GetOpenAwardManager.
	/// </summary>
	public static playerServerOpenAwardManager getDataInfo (ISFSObject dt)
	{
		playerServerOpenAwardManager poam = new playerServerOpenAwardManager ();
		ISFSArray sfsa = dt.GetSFSArray ("data");
		poam.getData (sfsa, 0);
		Z_Player_Manager.getInstants ().SetOpenAwardManager (poam);
		
		Z_JiaNianHua_UIManager.isUpdateShow = true;
		return poam;
	}

	/// <summary>
	/// Handles the reply to a task award claim. On success the task with the given taskId is set to
	/// state 2, the state the counting methods treat as collected. If no manager is registered or
	/// no task has that id, nothing changes and no refresh flag is set. A full-package reply shows
	/// a localized tip instead.
	/// </summary>
	public static void getTaskAward (ISFSObject dt)
	{
		int taskid = dt.GetInt ("taskId");
		int result = dt.GetInt ("result");
		if (result == playerServerOpenAwardManager.RESULT_SUCC) {
			playerServerOpenAwardManager poam = Z_Player_Manager.getInstants ().GetOpenAwardManager ();
			if (poam != null) {
				serverOpenAwardTask soat = poam.getAwardTaskById (taskid);
				if (soat != null) {
					soat.setState (2, null);
					Z_JiaNianHua_UIFenLei.isUpdateOpenAward = true;
				}
			}
		} else if (result == playerServerOpenAwardManager.RESULT_PACKAGEFULL) {
			Z_Tip_Manager.getInstants ().StartTipLabel (Z_Tools.ui_chars_get ("baoguokongjianbuzu"), 0.0f, false);
		}
	}

	/// <summary>
	/// Handles the reply to the finish-bonus claim. On success it moves the manager to
	/// STATE_GETFINISHBONUS, and setState also raises the hall refresh flag.
	/// </summary>
	public static void getFinishBouns (ISFSObject dt)
	{
		int result = dt.GetInt ("result");
		if (result == playerServerOpenAwardManager.RESULT_SUCC) {
			playerServerOpenAwardManager poam = Z_Player_Manager.getInstants ().GetOpenAwardManager ();
			if (poam != null) {
				poam.setState (playerServerOpenAwardManager.STATE_GETFINISHBONUS);
			}
		} else if (result == playerServerOpenAwardManager.RESULT_PACKAGEFULL) {
			Z_Tip_Manager.getInstants ().StartTipLabel (Z_Tools.ui_chars_get ("baoguokongjianbuzu"), 0.0f, false);
		}
	}

	/// <summary>
	/// True only in STATE_ACTIVE_STEP2, which is the same test cangetFinishBouns makes.
	/// </summary>
	public bool isZuiZhong ()
	{
		if (state == playerServerOpenAwardManager.STATE_ACTIVE_STEP2) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Counts tasks that are both unlocked (unlockedState 1) and in state 1. Example: three
	/// unlocked tasks in states 1, 1 and 2 give 2, and a state-1 task with unlockedState 0 is not
	/// counted.
	/// </summary>
	public int getTotalCompleteNum ()
	{
		int num = 0;
		for (int n = 0; n < awardtaskList.Count; n++) {
			serverOpenAwardTask soat = (serverOpenAwardTask)awardtaskList [n];
			if (soat.unlockedState == 1 && soat.getState () == 1) {
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Same count as getTotalCompleteNum, limited to tasks whose data has the given title.
	/// </summary>
	public int getTotalCompleteNumByTitle (int title)
	{
		int num = 0;
		for (int n = 0; n < awardtaskList.Count; n++) {
			serverOpenAwardTask soat = (serverOpenAwardTask)awardtaskList [n];
			if (soat.unlockedState == 1 && soat.getData ().getTitle () == title && soat.getState () == 1) {
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Same count as getTotalCompleteNum, limited to tasks whose data has the given tag.
	/// </summary>
	public int getTotalCompleteNumByTag (int tag)
	{
		int num = 0;
		for (int n = 0; n < awardtaskList.Count; n++) {
			serverOpenAwardTask soat = (serverOpenAwardTask)awardtaskList [n];
			if (soat.unlockedState == 1 && soat.getData ().getTag () == tag && soat.getState () == 1) {
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Counts every task with the tag, whatever its state or unlock flag, so it serves as the
	/// denominator for the completed and collected counts.
	/// </summary>
	public int getTotalNumByTag (int tag)
	{
		int num = 0;
		for (int n = 0; n < awardtaskList.Count; n++) {
			serverOpenAwardTask soat = (serverOpenAwardTask)awardtaskList [n];
			if (soat.getData ().getTag () == tag) {
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Counts collected tasks (state 2) with the tag; unlock state is not checked here.
	/// </summary>
	public int getTotalGotNumByTag (int tag)
	{
		int num = 0;
		for (int n = 0; n < awardtaskList.Count; n++) {
			serverOpenAwardTask soat = (serverOpenAwardTask)awardtaskList [n];
			if (soat.getData ().getTag () == tag && soat.getState () == 2) {
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Returns the live list rather than a copy, so a caller that edits it edits the manager's
	/// tasks.
	/// </summary>
	public System.Collections.ArrayList getAwardtaskList ()
	{
		return awardtaskList;
	}

	/// <summary>
	/// Replaces the list reference; a later getData call clears and refills whichever list was set
	/// here.
	/// </summary>
	public void setAwardtaskList (System.Collections.ArrayList awardtaskList)
	{
		this.awardtaskList = awardtaskList;
	}

	public int getCurrentDay ()
	{
		return currentDay;
	}

	public void setCurrentDay (int currentDay)
	{
		this.currentDay = currentDay;
	}

	public long getOpenPageTime ()
	{
		return openPageTime;
	}

	public void setOpenPageTime (long openPageTime)
	{
		this.openPageTime = openPageTime;
	}

	public long getActivityFinsihTime ()
	{
		return activityFinsihTime;
	}

	public void setActivityFinsihTime (long activityFinsihTime)
	{
		this.activityFinsihTime = activityFinsihTime;
	}

	public long getTimeLeft ()
	{
		return timeLeft;
	}

	public void setTimeLeft (long timeLeft)
	{
		this.timeLeft = timeLeft;
	}

	public int getState ()
	{
		return state;
	}

	/// <summary>
	/// Every write raises Z_Hall_MonoManager.isUpdateJiaNianHua, including the write made while
	/// parsing in getData.
	/// </summary>
	public void setState (int state)
	{
		this.state = state;
		Z_Hall_MonoManager.isUpdateJiaNianHua = true;
	}

	public bool cangetFinishBouns ()
	{
		return state == STATE_ACTIVE_STEP2;
	}

	/// <summary>
	/// Collects the distinct tag values of tasks with the given title, in first-seen order. Tags
	/// are stored as boxed ints, and Contains compares them by value. Example: tags 3, 1, 3 give
	/// [3, 1].
	/// </summary>
	public ArrayList GetListByTitle (int title_index)
	{
		ArrayList al = new ArrayList ();
		for (int n = 0; n < awardtaskList.Count; n++) {
			serverOpenAwardTask soat = (serverOpenAwardTask)awardtaskList [n];
			if (soat.getData ().getTitle () == title_index) {
				if (!al.Contains (soat.getData ().getTag ())) {
					al.Add (soat.getData ().getTag ());
				}
			}
		}
		return al;
	}

	/// <summary>
	/// Returns the task objects themselves, in list order, for tasks carrying the given tag.
	/// </summary>
	public ArrayList GetListByTag (int tag_index)
	{
		ArrayList al = new ArrayList ();
		for (int n = 0; n < awardtaskList.Count; n++) {
			serverOpenAwardTask soat = (serverOpenAwardTask)awardtaskList [n];
			if (soat.getData ().getTag () == tag_index) {
				al.Add (soat);
			}
		}
		return al;
	}

	/// <summary>
	/// Picks the tasks that are still open and whose cj_type matches the group selected by
	/// infoCount_type. The mapping is a fixed table, not a formula: types 0 to 11 select cj_type
	/// n+1, but later types map irregularly. An infoCount_type with no branch, such as 14 or 20,
	/// yields an empty list.
	/// </summary>
	public List<serverOpenAwardTask> GetListByTypeAndSubType (int infoCount_type)
	{
		
		List<serverOpenAwardTask> arr = new List<serverOpenAwardTask> ();
		for (int n = 0; n < awardtaskList.Count; n++) {	
			serverOpenAwardTask soat = (serverOpenAwardTask)awardtaskList [n];
			// States 2, 1 and -1 are skipped, so only tasks in any other state, such as 0, can be
			// returned.
			if (soat.getState () == 2) {
				continue;
			}
			if (soat.getState () == 1) {
				continue;
			}
			if (soat.getState () == -1) {
				continue;
			}
			int tag = soat.cj_type;
			int sub_tag = soat.infocount_subtype;
			// Example: infoCount_type 0 selects only tasks with cj_type 1.
			if (infoCount_type == 0) {
				if (tag == 1) {
					arr.Add (soat);  
				} else {
				}
			} else if (infoCount_type == 1) {
				if (tag == 2) {
					arr.Add (soat);
				} else {
				}
			} else if (infoCount_type == 2) {
				if (tag == 3) {
					arr.Add (soat);
				} else {
				}
			} else if (infoCount_type == 3) {
				if (tag == 4) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 4) {
				if (tag == 5) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 5) {
				if (tag == 6) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 6) {
				if (tag == 7) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 7) {
				if (tag == 8) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 8) {
				if (tag == 9) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 9) {
				if (tag == 10) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 10) {
				if (tag == 11) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 11) {
				if (tag == 12) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 12) {
				// Type 12 covers two cj_type values, 13 and 15.
				if (tag == 13 || tag == 15) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 13) {
				if (tag == 14) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 15) {
				if (tag == 16) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 16) {
				if (tag == 17) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 17) {
				if (tag == 18) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 18) {
				// Type 18 covers cj_type 19 and 85.
				if (tag == 19 || tag == 85) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 19) {
				// Type 19 covers three cj_type values: 20, 21 and 64.
				if (tag == 20 || tag == 21 || tag == 64) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 21) {
				if (tag == 22) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 22) {
				if (tag == 23) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 23) {
				if (tag == 24) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 24) {
				if (tag == 25) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 25) {
				if (tag == 26) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 26) {
				if (tag == 27) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 27) {
				if (tag == 28) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 28) {
				if (tag == 29) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 29) {
				if (tag == 30) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 30) {
				if (tag == 31) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 39) {
				if (tag == 44) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 40) {
				if (tag == 32) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 41) {
				if (tag == 33) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 42) {
				if (tag == 34) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 43) {
				if (tag == 35) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 44) {
				if (tag == 36) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 45) {
				if (tag == 37) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 46) {
				if (tag == 38) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 47) {
				if (tag == 39) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 48) {
				if (tag == 40) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 49) {
				if (tag == 41) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 50) {
				if (tag == 42) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 51) {
				if (tag == 43) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 52) {
				if (tag == 45) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 53) {
				if (tag == 46) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 54) {
				if (tag == 47) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 55) {
				if (tag == 48) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 56) {
				if (tag == 49||tag == 72) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 57) {
				if (tag == 50) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 58) {
				if (tag == 51) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 59) {
				if (tag == 52) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 60) {
				if (tag == 53) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 61) {
				if (tag == 54) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 62) {
				if (tag == 55) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 63) {
				if (tag == 56) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 64) {
				if (tag == 57) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 65) {
				if (tag == 58) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 66) {
				if (tag == 59) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 67) {
				if (tag == 60) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 31) {
				if (tag == 61) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 70) {
				if (tag == 62) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 71) {
				if (tag == 63) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 72) {
				if (tag == 65) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 73) {
				if (tag == 66) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 74) {
				if (tag == 67) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 32) {
				if (tag == 68) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 75) {
				if (tag == 69) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 76) {
				if (tag == 70) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 77) {
				if (tag == 71) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 78) {
				if (tag == 73) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 79) {
				if (tag == 74) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 80) {
				if (tag == 75) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 81) {
				if (tag == 76) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 82) {
				if (tag == 77) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 83) {
				if (tag == 78) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 84) {
				if (tag == 79) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 85) {
				if (tag == 80) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 86) {
				if (tag == 82) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 87) {
				if (tag == 83) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 88) {
				if (tag == 84) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 91) {
				if (tag == 86) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 89) {
				if (tag == 87) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 90) {
				if (tag == 88) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 92) {
				if (tag == 89) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 93) {
				if (tag == 90) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 34) {
				if (tag == 91) {
					arr.Add (soat);
				}
			} else if (infoCount_type == 94) {
				if (tag == 92) {
					arr.Add (soat);
				}
			}else {
			}
		}		
		// Empty when no task is open or when the type has no branch.
		return arr;
	}

	/// <summary>
	/// Reads positionally from index: day, open-page time, finish time, time left, state, task
	/// count, then each task's own fields. This order must match the server's array exactly, and
	/// the final index is not returned to the caller.
	/// </summary>
	public void getData (ISFSArray sfsa, int index)
	{
		setCurrentDay (sfsa.GetInt (index++));
		setOpenPageTime (sfsa.GetLong (index++));
		setActivityFinsihTime (sfsa.GetLong (index++));
		setTimeLeft (sfsa.GetLong (index++));
		setState (sfsa.GetInt (index++));
		// A count of zero or less leaves the list empty after the Clear below.
		int size = sfsa.GetInt (index++);
		// Clearing first stops repeated parses from adding duplicate tasks.
		awardtaskList.Clear ();
		for (int n = 0; n < size; n++) {
			serverOpenAwardTask soat = new serverOpenAwardTask ();
			// The returned index becomes the start of the next task's fields, so each task must
			// return the position just past the entries it read.
			index = soat.getData (sfsa, index);
			awardtaskList.Add (soat);
		}
	}

	/// <summary>
	/// Linear search that returns the first task with a matching id, or null when none matches;
	/// getTaskAward relies on that null.
	/// </summary>
	public serverOpenAwardTask getAwardTaskById (int id)
	{
		for (int n = 0; n < awardtaskList.Count; n++) {
			serverOpenAwardTask soat = awardtaskList [n] as serverOpenAwardTask;
			if (soat.getAwardTaskId () == id) {
				return soat;
			}
		}
		return null;
	}
}
