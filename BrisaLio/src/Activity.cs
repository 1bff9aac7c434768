/*
 * Holds one activity's id and time window, carried in an SFS array as three ints in the order id,
 * begin, end. Setting the id also looks up and caches that activity's number.
 */
using UnityEngine;
using Sfs2X.Entities.Data;
public class Activity
{
		private int activityid;//活动id
		private int begintime;//开始时间
		private int endtime;//结束时间
		private int activity_nub;



		public int getBegintime ()
		{
				return begintime;
		}
		
		public void setBegintime (int begintime)
		{
				this.begintime = begintime;
		}
		
		
		public int getEndtime ()
		{
				return endtime;
		}
		
		public void setEndtime (int endtime)
		{
				this.endtime = endtime;
		}
		

	public int getActivityid ()
		{
				return activityid;
		}
		
		public void setActivityid (int activityid)
		{
				this.activityid = activityid;

				// activity_nub is derived from this lookup and is not serialized. If no data
				// matches the id, it keeps its previous value, which is 0 on a fresh object.
				Activity_Data acdata=Activity_Control.getInstants().getActivityDataById(this.activityid);
				if(acdata!=null)
				{
						activity_nub=acdata.getActivitnub();
				}

		}

		public int getActivityNub ()
		{

				return activity_nub;
		}
		public int getData (ISFSArray sf, int index)
		{


		setActivityid(sf.GetInt (index++));
				setBegintime (sf.GetInt (index++));
				setEndtime (sf.GetInt (index++));
		// Returns the next unread position, so a caller can chain further reads; for example,
		// index 4 becomes 7.
		return index;
		}
		
		public void saveData (ISFSArray sf)
		{
			
				sf.AddInt(getActivityid());
				sf.AddInt(getBegintime());
				sf.AddInt(getEndtime());		
		}

}
