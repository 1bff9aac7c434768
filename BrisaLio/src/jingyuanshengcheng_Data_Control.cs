/*
 * Shared holder for jingyuanshengcheng_Data rows. reciveFormServer clears the list and reads a
 * count followed by that many twelve-value rows. getShengChengData returns the first row whose
 * button equals the argument, or null when none does or nothing has been loaded.
 */
using System.Collections;
using Sfs2X.Entities.Data;

//精元生成表
public class jingyuanshengcheng_Data_Control
	{
		public static jingyuanshengcheng_Data_Control Instants = null;
    public ArrayList jingyuanshengcheng_Data_list = new ArrayList ();
	
    public jingyuanshengcheng_Data_Control ()
	{
	
    }
	public static jingyuanshengcheng_Data_Control getInstants(){
		if (Instants == null) {
			Instants = new jingyuanshengcheng_Data_Control ();
		}
		return Instants;
	}

	public jingyuanshengcheng_Data getShengChengData (int button)
	{
		foreach (jingyuanshengcheng_Data data in jingyuanshengcheng_Data_list) {
			if (data.getButton()==button) {
				return data;
			}
		}
		return null;
	}


	public void reciveFormServer (ISFSArray dt)
	{
		int index = 0;
		int length = 0;
		length = dt.GetInt (index++);
		jingyuanshengcheng_Data_list.Clear ();
		for(int i=0;i<length;i++){
			jingyuanshengcheng_Data data=new jingyuanshengcheng_Data();
			index=data.init(dt,index);
			jingyuanshengcheng_Data_list.Add(data);
		}
	}

}
