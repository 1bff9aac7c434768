/*
 * Tracks a player's progress in one activity: its id, a record time and ten goal counters. The
 * values travel through an SFS array as twelve ints in a fixed order, and getData and saveData
 * must both keep that order. Setting the id also caches the activity number from Activity_Control.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
public class ActivityInGame
{
		private int activityId;//活动id
		private int recordTime;//记录时间	
		private int goal1;//进度1
		private int goal2;//进度2
		private int goal3;//进度3
		private int goal4;//进度4
		private int goal5;//进度5
		private int goal6;//进度6
		private int goal7;//进度7
		private int goal8;//进度8
		private int goal9;//进度9
		private int goal10;//进度10
		/// <summary>
		/// Derived from Activity_Control when the id is set; it is not part of the serialized
		/// record.
		/// </summary>
		private int activity_nub;
		public int getGoal7()
		{
			return goal7;
		}
		
		public void setGoal7(int goal7)
		{
			this.goal7 = goal7;
		}
		public int getGoal8()
		{
			return goal8;
		}
		
		public void setGoal8(int goal8)
		{
			this.goal8 = goal8;
		}
		public int getGoal9()
		{
			return goal9;
		}
		
		public void setGoal9(int goal9)
		{
			this.goal9 = goal9;
		}
		public int getGoal10()
		{
			return goal10;
		}
		
		public void setGoal10(int goal10)
		{
			this.goal10 = goal10;
		}
		public int getGoal1 ()
		{
				return goal1;
		}
		
		public void setGoal1 (int goal1)
		{
				this.goal1 = goal1;
		}
		public int getGoal2 ()
		{
				return goal2;
		}
		
		public void setGoal2 (int goal2)
		{
				this.goal2 = goal2;
		}
		public int getGoal3 ()
		{
				return goal3;
		}
		
		public void setGoal3 (int goal3)
		{
				this.goal3 = goal3;
		}
		public int getGoal4 ()
		{
				return goal4;
		}
		
		public void setGoal4 (int goal4)
		{
				this.goal4 = goal4;
		}

		public int getGoal5 ()
		{
				return goal5;
		}
		
		public void setGoal5 (int goal5)
		{
				this.goal5 = goal5;
		}

		public int getGoal6 ()
		{
				return goal6;
		}
		
		public void setGoal6 (int goal6)
		{
				this.goal6 = goal6;
		}


		public int getActivityId ()
		{
				return activityId;
		}
		
		public void setActivityId (int activityId)
		{
				this.activityId = activityId;
				// If no Activity_Data matches, activity_nub keeps its previous value, which is 0
				// on a fresh object.
				Activity_Data acdata=Activity_Control.getInstants().getActivityDataById(this.activityId);
				if(acdata!=null)
				{
						activity_nub=acdata.getActivitnub();
				}
		}
		public int getActivityNub ()
		{
				
				return activity_nub;
		}
		public int getRecordTime ()
		{
				return recordTime;
		}
		
		public void setRecordTime (int recordTime)
		{
				this.recordTime = recordTime;
		}
		
		public int getData (ISFSArray sf, int index)
		{
		
		
		// The id is read first, so its lookup runs before the rest. The remaining eleven ints
		// follow in the order record time, goal1 through goal10. Starting at index 3, the method
		// returns 15.
		setActivityId(sf.GetInt (index++));
				setRecordTime (sf.GetInt (index++));
				setGoal1 (sf.GetInt (index++));
				setGoal2 (sf.GetInt (index++));
				setGoal3 (sf.GetInt (index++));
				setGoal4 (sf.GetInt (index++));
				setGoal5 (sf.GetInt (index++));
				setGoal6 (sf.GetInt (index++));
				setGoal7 (sf.GetInt (index++));
				setGoal8 (sf.GetInt (index++));
				setGoal9 (sf.GetInt (index++));
				setGoal10 (sf.GetInt (index++));

		return index;
		}
		
		public void saveData (ISFSArray sf)
		{
			
				// Writes the same twelve ints in the same order getData reads them. Changing
				// either order alone would shift every later value into the wrong field.
				sf.AddInt(getActivityId());
				sf.AddInt(getRecordTime());
				sf.AddInt(getGoal1());
				sf.AddInt(getGoal2());
				sf.AddInt(getGoal3());
				sf.AddInt(getGoal4());
				sf.AddInt(getGoal5());
				sf.AddInt(getGoal6());
				sf.AddInt(getGoal7());
				sf.AddInt(getGoal8());
				sf.AddInt(getGoal9());
				sf.AddInt(getGoal10());
				
		}
}
