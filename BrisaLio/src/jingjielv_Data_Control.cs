/*
 * Shared holder for jingjielv_Data rows, with a lookup by level. reciveFormServer builds a new
 * list from the array. GetJingjieLvByLv scans that list and returns the first row whose jinglv
 * equals lv, or null.
 */
using System.Collections;
using Sfs2X.Entities.Data;

//境界等级表
public class jingjielv_Data_Control
	{
		public static jingjielv_Data_Control Instants = null;
    public ArrayList jingjielv_Data_list;
	
    public jingjielv_Data_Control ()
	{
	
    }
	public static jingjielv_Data_Control getInstants(){
		if (Instants == null) {
			Instants = new jingjielv_Data_Control ();
		}
		return Instants;
	}
	public jingjielv_Data GetJingjieLvByLv(int lv)
	{
		for(int i=0;i<jingjielv_Data_list.Count;i++)
		{
			jingjielv_Data jingjielv = jingjielv_Data_list [i] as jingjielv_Data;
			if (jingjielv.getJinglv () == lv) 
			{
				return jingjielv;
			}
		}
		return null;
	}


	public void reciveFormServer (ISFSArray dt)
	{
		int index = 0;
		int length = 0;
		// A null array only logs and returns, leaving the previous list in place. If nothing was
		// ever loaded, the list stays null and GetJingjieLvByLv throws.
		if (dt == null) {
			Z_Tools.DebugLog("not shou dao bao");
			return;
		}
		length = dt.GetInt (index++);
		jingjielv_Data_list = new ArrayList ();
		for (int i = 0; i < length; i++) {
			jingjielv_Data pc = new jingjielv_Data ();
			index=pc.init (dt, index);
			jingjielv_Data_list.Add (pc);
		}
	}
}
