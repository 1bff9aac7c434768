/*
 * Shared holder for jingyuanexp_Data rows, with a lookup by hunid. The list starts empty, so a
 * lookup before any load returns null rather than throwing. reciveFormServer clears and refills
 * that same list object.
 */
using System.Collections;
using Sfs2X.Entities.Data;

public class jingyuanexp_Data_Control
	{
		public static jingyuanexp_Data_Control Instants = null;
    public ArrayList jingyuanexp_Data_list = new ArrayList ();
	
    public jingyuanexp_Data_Control ()
	{
	
    }
	public static jingyuanexp_Data_Control getInstants(){
		if (Instants == null) {
			Instants = new jingyuanexp_Data_Control ();
		}
		return Instants;
	}

	public jingyuanexp_Data getExpDataById (int id)
	{
		foreach (jingyuanexp_Data data in jingyuanexp_Data_list) {
			if (data.getHunid()==id) {
				return data;
			}
		}
		return null;
	}


	public void reciveFormServer (ISFSArray dt)
	{
		int index = 0;
		int length = 0;
		// The first element is the row count, and each row then takes ten elements.
		length = dt.GetInt (index++);
		jingyuanexp_Data_list.Clear ();
		for(int i=0;i<length;i++){
			jingyuanexp_Data data=new jingyuanexp_Data();
			index=data.init(dt,index);
			jingyuanexp_Data_list.Add(data);
		}
	}
}
